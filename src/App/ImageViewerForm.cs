/*
 * Holds the state of an image viewer (path, caption, zoom, pan, scroll and drag) and sets up its
 * panels. Padding comes from panel sizes right after designer setup, and the toolstrip takes the
 * dialog back colour. Zoom-change subscribers are added and removed through lock-free
 * compare-and-swap loops on one shared delegate field.
 */
using System; using System.Windows.Forms; using System.Drawing; using System.Threading; namespace App {
public sealed partial class ImageViewerForm: Form {
	private const int ImageMargin = 25;
	private Bitmap image = null;
	private string sourcePath = "", caption = "";
	private float panX, panY;
	private float zoomFactor = 1.0f;
	private int horizontalPadding = 0, verticalPadding = 0, scrollX = 0, scrollY = 0, mouseStartX = 0, mouseStartY = 0, imageWidth = 0, imageHeight = 0, viewWidth = 0, viewHeight = 0;
	private EventHandler zoomChanged = null;
	private string infoText = "", statusText = "";
	private bool isDragging = false;
	private int lastMouseX = 0, lastMouseY = 0;
	private bool isLoaded = false;
	private bool fitToWindow = false;
	private DisplayOptions displayOptions;
	private System.ComponentModel.IContainer components = null;
	private PictureBox pictureBox;
	private ToolStrip toolStrip;
	private ToolStripButton toolButton1;
	private ToolStripSeparator toolSeparator1;
	private ToolStripButton toolButton2;
	private ToolStripButton toolButton3;
	private ToolStripButton toolButton4;
	private Panel imagePanel;
	private ToolStripButton toolButton5;
	private ToolStripSeparator toolSeparator2;
	private ToolStripButton toolButton6;
	private ToolStripButton toolButton7;
	private Panel leftPanel;
	private Panel innerPanel;
	private Panel topPanel;
	private Panel outerPanel;
	private Panel bottomPanel;
	public ImageViewerForm(Translator translator, string path, string text, DisplayOptions options) {
		InitializeComponent();
		displayOptions = options;
		this.translator = translator;
		sourcePath = path;
		caption = text;
		// For example, an outer width of 500, an inner width of 400 and a left width of 60 give a
		// horizontalPadding of 40.
		horizontalPadding = outerPanel.Width - (innerPanel.Width + leftPanel.Width);
		// For example, an inner height of 400, an outer height of 300 and a top height of 50 give
		// a verticalPadding of 50.
		verticalPadding = innerPanel.Height - (outerPanel.Height + topPanel.Height);
		// Offsets the picture box by 25 pixels on both axes from the top-left corner of its
		// container.
		pictureBox.Location = new Point(ImageMargin, ImageMargin);
		imagePanel.HorizontalScroll.Visible = true;
		toolStrip.BackColor = displayOptions.activeLayout.DialogBackColor;
	}
	public void AddZoomChanged(EventHandler handler) {
		EventHandler current = zoomChanged;
		EventHandler expected;
		// Retries until no other thread has replaced zoomChanged between the read and the swap.
		// CompareExchange returns the value it found, and a match with expected means the combined
		// delegate was stored.
		do {
			expected = current;
			EventHandler combined = (EventHandler)Delegate.Combine(expected, handler);
			current = Interlocked.CompareExchange(ref zoomChanged, combined, expected);
		} while (!ReferenceEquals(current, expected));
	}
	public void RemoveZoomChanged(EventHandler handler) {
		EventHandler current = zoomChanged;
		EventHandler expected;
		do {
			expected = current;
			// Delegate.Remove returns null once the last handler goes, which leaves zoomChanged
			// null. Removing a handler that is not present leaves the list as it was.
			EventHandler remaining = (EventHandler)Delegate.Remove(expected, handler);
			current = Interlocked.CompareExchange(ref zoomChanged, remaining, expected);
		} while (!ReferenceEquals(current, expected));
	}
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing); }
}
}

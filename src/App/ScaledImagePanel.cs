/*
 * Paints a fixed scale image as the background of the control and keeps an area rectangle and a
 * selection rectangle, with brushes for the selection, a highlight, a marker and inactive parts.
 * The constructor replaces the default brushes with those of the active layout in options, turns
 * on buffered user painting, loads the image, and fixes the image size and a width-to-height
 * factor in readonly fields. The three read-only properties expose those fixed values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App {
    public sealed partial class ScaledImagePanel : UserControl {
        private int areaLeft;
        private int areaTop;
        private int areaWidth;
        private int areaHeight;
        private int selectionLeft;
        private int selectionTop;
        private int selectionWidth;
        private int selectionHeight;
        private readonly int imageWidth;
        private readonly int imageHeight;
        private readonly double widthToHeightFactor;
        private SolidBrush selectionBrush = new SolidBrush(Color.FromArgb(128, 78, 180, 248));
        private SolidBrush highlightBrush = new SolidBrush(Color.FromArgb(0, 153, 255));
        private SolidBrush markerBrush = new SolidBrush(Color.FromArgb(255, 128, 0));
        private SolidBrush inactiveBrush = new SolidBrush(Color.Gray);
        private DisplayOptions options;
        private System.ComponentModel.IContainer components;

        public ScaledImagePanel(DisplayOptions options) {
            InitializeComponent();
            this.options = options;
            // These layout brushes replace the ones created by the field initializers, which are
            // released first.
            selectionBrush.Dispose();
            highlightBrush.Dispose();
            markerBrush.Dispose();
            inactiveBrush.Dispose();
            // From here on the brushes are the layout's own objects. The Dispose override releases
            // only components, so these brushes stay alive with the layout.
            selectionBrush = options.activeLayout.selectionBrush;
            highlightBrush = options.activeLayout.highlightBrush;
            markerBrush = options.activeLayout.markerBrush;
            inactiveBrush = options.activeLayout.inactiveBrush;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();
            BackgroundImage = Properties.Resources.ScaleImage;
            // The image size is taken once here. Because these fields are readonly, later changes
            // to BackgroundImage do not update ImageWidth or ImageHeight.
            imageWidth = BackgroundImage.Width;
            imageHeight = BackgroundImage.Height;
            // The factor uses the control's own Width and Height as left by InitializeComponent,
            // not the image size, and reduces to Width / Height. Example: a control 400 wide and
            // 200 high gives 200 / 100 = 2, 400 / 2 = 200, 200 / 100 = 2.0. A Height of 0 gives
            // Infinity, or NaN if Width is 0 too, and does not throw, because the arithmetic is
            // done in double.
            widthToHeightFactor = Width / (Height / 100d) / 100d;
        }

        public int ImageWidth {
            get { return imageWidth; }
        }

        public int ImageHeight {
            get { return imageHeight; }
        }

        public double ImageWidthToHeightFactor {
            get { return widthToHeightFactor; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}

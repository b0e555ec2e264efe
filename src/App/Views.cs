/*
 * Defines the WinForms views of a weighing application, plus a small cursor helper. Each view's
 * constructor follows the same order: it runs the designer setup, stores the main form, translator
 * and display options, and switches on buffered user painting. When display option enableFlag21 is
 * set, it also adds a clickable zoom panel with its own tooltip, then replaces the title font.
 * ReportArchiveView opens an archived report: it writes the stored bytes to a temp file and
 * launches it, or, when no bytes are stored, builds the report from a layout file and saves the
 * result back into the Reports table. CursorDelayHelper supplies the wait and default cursor
 * switches around that work.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
	public sealed partial class WeighingReportView : UserControl
	{
		/// <summary>
		/// Input length cap shared by the input views, 32 characters.
		/// </summary>
		private const int MaxInputLength = 32;

		/// <summary>
		/// Filled in the constructor with single-character strings rather than chars.
		/// </summary>
		private string[] allowedCharacters;

		/// <summary>
		/// Report skeleton filled in the constructor; it holds brace placeholders such as {vin},
		/// {comment}, {datetime} and {unit}.
		/// </summary>
		private string xmlTemplate;

		private string testScopeName;

		private string outputFolder;

		private const string LineBreak = "\n";

		/// <summary>
		/// Four position indices, 0 to 3, for front-left, front-right, rear-left and rear-right;
		/// the XML template has one weight placeholder per position.
		/// </summary>
		private const int FrontLeft = 0;

		private const int FrontRight = 1;

		private const int RearLeft = 2;

		private const int RearRight = 3;

		/// <summary>
		/// Progress counter for the view's workflow; it starts at the int default of 0.
		/// </summary>
		private int step;

		private MainForm mainForm;

		private UnitOption[] unitOptions;

		private WeightDisplay weightDisplay01;

		private WeightDisplay weightDisplay02;

		private WeightDisplay weightDisplay03;

		private WeightDisplay weightDisplay04;

		private WeightDisplay weightDisplay05;

		private WeightDisplay weightDisplay06;

		private WeightDisplay weightDisplay07;

		private bool active;

		private bool locked;

		private string unitName;

		private string unitSymbol;

		private string unitFactorText;

		private float unitFactor;

		private int decimals;

		private string caption01;

		private string caption02;

		private string caption03;

		private string caption04;

		private string caption05;

		private string caption06;

		private string caption07;

		private string caption08;

		private string caption09;

		private string caption10;

		private string caption11;

		private string caption12;

		private string caption13;

		private string caption14;

		/// <summary>
		/// Raw integer readings; the array is not allocated in the constructor, so it is null until
		/// set elsewhere.
		/// </summary>
		private int[] values;

		private Bitmap bitmap;

		private DisplayOptions displayOptions;

		private Panel zoomPanel;

		private ToolTip zoomToolTip;

		private string zoomToolTipText;

		private System.ComponentModel.IContainer components;

		private Panel mainPanel;

		private Panel headerPanel;

		private Label titleLabel;

		private Panel contentPanel;

		private Panel inputPanel;

		private Label vinLabel;

		private TextBox vinTextBox;

		private Label commentLabel;

		private TextBox commentTextBox;

		private Panel resultPanel;

		private Panel infoPanel;

		private Label infoLabel1;

		private Label infoLabel2;

		private Panel footerPanel;

		private Panel buttonPanel;

		private Button firstButton;

		private Button secondButton;

		private ToolTip buttonToolTip;

		/// <summary>
		/// Raised for listeners on the view; no subscriber is required, so raising code has to
		/// allow a null delegate.
		/// </summary>
		public event EventHandler Changed;

		public WeighingReportView(Translator translator, MainForm mainForm, DisplayOptions deviceparams)
		{
			// 33 entries: the ten digits, then 23 capital letters. I, O and Q are absent, so a
			// lookup in this list rejects those three letters while accepting every other A to Z
			// letter.
			allowedCharacters = new string[33]
			{
				"1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
				"A", "B", "C", "D", "E", "F", "G", "H", "J", "K",
				"L", "M", "N", "P", "R", "S", "T", "U", "V", "W",
				"X", "Y", "Z"
			};
			// One-line template with seven result elements: the four per-position weights
			// ({weight_fl}, {weight_fr}, {weight_rl}, {weight_rr}), the total ({weight_all}) and
			// the two axle sums ({weight_fa}, {weight_ra}). All seven share the single {unit}
			// placeholder. errorCount, complete and each testStepResult are fixed text rather than
			// placeholders.
			xmlTemplate = "<?xml version=\"1.0\"  encoding=\"UTF-8\" standalone=\"yes\"?><testResult>    <fileInfo systemName=\"{appname}\" testComment=\"{comment}\"/>  <vehicleInfo shortVIN=\"{vin}\"/>  <testInfo testStand=\"FSWSSOFTWARE\" errorCount=\"0\" complete=\"1\" pruefumfangName=\"weighing\" testTime=\"{datetime}\" optParam1=\"\">    <result resultName=\"Leergewicht_VL\" resultValueDbl=\"{weight_fl}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>    <result resultName=\"Leergewicht_VR\" resultValueDbl=\"{weight_fr}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>    <result resultName=\"Leergewicht_HL\" resultValueDbl=\"{weight_rl}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>    <result resultName=\"Leergewicht_HR\" resultValueDbl=\"{weight_rr}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>    <result resultName=\"Leergewicht_Gesamt\" resultValueDbl=\"{weight_all}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>    <result resultName=\"Leergewicht_Vorderachse\" resultValueDbl=\"{weight_fa}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>    <result resultName=\"Leergewicht_Hinterachse\" resultValueDbl=\"{weight_ra}\" testStepResult=\"OK\" testStepResultUnit=\"{unit}\"/>  </testInfo></testResult>";
			testScopeName = "weighing";
			// A relative path, so it resolves against the process's current directory, not the
			// executable's folder.
			outputFolder = "./";
			// Default unit. The factor is kept both as text and as a float, and the two start in
			// agreement, 1 and 1f.
			unitName = "Kilogramm";
			unitSymbol = "kg";
			unitFactorText = "1";
			unitFactor = 1f;
			// The captions start as empty strings, not null, so string methods called on them
			// cannot throw before real texts are assigned.
			caption01 = "";
			caption02 = "";
			caption03 = "";
			caption04 = "";
			caption05 = "";
			caption06 = "";
			caption07 = "";
			caption08 = "";
			caption09 = "";
			caption10 = "";
			caption11 = "";
			caption12 = "";
			caption13 = "";
			caption14 = "";
			zoomToolTipText = "";
			// Runs after the field defaults above and before any use of the designer-declared
			// controls below, such as titleLabel and the two buttons.
			InitializeComponent();
			this.mainForm = mainForm;
			this.translator = translator;
			displayOptions = deviceparams;
			// OptimizedDoubleBuffer together with AllPaintingInWmPaint and UserPaint makes the
			// control paint into an off-screen buffer in a single WM_PAINT pass, without a
			// separate background erase. ResizeRedraw invalidates the whole control on every
			// resize. UpdateStyles applies the new styles to the existing window.
			SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			UpdateStyles();
			// When the flag is off, zoomPanel and zoomToolTip stay null, so any later code that
			// touches them must check for null first.
			if (displayOptions.enableFlag21)
			{
				zoomPanel = new Panel();
				zoomPanel.Cursor = Cursors.Hand;
				zoomPanel.BackColor = Color.Transparent;
				// Without an icon, the panel keeps the default Panel size and has no background
				// image, so it can be invisible against the transparent back color.
				if (displayOptions.iconZoomOut != null)
				{
					zoomPanel.Width = displayOptions.iconZoomOut.Width;
					zoomPanel.Height = displayOptions.iconZoomOut.Height;
					zoomPanel.BackgroundImage = displayOptions.iconZoomOut;
				}
				zoomPanel.Click += ZoomPanel_Click;
				zoomPanel.MouseEnter += ZoomPanel_MouseEnter;
				// MouseHover is routed to the same handler as MouseEnter, so the enter logic runs
				// again while the pointer rests on the panel.
				zoomPanel.MouseHover += ZoomPanel_MouseEnter;
				zoomPanel.MouseLeave += ZoomPanel_MouseLeave;
				Controls.Add(zoomPanel);
				// The tooltip appears after 1000 ms, stays up for 5000 ms and waits 500 ms between
				// reshows. ShowAlways lets it appear even when the form is not the active window.
				zoomToolTip = new ToolTip(components);
				zoomToolTip.AutoPopDelay = 5000;
				zoomToolTip.Active = true;
				zoomToolTip.InitialDelay = 1000;
				zoomToolTip.ReshowDelay = 500;
				zoomToolTip.ShowAlways = true;
			}
			// Overrides whatever font the designer set, so the title is 15-point regular in every
			// view.
			titleLabel.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
			// Both buttons are passed false through DisplayOptions before the view is first shown.
			displayOptions.SetButtonState(secondButton, false);
			displayOptions.SetButtonState(firstButton, false);
		}

		protected override void Dispose(bool disposing)
		{
			// components holds what InitializeComponent registered and zoomToolTip, which is
			// created in that container.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	public sealed partial class WeightDisplayView : UserControl
	{
		private const int MaxInputLength = 32;

		private const string LineBreak = "\n";

		private const int FrontLeft = 0;

		private const int FrontRight = 1;

		private const int RearLeft = 2;

		private const int RearRight = 3;

		private int step;

		private MainForm mainForm;

		private UnitOption[] unitOptions;

		private WeightDisplay weightDisplay01;

		private WeightDisplay weightDisplay02;

		private WeightDisplay weightDisplay03;

		private WeightDisplay weightDisplay04;

		private WeightDisplay weightDisplay05;

		private WeightDisplay weightDisplay06;

		private WeightDisplay weightDisplay07;

		private WeightDisplay weightDisplay08;

		private WeightDisplay weightDisplay09;

		private WeightDisplay weightDisplay10;

		private WeightDisplay weightDisplay11;

		private bool active;

		private bool locked;

		/// <summary>
		/// These defaults are field initializers, so they are assigned before the constructor body
		/// and before InitializeComponent runs. They match the values WeighingReportView sets by
		/// hand in its constructor.
		/// </summary>
		private string unitName = "Kilogramm";

		private string unitSymbol = "kg";

		private string unitFactorText = "1";

		private float unitFactor = 1f;

		private int decimals;

		private string caption01 = "";

		private string caption02 = "";

		private string caption03 = "";

		private string caption04 = "";

		private string caption05 = "";

		private string caption06 = "";

		private string caption07 = "";

		private string caption08 = "";

		private string caption09 = "";

		private string caption10 = "";

		private string caption11 = "";

		private string caption12 = "";

		private string caption13 = "";

		private string caption14 = "";

		private string caption15 = "";

		private string caption16 = "";

		private string caption17 = "";

		private string caption18 = "";

		private int[] values;

		private Bitmap bitmap;

		private DisplayOptions displayOptions;

		private Panel zoomPanel;

		private ToolTip zoomToolTip;

		private string zoomToolTipText = "";

		private System.ComponentModel.IContainer components;

		private Panel mainPanel;

		private Label titleLabel;

		private Panel contentPanel;

		private Panel footerPanel;

		/// <summary>
		/// Same setup as WeighingReportView's constructor, without the XML template, the character
		/// list and the button state calls.
		/// </summary>
		public WeightDisplayView(Translator translator, MainForm mainForm, DisplayOptions deviceparams)
		{
			InitializeComponent();
			this.mainForm = mainForm;
			this.translator = translator;
			displayOptions = deviceparams;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			UpdateStyles();
			if (displayOptions.enableFlag21)
			{
				zoomPanel = new Panel();
				zoomPanel.Cursor = Cursors.Hand;
				zoomPanel.BackColor = Color.Transparent;
				if (displayOptions.iconZoomOut != null)
				{
					zoomPanel.Width = displayOptions.iconZoomOut.Width;
					zoomPanel.Height = displayOptions.iconZoomOut.Height;
					zoomPanel.BackgroundImage = displayOptions.iconZoomOut;
				}
				zoomPanel.Click += ZoomPanel_Click;
				zoomPanel.MouseEnter += ZoomPanel_MouseEnter;
				zoomPanel.MouseHover += ZoomPanel_MouseEnter;
				zoomPanel.MouseLeave += ZoomPanel_MouseLeave;
				Controls.Add(zoomPanel);
				zoomToolTip = new ToolTip(components);
				zoomToolTip.AutoPopDelay = 5000;
				zoomToolTip.Active = true;
				zoomToolTip.InitialDelay = 1000;
				zoomToolTip.ReshowDelay = 500;
				zoomToolTip.ShowAlways = true;
			}
			titleLabel.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	public sealed partial class WeightEntryView : UserControl
	{
		private const int MaxInputLength = 32;

		private const string LineBreak = "\n";

		private const int FrontLeft = 0;

		private const int FrontRight = 1;

		private const int RearLeft = 2;

		private const int RearRight = 3;

		private int step;

		private MainForm mainForm;

		private UnitOption[] unitOptions;

		private ScaledImagePanel imagePanel;

		private Panel imageContainer;

		private WeightDisplay weightDisplay01;

		private WeightDisplay weightDisplay02;

		private WeightDisplay weightDisplay03;

		private WeightDisplay weightDisplay04;

		private WeightDisplay weightDisplay05;

		private WeightDisplay weightDisplay06;

		private WeightDisplay weightDisplay07;

		private WeightDisplay weightDisplay08;

		private WeightDisplay weightDisplay09;

		private WeightDisplay weightDisplay10;

		private WeightDisplay weightDisplay11;

		private WeightDisplay weightDisplay12;

		private WeightDisplay weightDisplay13;

		private StatusBadge statusBadge;

		private bool active;

		private bool locked;

		/// <summary>
		/// Extra flag not present in the other views; its default is false.
		/// </summary>
		private bool pending;

		private string unitName = "Kilogramm";

		private string unitSymbol = "kg";

		private string unitFactorText = "1";

		private float unitFactor = 1f;

		private int decimals;

		private string caption01 = "";

		private string caption02 = "";

		private string caption03 = "";

		private string caption04 = "";

		private string caption05 = "";

		private string caption06 = "";

		private string caption07 = "";

		private string caption08 = "";

		private string caption09 = "";

		private string caption10 = "";

		private string caption11 = "";

		private int[] values;

		private Bitmap bitmap;

		private DisplayOptions displayOptions;

		private Panel zoomPanel;

		private ToolTip zoomToolTip;

		private string zoomToolTipText = "";

		private System.ComponentModel.IContainer components;

		private Panel mainPanel;

		private Label titleLabel;

		private Panel contentPanel;

		/// <summary>
		/// Same construction order as the other weight views; the image panel and the status badge
		/// are not touched here.
		/// </summary>
		public WeightEntryView(Translator translator, MainForm mainForm, DisplayOptions deviceparams)
		{
			InitializeComponent();
			this.mainForm = mainForm;
			this.translator = translator;
			displayOptions = deviceparams;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			UpdateStyles();
			if (displayOptions.enableFlag21)
			{
				zoomPanel = new Panel();
				zoomPanel.Cursor = Cursors.Hand;
				zoomPanel.BackColor = Color.Transparent;
				if (displayOptions.iconZoomOut != null)
				{
					zoomPanel.Width = displayOptions.iconZoomOut.Width;
					zoomPanel.Height = displayOptions.iconZoomOut.Height;
					zoomPanel.BackgroundImage = displayOptions.iconZoomOut;
				}
				zoomPanel.Click += ZoomPanel_Click;
				zoomPanel.MouseEnter += ZoomPanel_MouseEnter;
				zoomPanel.MouseHover += ZoomPanel_MouseEnter;
				zoomPanel.MouseLeave += ZoomPanel_MouseLeave;
				Controls.Add(zoomPanel);
				zoomToolTip = new ToolTip(components);
				zoomToolTip.AutoPopDelay = 5000;
				zoomToolTip.Active = true;
				zoomToolTip.InitialDelay = 1000;
				zoomToolTip.ReshowDelay = 500;
				zoomToolTip.ShowAlways = true;
			}
			titleLabel.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	public sealed partial class WeightGridView : UserControl
	{
		private int step;

		private const int MaxInputLength = 32;

		/// <summary>
		/// Fixed cell size for the grid layout, 100 wide by 75 high.
		/// </summary>
		private const int CellWidth = 100;

		private const int CellHeight = 75;

		private MainForm mainForm;

		private Panel topPanel;

		private Panel gridPanel;

		private StatusBadge statusBadge;

		private System.Windows.Forms.TableLayoutPanel gridLayout;

		private UnitOption[] unitOptions;

		/// <summary>
		/// Per-scale displays, with separate arrays for the sum displays and one display for the
		/// overall total.
		/// </summary>
		private WeightDisplay[] weightDisplays;

		private WeightDisplay[] sumDisplays;

		private WeightDisplay totalDisplay;

		private bool active;

		private bool locked;

		private int scaleCount;

		private string unitName = "Kilogramm";

		private string unitSymbol = "kg";

		private string unitFactorText = "1";

		private float unitFactor = 1f;

		private int decimals;

		private string caption01 = "";

		private string caption02 = "";

		private string caption03 = "";

		private string caption04 = "";

		private string caption05 = "";

		private string caption06 = "";

		private string caption07 = "";

		private string caption08 = "";

		/// <summary>
		/// Starts false, which lets layout-building code tell whether the grid has already been
		/// built.
		/// </summary>
		private bool layoutCreated;

		private int columnCount;

		private int rowCount;

		private int axleCount;

		private int sideCount;

		private int[] values;

		/// <summary>
		/// The counts are kept beside their arrays, so the number of used entries need not equal
		/// the array length.
		/// </summary>
		private int valueCount;

		private int[] axleValues;

		private int axleValueCount;

		private int[] sideValues;

		private int sideValueCount;

		private string lineBreak = "\n";

		private DisplayOptions displayOptions;

		private Panel zoomPanel;

		private ToolTip zoomToolTip;

		private string zoomToolTipText = "";

		/// <summary>
		/// Public field rather than property; outside code can read and write it directly, and it
		/// starts false.
		/// </summary>
		public bool IsReady;

		private System.ComponentModel.IContainer components;

		private Panel mainPanel;

		private Label titleLabel;

		private Panel contentPanel;

		/// <summary>
		/// Same construction order as the other weight views; the grid itself is not built here.
		/// </summary>
		public WeightGridView(Translator translator, MainForm mainForm, DisplayOptions deviceparams)
		{
			InitializeComponent();
			this.mainForm = mainForm;
			this.translator = translator;
			displayOptions = deviceparams;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			UpdateStyles();
			if (displayOptions.enableFlag21)
			{
				zoomPanel = new Panel();
				zoomPanel.Cursor = Cursors.Hand;
				zoomPanel.BackColor = Color.Transparent;
				if (displayOptions.iconZoomOut != null)
				{
					zoomPanel.Width = displayOptions.iconZoomOut.Width;
					zoomPanel.Height = displayOptions.iconZoomOut.Height;
					zoomPanel.BackgroundImage = displayOptions.iconZoomOut;
				}
				zoomPanel.Click += ZoomPanel_Click;
				zoomPanel.MouseEnter += ZoomPanel_MouseEnter;
				zoomPanel.MouseHover += ZoomPanel_MouseEnter;
				zoomPanel.MouseLeave += ZoomPanel_MouseLeave;
				Controls.Add(zoomPanel);
				zoomToolTip = new ToolTip(components);
				zoomToolTip.AutoPopDelay = 5000;
				zoomToolTip.Active = true;
				zoomToolTip.InitialDelay = 1000;
				zoomToolTip.ReshowDelay = 500;
				zoomToolTip.ShowAlways = true;
			}
			titleLabel.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	public sealed partial class ReportArchiveView : UserControl
	{
		/// <summary>
		/// A value type: copies are independent, which is why OpenReport passes its local record by
		/// ref to have it filled.
		/// </summary>
		public struct ReportRecord
		{
			public long Id;

			public string Text01;

			public string Text02;

			public string Text03;

			public string Text04;

			public string Text05;

			public string Text06;

			public string Text07;

			public string Text08;

			public string Text09;

			public string Text10;

			public int Index;

			public int Status;

			public int Kind;

			public string Name;

			/// <summary>
			/// The stored report bytes; null selects the branch in OpenReport that generates the
			/// report from a layout file.
			/// </summary>
			public byte[] Content;

			public int Version;
		}

		private MainForm mainForm;

		private ItemListView listView;

		/// <summary>
		/// Data reader field; it is null until assigned elsewhere.
		/// </summary>
		private SQLiteDataReader reader;

		private List<ReportRecord> records;

		private DisplayOptions displayOptions;

		private string caption01 = "";

		private string caption02 = "";

		private string caption03 = "";

		private string caption04 = "";

		private string caption05 = "";

		private string caption06 = "";

		private string caption07 = "";

		private string caption08 = "";

		private string caption09 = "";

		private System.ComponentModel.IContainer components;

		private Panel mainPanel;

		private Label titleLabel;

		private Panel contentPanel;

		private Panel listPanel;

		/// <summary>
		/// Unlike the weight views, this one adds no zoom panel, and it stores the display options
		/// before the main form and translator.
		/// </summary>
		public ReportArchiveView(Translator translator, MainForm mainForm, DisplayOptions deviceparams)
		{
			InitializeComponent();
			displayOptions = deviceparams;
			this.mainForm = mainForm;
			this.translator = translator;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			UpdateStyles();
			titleLabel.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Opens a report row from the list. The async void signature means callers cannot await
		/// it, and an exception after an await surfaces on the UI synchronization context. The wait
		/// cursor is shown first, with a 500 ms delay, before any file or database work begins.
		/// </summary>
		private async void OpenReport(object item)
		{
			await CursorDelayHelper.SetCursorAsync(this, Cursors.WaitCursor, 500);
			// Direct cast, so an item that is not a ListItemRow throws InvalidCastException.
			ListItemRow row = (ListItemRow)item;
			LanguageSettings settings = new LanguageSettings();
			settings.PreferedLangauge = translator.Language;
			ReportRecord record = default(ReportRecord);
			// When no record matches the row's key, both branches are skipped and only the cursor
			// reset at the end runs.
			if (TryGetRecord(row.PrimaryKeyLong, ref record))
			{
				// The same temp path from the settings object is used for writing or creating the
				// report and for reading it back.
				string tempPath = settings.GetTempReportPath(false, false);
				if (record.Content != null)
				{
					// WriteAllBytes replaces any file already at the temp path, so a report opened
					// there earlier is overwritten; while a viewer still holds that file, the write
					// fails and the message below is shown.
					bool written = true;
					try
					{
						File.WriteAllBytes(tempPath, record.Content);
					}
					catch (IOException)
					{
						written = false;
					}
					// Short-circuit evaluation: TryOpen is called only when the write succeeded,
					// and either failure leads to the same message.
					if (!written || !ExternalProcessLauncher.TryOpen(tempPath))
					{
						// The cursor is reset before the modal message box, so the box is not
						// shown under a wait cursor.
						await CursorDelayHelper.SetCursorAsync(this, Cursors.Default, 0);
						MessageBox.Show("ERR open file from Database");
					}
				}
				else
				{
					// Builds base path + layouts folder + "\report_" + Index + ".xml". For
					// example, Index 3 gives ...\report_3.xml inside the layouts folder.
					string layoutPath = string.Concat(new string[5]
					{
						LayoutHelper.GetBasePath(),
						displayOptions.layoutsFolder,
						"\\report_",
						record.Index.ToString(),
						".xml"
					});
					// The report is created at tempPath; the returned string carries any error
					// text.
					string error = settings.CreateReport(layoutPath, record, translator, displayOptions, tempPath, null, false);
					await CursorDelayHelper.SetCursorAsync(this, Cursors.Default, 0);
					// Trim makes an error string made only of whitespace count as success.
					if (error.Trim().Length > 0)
					{
						MessageBox.Show(error);
					}
					else
					{
						try
						{
							// Reads back the file just created and saves it into the document
							// column of the Reports row whose prikey matches the list row.
							byte[] document = File.ReadAllBytes(tempPath);
							database.UpdateBlob("Reports", "prikey", row.PrimaryKeyLong, "document", document);
						}
						catch
						{
							MessageBox.Show("Error: Cannot add Binary to Database!");
						}
					}
				}
			}
			// Runs on every path, including after an earlier reset; setting the default cursor
			// again has no further visible effect.
			await CursorDelayHelper.SetCursorAsync(this, Cursors.Default, 0);
		}
	}
	public sealed partial class WeighingMeasurementView : UserControl
	{
		/// <summary>
		/// Sample limits, 10 and 5, kept as constants.
		/// </summary>
		private const int MaxSamples = 10;

		private const int MaxInputLength = 32;

		private const int SampleCount = 5;

		private int step;

		private UnitOption[] unitOptions;

		private int[] currentValues;

		private int[] previousValues;

		private bool active;

		private MainForm mainForm;

		private string unitName = "Kilogramm";

		private string unitSymbol = "kg";

		private string unitFactorText = "1";

		private float unitFactor = 1f;

		private int decimals;

		private string caption01 = "";

		private string caption02 = "";

		private string caption03 = "";

		private string caption04 = "";

		private string caption05 = "";

		private string caption06 = "";

		private string caption07 = "";

		private string caption08 = "";

		private string caption09 = "";

		private string caption10 = "";

		private string caption11 = "";

		private string caption12 = "";

		private string caption13 = "";

		private bool locked;

		private EditToolbar[] toolbars;

		private WeightDisplay weightDisplay;

		private Panel displayPanel;

		private Panel toolbarPanel;

		private StatusBadge statusBadge1;

		private StatusBadge statusBadge2;

		private Panel statusPanel;

		private bool running;

		private bool stable;

		private int sampleIndex;

		private int rowCount = 2;

		private int columnCount = 2;

		private int selectedIndex;

		private bool isWeighing;

		private bool weighingMode;

		private MeasurementMode measurementMode;

		private int lastValue;

		private int minValue;

		private int maxValue;

		/// <summary>
		/// Both timestamps take the moment the view is constructed, because field initializers run
		/// on construction.
		/// </summary>
		private DateTime startTime = DateTime.Now;

		private DateTime lastUpdate = DateTime.Now;

		public bool IsReady;

		/// <summary>
		/// A double constant, 20.0, kept alongside integer readings, so any comparison against it
		/// converts the int values to double.
		/// </summary>
		private const double Threshold = 20.0;

		private string lineBreak = "\n";

		private DisplayOptions displayOptions;

		private Panel zoomPanel;

		private ToolTip zoomToolTip;

		private string zoomToolTipText = "";

		private bool finished;

		private System.ComponentModel.IContainer components;

		private Panel mainPanel;

		private Label titleLabel;

		private Panel contentPanel;

		public WeighingMeasurementView(Translator translator, MainForm mainForm, bool isweighing, DisplayOptions deviceparams)
		{
			// Both arrays hold three ints and are allocated before InitializeComponent, so they
			// exist during designer setup.
			currentValues = new int[3];
			previousValues = new int[3];
			InitializeComponent();
			displayOptions = deviceparams;
			this.mainForm = mainForm;
			this.translator = translator;
			// isWeighing copies the argument, while weighingMode is only ever set to true here and
			// otherwise keeps its false default; right after construction the two flags agree.
			isWeighing = isweighing;
			if (isweighing)
			{
				weighingMode = true;
			}
			SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			UpdateStyles();
			if (displayOptions.enableFlag21)
			{
				zoomPanel = new Panel();
				zoomPanel.Cursor = Cursors.Hand;
				zoomPanel.BackColor = Color.Transparent;
				if (displayOptions.iconZoomOut != null)
				{
					zoomPanel.Width = displayOptions.iconZoomOut.Width;
					zoomPanel.Height = displayOptions.iconZoomOut.Height;
					zoomPanel.BackgroundImage = displayOptions.iconZoomOut;
				}
				zoomPanel.Click += ZoomPanel_Click;
				zoomPanel.MouseEnter += ZoomPanel_MouseEnter;
				zoomPanel.MouseHover += ZoomPanel_MouseEnter;
				zoomPanel.MouseLeave += ZoomPanel_MouseLeave;
				Controls.Add(zoomPanel);
				zoomToolTip = new ToolTip(components);
				zoomToolTip.AutoPopDelay = 5000;
				zoomToolTip.Active = true;
				zoomToolTip.InitialDelay = 1000;
				zoomToolTip.ReshowDelay = 500;
				zoomToolTip.ShowAlways = true;
			}
			titleLabel.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	/// <summary>
	/// Switches a control's cursor and can optionally hold execution for a short time so the cursor
	/// can be seen.
	/// </summary>
	public static class CursorDelayHelper
	{
		public static async Task SetCursorAsync(Control target, Cursor cursor, int milliseconds)
		{
			// The cursor is set before the delay, so it is already visible while the caller's
			// following code waits.
			target.Cursor = cursor;
			// Processes pending window messages so the new cursor is drawn at once. This can also
			// run other queued event handlers before the method returns.
			Application.DoEvents();
			// With 0 or a negative value no delay is awaited, so the method completes
			// synchronously, as the default-cursor calls in OpenReport rely on. A value of 500
			// holds the caller for about half a second.
			if (milliseconds > 0)
			{
				await Task.Delay(milliseconds);
			}
		}
	}
}

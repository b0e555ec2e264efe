/*
 * A panel for entering and showing weights. It holds tare, net, gross and unit displays, a status
 * badge, OK and Cancel buttons, and a set of four unit options with a unit name, short name,
 * factor and decimals. The constructor builds the controls, stores the main form, translator and
 * options, and fills the panel in DisplayMode.Standard. Only when options.enableFlag21 is set does
 * it first add a clickable zoom icon and an owner-drawn tooltip. Column widths, row heights and
 * unit indexes with their counts, together with layoutReady and the selected column and row, hold
 * the layout state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App {
    public sealed partial class WeightEntryPanel : UserControl {
        private const int FullPercent = 100;
        private const int ReducedPercent = 75;
        private const int IconSize = 64;
        private const string LineBreak = "\n";
        /// <summary>
        /// The four slot constants 0 to 3 cover every index of the four-element unitOptions array.
        /// </summary>
        private const int FirstUnitSlot = 0;
        private const int SecondUnitSlot = 1;
        private const int ThirdUnitSlot = 2;
        private const int FourthUnitSlot = 3;
        private MainForm mainForm;
        private DisplayOptions options;
        /// <summary>
        /// The unit defaults to a factor of 1. The factor is kept both as text and as a float, so
        /// the two values must be changed together.
        /// </summary>
        private string unitName = "Kilogramm";
        private string unitShort = "kg";
        private string unitFactorText = "1";
        private float unitFactor = 1f;
        private int decimals;
        private string headerText = "";
        private string weightText = "";
        private string tareText = "";
        private string netText = "";
        private string grossText = "";
        private string quantityText = "";
        private string unitText = "";
        private string infoText = "";
        private string statusText = "";
        private string errorText = "";
        private bool isTareActive;
        /// <summary>
        /// All four entries are null until they are filled.
        /// </summary>
        private UnitOption[] unitOptions = new UnitOption[4];
        private int[] columnWidths;
        private int columnCount;
        private int[] rowHeights;
        private int rowCount;
        private int[] unitIndexes;
        private int unitCount;
        private bool layoutReady;
        private int selectedColumn;
        private int selectedRow;
        private StatusBadge statusBadge;
        private WeightDisplay weightDisplay;
        private WeightDisplay tareDisplay;
        private WeightDisplay netDisplay;
        private WeightDisplay grossDisplay;
        private WeightDisplay unitDisplay;
        private Panel zoomPanel;
        private ToolTip toolTip;
        public DisplayMode displayMode;
        private System.ComponentModel.IContainer components;
        private Panel pnlContent;
        private Label lblTitle;
        private Panel pnlTop;
        private Panel pnlBottom;
        private Button btnOk;
        private Button btnCancel;

        public WeightEntryPanel(Translator translator, MainForm mainForm, DisplayOptions options) {
            InitializeComponent();
            this.mainForm = mainForm;
            this.translator = translator;
            this.options = options;
            // When the flag is off, zoomPanel and toolTip keep null, so any code that uses them
            // has to check for that.
            if (options.enableFlag21) {
                zoomPanel = new Panel();
                zoomPanel.Cursor = Cursors.Hand;
                zoomPanel.BackColor = Program.Theme.IconBackColor;
                // Without a zoom-out icon the panel keeps its default size and shows no image.
                if (options.iconZoomOut != null) {
                    zoomPanel.Width = options.iconZoomOut.Width;
                    zoomPanel.Height = options.iconZoomOut.Height;
                    zoomPanel.BackgroundImage = options.iconZoomOut;
                }
                zoomPanel.MouseEnter += new EventHandler(OnZoomIconMouseEnter);
                // Click and DoubleClick go to the same handler. A control reports the second of
                // two quick presses as DoubleClick instead of Click, so each press still runs
                // OnZoomIconClicked.
                zoomPanel.Click += new EventHandler(OnZoomIconClicked);
                zoomPanel.DoubleClick += new EventHandler(OnZoomIconClicked);
                zoomPanel.MouseLeave += new EventHandler(OnZoomIconMouseLeave);
                Controls.Add(zoomPanel);
                // The tooltip is registered in components, so components.Dispose in Dispose
                // releases it as well.
                toolTip = new ToolTip(components);
                // The tip appears after 1 second, stays for 5 seconds and takes 0.5 seconds to
                // reappear when moving between tools. ShowAlways shows it even while the form is
                // inactive. OwnerDraw makes the tooltip raise its Draw event so the owner paints
                // it.
                toolTip.AutoPopDelay = 5000;
                toolTip.ShowAlways = true;
                toolTip.InitialDelay = 1000;
                toolTip.ReshowDelay = 500;
                toolTip.OwnerDraw = true;
            }
            // FillPanel runs last, so every field set above, including the optional zoom panel,
            // already exists when the panel is filled.
            FillPanel(DisplayMode.Standard);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}

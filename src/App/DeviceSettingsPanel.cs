/*
 * Shows device status and settings fields in a user control. The constructor builds the designer
 * controls and turns on double-buffered user painting. It then uses the shared DisplayOptions to
 * disable the time-update button and align the time-sync combo box. Finally it applies a 12 point
 * theme to the status labels, the check box and that button.
 */
using System.Windows.Forms;
using System.Drawing;

namespace App
{
    public sealed partial class DeviceSettingsPanel : UserControl
    {
        private DisplayOptions _itemPresentation;

        /// <summary>
        /// These connection and path strings all start empty; no shown method sets them.
        /// </summary>
        private string Myserver = "";
        private string Myuser = "";
        private string Myduser = "";
        private string Mypass = "";
        private string Myport = "";
        private string Mydatabase = "";
        private string Mytable = "";
        private string Mydomain = "";
        private string Mypath = "";
        private string Myfile = "";

        private Bitmap theImage;

        private const int MAX_WIDTH = 640;
        private const int MAX_HEIGHT = 360;
        private bool _initializing;

        // Components
        private System.ComponentModel.IContainer components;
        private TextBox TextBox_1;
        private Label Label_isConnected;
        private TextBox TextBox_2;
        private TextBox TextBox_3;
        private Label Label_SyncTime;
        private TextBox TextBox_4;
        private TextBox TextBox_5;
        private Label Label_UpTime;
        private TextBox TextBox_6;
        private TextBox TextBox_7;
        private Label Label_KeepInTime;
        private TextBox TextBox_8;
        private ComboBox ComboBox_ZeitSync;
        private Label Label_Uhrzeit;
        private TextBox TextBox_9;
        private TextBox TextBox_10;
        private Label Label_SystemUpgrades;
        private TextBox TextBox_11;
        private Label Label_Firmware;
        private Button Button_Uhrzeitaktualisieren;
        private Label Label_3;
        private CheckBox CheckBox_1;
        private PictureBox PictureBox_1;
        private Label Label_Hardware;
        private TextBox TextBox_12;
        private Panel Panel_1;

        /// <summary>
        /// Style flags are set after InitializeComponent, so the designer controls already exist
        /// when UpdateStyles repaints with double buffering.
        /// </summary>
        public DeviceSettingsPanel(DisplayOptions itemPresentation)
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            UpdateStyles();

            _itemPresentation = itemPresentation;
            // The time-update button starts disabled through the shared options object rather than
            // by setting Enabled directly.
            _itemPresentation.SetButtonState(Button_Uhrzeitaktualisieren, false);
            _itemPresentation.AlignCombobox(ComboBox_ZeitSync);

            // Only these eleven controls get the theme and font size; the text boxes, the picture
            // box and the panel are not passed to ApplyTheme.
            var ctrl = new System.Collections.Generic.List<Control>(); // add any controls
            ctrl.Add(Label_isConnected);
            ctrl.Add(Label_Uhrzeit);
            ctrl.Add(Label_SyncTime);
            ctrl.Add(Label_UpTime);
            ctrl.Add(Label_KeepInTime);
            ctrl.Add(Label_SystemUpgrades);
            ctrl.Add(Label_Firmware);
            ctrl.Add(Label_Hardware);
            ctrl.Add(Label_3);
            ctrl.Add(CheckBox_1);
            ctrl.Add(Button_Uhrzeitaktualisieren);
            LayoutHelper.ApplyTheme(ctrl, 12.0f);
        }

        /// <summary>
        /// The component container is disposed only when disposing is true; base.Dispose then
        /// releases the control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}

/*
 * Configures a USB/serial adapter to a radio channel over a serial port and reports each step in a
 * progress panel. InitAdapter_NEU checks the chosen port and channel and asks for confirmation. It
 * then disables the buttons, asks mainForm to let go of the port, and awaits ConfigureAdapter.
 * ConfigureAdapter opens the port within a timeout and hands it to WriteConfig, which writes byte
 * sequences and reads the shared AdapterState field to decide the outcome. Only a Configured
 * result raises ConfigRequested with the port name; any other result gives the port back through
 * SetPortFinderRun(false). The constructor builds three hidden child panels and themes the
 * controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.IO.Ports;

namespace App
{
    public sealed partial class ChannelConfigPanel : UserControl
    {
        string Meldung = "";
        string Einheitbezeichnung = "Kilogramm";
        string Einheit = "kg";
        string Faktor = "1";
        string statsub = "0";
        string Suchen = "";
        int FUNKID = -1;

        HeaderPanel FESK_MENUE_Panel1;
        DeviceSettingsPanel FESK_MENUE_Panel2;
        ChannelListPanel FESK_MENUE_Panel3;
        /// <summary>
        /// True only while the constructor runs, so any call to InitAdapter_NEU during construction
        /// returns without doing anything.
        /// </summary>
        bool Initializing;
        MainForm mainForm;
        /// <summary>
        /// Shared by ConfigureAdapter, WriteConfig and the DataReceived handler; WriteConfig sets
        /// RequestSent before each check and counts any other value after the wait as an answer.
        /// </summary>
        ConfigState AdapterState;
        /// <summary>
        /// Replaced by a new SerialPort on every open attempt in ConfigureAdapter and set to null
        /// once the configuration run has closed or disposed it.
        /// </summary>
        SerialPort IPC_SERIALPORT;
        DisplayOptions _itemPresentation;

        System.Windows.Forms.Timer rendertimer;
        int totalmillis;
        const int delayms = 250;
        string lastPortName;
        int portIndex;
        int channelIndex;

        #region CONSTANTS
        // INITIALIZING
        string Init_Running = "Starte Konfiguration";
        string Init_Finished = "Erfolgreich konfiguriert!";
        /// <summary>
        /// ConfigureAdapter fills {Portname} and {Channel}; the casing differs from the {PortName}
        /// placeholder in ChannelSetConfirm, and each Replace call matches its own string.
        /// </summary>
        string Init_connect = "Konfiguriere Port {Portname} auf Kanal {Channel}";
        string Init_Connected = "Port erfolgreich geöffnet";
        string Init_ConnectTry = "Port öffnen...";
        string Init_SendCfg = "Sende Konfigurationsanfrage";
        /// <summary>
        /// {n} is the one-based pass and {x} the number of passes, so the second of three passes
        /// reads 2/3.
        /// </summary>
        string Init_SendCfgRev = "Schreibe Konfiguration {n}/{x}";
        string Init_FeedbackRetry = "Wiederhole Konfigurationsanfrage";
        string Init_FeedbackFail = "Konfigurationsanfrage fehlgeschlagen";

        // Funkkanal einstellen
        string ChannelSetConfirm = "ACHTUNG! Der USB/Seriell-Adapter an Port {PortName} wird auf Kanal {Channel} konfiguriert!" + "\n\nDie angebundenen Wiegesystem müssen auf den gleichen Kanal eingestellt werden." + "\n\nNach dem senden der Konfiguration dauert es etwa 10-15 Sekunden, bis die Wiegesoftware die Änderung erkennt...";
        string ChannelSetConfirmTitle = "Funkkanal einstellen";

        string IntValue = "Ganzzahl";
        string DigitValue1 = "Eine Dezimalstelle";
        string DigitValue2 = "Zwei Dezimalstellen";
        string DigitValue3 = "Drei Dezimalstellen";
        #endregion

        // Components
        private System.ComponentModel.IContainer components;
        private TileMenu TileMenu_Main;
        private Panel Panel_Buttons;
        private Button Button_Verbinden;
        private Button Button_Trennen;
        private Panel Panel_Port;
        private Label Label_Port_Txt;
        private Label Label_Port;
        private Panel Panel_SPort;
        private ComboBox ComboBox_SPort;
        private Panel Panel_Status;
        private Label Label_Verbindungsstatus;
        private Label Label_Empfang;
        private Label Label_Verbindungsstatus_Neu;
        private Panel Panel_FunkID;
        private ComboBox ComboBox_FunkID;
        private Label Label_FESK_ID;
        private Label Label_Funkkanal_TXT;
        private Panel Panel_Search;
        private Button Button_Search;
        private ListView ListView_NPort;
        private ColumnHeader ColumnHeader_Port;
        private ColumnHeader ColumnHeader_Funkkanal;
        private ColumnHeader ColumnHeader_SPort;
        private Label Label_Portname;
        private Panel Panel_Container;
        private Panel Panel_FESKID;
        private Label Label_FESKID;
        private Panel Panel_Empfang;
        private Panel Panel_NetModus;
        private ComboBox ComboBox_NetModus;
        private Panel Panel_Verbindung;
        private Panel Panel_Dezimalstellen;
        private ComboBox ComboBox_Dezimalstellen;
        private Panel Panel_Funkkanal;
        private ColumnHeader ColumnHeader_Info;
        private Panel Panel_NPort;
        private ComboBox ComboBox_NPort;
        private Label Label_Empfang_TXT;
        private Panel Panel_FESK;
        private Label Label_Funkkanal;
        private Panel Panel_Progress;
        private Label Label_FESK_ID_TXT;
        private ProgressBar ProgressBar_Container;
        private Panel Panel_Einheit;
        private ComboBox ComboBox_Einheit;
        private Label Label_Verbindung_Txt;
        private CheckBox CheckBox_Neustart;

        /// <summary>
        /// Initializing is set before InitializeComponent and cleared only as the last step, so the
        /// whole setup runs with InitAdapter_NEU inert.
        /// </summary>
        public ChannelConfigPanel(Translator translator, MainForm mainForm, DisplayOptions itemPresentation)
        {
            this._itemPresentation = itemPresentation;
            Initializing = true;
            InitializeComponent();

            // Double buffering and user painting are switched on after the designer controls
            // exist; UpdateStyles applies the new flags at once.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            UpdateStyles();

            this.mainForm = mainForm;
            this.translator = translator;

            // Create the panels
            FESK_MENUE_Panel1 = new HeaderPanel(_itemPresentation, translator);
            // Each panel is created hidden and docked to fill this control, so it covers the whole
            // area when shown.
            FESK_MENUE_Panel1.Hide();
            FESK_MENUE_Panel1.Dock = DockStyle.Fill;
            this.Controls.Add(FESK_MENUE_Panel1);

            FESK_MENUE_Panel2 = new DeviceSettingsPanel(_itemPresentation);
            FESK_MENUE_Panel2.Hide();
            FESK_MENUE_Panel2.Dock = DockStyle.Fill;
            this.Controls.Add(FESK_MENUE_Panel2);

            FESK_MENUE_Panel3 = new ChannelListPanel(_itemPresentation);
            FESK_MENUE_Panel3.Hide();
            FESK_MENUE_Panel3.Dock = DockStyle.Fill;
            this.Controls.Add(FESK_MENUE_Panel3);

            InitializeFESK();
            Label_FESKID.Font = LayoutHelper.CreateFont(16.0f, System.Drawing.FontStyle.Regular);

            // Only the controls in this list receive the theme; panels and the progress bar are
            // left out.
            var ctrl = new List<Control> { Label_Port, Label_Port_Txt, Label_Verbindung_Txt, Label_Portname, Label_Verbindungsstatus_Neu, Label_Verbindungsstatus, Label_Funkkanal, Label_Funkkanal_TXT, Label_Empfang, Label_Empfang_TXT, Label_FESK_ID, Label_FESK_ID_TXT, ComboBox_NetModus, ComboBox_Einheit, ComboBox_Dezimalstellen, ListView_NPort, Button_Search, ComboBox_NPort, ComboBox_FunkID, Button_Verbinden, Button_Trennen };
            ApplyTheme(ctrl);

            Initializing = false;
        }

        /// <summary>
        /// Index 0 of each combo box counts as no selection, so the method returns when
        /// SelectedIndex is below 1. Being async void, it cannot be awaited by callers.
        /// </summary>
        public async void InitAdapter_NEU()
        {
            if (Initializing == true || ComboBox_NPort.SelectedIndex < 1 || ComboBox_FunkID.SelectedIndex < 1)
                return;

            // The port name is the text of the selected item; the channel is the selected index
            // itself, so picking the third entry sends channel 3.
            string portname = ComboBox_NPort.Items[ComboBox_NPort.SelectedIndex].ToString();
            int channel = ComboBox_FunkID.SelectedIndex; // startet mit 1

            // Confirmation for Port & Channel
            if (MessageBox.Show(ChannelSetConfirm.Replace("{PortName}", portname).Replace("{Channel}", channel.ToString()).Replace("{nl}", Environment.NewLine), ChannelSetConfirmTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // The progress panel is raised above the other controls, and the bar is reset to a 0
            // to 100 range before the first step sets 5.
            Panel_Progress.Show();
            Panel_Progress.BringToFront();
            ProgressBar_Container.Minimum = 0;
            ProgressBar_Container.Maximum = 100;
            ProgressBar_Container.Value = 0;

            // The buttons stay disabled for the whole run, on success and on failure alike, until
            // the 10 second wait at the end has passed.
            SetButtons(false);
            SetProgress(Init_Running, 5);
            // The weighing session lets go of the port while the adapter is configured.
            await mainForm.SetPortFinderRun(true);

            // Max 2 secs - try configure device
            await ConfigureAdapter(portname, channel, 2000);
            // Only Configured raises the event, whose handler opens the session on the port;
            // PortError, Failed and Error leave the progress bar where it stopped and give the
            // session its port back.
            if (AdapterState == ConfigState.Configured)
            {
                SetProgress(Init_Finished, 100);

                // Copying the event to a local before the null check keeps a handler removed
                // between the check and the call from causing a null reference.
                var cb = ConfigRequested;
                if (cb != null)
                    cb(this, portname);
            }
            else
                await mainForm.SetPortFinderRun(false);

            // Wait 10 Seconds
            await Task.Delay(10000);
            // This is reached on every path after the 10 second delay, so a new run can start only
            // after then.
            SetButtons(true);
        }

        /// <summary>
        /// Retries opening the port until TimeoutForInitInMillis has passed, measured with
        /// Environment.TickCount. Subtracting the start tick keeps the elapsed time correct even
        /// when TickCount wraps. Each failed attempt sets PortError and waits 10 ms, so a port that
        /// stays busy is tried at most about 200 times in 2000 ms. If no attempt succeeds,
        /// AdapterState stays PortError and nothing is written.
        /// </summary>
        async Task ConfigureAdapter(string PortName, int ChannelNumber, int TimeoutForInitInMillis)
        {
            int StartInitPortTime = Environment.TickCount;
            bool PortOpend = false;

            SetProgress(Init_connect.Replace("{Portname}", PortName).Replace("{Channel}", ChannelNumber.ToString()), 10);

            while (Environment.TickCount - StartInitPortTime < TimeoutForInitInMillis)
            {
                try
                {
                    // try to open port
                    IPC_SERIALPORT = new SerialPort();
                    IPC_SERIALPORT.Encoding = System.Text.Encoding.ASCII;
                    IPC_SERIALPORT.BaudRate = 115200;
                    IPC_SERIALPORT.StopBits = StopBits.One;
                    IPC_SERIALPORT.Parity = Parity.None;
                    IPC_SERIALPORT.DataBits = 8;
                    IPC_SERIALPORT.Handshake = Handshake.None;
                    IPC_SERIALPORT.WriteTimeout = 100;
                    IPC_SERIALPORT.ReadTimeout = -1;
                    // WriteConfig reads any change of AdapterState away from RequestSent as the
                    // adapter's answer.
                    IPC_SERIALPORT.DataReceived += new SerialDataReceivedEventHandler(this.IPC_SERIALPORT_DataReceived);
                    IPC_SERIALPORT.PortName = PortName;
                    IPC_SERIALPORT.Open();
                    await Task.Delay(500);

                    SetProgress(Init_Connected, 15);
                    PortOpend = true;
                    // Leaving the loop at once keeps the retry loop from opening the same port a
                    // second time.
                    break;
                }
                catch
                {
                    SetProgress(Init_ConnectTry, 15);
                    await Task.Delay(10);
                    AdapterState = ConfigState.PortError;
                }
            }

            // When the port was never opened, the state from the loop (PortError) is what
            // InitAdapter_NEU sees.
            if (PortOpend == true)
            {
                SetProgress(Init_Connected, 20);
                try
                {
                    // Upload Command...
                    byte[] Prefix = GetPrefix();
                    // The sequence is built from the channel number passed in; the prefix does not
                    // depend on it.
                    byte[] Sequenz = GetSequence(ChannelNumber);
                    await WriteConfig(3, Prefix, Sequenz);

                    // Reached even when WriteConfig returns with Failed; an exception skips this
                    // close, so the catch closes the port and leaves the state at Error.
                    IPC_SERIALPORT.Close();
                    IPC_SERIALPORT.Dispose();
                    IPC_SERIALPORT = null;
                    GC.Collect();
                }
                catch
                {
                    AdapterState = ConfigState.Error;
                    IPC_SERIALPORT.Dispose();
                    IPC_SERIALPORT = null;
                }
            }
        }

        /// <summary>
        /// Sends Prefix and waits 500 ms for an answer, sends Sequenz Retrys times 500 ms apart,
        /// then sends Prefix again as a check. With 3 retries progress goes 25, 35, 45, 55, 65,
        /// then 75 or 85, over about 2.5 seconds. After each wait an answer waiting on the port
        /// is handed to IPC_SERIALPORT_DataReceived, as no DataReceived comes under Mono.
        /// </summary>
        async Task WriteConfig(int Retrys, byte[] Prefix, byte[] Sequenz)
        {
            SetProgress(Init_SendCfg, 25);
            AdapterState = ConfigState.RequestSent; // we sent a upload command
            IPC_SERIALPORT.Write(Prefix, 0, Prefix.Length);

            // 500 ms delay....
            await Task.Delay(500);
            IPC_SERIALPORT_DataReceived(IPC_SERIALPORT, null);

            if (AdapterState == ConfigState.RequestSent) // not changed by incomming packages? 
            {
                AdapterState = ConfigState.Failed;
                return;
            }

            // Answers that arrive during these passes are handed to the handler, but only the
            // check after the final prefix decides the result.
            for (int retry = 0; retry < Retrys; retry++)
            {
                // The progress value grows by 10 per pass (35, 45 and 55 for three passes), so a
                // Retrys value above 3 reaches or passes the 65 set after the loop.
                SetProgress(Init_SendCfgRev.Replace("{n}", (retry + 1).ToString()).Replace("{x}", Retrys.ToString()), 35 + retry * 10);
                IPC_SERIALPORT.Write(Sequenz, 0, Sequenz.Length);

                // 500 ms delay....
                await Task.Delay(500);
                IPC_SERIALPORT_DataReceived(IPC_SERIALPORT, null);
            }

            SetProgress(Init_FeedbackRetry, 65);
            // Resetting to RequestSent means that only an answer to this second prefix can count
            // as confirmation.
            AdapterState = ConfigState.RequestSent;
            IPC_SERIALPORT.Write(Prefix, 0, Prefix.Length);
            await Task.Delay(500);
            IPC_SERIALPORT_DataReceived(IPC_SERIALPORT, null);

            if (AdapterState == ConfigState.RequestSent) // not changed by incomming packages? 
            {
                SetProgress(Init_FeedbackFail, 75);
                AdapterState = ConfigState.Failed; // abort configuration
                return;
            }

            // Stops at 85; InitAdapter_NEU moves the bar to 100 only after it sees Configured.
            SetProgress(Init_Finished, 85);
            AdapterState = ConfigState.Configured;
        }

        public bool RestartRequired { get; private set; }

        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets the
        /// base release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Triggered when the adapter has been configured on the selected channel.
        /// </summary>
        public event PortNameEventHandler ConfigRequested;

        public event EventHandler ConfigurationChanged;

        /// <summary>
        /// Describes the eventhandler for <see cref="ConfigRequested"/>.
        /// </summary>
        public delegate void PortNameEventHandler(object sender, string PortName);
    }
}

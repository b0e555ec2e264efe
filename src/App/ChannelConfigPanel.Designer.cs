using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ChannelConfigPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TileMenu_Main = new TileMenu();
            this.Panel_Buttons = new Panel();
            this.Button_Verbinden = new Button();
            this.Button_Trennen = new Button();
            this.Panel_Port = new Panel();
            this.Label_Port_Txt = new Label();
            this.Label_Port = new Label();
            this.Panel_SPort = new Panel();
            this.ComboBox_SPort = new ComboBox();
            this.Panel_Status = new Panel();
            this.Label_Verbindungsstatus = new Label();
            this.Label_Empfang = new Label();
            this.Label_Verbindungsstatus_Neu = new Label();
            this.Panel_FunkID = new Panel();
            this.ComboBox_FunkID = new ComboBox();
            this.Label_FESK_ID = new Label();
            this.Label_Funkkanal_TXT = new Label();
            this.Panel_Search = new Panel();
            this.Button_Search = new Button();
            this.ListView_NPort = new ListView();
            this.ColumnHeader_Port = new ColumnHeader();
            this.ColumnHeader_Funkkanal = new ColumnHeader();
            this.ColumnHeader_SPort = new ColumnHeader();
            this.Label_Portname = new Label();
            this.Panel_Container = new Panel();
            this.Panel_FESKID = new Panel();
            this.Label_FESKID = new Label();
            this.Panel_Empfang = new Panel();
            this.Panel_NetModus = new Panel();
            this.ComboBox_NetModus = new ComboBox();
            this.Panel_Verbindung = new Panel();
            this.Panel_Dezimalstellen = new Panel();
            this.ComboBox_Dezimalstellen = new ComboBox();
            this.Panel_Funkkanal = new Panel();
            this.ColumnHeader_Info = new ColumnHeader();
            this.Panel_NPort = new Panel();
            this.ComboBox_NPort = new ComboBox();
            this.Label_Empfang_TXT = new Label();
            this.Panel_FESK = new Panel();
            this.Label_Funkkanal = new Label();
            this.Panel_Progress = new Panel();
            this.Label_FESK_ID_TXT = new Label();
            this.ProgressBar_Container = new ProgressBar();
            this.Panel_Einheit = new Panel();
            this.ComboBox_Einheit = new ComboBox();
            this.Label_Verbindung_Txt = new Label();
            this.CheckBox_Neustart = new CheckBox();
            this.Label_FESKID.AutoSize = true;
            this.Label_FESKID.Location = new System.Drawing.Point(20, 15);
            this.Label_FESKID.Text = "Funkadapter";
            this.Label_Port_Txt.AutoSize = true;
            this.Label_Port_Txt.Location = new System.Drawing.Point(20, 68);
            this.Label_Port_Txt.Text = "Port";
            this.ComboBox_NPort.Location = new System.Drawing.Point(180, 64);
            this.ComboBox_NPort.Size = new System.Drawing.Size(220, 28);
            this.Button_Search.Location = new System.Drawing.Point(420, 60);
            this.Button_Search.Size = new System.Drawing.Size(180, 36);
            this.Button_Search.Text = "Ports suchen";
            this.Button_Search.Click += new EventHandler(this.Button_Search_Click);
            this.Label_Funkkanal_TXT.AutoSize = true;
            this.Label_Funkkanal_TXT.Location = new System.Drawing.Point(20, 114);
            this.Label_Funkkanal_TXT.Text = "Funkkanal";
            this.ComboBox_FunkID.Location = new System.Drawing.Point(180, 110);
            this.ComboBox_FunkID.Size = new System.Drawing.Size(220, 28);
            this.Button_Verbinden.Location = new System.Drawing.Point(420, 106);
            this.Button_Verbinden.Size = new System.Drawing.Size(180, 36);
            this.Button_Verbinden.Text = "Konfigurieren";
            this.Button_Verbinden.Click += new EventHandler(this.Button_Verbinden_Click);
            this.Panel_Progress.Location = new System.Drawing.Point(20, 155);
            this.Panel_Progress.Size = new System.Drawing.Size(580, 64);
            this.Panel_Progress.Visible = false;
            this.Label_Verbindungsstatus_Neu.Location = new System.Drawing.Point(0, 0);
            this.Label_Verbindungsstatus_Neu.Size = new System.Drawing.Size(580, 28);
            this.ProgressBar_Container.Location = new System.Drawing.Point(0, 32);
            this.ProgressBar_Container.Size = new System.Drawing.Size(580, 24);
            this.Panel_Progress.Controls.Add(this.Label_Verbindungsstatus_Neu);
            this.Panel_Progress.Controls.Add(this.ProgressBar_Container);
            this.Label_Portname.AutoSize = true;
            this.Label_Portname.Location = new System.Drawing.Point(20, 230);
            this.Label_Portname.Text = "Gefundene Ports";
            this.ListView_NPort.Location = new System.Drawing.Point(20, 260);
            this.ListView_NPort.Size = new System.Drawing.Size(580, 160);
            this.ListView_NPort.View = View.Details;
            this.ListView_NPort.FullRowSelect = true;
            this.ColumnHeader_Port.Text = "Port";
            this.ColumnHeader_Port.Width = 160;
            this.ColumnHeader_Funkkanal.Text = "Funkkanal";
            this.ColumnHeader_Funkkanal.Width = 120;
            this.ColumnHeader_Info.Text = "Info";
            this.ColumnHeader_Info.Width = 280;
            this.ListView_NPort.Columns.Add(this.ColumnHeader_Port);
            this.ListView_NPort.Columns.Add(this.ColumnHeader_Funkkanal);
            this.ListView_NPort.Columns.Add(this.ColumnHeader_Info);
            this.ComboBox_Einheit.Location = new System.Drawing.Point(20, 440);
            this.ComboBox_Einheit.Size = new System.Drawing.Size(190, 28);
            this.ComboBox_Einheit.SelectedIndexChanged += new EventHandler(this.Settings_Changed);
            this.ComboBox_Dezimalstellen.Location = new System.Drawing.Point(225, 440);
            this.ComboBox_Dezimalstellen.Size = new System.Drawing.Size(220, 28);
            this.ComboBox_Dezimalstellen.SelectedIndexChanged += new EventHandler(this.Settings_Changed);
            this.Controls.Add(this.Label_FESKID);
            this.Controls.Add(this.Label_Port_Txt);
            this.Controls.Add(this.ComboBox_NPort);
            this.Controls.Add(this.Button_Search);
            this.Controls.Add(this.Label_Funkkanal_TXT);
            this.Controls.Add(this.ComboBox_FunkID);
            this.Controls.Add(this.Button_Verbinden);
            this.Controls.Add(this.Panel_Progress);
            this.Controls.Add(this.Label_Portname);
            this.Controls.Add(this.ListView_NPort);
            this.Controls.Add(this.ComboBox_Einheit);
            this.Controls.Add(this.ComboBox_Dezimalstellen);
        }

        private Translator translator;

        /// <summary>
        /// Lists the ports and selects the unit and decimals of the settings; raises no change.
        /// </summary>
        public void Initialize()
        {
            Initializing = true;
            FillPorts(SerialPort.GetPortNames());
            ComboBox_Einheit.SelectedIndex = Array.FindIndex(UnitOption.All, unit => unit.Symbol == _itemPresentation.unitSymbol);
            ComboBox_Dezimalstellen.SelectedIndex = _itemPresentation.decimals;
            Initializing = false;
        }

        /// <summary>
        /// Fills the fixed lists; index 0 of the channel list is no choice, so index n is channel n.
        /// No field names the net modes, so ComboBox_NetModus stays empty and is not shown.
        /// </summary>
        private void InitializeFESK()
        {
            ComboBox_FunkID.Items.Add("-");
            for (int channel = 1; channel <= 16; channel++)
                ComboBox_FunkID.Items.Add(channel.ToString());
            ComboBox_FunkID.SelectedIndex = 0;
            ComboBox_Einheit.Items.AddRange(UnitOption.All);
            ComboBox_Dezimalstellen.Items.AddRange(new object[] { IntValue, DigitValue1, DigitValue2, DigitValue3 });
            foreach (ComboBox box in new ComboBox[] { ComboBox_NPort, ComboBox_FunkID, ComboBox_Einheit, ComboBox_Dezimalstellen })
                _itemPresentation.AlignCombobox(box);
            foreach (Button button in new Button[] { Button_Search, Button_Verbinden })
                _itemPresentation.SetButtonState(button, false);
        }

        private void FillPorts(string[] ports)
        {
            ComboBox_NPort.Items.Clear();
            ComboBox_NPort.Items.Add("-");
            ComboBox_NPort.Items.AddRange(ports);
            ComboBox_NPort.SelectedIndex = 0;
        }

        private void ApplyTheme(List<Control> controls)
        {
            LayoutHelper.ApplyTheme(controls, 12f);
            foreach (Control control in controls)
                translator.Translate(control, false);
        }

        private void SetButtons(bool enabled)
        {
            Button_Verbinden.Enabled = enabled;
            Button_Trennen.Enabled = enabled;
            Button_Search.Enabled = enabled;
        }

        private void SetProgress(string text, int percent)
        {
            Label_Verbindungsstatus_Neu.Text = text;
            ProgressBar_Container.Value = percent;
        }

        private void Button_Verbinden_Click(object sender, EventArgs e)
        {
            received.Length = 0;
            InitAdapter_NEU();
        }

        /// <summary>
        /// Asks each port for the adapter's channel and lists port, channel and answer; the
        /// weighing session lets go of its port meanwhile.
        /// </summary>
        private async void Button_Search_Click(object sender, EventArgs e)
        {
            SetButtons(false);
            await mainForm.SetPortFinderRun(true);
            string[] ports = SerialPort.GetPortNames();
            FillPorts(ports);
            ListView_NPort.Items.Clear();
            foreach (string name in ports)
            {
                PortInfo port = await QueryPort(name);
                ListView_NPort.Items.Add(new ListViewItem(new string[] { port.Name, port.Channel > 0 ? port.Channel.ToString() : "-", port.Info }));
            }
            await mainForm.SetPortFinderRun(false);
            SetButtons(true);
        }

        /// <summary>
        /// Sends the configuration request and reads the answer after delayms itself, as no
        /// DataReceived comes under Mono.
        /// </summary>
        private async Task<PortInfo> QueryPort(string name)
        {
            PortInfo port = new PortInfo { Name = name, Info = "Keine Antwort" };
            try
            {
                using (SerialPort serial = new SerialPort(name, 115200, Parity.None, 8, StopBits.One))
                {
                    serial.Open();
                    FUNKID = -1;
                    received.Length = 0;
                    byte[] prefix = GetPrefix();
                    serial.Write(prefix, 0, prefix.Length);
                    await Task.Delay(delayms);
                    if (ReadAnswer(serial))
                    {
                        port.Channel = FUNKID;
                        port.Info = Meldung;
                    }
                }
            }
            catch (Exception ex)
            {
                port.Info = ex.Message;
            }
            return port;
        }

        /// <summary>
        /// Reads the adapter's frames; a CFG answer sets FUNKID and Meldung and returns true.
        /// </summary>
        private bool ReadAnswer(SerialPort serial)
        {
            bool answered = false;
            // Mono's ReadExisting blocks while nothing waits.
            if (serial.BytesToRead > 0)
                received.Append(serial.ReadExisting());
            foreach (string[] frame in AdapterProtocol.TakeFrames(received))
            {
                if (frame[0] == "CFG" && frame.Length > 1 && int.TryParse(frame[1], out FUNKID))
                {
                    Meldung = string.Join(";", frame);
                    answered = true;
                }
            }
            return answered;
        }

        private readonly StringBuilder received = new StringBuilder();

        private void IPC_SERIALPORT_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (ReadAnswer((SerialPort)sender))
                AdapterState = ConfigState.Configured;
        }

        /// <summary>
        /// Writes the chosen unit and decimals into the settings and raises ConfigurationChanged.
        /// </summary>
        private void Settings_Changed(object sender, EventArgs e)
        {
            if (Initializing)
                return;
            UnitOption unit = ComboBox_Einheit.SelectedItem as UnitOption;
            if (unit != null)
            {
                Einheitbezeichnung = unit.Name;
                Einheit = unit.Symbol;
                Faktor = unit.FactorText;
                _itemPresentation.unitName = Einheitbezeichnung;
                _itemPresentation.unitSymbol = Einheit;
                _itemPresentation.unitFactor = Faktor;
            }
            if (ComboBox_Dezimalstellen.SelectedIndex >= 0)
                _itemPresentation.decimals = ComboBox_Dezimalstellen.SelectedIndex;
            var cb = ConfigurationChanged;
            if (cb != null)
                cb(this, EventArgs.Empty);
        }

        private byte[] GetPrefix()
        {
            return AdapterProtocol.Encode(AdapterProtocol.ConfigRequest);
        }

        private byte[] GetSequence(int channel)
        {
            return AdapterProtocol.Encode("CH;" + channel);
        }
    }
}

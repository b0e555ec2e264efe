using System;
using System.Collections.Generic;
using System.IO.Ports;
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
            this.Controls.Add(this.TileMenu_Main);
            this.Controls.Add(this.Panel_Buttons);
            this.Controls.Add(this.Button_Verbinden);
            this.Controls.Add(this.Button_Trennen);
            this.Controls.Add(this.Panel_Port);
            this.Controls.Add(this.Label_Port_Txt);
            this.Controls.Add(this.Label_Port);
            this.Controls.Add(this.Panel_SPort);
            this.Controls.Add(this.ComboBox_SPort);
            this.Controls.Add(this.Panel_Status);
            this.Controls.Add(this.Label_Verbindungsstatus);
            this.Controls.Add(this.Label_Empfang);
            this.Controls.Add(this.Label_Verbindungsstatus_Neu);
            this.Controls.Add(this.Panel_FunkID);
            this.Controls.Add(this.ComboBox_FunkID);
            this.Controls.Add(this.Label_FESK_ID);
            this.Controls.Add(this.Label_Funkkanal_TXT);
            this.Controls.Add(this.Panel_Search);
            this.Controls.Add(this.Button_Search);
            this.Controls.Add(this.ListView_NPort);
            this.ListView_NPort.Columns.Add(this.ColumnHeader_Port);
            this.ListView_NPort.Columns.Add(this.ColumnHeader_Funkkanal);
            this.ListView_NPort.Columns.Add(this.ColumnHeader_SPort);
            this.Controls.Add(this.Label_Portname);
            this.Controls.Add(this.Panel_Container);
            this.Controls.Add(this.Panel_FESKID);
            this.Controls.Add(this.Label_FESKID);
            this.Controls.Add(this.Panel_Empfang);
            this.Controls.Add(this.Panel_NetModus);
            this.Controls.Add(this.ComboBox_NetModus);
            this.Controls.Add(this.Panel_Verbindung);
            this.Controls.Add(this.Panel_Dezimalstellen);
            this.Controls.Add(this.ComboBox_Dezimalstellen);
            this.Controls.Add(this.Panel_Funkkanal);
            this.ListView_NPort.Columns.Add(this.ColumnHeader_Info);
            this.Controls.Add(this.Panel_NPort);
            this.Controls.Add(this.ComboBox_NPort);
            this.Controls.Add(this.Label_Empfang_TXT);
            this.Controls.Add(this.Panel_FESK);
            this.Controls.Add(this.Label_Funkkanal);
            this.Controls.Add(this.Panel_Progress);
            this.Controls.Add(this.Label_FESK_ID_TXT);
            this.Controls.Add(this.ProgressBar_Container);
            this.Controls.Add(this.Panel_Einheit);
            this.Controls.Add(this.ComboBox_Einheit);
            this.Controls.Add(this.Label_Verbindung_Txt);
            this.Controls.Add(this.CheckBox_Neustart);
        }

        private Translator BMPC;

        public void Initialize()
        {
        }

        private void InitializeFESK()
        {
        }

        private void ApplyBMPCTheme(List<Control> controls)
        {
            LayoutHelper.ApplyTheme(controls, 12f);
            foreach (Control control in controls)
                BMPC.Translate(control, false);
        }

        private void SetButtons(bool enabled)
        {
        }

        private void SetProgress(string text, int percent)
        {
        }

        private void OnNum_PortComing(object sender, SerialDataReceivedEventArgs e)
        {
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

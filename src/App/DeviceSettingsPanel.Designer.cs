using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class DeviceSettingsPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TextBox_1 = new TextBox();
            this.Label_isConnected = new Label();
            this.TextBox_2 = new TextBox();
            this.TextBox_3 = new TextBox();
            this.Label_SyncTime = new Label();
            this.TextBox_4 = new TextBox();
            this.TextBox_5 = new TextBox();
            this.Label_UpTime = new Label();
            this.TextBox_6 = new TextBox();
            this.TextBox_7 = new TextBox();
            this.Label_KeepInTime = new Label();
            this.TextBox_8 = new TextBox();
            this.ComboBox_ZeitSync = new ComboBox();
            this.Label_Uhrzeit = new Label();
            this.TextBox_9 = new TextBox();
            this.TextBox_10 = new TextBox();
            this.Label_SystemUpgrades = new Label();
            this.TextBox_11 = new TextBox();
            this.Label_Firmware = new Label();
            this.Button_Uhrzeitaktualisieren = new Button();
            this.Label_3 = new Label();
            this.CheckBox_1 = new CheckBox();
            this.PictureBox_1 = new PictureBox();
            this.Label_Hardware = new Label();
            this.TextBox_12 = new TextBox();
            this.Panel_1 = new Panel();
            this.Controls.Add(this.TextBox_1);
            this.Controls.Add(this.Label_isConnected);
            this.Controls.Add(this.TextBox_2);
            this.Controls.Add(this.TextBox_3);
            this.Controls.Add(this.Label_SyncTime);
            this.Controls.Add(this.TextBox_4);
            this.Controls.Add(this.TextBox_5);
            this.Controls.Add(this.Label_UpTime);
            this.Controls.Add(this.TextBox_6);
            this.Controls.Add(this.TextBox_7);
            this.Controls.Add(this.Label_KeepInTime);
            this.Controls.Add(this.TextBox_8);
            this.Controls.Add(this.ComboBox_ZeitSync);
            this.Controls.Add(this.Label_Uhrzeit);
            this.Controls.Add(this.TextBox_9);
            this.Controls.Add(this.TextBox_10);
            this.Controls.Add(this.Label_SystemUpgrades);
            this.Controls.Add(this.TextBox_11);
            this.Controls.Add(this.Label_Firmware);
            this.Controls.Add(this.Button_Uhrzeitaktualisieren);
            this.Controls.Add(this.Label_3);
            this.Controls.Add(this.CheckBox_1);
            this.Controls.Add(this.PictureBox_1);
            this.Controls.Add(this.Label_Hardware);
            this.Controls.Add(this.TextBox_12);
            this.Controls.Add(this.Panel_1);
        }
    }
}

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
            this.Label_isConnected.Text = "Verbunden";
            this.Label_SyncTime.Text = "Zeitabgleich";
            this.Label_UpTime.Text = "Betriebszeit";
            this.Label_KeepInTime.Text = "Zeit halten";
            this.Label_Uhrzeit.Text = "Uhrzeit";
            this.Label_SystemUpgrades.Text = "Systemaktualisierungen";
            this.Label_Firmware.Text = "Firmware";
            this.Label_Hardware.Text = "Hardware";
            this.Button_Uhrzeitaktualisieren.Text = "Uhrzeit aktualisieren";
            this.TextBox_1.Text = this.Myserver;
            this.TextBox_2.Text = this.Myuser;
            this.TextBox_3.Text = this.Myduser;
            this.TextBox_4.Text = this.Mypass;
            this.TextBox_5.Text = this.Myport;
            this.TextBox_6.Text = this.Mydatabase;
            this.TextBox_7.Text = this.Mytable;
            this.TextBox_8.Text = this.Mydomain;
            this.TextBox_9.Text = this.Mypath;
            this.TextBox_10.Text = this.Myfile;
            this.PictureBox_1.Image = this.theImage;
            this.PictureBox_1.Size = new System.Drawing.Size(MAX_WIDTH, MAX_HEIGHT);
            this.PictureBox_1.SizeMode = PictureBoxSizeMode.Zoom;
            this.AutoScroll = true;
            this.TextBox_1.Dock = DockStyle.Top;
            this.TextBox_2.Dock = DockStyle.Top;
            this.TextBox_3.Dock = DockStyle.Top;
            this.TextBox_4.Dock = DockStyle.Top;
            this.TextBox_5.Dock = DockStyle.Top;
            this.TextBox_6.Dock = DockStyle.Top;
            this.TextBox_7.Dock = DockStyle.Top;
            this.TextBox_8.Dock = DockStyle.Top;
            this.TextBox_9.Dock = DockStyle.Top;
            this.TextBox_10.Dock = DockStyle.Top;
            this.Label_isConnected.Dock = DockStyle.Top;
            this.Label_SyncTime.Dock = DockStyle.Top;
            this.Label_UpTime.Dock = DockStyle.Top;
            this.Label_KeepInTime.Dock = DockStyle.Top;
            this.Label_Uhrzeit.Dock = DockStyle.Top;
            this.ComboBox_ZeitSync.Dock = DockStyle.Top;
            this.Label_SystemUpgrades.Dock = DockStyle.Top;
            this.Label_Firmware.Dock = DockStyle.Top;
            this.Label_Hardware.Dock = DockStyle.Top;
            this.Button_Uhrzeitaktualisieren.Dock = DockStyle.Top;
            this.PictureBox_1.Dock = DockStyle.Top;
            // Docked controls stack from the last added at the top.
            this.Controls.Add(this.PictureBox_1);
            this.Controls.Add(this.Button_Uhrzeitaktualisieren);
            this.Controls.Add(this.Label_Hardware);
            this.Controls.Add(this.Label_Firmware);
            this.Controls.Add(this.Label_SystemUpgrades);
            this.Controls.Add(this.ComboBox_ZeitSync);
            this.Controls.Add(this.Label_Uhrzeit);
            this.Controls.Add(this.Label_KeepInTime);
            this.Controls.Add(this.Label_UpTime);
            this.Controls.Add(this.Label_SyncTime);
            this.Controls.Add(this.Label_isConnected);
            this.Controls.Add(this.TextBox_10);
            this.Controls.Add(this.TextBox_9);
            this.Controls.Add(this.TextBox_8);
            this.Controls.Add(this.TextBox_7);
            this.Controls.Add(this.TextBox_6);
            this.Controls.Add(this.TextBox_5);
            this.Controls.Add(this.TextBox_4);
            this.Controls.Add(this.TextBox_3);
            this.Controls.Add(this.TextBox_2);
            this.Controls.Add(this.TextBox_1);
        }
    }
}

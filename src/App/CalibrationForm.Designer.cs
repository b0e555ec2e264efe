using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The other declared labels and panels have no role the code implies.
    /// </summary>
    public sealed partial class CalibrationForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel5 = new Panel();
            this.label7 = new Label();
            this.panel8 = new Panel();
            this.button1 = new Button();
            // panel1: title
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = LayoutHelper.CreateFont(16f, FontStyle.Bold);
            this.label1.Text = "Kalibrierung";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 56;
            this.panel1.Controls.Add(this.label1);
            // panel3: progress
            this.label3.Dock = DockStyle.Left;
            this.label3.Width = 150;
            this.label3.Text = "Schritt";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            this.label4.Dock = DockStyle.Fill;
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 40;
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            // panel5: status and result text
            this.label7.Dock = DockStyle.Fill;
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Controls.Add(this.label7);
            // panel8: start / stop
            this.button1.Dock = DockStyle.Right;
            this.button1.Width = 160;
            this.button1.Text = "Start";
            this.button1.Click += new EventHandler(this.Button1_Click);
            this.panel8.Dock = DockStyle.Bottom;
            this.panel8.Height = 48;
            this.panel8.Controls.Add(this.button1);
            // CalibrationForm
            this.ClientSize = new Size(480, 280);
            this.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Padding = new Padding(16);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Kalibrierung";
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.FormClosed += new FormClosedEventHandler(this.CalibrationForm_FormClosed);
        }

        private Translator translator;

        private MainForm mainForm;

        private void Button1_Click(object sender, EventArgs e)
        {
            if (isBusy)
            {
                mainForm.session.StopCalibration();
            }
            else
            {
                label4.Text = "";
                mainForm.session.StartCalibration();
            }
        }

        private void ShowState(string text, bool busy)
        {
            isBusy = busy;
            button1.Text = busy ? "Stopp" : "Start";
            label7.Text = text;
        }

        private void Session_CalibrationStarted(object sender, EventArgs e)
        {
            ShowState("Kalibrierung läuft ...", true);
        }

        private void Session_CalibrationProgress(object sender, int step, int steps)
        {
            label4.Text = step + " von " + steps;
        }

        private void Session_CalibrationSucceeded(object sender, EventArgs e)
        {
            ShowState(successMessage, false);
        }

        private void Session_CalibrationFailed(object sender, EventArgs e)
        {
            ShowState(failedMessage, false);
        }

        private void Session_CalibrationStopFailed(object sender, EventArgs e)
        {
            ShowState(stopFailedMessage, isBusy);
        }

        private void Session_CalibrationStartFailed(object sender, EventArgs e)
        {
            ShowState(startFailedMessage, false);
        }

        private void CalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainForm.session.CalibrationStarted -= new EventHandler(this.Session_CalibrationStarted);
            mainForm.session.CalibrationProgress -= new SessionController.CalibrationProgressHandler(this.Session_CalibrationProgress);
            mainForm.session.CalibrationSucceeded -= new EventHandler(this.Session_CalibrationSucceeded);
            mainForm.session.CalibrationFailed -= new EventHandler(this.Session_CalibrationFailed);
            mainForm.session.CalibrationStopFailed -= new EventHandler(this.Session_CalibrationStopFailed);
            mainForm.session.CalibrationStartFailed -= new EventHandler(this.Session_CalibrationStartFailed);
        }
    }
}

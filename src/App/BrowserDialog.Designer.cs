using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class BrowserDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleLabel = new Label();
            this.closeButton = new Button();
            this.topPanel = new Panel();
            this.contentPanel = new Panel();
            this.webBrowser = new WebBrowser();
            // topPanel: title (drags the window) and close button
            this.titleLabel.Dock = DockStyle.Fill;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.titleLabel.MouseDown += new MouseEventHandler(this.TitleLabel_MouseDown);
            this.titleLabel.MouseMove += new MouseEventHandler(this.TitleLabel_MouseMove);
            this.closeButton.Dock = DockStyle.Right;
            this.closeButton.Width = 140;
            this.closeButton.Text = "Schließen";
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Height = 44;
            this.topPanel.Controls.Add(this.titleLabel);
            this.topPanel.Controls.Add(this.closeButton);
            // contentPanel: the help page
            this.webBrowser.Dock = DockStyle.Fill;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.webBrowser);
            // BrowserDialog
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(900, 640);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.topPanel);
            this.Load += new EventHandler(this.BrowserDialog_Load);
        }

        /// <summary>
        /// Shows the help page shipped in the resources folder for the culture.
        /// </summary>
        private void BrowserDialog_Load(object sender, EventArgs e)
        {
            webBrowser.Navigate(LayoutHelper.GetResourcesPath() + "help." + cultureName + ".html");
        }

        private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
        {
            dragOrigin = e.Location;
        }

        private void TitleLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Location = new Point(Location.X + e.X - dragOrigin.X, Location.Y + e.Y - dragOrigin.Y);
        }
    }
}

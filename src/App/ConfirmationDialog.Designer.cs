using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Answers yes (sets Confirmed), no, cancel.
    /// </summary>
    public sealed partial class ConfirmationDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.headerLabel = new Label();
            this.headerPanel = new Panel();
            this.messageLabel = new Label();
            this.messagePanel = new Panel();
            this.infoLabel = new Label();
            this.optionButton = new Button();
            this.buttonPanel = new Panel();
            this.spacerPanel = new Panel();
            this.confirmButton = new Button();
            this.cancelButton = new Button();
            // headerPanel
            this.headerLabel.Dock = DockStyle.Fill;
            this.headerLabel.Text = "Bestätigung";
            this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Height = 44;
            this.headerPanel.Controls.Add(this.headerLabel);
            // messagePanel
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.Text = "Soll der Vorgang ausgeführt werden?";
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.infoLabel.Dock = DockStyle.Bottom;
            this.infoLabel.Height = 28;
            this.messagePanel.Dock = DockStyle.Fill;
            this.messagePanel.Controls.Add(this.messageLabel);
            this.messagePanel.Controls.Add(this.infoLabel);
            // buttonPanel
            this.confirmButton.Dock = DockStyle.Left;
            this.confirmButton.Width = 140;
            this.confirmButton.FlatStyle = FlatStyle.Flat;
            this.confirmButton.Text = "Ja";
            this.confirmButton.DialogResult = DialogResult.OK;
            this.confirmButton.Click += new EventHandler(this.ConfirmButton_Click);
            this.optionButton.Dock = DockStyle.Left;
            this.optionButton.Width = 140;
            this.optionButton.FlatStyle = FlatStyle.Flat;
            this.optionButton.Text = "Nein";
            this.optionButton.DialogResult = DialogResult.No;
            this.spacerPanel.Dock = DockStyle.Fill;
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.Width = 140;
            this.cancelButton.FlatStyle = FlatStyle.Flat;
            this.cancelButton.Text = "Abbrechen";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Height = 48;
            this.buttonPanel.Controls.Add(this.spacerPanel);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.optionButton);
            this.buttonPanel.Controls.Add(this.confirmButton);
            // ConfirmationDialog
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(520, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.headerPanel);
        }

        private Translator translator;

        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            Confirmed = true;
        }
    }
}

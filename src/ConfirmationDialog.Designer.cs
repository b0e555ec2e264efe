using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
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
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.optionButton);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.spacerPanel);
            this.Controls.Add(this.confirmButton);
            this.Controls.Add(this.cancelButton);
        }

        private Translator bhj;
    }
}

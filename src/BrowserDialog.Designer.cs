using System;
using System.Collections.Generic;
using System.IO.Ports;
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
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.webBrowser);
        }
    }
}

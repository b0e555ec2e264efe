using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ReportArchiveView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.listPanel = new Panel();
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.listPanel);
        }

        private Translator messageHandler;

        private ReportDatabase database;

        private bool TryGetRecord(long id, ref ReportRecord record)
        {
            return false;
        }

        public void ApplySettings()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeighingReportView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.headerPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.inputPanel = new Panel();
            this.vinLabel = new Label();
            this.vinTextBox = new TextBox();
            this.commentLabel = new Label();
            this.commentTextBox = new TextBox();
            this.resultPanel = new Panel();
            this.infoPanel = new Panel();
            this.infoLabel1 = new Label();
            this.infoLabel2 = new Label();
            this.footerPanel = new Panel();
            this.buttonPanel = new Panel();
            this.firstButton = new Button();
            this.secondButton = new Button();
            this.buttonToolTip = new ToolTip();
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.inputPanel);
            this.Controls.Add(this.vinLabel);
            this.Controls.Add(this.vinTextBox);
            this.Controls.Add(this.commentLabel);
            this.Controls.Add(this.commentTextBox);
            this.Controls.Add(this.resultPanel);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.infoLabel1);
            this.Controls.Add(this.infoLabel2);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.firstButton);
            this.Controls.Add(this.secondButton);
        }

        private Translator messageHandler;

        private void ZoomPanel_Click(object sender, EventArgs e)
        {
            LayoutHelper.ToggleZoom(contentPanel, zoomPanel, displayOptions);
        }

        private void ZoomPanel_MouseEnter(object sender, EventArgs e)
        {
            zoomToolTip.Show(zoomToolTipText, zoomPanel);
        }

        private void ZoomPanel_MouseLeave(object sender, EventArgs e)
        {
            zoomToolTip.Hide(zoomPanel);
        }

        public void SetWeights(int[] weights)
        {
        }

        public void ApplySettings()
        {
        }

        public void Store()
        {
        }
    }
}

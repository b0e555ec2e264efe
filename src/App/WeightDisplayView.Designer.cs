using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightDisplayView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.footerPanel = new Panel();
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.footerPanel);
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
            values = weights;
        }

        public void ApplySettings()
        {
        }
    }
}

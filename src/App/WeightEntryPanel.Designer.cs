using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightEntryPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new Panel();
            this.lblTitle = new Label();
            this.pnlTop = new Panel();
            this.pnlBottom = new Panel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
        }

        private Translator hostPanel;

        public void FillPanel(DisplayMode mode)
        {
            displayMode = mode;
        }

        private void OnZoomIconClicked(object sender, EventArgs e)
        {
            LayoutHelper.ToggleZoom(pnlContent, zoomPanel, options);
        }

        private void OnZoomIconMouseEnter(object sender, EventArgs e)
        {
            toolTip.Show(lblTitle.Text, zoomPanel);
        }

        private void OnZoomIconMouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(zoomPanel);
        }

        public void SetWeights(int[] weights)
        {
        }

        public void ApplySettings()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ListItemRow
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new Panel();
            this.lblTitle = new Label();
            this.lblSubtitle = new Label();
            this.pnlValues = new Panel();
            this.lblValue = new Label();
            this.lblQuantity = new Label();
            this.lblTotal = new Label();
            this.pnlQuantity = new Panel();
            this.pnlUnit = new Panel();
            this.lblUnit = new Label();
            this.pnlIndex = new Panel();
            this.lblIndex = new Label();
            this.picIcon = new PictureBox();
            this.picState = new PictureBox();
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblSubtitle);
            this.Controls.Add(this.pnlValues);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblQuantity);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.pnlQuantity);
            this.Controls.Add(this.pnlUnit);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.pnlIndex);
            this.Controls.Add(this.lblIndex);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.picState);
        }

        private void OnRowPressed(object sender, MouseEventArgs e)
        {
            if (ItemSelected != null)
                ItemSelected(this, EventArgs.Empty);
        }
    }
}

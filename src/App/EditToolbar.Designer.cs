using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class EditToolbar
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Panel();
            this.pnlHeader = new Panel();
            this.pnlContent = new Panel();
            this.pnlLeft = new Panel();
            this.pnlRight = new Panel();
            this.pnlFooter = new Panel();
            this.pnlEdit = new Panel();
            this.pnlConfirm = new Panel();
            this.pnlCancel = new Panel();
            this.picIcon = new PictureBox();
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlConfirm);
            this.Controls.Add(this.pnlCancel);
            this.Controls.Add(this.picIcon);
        }
    }
}

using System;
using System.Drawing;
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
            this.pnlTitle.Dock = DockStyle.Fill;
            this.pnlTitle.Controls.Add(this.lblSubtitle);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Height = 30;
            this.lblSubtitle.Dock = DockStyle.Fill;
            this.pnlValues.Dock = DockStyle.Right;
            this.pnlValues.Width = 150;
            this.pnlValues.Controls.Add(this.lblValue);
            this.lblValue.Dock = DockStyle.Fill;
            this.lblValue.TextAlign = ContentAlignment.MiddleRight;
            this.pnlUnit.Dock = DockStyle.Right;
            this.pnlUnit.Width = 50;
            this.pnlUnit.Controls.Add(this.lblUnit);
            this.lblUnit.Dock = DockStyle.Fill;
            this.lblUnit.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlIndex.Dock = DockStyle.Left;
            this.pnlIndex.Width = 60;
            this.pnlIndex.Controls.Add(this.lblIndex);
            this.lblIndex.Dock = DockStyle.Fill;
            this.lblIndex.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlValues);
            this.Controls.Add(this.pnlUnit);
            this.Controls.Add(this.pnlIndex);
            foreach (Label label in new Label[] { this.lblTitle, this.lblSubtitle, this.lblValue, this.lblUnit, this.lblIndex })
            {
                // The texts are stored ones: an "&" in them is shown, not taken as a shortcut.
                label.UseMnemonic = false;
                label.MouseDown += new MouseEventHandler(this.OnRowPressed);
            }
            this.BackColor = Color.WhiteSmoke;
            this.Size = new Size(600, 64);
        }

        private void OnRowPressed(object sender, MouseEventArgs e)
        {
            if (ItemSelected != null)
                ItemSelected(this, EventArgs.Empty);
        }

        public void SetTexts(string title, string subtitle, string value)
        {
            lblTitle.Text = title;
            lblSubtitle.Text = subtitle;
            lblValue.Text = value;
            lblUnit.Text = unitShort;
            lblIndex.Text = primaryKey.ToString();
        }
    }
}

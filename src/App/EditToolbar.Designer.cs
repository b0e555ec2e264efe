using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class EditToolbar
    {
        private int[] values = new int[3];

        private int[] savedValues;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlHeader = new Panel();
            this.pnlContent = new Panel();
            this.pnlEdit = new Panel();
            this.pnlConfirm = new Panel();
            this.pnlCancel = new Panel();
            this.firstDisplay = new WeightDisplay(1, DisplayColors.Blau100, DisplayColors.Blau100, Color.White);
            this.secondDisplay = new WeightDisplay(2, DisplayColors.Blau100, DisplayColors.Blau100, Color.White);
            this.thirdDisplay = new WeightDisplay(3, DisplayColors.Blau100, DisplayColors.Blau100, Color.White);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Height = 24;
            this.pnlHeader.Paint += new PaintEventHandler(this.PnlHeader_Paint);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Padding = new Padding(0, 0, 0, this.padding);
            this.thirdDisplay.Dock = DockStyle.Fill;
            this.pnlContent.Controls.Add(this.thirdDisplay);
            this.secondDisplay.Dock = DockStyle.Left;
            this.secondDisplay.Width = 300;
            this.pnlContent.Controls.Add(this.secondDisplay);
            this.firstDisplay.Dock = DockStyle.Left;
            this.firstDisplay.Width = 300;
            this.pnlContent.Controls.Add(this.firstDisplay);
            this.pnlEdit.BackColor = ThemeColors.ButtonHighlight;
            this.pnlEdit.Click += new EventHandler(this.PnlEdit_Click);
            this.pnlConfirm.BackColor = Color.ForestGreen;
            this.pnlConfirm.Click += new EventHandler(this.PnlConfirm_Click);
            this.pnlCancel.BackColor = Color.Firebrick;
            this.pnlCancel.Click += new EventHandler(this.PnlCancel_Click);
            foreach (Panel button in new Panel[] { this.pnlCancel, this.pnlConfirm, this.pnlEdit })
            {
                button.Dock = DockStyle.Right;
                button.Width = 60;
                this.pnlContent.Controls.Add(button);
            }
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlHeader);
            this.Font = LayoutHelper.CreateFont(11f, FontStyle.Bold);
            this.Height = 130;
            this.SetState(ItemState.Normal);
        }

        public int[] Values
        {
            get { return values; }
            set { values = value; }
        }

        public bool IsEditing
        {
            get { return state != ItemState.Normal; }
        }

        public void SetCaptions(string rowCaption, string first, string second, string third)
        {
            caption = rowCaption;
            firstDisplay.Caption = first;
            secondDisplay.Caption = second;
            thirdDisplay.Caption = third;
            pnlHeader.Invalidate();
        }

        public void ShowValues(string unitSymbol, float factor, int decimals)
        {
            firstDisplay.SetWeight(values[0], unitSymbol, factor, decimals);
            secondDisplay.SetWeight(values[1], unitSymbol, factor, decimals);
            thirdDisplay.SetWeight(values[2], unitSymbol, factor, decimals);
        }

        private void SetState(ItemState newState)
        {
            state = newState;
            pnlEdit.Visible = isEditable && newState == ItemState.Normal;
            pnlConfirm.Visible = newState != ItemState.Normal;
            pnlCancel.Visible = newState != ItemState.Normal;
            firstDisplay.displayMode = newState;
            secondDisplay.displayMode = newState;
            thirdDisplay.displayMode = newState;
        }

        private void PnlEdit_Click(object sender, EventArgs e)
        {
            savedValues = values;
            SetState(ItemState.Selected);
        }

        private void PnlConfirm_Click(object sender, EventArgs e)
        {
            SetState(ItemState.Normal);
            if (Confirmed != null)
                Confirmed(this, EventArgs.Empty);
        }

        private void PnlCancel_Click(object sender, EventArgs e)
        {
            values = savedValues;
            SetState(ItemState.Normal);
            if (Cancelled != null)
                Cancelled(this, EventArgs.Empty);
        }

        private void PnlHeader_Paint(object sender, PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, caption, Font, pnlHeader.ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}

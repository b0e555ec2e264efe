using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class StatusBadge
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picIcon = new PictureBox();
            this.lblCaption = new Label();
            this.lblValue = new Label();
            this.SuspendLayout();
            this.picIcon.Dock = DockStyle.Left;
            this.picIcon.Width = 40;
            this.picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.lblCaption.Dock = DockStyle.Top;
            this.lblCaption.Height = 22;
            this.lblCaption.Font = LayoutHelper.CreateFont(10f, FontStyle.Regular);
            this.lblValue.Dock = DockStyle.Fill;
            this.lblValue.TextAlign = ContentAlignment.MiddleLeft;
            this.lblValue.Font = LayoutHelper.CreateFont(14f, FontStyle.Bold);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.picIcon);
            this.Size = new Size(260, 60);
            foreach (Control control in new Control[] { this, this.picIcon, this.lblCaption, this.lblValue })
            {
                control.MouseDown += new MouseEventHandler(this.OnPressed);
                control.MouseUp += new MouseEventHandler(this.OnReleased);
            }
            this.ResumeLayout(false);
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; lblCaption.Text = value; }
        }

        /// <summary>
        /// The value shown; a change raises ValueChanged.
        /// </summary>
        public string Value
        {
            get { return valueText; }
            set
            {
                if (value == valueText)
                    return;
                valueText = value;
                lblValue.Text = value;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 0 normal, 1 selected, 2 inactive; picks the colours.
        /// </summary>
        public int State
        {
            get { return state; }
            set
            {
                state = value;
                isActive = value != 2;
                UpdateAppearance();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UpdateAppearance();
        }

        private void UpdateAppearance()
        {
            BackColor = state == 1 ? selectedColor : inputColor;
            ForeColor = isActive ? Color.Black : Color.Gray;
        }

        private void OnPressed(object sender, MouseEventArgs e)
        {
            isPressed = selectable && isActive;
            UpdateAppearance();
        }

        private void OnReleased(object sender, MouseEventArgs e)
        {
            bool clicked = isPressed;
            isPressed = false;
            UpdateAppearance();
            if (clicked && Clicked != null)
                Clicked(this, EventArgs.Empty);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class DesignButton
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textLabel = new Label();
            this.pictureBox = new PictureBox();
            this.panel = new Panel();
            this.toolTip = new ToolTip(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            this.pictureBox.Dock = DockStyle.Left;
            this.pictureBox.Width = 48;
            this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox.BackColor = Color.Transparent;
            this.textLabel.Dock = DockStyle.Fill;
            this.textLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.textLabel.BackColor = Color.Transparent;
            this.panel.Dock = DockStyle.Fill;
            this.panel.BackColor = Color.Transparent;
            this.panel.Controls.Add(this.textLabel);
            this.panel.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panel);
            foreach (Control control in new Control[] { this.panel, this.textLabel, this.pictureBox })
            {
                control.MouseEnter += new EventHandler(this.OnPartMouseEnter);
                control.MouseLeave += new EventHandler(this.OnPartMouseLeave);
                control.MouseDown += new MouseEventHandler(this.OnPartMouseDown);
                control.MouseUp += new MouseEventHandler(this.OnPartMouseUp);
            }
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selected state of a tile: shown in the active colour with the active image.
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; UpdateAppearance(); }
        }

        public void SetBorder(ButtonBorderStyle style, Padding padding)
        {
            borderStyle = style;
            Padding = padding;
            Invalidate();
        }

        /// <summary>
        /// Colours of the states; Color.Empty keeps the colour as it is.
        /// </summary>
        public void SetColors(Color back, Color border, Color text, Color hoverBorder, Color hover, Color disabled, Color active)
        {
            if (!back.IsEmpty) backgroundColor = back;
            if (!border.IsEmpty) borderColor = border;
            if (!text.IsEmpty) textColor = text;
            if (!hoverBorder.IsEmpty) hoverBorderColor = hoverBorder;
            if (!hover.IsEmpty) hoverColor = hover;
            if (!disabled.IsEmpty) disabledColor = disabled;
            if (!active.IsEmpty) activeColor = active;
            UpdateAppearance();
        }

        public void SetImages(Bitmap inactive, Bitmap active)
        {
            inactiveImage = inactive;
            activeImage = active;
            UpdateAppearance();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The tile shows its sub and info lines below the main text.
            string text = mainText;
            foreach (string line in new string[] { subText, infoText })
            {
                if (line.Length > 0)
                    text += "\n" + line;
            }
            textLabel.Text = text;
            UpdateAppearance();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateAppearance();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, isHovered ? hoverBorderColor : borderColor, borderStyle);
        }

        private void UpdateAppearance()
        {
            BackColor = isPressed || isActive ? activeColor : isHovered && Enabled ? hoverColor : backgroundColor;
            textLabel.ForeColor = Enabled ? textColor : disabledColor;
            pictureBox.Image = (isPressed || isActive) && activeImage != null ? activeImage : inactiveImage;
            pictureBox.Visible = pictureBox.Image != null;
            Invalidate();
        }

        private void OnPartMouseEnter(object sender, EventArgs e)
        {
            isHovered = true;
            UpdateAppearance();
        }

        private void OnPartMouseLeave(object sender, EventArgs e)
        {
            isHovered = false;
            isPressed = false;
            UpdateAppearance();
        }

        private void OnPartMouseDown(object sender, MouseEventArgs e)
        {
            isPressed = true;
            UpdateAppearance();
        }

        private void OnPartMouseUp(object sender, MouseEventArgs e)
        {
            bool clicked = isPressed;
            isPressed = false;
            UpdateAppearance();
            if (clicked && clickHandler != null)
                clickHandler(this, EventArgs.Empty);
        }
    }
}

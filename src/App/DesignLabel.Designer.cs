using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class DesignLabel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.SuspendLayout();
            this.label.Dock = DockStyle.Fill;
            this.label.BackColor = Color.Transparent;
            this.label.TextAlign = ContentAlignment.MiddleLeft;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 1;
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 1;
            this.Controls.Add(this.label);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.ResumeLayout(false);
        }

        public override void SetTextStyle(Font font, ContentAlignment alignment, int padding)
        {
            this.label.Font = font;
            this.label.TextAlign = alignment;
            this.label.Padding = new Padding(padding, 0, padding, 0);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightDisplay
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.SuspendLayout();
            this.Label1.Dock = DockStyle.Top;
            this.Label1.Height = 26;
            this.Label1.TextAlign = ContentAlignment.MiddleLeft;
            this.Label1.Font = LayoutHelper.CreateFont(11f, FontStyle.Regular);
            this.Label2.Dock = DockStyle.Fill;
            this.Label2.TextAlign = textAlignment;
            this.Label2.Font = LayoutHelper.CreateFont(22f, FontStyle.Bold);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Size = new Size(200, 90);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Caption above the value.
        /// </summary>
        public string Caption
        {
            get { return captionText; }
            set { captionText = value; UpdateTexts(); }
        }

        /// <summary>
        /// Shows kilograms converted by factor, with decimals places, and the unit symbol. The text
        /// of the display is the value and unit as shown.
        /// </summary>
        public void SetWeight(double kilograms, string unitSymbol, float factor, int decimals)
        {
            string format = decimals > 0 ? "{0:#,##0." + new string('0', decimals) + "}" : AmountFormat;
            weightText = string.Format(format, kilograms * factor);
            unit = unitSymbol;
            UpdateTexts();
        }

        /// <summary>
        /// Shows a text in place of a weight, e.g. a share in percent.
        /// </summary>
        public void SetValueText(string text, string unitText)
        {
            weightText = text;
            unit = unitText;
            UpdateTexts();
        }

        private void UpdateTexts()
        {
            Label1.Text = captionText;
            Label1.BackColor = mainColor;
            Label1.ForeColor = displayMode == ItemState.Normal ? Color.White : textColor;
            Label2.BackColor = displayMode == ItemState.Normal ? valueBackgroundColor : selectedBackgroundColor;
            Label2.ForeColor = textColor;
            Label2.Text = weightText.Length > 0 ? weightText + " " + unit : "";
            Text = Label2.Text;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BackColor = backgroundColor;
            Padding = new Padding(borderWidth);
            UpdateTexts();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(mainColor, borderWidth))
            {
                e.Graphics.DrawRectangle(pen, borderWidth / 2f, borderWidth / 2f, Width - borderWidth, Height - borderWidth);
            }
        }
    }
}

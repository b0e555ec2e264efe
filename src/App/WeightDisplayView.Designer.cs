using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightDisplayView
    {
        /// <summary>
        /// German captions of the first nine displays of the live and centre-of-gravity views.
        /// </summary>
        private static readonly string[] SumCaptions = { "Vorne links", "Vorne rechts", "Hinten links", "Hinten rechts", "Vorderachse", "Hinterachse", "Linke Seite", "Rechte Seite", "Gesamt" };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.footerPanel = new Panel();
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Padding = new Padding(10);
            this.mainPanel.Controls.Add(this.footerPanel);
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.titleLabel);
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 50;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.contentPanel.Dock = DockStyle.Top;
            this.contentPanel.Height = 300;
            this.footerPanel.Dock = DockStyle.Top;
            this.footerPanel.Height = 100;
            this.weightDisplay01 = AddDisplay(this.contentPanel, 0, 0);
            this.weightDisplay02 = AddDisplay(this.contentPanel, 2, 0);
            this.weightDisplay03 = AddDisplay(this.contentPanel, 0, 2);
            this.weightDisplay04 = AddDisplay(this.contentPanel, 2, 2);
            this.weightDisplay05 = AddDisplay(this.contentPanel, 1, 0);
            this.weightDisplay06 = AddDisplay(this.contentPanel, 1, 2);
            this.weightDisplay07 = AddDisplay(this.contentPanel, 0, 1);
            this.weightDisplay08 = AddDisplay(this.contentPanel, 2, 1);
            this.weightDisplay09 = AddDisplay(this.contentPanel, 1, 1);
            this.weightDisplay10 = AddDisplay(this.footerPanel, 0, 0);
            this.weightDisplay11 = AddDisplay(this.footerPanel, 1, 0);
            this.Controls.Add(this.mainPanel);
        }

        private Translator translator;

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
            ShowValues();
        }

        public void ApplySettings()
        {
            unitName = displayOptions.unitName;
            unitSymbol = displayOptions.unitSymbol;
            unitFactorText = displayOptions.unitFactor;
            unitFactor = float.Parse(unitFactorText, CultureInfo.InvariantCulture);
            decimals = displayOptions.decimals;
            zoomToolTipText = SetTitle(titleLabel, zoomPanel, translator, "live", "Live-Anzeige");
            SetCaptions(Displays(), translator, "live", "Anteil vorne", "Anteil hinten");
            if (values != null)
                ShowValues();
        }

        private WeightDisplay[] Displays()
        {
            return new WeightDisplay[] { weightDisplay01, weightDisplay02, weightDisplay03, weightDisplay04, weightDisplay05, weightDisplay06, weightDisplay07, weightDisplay08, weightDisplay09, weightDisplay10, weightDisplay11 };
        }

        private void ShowValues()
        {
            int[] sums = ShowSums(Displays(), values, unitSymbol, unitFactor, decimals);
            weightDisplay10.SetValueText(string.Format("{0:0.0}", sums[8] > 0 ? 100.0 * sums[4] / sums[8] : 0), "%");
            weightDisplay11.SetValueText(string.Format("{0:0.0}", sums[8] > 0 ? 100.0 * sums[5] / sums[8] : 0), "%");
        }

        /// <summary>
        /// Adds a weight display to parent at a cell of a grid of 210 by 100 pixels.
        /// </summary>
        internal static WeightDisplay AddDisplay(Control parent, int column, int row)
        {
            WeightDisplay display = new WeightDisplay(parent.Controls.Count + 1, DisplayColors.Blau100, DisplayColors.Blau100, Color.White);
            display.Location = new Point(column * 210, row * 100);
            parent.Controls.Add(display);
            return display;
        }

        /// <summary>
        /// Sets a view's title, puts its zoom icon at the right of the title and returns the zoom
        /// tooltip text.
        /// </summary>
        internal static string SetTitle(Label title, Panel zoomPanel, Translator translator, string view, string text)
        {
            title.Text = translator.GetText(view + ".title", text);
            if (zoomPanel != null)
            {
                zoomPanel.Dock = DockStyle.Right;
                title.Controls.Add(zoomPanel);
            }
            return translator.GetText(view + ".zoom", "Schrift vergrößern oder verkleinern");
        }

        /// <summary>
        /// Captions "view.caption01" and on: the nine sum captions, then the extra ones.
        /// </summary>
        internal static void SetCaptions(WeightDisplay[] displays, Translator translator, string view, params string[] extra)
        {
            for (int i = 0; i < displays.Length; i++)
                displays[i].Caption = translator.GetText(view + ".caption" + (i + 1).ToString("00"), i < SumCaptions.Length ? SumCaptions[i] : extra[i - SumCaptions.Length]);
        }

        /// <summary>
        /// Shows on the first nine displays the four wheel loads, the front and rear axle sums,
        /// the left and right side sums and the total, and returns these nine values. Weights
        /// missing for a wheel count as 0.
        /// </summary>
        internal static int[] ShowSums(WeightDisplay[] displays, int[] weights, string unitSymbol, float unitFactor, int decimals)
        {
            int[] w = new int[4];
            Array.Copy(weights, w, Math.Min(4, weights.Length));
            int[] sums = { w[FrontLeft], w[FrontRight], w[RearLeft], w[RearRight], w[FrontLeft] + w[FrontRight], w[RearLeft] + w[RearRight], w[FrontLeft] + w[RearLeft], w[FrontRight] + w[RearRight], w[FrontLeft] + w[FrontRight] + w[RearLeft] + w[RearRight] };
            for (int i = 0; i < sums.Length; i++)
                displays[i].SetWeight(sums[i], unitSymbol, unitFactor, decimals);
            return sums;
        }
    }
}

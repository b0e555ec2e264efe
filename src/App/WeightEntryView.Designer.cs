using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightEntryView
    {
        /// <summary>
        /// Wheelbase (step 0) and track (step 1) in mm as entered.
        /// </summary>
        private readonly int[] dimensions = new int[2];

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.imageContainer = new Panel();
            this.statusBadge = new StatusBadge(true, Program.Theme.InputColor, Program.Theme.SelectedColor);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Padding = new Padding(10);
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.titleLabel);
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 50;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.imageContainer);
            this.imageContainer.Location = new Point(640, 0);
            this.imageContainer.Size = new Size(260, 490);
            this.weightDisplay01 = WeightDisplayView.AddDisplay(this.contentPanel, 0, 0);
            this.weightDisplay02 = WeightDisplayView.AddDisplay(this.contentPanel, 2, 0);
            this.weightDisplay03 = WeightDisplayView.AddDisplay(this.contentPanel, 0, 2);
            this.weightDisplay04 = WeightDisplayView.AddDisplay(this.contentPanel, 2, 2);
            this.weightDisplay05 = WeightDisplayView.AddDisplay(this.contentPanel, 1, 0);
            this.weightDisplay06 = WeightDisplayView.AddDisplay(this.contentPanel, 1, 2);
            this.weightDisplay07 = WeightDisplayView.AddDisplay(this.contentPanel, 0, 1);
            this.weightDisplay08 = WeightDisplayView.AddDisplay(this.contentPanel, 2, 1);
            this.weightDisplay09 = WeightDisplayView.AddDisplay(this.contentPanel, 1, 1);
            this.weightDisplay10 = WeightDisplayView.AddDisplay(this.contentPanel, 0, 3);
            this.weightDisplay11 = WeightDisplayView.AddDisplay(this.contentPanel, 1, 3);
            this.weightDisplay12 = WeightDisplayView.AddDisplay(this.contentPanel, 0, 4);
            this.weightDisplay13 = WeightDisplayView.AddDisplay(this.contentPanel, 1, 4);
            this.statusBadge.Location = new Point(420, 315);
            this.statusBadge.Size = new Size(200, 70);
            this.statusBadge.Clicked += new EventHandler(this.StatusBadge_Clicked);
            this.statusBadge.ValueChanged += new EventHandler(this.StatusBadge_ValueChanged);
            this.statusBadge.KeyPress += new KeyPressEventHandler(this.StatusBadge_KeyPress);
            this.contentPanel.Controls.Add(this.statusBadge);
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
            zoomToolTipText = WeightDisplayView.SetTitle(titleLabel, zoomPanel, translator, "focus", "Schwerpunkt");
            WeightDisplayView.SetCaptions(Displays(), translator, "focus", "Radstand", "Spurweite", "Abstand Vorderachse", "Abstand links");
            if (imagePanel == null)
            {
                imagePanel = new ScaledImagePanel(displayOptions);
                imagePanel.Dock = DockStyle.Fill;
                imagePanel.Resize += delegate { ShowValues(); };
                imageContainer.Controls.Add(imagePanel);
            }
            SelectInput(step);
            ShowValues();
        }

        private WeightDisplay[] Displays()
        {
            return new WeightDisplay[] { weightDisplay01, weightDisplay02, weightDisplay03, weightDisplay04, weightDisplay05, weightDisplay06, weightDisplay07, weightDisplay08, weightDisplay09, weightDisplay10, weightDisplay11, weightDisplay12, weightDisplay13 };
        }

        /// <summary>
        /// Lever rule: the centre of gravity lies wheelbase * rear / total behind the front axle
        /// and track * right / total right of the left wheels.
        /// </summary>
        private void ShowValues()
        {
            int[] sums = values != null ? WeightDisplayView.ShowSums(Displays(), values, unitSymbol, unitFactor, decimals) : new int[9];
            double rear = sums[8] > 0 ? (double)sums[5] / sums[8] : 0;
            double right = sums[8] > 0 ? (double)sums[7] / sums[8] : 0;
            weightDisplay10.SetValueText(dimensions[0].ToString(), "mm");
            weightDisplay11.SetValueText(dimensions[1].ToString(), "mm");
            weightDisplay12.SetValueText(Math.Round(dimensions[0] * rear).ToString(), "mm");
            weightDisplay13.SetValueText(Math.Round(dimensions[1] * right).ToString(), "mm");
            imagePanel.Enabled = sums[8] > 0;
            imagePanel.SetMarker(rear, right);
        }

        /// <summary>
        /// Makes the badge the input of the wheelbase (0) or the track (1); the next digit typed
        /// replaces the shown value. A tap on the focused badge selects the other one.
        /// </summary>
        private void SelectInput(int index)
        {
            step = index;
            pending = false;
            statusBadge.Caption = (index == 0 ? weightDisplay10 : weightDisplay11).Caption;
            statusBadge.Value = dimensions[index].ToString();
            statusBadge.State = 1;
        }

        private void StatusBadge_Clicked(object sender, EventArgs e)
        {
            SelectInput(statusBadge.Focused ? 1 - step : step);
            statusBadge.Focus();
        }

        private void StatusBadge_ValueChanged(object sender, EventArgs e)
        {
            int.TryParse(statusBadge.Value, out dimensions[step]);
            ShowValues();
        }

        /// <summary>
        /// Digits and backspace edit the selected dimension, Enter selects the other one.
        /// </summary>
        private void StatusBadge_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text = pending ? statusBadge.Value : "";
            if (e.KeyChar == '\r')
            {
                SelectInput(1 - step);
                return;
            }
            if (char.IsDigit(e.KeyChar) && text.Length < MaxInputLength)
                text += e.KeyChar;
            else if (e.KeyChar == '\b' && text.Length > 0)
                text = text.Substring(0, text.Length - 1);
            else
                return;
            pending = true;
            statusBadge.Value = text;
        }
    }
}

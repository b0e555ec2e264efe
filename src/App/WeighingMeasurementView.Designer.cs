using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeighingMeasurementView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.statusPanel = new Panel();
            this.weightDisplay = new WeightDisplay(0, DisplayColors.Blau100, DisplayColors.Blau100, Color.White);
            this.statusBadge1 = new StatusBadge(true, Program.Theme.InputColor, Program.Theme.SelectedColor);
            this.statusBadge2 = new StatusBadge(true, Program.Theme.InputColor, Program.Theme.SelectedColor);
            this.toolbars = new EditToolbar[this.rowCount];
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Padding = new Padding(10);
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 40;
            this.contentPanel.Dock = DockStyle.Fill;
            this.statusPanel.Dock = DockStyle.Top;
            this.statusPanel.Height = 70;
            this.statusBadge1.Dock = DockStyle.Left;
            this.statusBadge1.Clicked += new EventHandler(this.StatusBadge_Clicked);
            this.statusBadge2.Dock = DockStyle.Left;
            this.statusBadge2.Clicked += new EventHandler(this.StatusBadge_Clicked);
            this.statusPanel.Controls.Add(this.statusBadge2);
            this.statusPanel.Controls.Add(this.statusBadge1);
            this.weightDisplay.Dock = DockStyle.Top;
            this.weightDisplay.Height = 100;
            this.contentPanel.Controls.Add(this.statusPanel);
            this.contentPanel.Controls.Add(this.weightDisplay);
            for (int row = this.rowCount - 1; row >= 0; row--)
            {
                this.toolbars[row] = new EditToolbar(row);
                this.toolbars[row].Dock = DockStyle.Top;
                this.toolbars[row].Confirmed += new EventHandler(this.Toolbar_Closed);
                this.toolbars[row].Cancelled += new EventHandler(this.Toolbar_Closed);
                this.contentPanel.Controls.Add(this.toolbars[row]);
            }
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.titleLabel);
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

        /// <summary>
        /// A row takes the weights while live (until the result) or edited.
        /// </summary>
        public void SetWeights(int[] weights)
        {
            bool live = !finished;
            int[] wheels = new int[rowCount * columnCount];
            Array.Copy(weights, wheels, Math.Min(weights.Length, wheels.Length));
            for (int row = 0; row < rowCount; row++)
            {
                if (live || toolbars[row].IsEditing)
                    toolbars[row].Values = new int[] { wheels[2 * row], wheels[2 * row + 1], wheels[2 * row] + wheels[2 * row + 1] };
            }
            lastUpdate = DateTime.Now;
            if (weighingMode && live)
                Sample(new int[] { wheels[0] + wheels[1], wheels[2] + wheels[3], wheels[0] + wheels[1] + wheels[2] + wheels[3] });
            ShowResults();
        }

        /// <summary>
        /// SampleCount samples in a row whose front axle, rear axle and total each change less than
        /// Threshold make the weights stable and give the result.
        /// </summary>
        private void Sample(int[] values)
        {
            previousValues = currentValues;
            currentValues = values;
            bool steady = running;
            for (int i = 0; i < 3; i++)
                steady &= Math.Abs(currentValues[i] - previousValues[i]) < Threshold;
            lastValue = values[2];
            minValue = running ? Math.Min(minValue, lastValue) : lastValue;
            maxValue = running ? Math.Max(maxValue, lastValue) : lastValue;
            startTime = running ? startTime : lastUpdate;
            running = true;
            sampleIndex = steady ? sampleIndex + 1 : 0;
            finished = IsReady = stable = sampleIndex >= SampleCount;
        }

        private void ShowResults()
        {
            int[] front = toolbars[0].Values;
            int[] rear = toolbars[1].Values;
            foreach (EditToolbar toolbar in toolbars)
            {
                if (toolbar.IsEditable != finished)
                    toolbar.IsEditable = finished;
                toolbar.ShowValues(unitSymbol, unitFactor, decimals);
            }
            weightDisplay.SetWeight(front[2] + rear[2], unitSymbol, unitFactor, decimals);
            bool diagonals = measurementMode == MeasurementMode.Diagonals;
            if (weighingMode)
            {
                string seconds = (lastUpdate - startTime).TotalSeconds.ToString("0.0");
                SetBadge(statusBadge1, caption11, stable ? caption12 + " (" + seconds + " s)" : sampleIndex + "/" + SampleCount);
                SetBadge(statusBadge2, caption13, FormatWeight(minValue) + " – " + FormatWeight(maxValue));
                statusBadge1.State = stable ? 1 : 0;
            }
            else
            {
                SetBadge(statusBadge1, diagonals ? caption09 : caption05, FormatWeight(front[0] + rear[diagonals ? 1 : 0]));
                SetBadge(statusBadge2, diagonals ? caption10 : caption06, FormatWeight(front[1] + rear[diagonals ? 0 : 1]));
            }
        }

        private static void SetBadge(StatusBadge badge, string caption, string value)
        {
            badge.Caption = caption;
            badge.Value = value;
        }

        private string FormatWeight(int kilograms)
        {
            return (kilograms * unitFactor).ToString("N" + decimals) + " " + unitSymbol;
        }

        /// <summary>
        /// Weighing mode: a new measurement; corner view: sides or diagonals.
        /// </summary>
        private void StatusBadge_Clicked(object sender, EventArgs e)
        {
            if (weighingMode)
            {
                running = stable = finished = IsReady = false;
                sampleIndex = 0;
            }
            else
            {
                measurementMode = measurementMode == MeasurementMode.Sides ? MeasurementMode.Diagonals : MeasurementMode.Sides;
            }
            ShowResults();
        }

        private void Toolbar_Closed(object sender, EventArgs e)
        {
            ShowResults();
        }

        public void ApplySettings()
        {
            unitName = displayOptions.unitName;
            unitSymbol = displayOptions.unitSymbol;
            unitFactorText = displayOptions.unitFactor;
            unitFactor = float.Parse(unitFactorText, CultureInfo.InvariantCulture);
            decimals = displayOptions.decimals;
            string[] texts = { "Eckgewichte", "Dynamische Wägung", "Vorderachse", "Hinterachse", "Links", "Rechts", "Summe", "Gesamt", "Diagonale VL/HR", "Diagonale VR/HL", "Status", "stabil", "Min / Max" };
            for (int i = 0; i < texts.Length; i++)
            {
                FieldInfo field = GetType().GetField("caption" + (i + 1).ToString("00"), BindingFlags.Instance | BindingFlags.NonPublic);
                field.SetValue(this, translator.GetText("measurement." + field.Name, texts[i]));
            }
            zoomToolTipText = WeightDisplayView.SetTitle(titleLabel, zoomPanel, translator, "measurement", weighingMode ? caption02 : caption01);
            toolbars[0].SetCaptions(caption03, caption05, caption06, caption07);
            toolbars[1].SetCaptions(caption04, caption05, caption06, caption07);
            weightDisplay.Caption = caption08;
            ShowResults();
        }
    }
}

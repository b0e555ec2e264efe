using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightGridView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.topPanel = new Panel();
            this.gridPanel = new Panel();
            this.gridLayout = new TableLayoutPanel();
            this.statusBadge = new StatusBadge(false, Program.Theme.InputColor, Program.Theme.SelectedColor);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Padding = new Padding(10);
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.titleLabel);
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 50;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.gridPanel);
            this.contentPanel.Controls.Add(this.topPanel);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Height = 80;
            this.topPanel.Controls.Add(this.statusBadge);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.AutoScroll = true;
            this.gridPanel.Controls.Add(this.gridLayout);
            this.gridLayout.Dock = DockStyle.Fill;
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
        /// Weights come axle by axle, left then right. Without an axle count in the settings
        /// (DisplayOptions.columnCount) the number of weights gives it.
        /// </summary>
        public void SetWeights(int[] weights)
        {
            int axles = displayOptions.columnCount > 0 ? displayOptions.columnCount : (weights.Length + sideCount - 1) / sideCount;
            if (!layoutCreated || axles != axleCount)
                CreateLayout(axles);
            values = new int[scaleCount];
            valueCount = Math.Min(weights.Length, scaleCount);
            Array.Copy(weights, values, valueCount);
            axleValues = new int[axleCount];
            axleValueCount = axleCount;
            sideValues = new int[sideCount];
            sideValueCount = sideCount;
            for (int i = 0; i < scaleCount; i++)
            {
                axleValues[i / sideCount] += values[i];
                sideValues[i % sideCount] += values[i];
            }
            IsReady = true;
            ShowValues();
        }

        public void ApplySettings()
        {
            unitName = displayOptions.unitName;
            unitSymbol = displayOptions.unitSymbol;
            unitFactorText = displayOptions.unitFactor;
            unitFactor = float.Parse(unitFactorText, CultureInfo.InvariantCulture);
            decimals = displayOptions.decimals;
            zoomToolTipText = WeightDisplayView.SetTitle(titleLabel, zoomPanel, translator, "axle", "Achslasten");
            caption01 = translator.GetText("axle.caption01", "Achse");
            caption02 = translator.GetText("axle.caption02", "links");
            caption03 = translator.GetText("axle.caption03", "rechts");
            caption04 = translator.GetText("axle.caption04", "Seite");
            caption05 = translator.GetText("axle.caption05", "Gesamt");
            caption06 = translator.GetText("axle.caption06", "Status");
            caption07 = translator.GetText("axle.caption07", "Bereit");
            caption08 = translator.GetText("axle.caption08", "Warte auf Gewichte");
            sideCount = 2;
            if (!layoutCreated)
                CreateLayout(displayOptions.columnCount > 0 ? displayOptions.columnCount : 2);
            ShowValues();
        }

        /// <summary>
        /// One column per axle (its scales, then its sum) and a last column with the side sums
        /// and the total.
        /// </summary>
        private void CreateLayout(int axles)
        {
            axleCount = axles;
            scaleCount = axleCount * sideCount;
            columnCount = axleCount + 1;
            rowCount = sideCount + 1;
            gridLayout.SuspendLayout();
            while (gridLayout.Controls.Count > 0)
                gridLayout.Controls[0].Dispose();
            gridLayout.ColumnStyles.Clear();
            gridLayout.RowStyles.Clear();
            gridLayout.ColumnCount = columnCount;
            gridLayout.RowCount = rowCount;
            gridLayout.MinimumSize = new Size(columnCount * CellWidth, rowCount * CellHeight);
            for (int column = 0; column < columnCount; column++)
                gridLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columnCount));
            for (int row = 0; row < rowCount; row++)
                gridLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / rowCount));
            weightDisplays = new WeightDisplay[scaleCount];
            sumDisplays = new WeightDisplay[axleCount + sideCount];
            for (int axle = 0; axle < axleCount; axle++)
            {
                for (int side = 0; side < sideCount; side++)
                    weightDisplays[axle * sideCount + side] = AddCell(caption01 + " " + (axle + 1) + " " + SideName(side), axle, side);
                sumDisplays[axle] = AddCell(caption01 + " " + (axle + 1), axle, sideCount);
            }
            for (int side = 0; side < sideCount; side++)
                sumDisplays[axleCount + side] = AddCell(caption04 + " " + SideName(side), axleCount, side);
            totalDisplay = AddCell(caption05, axleCount, sideCount);
            gridLayout.ResumeLayout();
            layoutCreated = true;
        }

        private string SideName(int side)
        {
            return side == 0 ? caption02 : caption03;
        }

        private WeightDisplay AddCell(string caption, int column, int row)
        {
            WeightDisplay display = WeightDisplayView.AddDisplay(gridLayout, column, row);
            gridLayout.SetCellPosition(display, new TableLayoutPanelCellPosition(column, row));
            display.Dock = DockStyle.Fill;
            display.Caption = caption;
            return display;
        }

        private void ShowValues()
        {
            statusBadge.Caption = caption06;
            statusBadge.Value = IsReady ? caption07 : caption08;
            statusBadge.State = IsReady ? 0 : 2;
            if (!IsReady)
                return;
            int total = 0;
            for (int i = 0; i < scaleCount; i++)
                weightDisplays[i].SetWeight(values[i], unitSymbol, unitFactor, decimals);
            for (int i = 0; i < sumDisplays.Length; i++)
                sumDisplays[i].SetWeight(i < axleCount ? axleValues[i] : sideValues[i - axleCount], unitSymbol, unitFactor, decimals);
            foreach (int value in axleValues)
                total += value;
            totalDisplay.SetWeight(total, unitSymbol, unitFactor, decimals);
        }
    }
}

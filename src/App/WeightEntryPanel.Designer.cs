using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeightEntryPanel
    {
        private Translator translator;
        private int grossWeight;
        private int tareWeight;
        private int unitSlot;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new Panel();
            this.lblTitle = new Label();
            this.pnlTop = new Panel();
            this.pnlBottom = new Panel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.weightDisplay = new WeightDisplay(1, DisplayColors.Blau100, DisplayColors.Blau100, DisplayColors.COL_GREY5);
            this.tareDisplay = new WeightDisplay(2, DisplayColors.Blau100, DisplayColors.Blau100, DisplayColors.COL_GREY5);
            this.netDisplay = new WeightDisplay(3, DisplayColors.Blau100, DisplayColors.Blau100, DisplayColors.COL_GREY5);
            this.grossDisplay = new WeightDisplay(4, DisplayColors.Blau100, DisplayColors.Blau100, DisplayColors.COL_GREY5);
            this.unitDisplay = new WeightDisplay(5, DisplayColors.Blau100, DisplayColors.Blau100, DisplayColors.COL_GREY5);
            this.statusBadge = new StatusBadge(false, Program.Theme.InputColor, Program.Theme.SelectedColor);
            this.SuspendLayout();
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Controls.AddRange(new Control[] { this.weightDisplay, this.tareDisplay, this.netDisplay, this.grossDisplay, this.unitDisplay });
            this.pnlContent.Resize += new EventHandler(this.PnlContent_Resize);
            this.unitDisplay.Cursor = Cursors.Hand;
            foreach (Control label in this.unitDisplay.Controls)
                label.Click += new EventHandler(this.UnitDisplay_Click);
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Height = 40;
            this.lblTitle.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
            this.statusBadge.Dock = DockStyle.Left;
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = IconSize;
            this.pnlTop.Controls.Add(this.statusBadge);
            this.btnOk.Dock = DockStyle.Left;
            this.btnOk.Width = 220;
            this.btnOk.Text = "Tara übernehmen";
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Width = 220;
            this.btnCancel.Text = "Tara löschen";
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = IconSize;
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlBottom);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Standard (ALDEBEX-4) offers all four unit slots at full size, Reduced (ALDEBEX-3) the
        /// first three at ReducedPercent of the size.
        /// </summary>
        public void FillPanel(DisplayMode mode)
        {
            displayMode = mode;
            unitCount = (mode == DisplayMode.Standard ? FourthUnitSlot : ThirdUnitSlot) + 1;
            if (!layoutReady)
            {
                columnCount = 2;
                rowCount = 3;
                options.SetButtonState(btnOk, false);
                options.SetButtonState(btnCancel, false);
                if (zoomPanel != null)
                {
                    pnlTop.Controls.Add(zoomPanel);
                    zoomPanel.Dock = DockStyle.Right;
                    toolTip.Draw += new DrawToolTipEventHandler(this.ToolTip_Draw);
                }
                layoutReady = true;
            }
            PnlContent_Resize(pnlContent, EventArgs.Empty);
            ShowWeights();
        }

        private void PnlContent_Resize(object sender, EventArgs e)
        {
            if (!layoutReady)
                return;
            int percent = displayMode == DisplayMode.Standard ? FullPercent : ReducedPercent;
            int width = pnlContent.ClientSize.Width * percent / FullPercent / columnCount;
            int height = pnlContent.ClientSize.Height * percent / FullPercent / rowCount;
            for (int i = 0; i < pnlContent.Controls.Count; i++)
                pnlContent.Controls[i].SetBounds(i % columnCount * width, i / columnCount * height, width - 8, height - 8);
        }

        /// <summary>
        /// The weight is the sum of the per-scale weights.
        /// </summary>
        public void SetWeights(int[] weights)
        {
            grossWeight = 0;
            foreach (int weight in weights)
                grossWeight += weight;
            ShowWeights();
        }

        private void ShowWeights()
        {
            // The weight is the net one while a tare is taken, as the status badge says.
            weightDisplay.SetWeight(grossWeight - tareWeight, unitShort, unitFactor, decimals);
            tareDisplay.SetWeight(tareWeight, unitShort, unitFactor, decimals);
            netDisplay.SetWeight(grossWeight - tareWeight, unitShort, unitFactor, decimals);
            grossDisplay.SetWeight(grossWeight, unitShort, unitFactor, decimals);
            unitDisplay.SetValueText(unitName, unitShort);
            statusBadge.Value = isTareActive ? netText : grossText;
            statusBadge.State = isTareActive ? 1 : 0;
        }

        private void SetTare(bool active)
        {
            isTareActive = active;
            tareWeight = active ? grossWeight : 0;
            options.SetButtonState(btnOk, active);
            ShowWeights();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            SetTare(true);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            SetTare(false);
        }

        /// <summary>
        /// Goes on to the next of the mode's unit slots, passing over a slot that repeats the
        /// shown unit (the fourth slot holds one of the first three).
        /// </summary>
        private void UnitDisplay_Click(object sender, EventArgs e)
        {
            do
                unitSlot = unitSlot + 1 < unitCount ? unitSlot + 1 : FirstUnitSlot;
            while (unitOptions[unitSlot].Symbol == unitShort);
            SelectUnit(unitOptions[unitSlot]);
        }

        private void SelectUnit(UnitOption option)
        {
            unitName = option.Name;
            unitShort = option.Symbol;
            unitFactorText = option.FactorText;
            unitFactor = option.Factor;
            ShowWeights();
        }

        /// <summary>
        /// Loads the captions and decimals; the first three unit slots hold the usual units, the
        /// fourth the unit of the settings, which becomes the shown one.
        /// </summary>
        public void ApplySettings()
        {
            headerText = translator.GetText("entryPanel.headerText", "Gewichtserfassung");
            weightText = translator.GetText("entryPanel.weightText", "Gewicht");
            tareText = translator.GetText("entryPanel.tareText", "Tara");
            netText = translator.GetText("entryPanel.netText", "Netto");
            grossText = translator.GetText("entryPanel.grossText", "Brutto");
            unitText = translator.GetText("entryPanel.unitText", "Einheit");
            statusText = translator.GetText("entryPanel.statusText", "Status");
            infoText = translator.GetText("entryPanel.infoText", "Anzeige zoomen");
            lblTitle.Text = headerText;
            weightDisplay.Caption = weightText;
            tareDisplay.Caption = tareText;
            netDisplay.Caption = netText;
            grossDisplay.Caption = grossText;
            unitDisplay.Caption = unitText;
            statusBadge.Caption = statusText;
            decimals = options.decimals;
            UnitOption.All.CopyTo(unitOptions, FirstUnitSlot);
            unitOptions[FourthUnitSlot] = new UnitOption(options.unitName, options.unitSymbol, options.unitFactor);
            unitSlot = FourthUnitSlot;
            SelectUnit(unitOptions[unitSlot]);
        }

        private void OnZoomIconClicked(object sender, EventArgs e)
        {
            LayoutHelper.ToggleZoom(pnlContent, zoomPanel, options);
        }

        private void OnZoomIconMouseEnter(object sender, EventArgs e)
        {
            toolTip.Show(infoText, zoomPanel);
        }

        private void OnZoomIconMouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(zoomPanel);
        }

        private void ToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }
    }
}

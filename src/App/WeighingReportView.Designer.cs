using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App
{
    public sealed partial class WeighingReportView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.headerPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.inputPanel = new Panel();
            this.vinLabel = new Label();
            this.vinTextBox = new TextBox();
            this.commentLabel = new Label();
            this.commentTextBox = new TextBox();
            this.resultPanel = new Panel();
            this.infoPanel = new Panel();
            this.infoLabel1 = new Label();
            this.infoLabel2 = new Label();
            this.footerPanel = new Panel();
            this.buttonPanel = new Panel();
            this.firstButton = new Button();
            this.secondButton = new Button();
            this.buttonToolTip = new ToolTip(this.components);
            this.weightDisplay01 = NewDisplay(0);
            this.weightDisplay02 = NewDisplay(1);
            this.weightDisplay03 = NewDisplay(2);
            this.weightDisplay04 = NewDisplay(3);
            this.weightDisplay05 = NewDisplay(4);
            this.weightDisplay06 = NewDisplay(5);
            this.weightDisplay07 = NewDisplay(6);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.AddRange(new Control[] { this.contentPanel, this.headerPanel, this.footerPanel });
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Height = 50;
            this.headerPanel.Controls.Add(this.titleLabel);
            this.titleLabel.Dock = DockStyle.Fill;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(this.resultPanel);
            this.contentPanel.Controls.Add(this.inputPanel);
            this.inputPanel.Dock = DockStyle.Top;
            this.inputPanel.Height = 90;
            this.inputPanel.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            this.inputPanel.Controls.AddRange(new Control[] { this.vinLabel, this.vinTextBox, this.commentLabel, this.commentTextBox });
            this.vinLabel.SetBounds(10, 10, 140, 30);
            this.vinTextBox.SetBounds(150, 10, 420, 30);
            this.vinTextBox.MaxLength = MaxInputLength;
            this.vinTextBox.TextChanged += new EventHandler(this.Entry_TextChanged);
            this.commentLabel.SetBounds(10, 50, 140, 30);
            this.commentTextBox.SetBounds(150, 50, 420, 30);
            this.commentTextBox.TextChanged += new EventHandler(this.Entry_TextChanged);
            this.resultPanel.Dock = DockStyle.Fill;
            this.footerPanel.Dock = DockStyle.Bottom;
            this.footerPanel.Height = 70;
            this.footerPanel.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            this.footerPanel.Controls.AddRange(new Control[] { this.infoPanel, this.buttonPanel });
            this.infoPanel.Dock = DockStyle.Fill;
            this.infoPanel.Controls.AddRange(new Control[] { this.infoLabel2, this.infoLabel1 });
            this.infoLabel1.Dock = DockStyle.Top;
            this.infoLabel2.Dock = DockStyle.Fill;
            this.buttonPanel.Dock = DockStyle.Right;
            this.buttonPanel.Width = 340;
            this.buttonPanel.Controls.AddRange(new Control[] { this.firstButton, this.secondButton });
            this.firstButton.SetBounds(10, 10, 155, 50);
            this.firstButton.Enabled = false;
            this.firstButton.Click += new EventHandler(this.FirstButton_Click);
            this.secondButton.SetBounds(175, 10, 155, 50);
            this.secondButton.Enabled = false;
            this.secondButton.Click += new EventHandler(this.SecondButton_Click);
            this.Controls.Add(this.mainPanel);
        }

        private WeightDisplay NewDisplay(int i)
        {
            WeightDisplay display = new WeightDisplay(i + 1, DisplayColors.Blau100, DisplayColors.Blau100, Color.White);
            display.Location = new Point(10 + i % 4 * 210, 10 + i / 4 * 100);
            this.resultPanel.Controls.Add(display);
            return display;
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

        private WeightDisplay[] Displays()
        {
            return resultPanel.Controls.Cast<WeightDisplay>().ToArray();
        }

        /// <summary>
        /// Kilograms as the template orders them: fl, fr, rl, rr, all, fa, ra.
        /// </summary>
        private int[] Loads()
        {
            int[] w = new int[4];
            if (values != null)
                Array.Copy(values, w, Math.Min(4, values.Length));
            int front = w[FrontLeft] + w[FrontRight], rear = w[RearLeft] + w[RearRight];
            return new int[] { w[FrontLeft], w[FrontRight], w[RearLeft], w[RearRight], front + rear, front, rear };
        }

        private string[] WeightTexts()
        {
            return Loads().Select(kg => (kg * (double)unitFactor).ToString("F" + decimals, CultureInfo.InvariantCulture)).ToArray();
        }

        private void ShowWeights()
        {
            int[] loads = Loads();
            WeightDisplay[] displays = Displays();
            for (int i = 0; i < displays.Length; i++)
                displays[i].SetWeight(loads[i], unitSymbol, unitFactor, decimals);
        }

        // A confirmed report locks entry and weights until it is stored or a new one begun.
        private void UpdateButtons()
        {
            SetButton(firstButton, !locked && vinTextBox.Text.Length > 0);
            SetButton(secondButton, locked || vinTextBox.Text.Length + commentTextBox.Text.Length > 0);
            vinTextBox.ReadOnly = locked;
            commentTextBox.ReadOnly = locked;
        }

        private void SetButton(Button button, bool enabled)
        {
            button.Enabled = enabled;
            displayOptions.SetButtonState(button, enabled);
        }

        private void Entry_TextChanged(object sender, EventArgs e)
        {
            string text = new string(vinTextBox.Text.Where(c => allowedCharacters.Contains(c.ToString())).Take(MaxInputLength).ToArray());
            if (text != vinTextBox.Text)
            {
                vinTextBox.Text = text;
                vinTextBox.SelectionStart = text.Length;
            }
            UpdateButtons();
        }

        private void FirstButton_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            Dictionary<string, string> tokens = new Dictionary<string, string>();
            tokens["appname"] = mainForm.Text;
            tokens["comment"] = commentTextBox.Text;
            tokens["vin"] = vinTextBox.Text;
            tokens["datetime"] = now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            tokens["unit"] = unitSymbol;
            string[] names = { "fl", "fr", "rl", "rr", "all", "fa", "ra" };
            string[] weights = WeightTexts();
            for (int i = 0; i < names.Length; i++)
                tokens["weight_" + names[i]] = weights[i];
            string xml = Regex.Replace(xmlTemplate, @"\{(\w+)\}", match => SecurityElement.Escape(tokens[match.Groups[1].Value]));
            string path = Path.GetFullPath(Path.Combine(outputFolder, vinTextBox.Text + "_" + testScopeName + "_" + now.ToString("yyyyMMdd_HHmmss") + ".xml"));
            File.WriteAllText(path, xml);
            locked = true;
            UpdateButtons();
            infoLabel1.Text = caption13;
            infoLabel2.Text = path;
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        private void SecondButton_Click(object sender, EventArgs e)
        {
            locked = false;
            vinTextBox.Text = "";
            commentTextBox.Text = "";
            UpdateButtons();
        }

        public void SetWeights(int[] weights)
        {
            if (locked)
                return;
            values = weights;
            ShowWeights();
        }

        public void ApplySettings()
        {
            unitName = displayOptions.unitName;
            unitSymbol = displayOptions.unitSymbol;
            unitFactorText = displayOptions.unitFactor;
            unitFactor = float.Parse(unitFactorText, CultureInfo.InvariantCulture);
            decimals = displayOptions.decimals;
            caption01 = translator.GetText("reportView.caption01", "IXVIVAN Prüfergebnis");
            caption02 = translator.GetText("reportView.caption02", "FIN");
            caption03 = translator.GetText("reportView.caption03", "Kommentar");
            caption04 = translator.GetText("reportView.caption04", "Vorne links");
            caption05 = translator.GetText("reportView.caption05", "Vorne rechts");
            caption06 = translator.GetText("reportView.caption06", "Hinten links");
            caption07 = translator.GetText("reportView.caption07", "Hinten rechts");
            caption08 = translator.GetText("reportView.caption08", "Gesamt");
            caption09 = translator.GetText("reportView.caption09", "Vorderachse");
            caption10 = translator.GetText("reportView.caption10", "Hinterachse");
            caption11 = translator.GetText("reportView.caption11", "Übernehmen");
            caption12 = translator.GetText("reportView.caption12", "Neu");
            caption13 = translator.GetText("reportView.caption13", "Datei geschrieben:");
            zoomToolTipText = translator.GetText("reportView.zoom", "Zoom");
            titleLabel.Text = caption01;
            vinLabel.Text = caption02;
            commentLabel.Text = caption03;
            string[] captions = { caption04, caption05, caption06, caption07, caption08, caption09, caption10 };
            WeightDisplay[] displays = Displays();
            for (int i = 0; i < displays.Length; i++)
                displays[i].Caption = captions[i];
            firstButton.Text = caption11;
            secondButton.Text = caption12;
            if (zoomPanel != null)
            {
                zoomPanel.Parent = headerPanel;
                zoomPanel.Dock = DockStyle.Right;
            }
            ShowWeights();
        }

        /// <summary>
        /// Archives the confirmed report for report_1.xml: Name the VIN, Text01 the comment, Text02
        /// the date, Text03 the unit, Text04..Text10 the weights as Loads() orders them.
        /// </summary>
        public void Store()
        {
            if (!locked)
                return;
            string[] weights = WeightTexts();
            ReportArchiveView.ReportRecord record = new ReportArchiveView.ReportRecord();
            record.Name = vinTextBox.Text;
            record.Text01 = commentTextBox.Text;
            record.Text02 = DateTime.Now.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
            record.Text03 = unitSymbol;
            record.Text04 = weights[0];
            record.Text05 = weights[1];
            record.Text06 = weights[2];
            record.Text07 = weights[3];
            record.Text08 = weights[4];
            record.Text09 = weights[5];
            record.Text10 = weights[6];
            record.Index = 1;
            new ReportDatabase().Insert(record);
            locked = false;
            UpdateButtons();
        }
    }
}

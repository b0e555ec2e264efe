using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tileMenu = new TileMenu();
            this.labelTab = new Label();
            this.panelTabSwitcher = new Panel();
            this.pictureBoxH = new PictureBox();
            this.pictureBoxV = new PictureBox();
            this.labelVerticalText = new Label();
            this.panelBusy = new Panel();
            this.labelBusy = new Label();
            this.linkLabelHelp = new LinkLabel();
            this.panelTabSwitcher.SuspendLayout();
            this.panelBusy.SuspendLayout();
            this.SuspendLayout();
            // pictureBoxV: line between the menu and the views
            this.pictureBoxV.Dock = DockStyle.Left;
            this.pictureBoxV.Width = 2;
            this.pictureBoxV.BackColor = Color.FromArgb(0, 90, 150);
            // tileMenu
            this.tileMenu.Dock = DockStyle.Left;
            this.tileMenu.Width = 230;
            this.tileMenu.TileSelected += new TileMenu.TileSelectedHandler(this.TileMenu_TileSelected);
            // panelTabSwitcher: tab that shows and hides the menu on narrow screens
            this.labelTab.Dock = DockStyle.Top;
            this.labelTab.Height = 32;
            this.labelTab.Text = "«";
            this.labelTab.TextAlign = ContentAlignment.MiddleCenter;
            this.labelVerticalText.Dock = DockStyle.Fill;
            this.labelVerticalText.Text = "M\ne\nn\nü";
            this.labelVerticalText.TextAlign = ContentAlignment.TopCenter;
            this.panelTabSwitcher.Dock = DockStyle.Left;
            this.panelTabSwitcher.Width = 2 * tabWidth;
            this.panelTabSwitcher.Cursor = Cursors.Hand;
            this.panelTabSwitcher.Visible = false;
            this.panelTabSwitcher.Controls.Add(this.labelVerticalText);
            this.panelTabSwitcher.Controls.Add(this.labelTab);
            this.labelTab.Click += new EventHandler(this.PanelTabSwitcher_Click);
            this.labelVerticalText.Click += new EventHandler(this.PanelTabSwitcher_Click);
            // pictureBoxH: line below the toolbar
            this.pictureBoxH.Dock = DockStyle.Top;
            this.pictureBoxH.Height = 2;
            this.pictureBoxH.BackColor = Color.FromArgb(0, 90, 150);
            // panelBusy
            this.labelBusy.Dock = DockStyle.Fill;
            this.labelBusy.TextAlign = ContentAlignment.MiddleCenter;
            this.labelBusy.Font = LayoutHelper.CreateFont(14f, FontStyle.Regular);
            this.panelBusy.Size = new Size(320, 80);
            this.panelBusy.BorderStyle = BorderStyle.FixedSingle;
            this.panelBusy.BackColor = Color.White;
            this.panelBusy.Visible = false;
            this.panelBusy.Controls.Add(this.labelBusy);
            // linkLabelHelp
            this.linkLabelHelp.AutoSize = true;
            this.linkLabelHelp.Name = "linkLabelHelp";
            this.linkLabelHelp.Text = "Hilfe";
            this.linkLabelHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.linkLabelHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelHelp_LinkClicked);
            // MainForm
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1280, 800);
            this.MinimumSize = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.linkLabelHelp);
            this.Controls.Add(this.panelBusy);
            this.Controls.Add(this.pictureBoxH);
            this.Controls.Add(this.pictureBoxV);
            this.Controls.Add(this.tileMenu);
            this.Controls.Add(this.panelTabSwitcher);
            this.Load += new EventHandler(this.MainForm_Load);
            this.Shown += new EventHandler(this.ShowDefaultView);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new EventHandler(this.MainForm_Resize);
            this.panelTabSwitcher.ResumeLayout(false);
            this.panelBusy.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

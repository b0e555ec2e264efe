using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ImageViewerForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox = new PictureBox();
            this.toolStrip = new ToolStrip();
            this.toolButton1 = new ToolStripButton();
            this.toolSeparator1 = new ToolStripSeparator();
            this.toolButton2 = new ToolStripButton();
            this.toolButton3 = new ToolStripButton();
            this.toolButton4 = new ToolStripButton();
            this.imagePanel = new Panel();
            this.toolButton5 = new ToolStripButton();
            this.toolSeparator2 = new ToolStripSeparator();
            this.toolButton6 = new ToolStripButton();
            this.toolButton7 = new ToolStripButton();
            this.leftPanel = new Panel();
            this.innerPanel = new Panel();
            this.topPanel = new Panel();
            this.outerPanel = new Panel();
            this.bottomPanel = new Panel();
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.toolStrip);
            this.toolStrip.Items.Add(this.toolButton1);
            this.toolStrip.Items.Add(this.toolSeparator1);
            this.toolStrip.Items.Add(this.toolButton2);
            this.toolStrip.Items.Add(this.toolButton3);
            this.toolStrip.Items.Add(this.toolButton4);
            this.Controls.Add(this.imagePanel);
            this.toolStrip.Items.Add(this.toolButton5);
            this.toolStrip.Items.Add(this.toolSeparator2);
            this.toolStrip.Items.Add(this.toolButton6);
            this.toolStrip.Items.Add(this.toolButton7);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.innerPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.outerPanel);
            this.Controls.Add(this.bottomPanel);
        }

        private Translator beo;
    }
}

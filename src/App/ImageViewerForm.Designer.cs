using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Tool buttons: close; zoom in, out, 100 %, fit; zoom and image size. Dragging pans.
    /// leftPanel, innerPanel, topPanel and bottomPanel only give the constructor's paddings.
    /// </summary>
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
            // toolStrip
            this.toolButton1.Text = "Schließen";
            this.toolButton1.Click += new EventHandler(this.ToolButton1_Click);
            this.toolButton2.Text = "Vergrößern";
            this.toolButton2.Click += new EventHandler(this.ZoomButton_Click);
            this.toolButton3.Text = "Verkleinern";
            this.toolButton3.Click += new EventHandler(this.ZoomButton_Click);
            this.toolButton4.Text = "100 %";
            this.toolButton4.Click += new EventHandler(this.ZoomButton_Click);
            this.toolButton5.Text = "Einpassen";
            this.toolButton5.Click += new EventHandler(this.ToolButton5_Click);
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.toolButton1, this.toolSeparator1, this.toolButton2, this.toolButton3,
                this.toolButton4, this.toolButton5, this.toolSeparator2, this.toolButton6, this.toolButton7 });
            // imagePanel scrolls the picture box
            this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox.MouseDown += new MouseEventHandler(this.PictureBox_MouseDown);
            this.pictureBox.MouseMove += new MouseEventHandler(this.PictureBox_MouseMove);
            this.pictureBox.MouseUp += new MouseEventHandler(this.PictureBox_MouseUp);
            this.imagePanel.AutoScroll = true;
            this.imagePanel.AutoScrollMargin = new Size(ImageMargin, ImageMargin);
            this.imagePanel.Dock = DockStyle.Fill;
            this.imagePanel.Controls.Add(this.pictureBox);
            this.imagePanel.Resize += new EventHandler(this.ImagePanel_Resize);
            this.outerPanel.Dock = DockStyle.Fill;
            this.outerPanel.Controls.Add(this.imagePanel);
            // ImageViewerForm
            this.ClientSize = new Size(1024, 720);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.outerPanel);
            this.Controls.Add(this.toolStrip);
            this.Load += new EventHandler(this.ImageViewerForm_Load);
        }

        private Translator translator;

        public event EventHandler ZoomChanged
        {
            add { AddZoomChanged(value); }
            remove { RemoveZoomChanged(value); }
        }

        private void ImageViewerForm_Load(object sender, EventArgs e)
        {
            Text = caption;
            image = new Bitmap(sourcePath);
            imageWidth = image.Width;
            imageHeight = image.Height;
            statusText = imageWidth + " x " + imageHeight;
            pictureBox.Image = image;
            isLoaded = true;
            ToolButton5_Click(this, e);
        }

        private void SetZoom(float factor, bool fit)
        {
            if (!isLoaded)
                return;
            fitToWindow = fit;
            zoomFactor = factor;
            pictureBox.Size = new Size((int)(imageWidth * factor), (int)(imageHeight * factor));
            infoText = (int)Math.Round(factor * 100) + " %";
            toolButton6.Text = infoText;
            toolButton7.Text = statusText;
            EventHandler handler = zoomChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void ToolButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ZoomButton_Click(object sender, EventArgs e)
        {
            SetZoom(sender == toolButton2 ? zoomFactor * 1.25f : sender == toolButton3 ? zoomFactor / 1.25f : 1f, false);
        }

        private void ToolButton5_Click(object sender, EventArgs e)
        {
            viewWidth = imagePanel.ClientSize.Width - 2 * ImageMargin;
            viewHeight = imagePanel.ClientSize.Height - 2 * ImageMargin;
            SetZoom(Math.Max(0.01f, Math.Min((float)viewWidth / imageWidth, (float)viewHeight / imageHeight)), true);
        }

        private void ImagePanel_Resize(object sender, EventArgs e)
        {
            if (fitToWindow)
                ToolButton5_Click(sender, e);
        }

        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            isDragging = true;
            mouseStartX = MousePosition.X;
            mouseStartY = MousePosition.Y;
            scrollX = -imagePanel.AutoScrollPosition.X;
            scrollY = -imagePanel.AutoScrollPosition.Y;
        }

        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
                imagePanel.AutoScrollPosition = new Point(scrollX - (MousePosition.X - mouseStartX), scrollY - (MousePosition.Y - mouseStartY));
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }
    }
}

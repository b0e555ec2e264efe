using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ScaledImagePanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Puts the marker at the fractions of the wheelbase (from the front axle, at the top) and
        /// of the track (from the left wheels) inside the wheel area of the picture.
        /// </summary>
        public void SetMarker(double longitudinal, double lateral)
        {
            areaLeft = Width / 4;
            areaTop = Height / 8;
            areaWidth = Width / 2;
            areaHeight = Height * 3 / 4;
            selectionWidth = Math.Max(Width / 16, 8);
            selectionHeight = selectionWidth;
            selectionLeft = areaLeft + (int)(lateral * areaWidth) - selectionWidth / 2;
            selectionTop = areaTop + (int)(longitudinal * areaHeight) - selectionHeight / 2;
            Invalidate();
        }

        /// <summary>
        /// The wheel area, and while enabled the lines through the marker and the marker.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(Enabled ? selectionBrush : inactiveBrush, areaLeft, areaTop, areaWidth, areaHeight);
            if (!Enabled)
                return;
            e.Graphics.FillRectangle(highlightBrush, areaLeft, selectionTop + selectionHeight / 2 - 1, areaWidth, 2);
            e.Graphics.FillRectangle(highlightBrush, selectionLeft + selectionWidth / 2 - 1, areaTop, 2, areaHeight);
            e.Graphics.FillEllipse(markerBrush, selectionLeft, selectionTop, selectionWidth, selectionHeight);
        }
    }
}

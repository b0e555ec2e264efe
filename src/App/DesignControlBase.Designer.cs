using System.Drawing;

namespace App
{
    public partial class DesignControlBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        /// <summary>
        /// Font, alignment and left/right padding of the control's text.
        /// </summary>
        public virtual void SetTextStyle(Font font, ContentAlignment alignment, int padding)
        {
            this.Font = font;
            this.Padding = new System.Windows.Forms.Padding(padding, 0, padding, 0);
        }
    }
}

/*
 * Wraps one inner label in a double-buffered, user-painted control derived from DesignControlBase,
 * repainted on resize.
 */
using System.Windows.Forms;

namespace App
{
    public sealed partial class DesignLabel : DesignControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        public DesignLabel(string labelText, string 
            labelFont, bool Capital, string subText = "")
        {
            this.InitializeComponent();
            
            this.ControlName = "DesignLabel";

            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            this.UpdateStyles();

            // The visible text comes from the labelFont parameter. labelText becomes the label's
            // Name and subText its AccessibleDescription.
            this.label.Text = labelFont;
            this.label.AccessibleDescription = subText;
            this.label.Name = labelText;
            
            
        }
        /// <summary>
        /// Designer components are released only when disposing is true, and the base control is
        /// disposed afterwards.
        /// </summary>
        protected override void
            Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

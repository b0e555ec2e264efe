/*
 * Provides a UserControl base for the design controls, with a public ControlName that defaults to
 * an empty string and that DesignButton and DesignLabel set in their constructors. It also handles
 * designer setup and disposal of the component container.
 */
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Base control for the design controls.
    /// </summary>
    public partial class DesignControlBase : UserControl
    {
        public string ControlName = "";
        private System.ComponentModel.IContainer components;
        public DesignControlBase()
        {
            InitializeComponent();
        }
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

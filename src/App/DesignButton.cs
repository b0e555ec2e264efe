/*
 * Builds a user-painted button control on top of DesignControlBase. The constructor runs the
 * designer setup, puts mainText into an inner label with an 11-point regular font, and stores all
 * four texts. It then enables double-buffered user painting with redraw on resize and starts with
 * the tooltip off. Click handlers live in a private delegate field that callers change only
 * through AddClickHandler and RemoveClickHandler. Colour, border-style, image and flag fields hold
 * the design state, and the colours default to system colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class DesignButton : DesignControlBase
    {
        // Label and subscribed text
        private string labelText = "";
        private string mainText = "";
        private string subText = "";
        private string infoText = "";

        // Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.ToolTip toolTip;

        // Activity flags
        private bool isActive;
        private bool isHovered;
        private bool isPressed;
        
        // Design properties
        private Color backgroundColor = SystemColors.Control;
        private Color hoverColor = SystemColors.ControlLight;
        private Color activeColor = SystemColors.ControlDark;
        private Color borderColor = SystemColors.ControlDarkDark;
        private Color textColor = SystemColors.ControlText;
        private Color hoverBorderColor = SystemColors.ControlDarkDark;
        private Color disabledColor = SystemColors.GrayText;
        private ButtonBorderStyle borderStyle = ButtonBorderStyle.Dotted;

        private System.EventHandler clickHandler;
        private System.Drawing.Bitmap activeImage;
        private System.Drawing.Bitmap inactiveImage;

        private System.Windows.Forms.Control linkedControl;

        

        public DesignButton(string labelText = "", string mainText = "", string subText = "", string infoText = "")
        {
            InitializeComponent();

            this.ControlName = "DesignButton";
            
            this.textLabel.Font = LayoutHelper.CreateFont(11F, FontStyle.Regular);
            this.textLabel.Text = mainText;
            // The label's Name becomes labelText, while its visible Text is mainText.
            this.textLabel.Name = labelText;
            
            this.labelText = labelText;
            this.mainText = mainText;
            this.subText = subText;
            this.infoText = infoText;
            
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            // This applies the style bits set above. UserPaint with AllPaintingInWmPaint moves all
            // drawing into the control's own paint handling, and OptimizedDoubleBuffer draws
            // through an off-screen buffer.
            this.UpdateStyles();
            this.toolTip.Active = false;
        }

        public void AddClickHandler(EventHandler value)
        {
            // The loop reads the current list, builds a combined delegate and publishes it only if
            // the field still holds what was read. If another thread stored a new list meanwhile,
            // CompareExchange returns that list and the loop retries with it. Delegate.Combine
            // with a null list yields value itself, so the first handler needs no special case.
            EventHandler current = this.clickHandler;
            EventHandler expected;
            do
            {
                expected = current;
                EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.clickHandler, combined, expected);
            }
            while (!ReferenceEquals(current, expected));
        }
        public void RemoveClickHandler(EventHandler value)
        {
            EventHandler current = this.clickHandler;
            EventHandler expected;
            do
            {
                expected = current;
                // Delegate.Remove returns the list unchanged when value is absent and returns null
                // when the last handler goes, so removing an unknown handler changes nothing.
                EventHandler remaining = (EventHandler)Delegate.Remove(expected, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.clickHandler, remaining, expected);
            }
            while (!ReferenceEquals(current, expected));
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

/*
 * Declares the header screen's text fields, its display options and its logo, panel and thirteen
 * labels. It releases its component container when the control is disposed.
 */
using System.Windows.Forms;

namespace App
{
    public sealed partial class HeaderPanel : UserControl
    {
        /// <summary>
        /// Header screen built hidden by ChannelConfigPanel, docked to fill it, from the shared
        /// display options and translator.
        /// </summary>
        private string headerText;
        private string subText;
        private string infoText;
        private string statusText;
        private DisplayOptions _itemPresentation;

        // Components
        private System.ComponentModel.IContainer components;
        private PictureBox PictureBox_Logo;
        private Panel Panel_Header;
        private Label Label_1;
        private Label Label_2;
        private Label Label_3;
        private Label Label_4;
        private Label Label_5;
        private Label Label_6;
        private Label Label_7;
        private Label Label_8;
        private Label Label_9;
        private Label Label_10;
        private Label Label_11;
        private Label Label_12;
        private Label Label_13;

        /// <summary>
        /// Disposes components only on an explicit dispose, not from the finalizer, then hands over
        /// to the base, which also disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}

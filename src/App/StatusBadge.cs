/*
 * A badge control that shows an icon, a caption label and a value label, with four images for the
 * normal, pressed, selected and disabled looks, and flags for pressed, active and selectable. The
 * input and selected colours start from the theme and are then replaced by the constructor
 * arguments. The badge reports clicks and value changes through its two events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App {
    public sealed partial class StatusBadge : UserControl {
        private string caption = "";
        private string valueText = "";
        private bool isPressed;
        private bool isActive = true;
        private bool selectable;
        private Bitmap normalImage;
        private Bitmap pressedImage;
        private Bitmap selectedImage;
        private Bitmap disabledImage;
        private int state;
        /// <summary>
        /// Stays -1 until a selection is made.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Field initializers run before the constructor body, so InitializeComponent still sees
        /// the theme colours. The constructor overwrites them with its arguments afterwards.
        /// </summary>
        private Color inputColor = Program.Theme.InputColor;
        private Color selectedColor = Program.Theme.SelectedColor;
        private System.ComponentModel.IContainer components;
        private PictureBox picIcon;
        private Label lblCaption;
        private Label lblValue;

        public StatusBadge(bool selectable, Color inputColor, Color selectedColor) {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();
            this.inputColor = inputColor;
            this.selectedColor = selectedColor;
            this.selectable = selectable;
        }

        public event EventHandler Clicked;

        public event EventHandler ValueChanged;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * A self-painting toolbar control that holds a caption, three weight displays, edit, confirm and
 * cancel panels with their images and tooltip texts, and an icon. InitializeComponent builds the
 * child panels, and the constructor then turns on buffered user painting and records the index.
 * Owners hide or show the edit panel through IsEditable and listen for Confirmed and Cancelled.
 * Dispose releases the designer container and, separately, the tooltip held in toolTip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App {
    public sealed partial class EditToolbar : UserControl {
        private int padding = 10;
        private int headerHeight;
        private int buttonWidth;
        private int buttonHeight;
        private int iconWidth;
        private int iconHeight;
        private int index;
        private string caption = "Edit";
        private bool isEditable = true;
        private WeightDisplay firstDisplay;
        private WeightDisplay secondDisplay;
        private WeightDisplay thirdDisplay;
        private Bitmap editImage;
        private Bitmap confirmImage;
        private Bitmap cancelImage;
        private string editToolTip = "";
        private string confirmToolTip = "";
        private string cancelToolTip = "";
        private string iconToolTip = "";
        private ItemState state;
        private System.ComponentModel.IContainer components;
        private Panel pnlMain;
        private Panel pnlHeader;
        private Panel pnlContent;
        private Panel pnlLeft;
        private Panel pnlRight;
        private Panel pnlFooter;
        private Panel pnlEdit;
        private Panel pnlConfirm;
        private Panel pnlCancel;
        private PictureBox picIcon;
        /// <summary>
        /// This tooltip is created directly rather than through the components container, and
        /// Dispose releases it.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        public EditToolbar(int index) {
            InitializeComponent();
            // These four styles together make the control paint itself in one buffered pass, skip
            // the separate background erase and repaint on every resize, which avoids flicker when
            // the toolbar is resized.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();
            // The index is stored after InitializeComponent, so anything that runs during
            // InitializeComponent still sees index as 0.
            this.index = index;
        }

        public event EventHandler Confirmed;

        public event EventHandler Cancelled;

        /// <summary>
        /// The getter returns the stored flag rather than pnlEdit.Visible, because a child reports
        /// Visible as false while its parent is hidden even when it has been set to true.
        /// </summary>
        public bool IsEditable {
            get { return isEditable; }
            set {
                isEditable = value;
                pnlEdit.Visible = value;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
                // The tooltip is released only on the disposing path, together with the container.
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

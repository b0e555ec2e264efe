/*
 * One clickable row of a list. It shows a title, a subtitle, value, quantity and total labels, a
 * unit, an index number and two pictures, and keeps separate colours and icons for the normal and
 * the selected look. The constructor sends presses on the row and on several of its child panels
 * and its icon to one handler, OnRowPressed, sets the label fonts, and passes each direct child to
 * GlobalTranslator.Translate. Index, PrimaryKeyLong and UnitShort are plain stored values that
 * owners set and read back. The row reports selection, details, delete and quantity changes
 * through its events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App {
    public sealed partial class ListItemRow : UserControl {
        private Color normalBackColor;
        private Color selectedBackColor;
        private Color normalForeColor;
        private Color selectedForeColor;
        private Bitmap iconImage;
        private Bitmap selectedIconImage;
        private bool isSelected;
        /// <summary>
        /// Stays -1 until an owner assigns Index.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Stays -1 until an owner assigns PrimaryKeyLong.
        /// </summary>
        private long primaryKey = -1;
        private string unitShort = "";
        private System.ComponentModel.IContainer components;
        private Panel pnlTitle;
        private Label lblTitle;
        private Label lblSubtitle;
        private Panel pnlValues;
        private Label lblValue;
        private Label lblQuantity;
        private Label lblTotal;
        private Panel pnlQuantity;
        private Panel pnlUnit;
        private Label lblUnit;
        private Panel pnlIndex;
        private Label lblIndex;
        private PictureBox picIcon;
        private PictureBox picState;

        public ListItemRow() {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();
            // The row itself reacts to a completed click (press and release), while the children
            // below react as soon as the button goes down, so OnRowPressed runs at a different
            // moment depending on where the press lands.
            MouseClick += new MouseEventHandler(OnRowPressed);
            pnlTitle.MouseDown += new MouseEventHandler(OnRowPressed);
            pnlValues.MouseDown += new MouseEventHandler(OnRowPressed);
            pnlQuantity.MouseDown += new MouseEventHandler(OnRowPressed);
            pnlIndex.MouseDown += new MouseEventHandler(OnRowPressed);
            pnlUnit.MouseDown += new MouseEventHandler(OnRowPressed);
            picIcon.MouseDown += new MouseEventHandler(OnRowPressed);
            // The value, quantity and total labels get 15-point fonts. The title, subtitle, unit
            // and index labels below get 12-point fonts.
            lblQuantity.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
            lblTotal.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
            lblValue.Font = LayoutHelper.CreateFont(15f, FontStyle.Regular);
            lblSubtitle.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            lblTitle.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            lblUnit.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            lblIndex.Font = LayoutHelper.CreateFont(12f, FontStyle.Regular);
            // Only direct children of the row are passed here, after the fonts are set. Nested
            // labels inside the panels are reached only if Translate itself walks down into child
            // controls.
            for (int i = 0; i < Controls.Count; i++) {
                GlobalTranslator.Translate(Controls[i], false);
            }
        }

        public event EventHandler ItemSelected;

        public event EventHandler DetailsRequested;

        public event EventHandler DeleteRequested;

        public event EventHandler QuantityChanged;

        public int Index {
            get { return index; }
            set { index = value; }
        }

        public long PrimaryKeyLong {
            get { return primaryKey; }
            set { primaryKey = value; }
        }

        public string UnitShort {
            get { return unitShort; }
            set { unitShort = value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}

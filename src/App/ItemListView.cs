/*
 * A scrollable list control that combines a vertical scroll bar with a panel of ListItemRow
 * entries, item sizes, colours and first, selected and last indexes. It announces scrolling, taps
 * and selection changes through its three events. ScrollVisible and ScrollValue read and write the
 * scroll bar directly and keep no copy of their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App {
    public sealed partial class ItemListView : UserControl {
        private int itemHeight;
        private int itemSpacing;
        private int visibleCount;
        private int firstIndex;
        private int selectedIndex;
        private int lastIndex;
        private int scrollStep;
        private int itemWidth;
        private Color backColor;
        private Color selectedBackColor;
        private Color foreColor;
        private Color selectedForeColor;
        private List<ListItemRow> items;
        private DisplayOptions options;
        private System.ComponentModel.IContainer components;
        private VScrollBar scrollBar;
        private Panel pnlItems;

        /// <summary>
        /// The options and translator are stored before InitializeComponent runs.
        /// </summary>
        public ItemListView(Translator translator, DisplayOptions options) {
            this.options = options;
            this.translator = translator;
            // Any code reached from InitializeComponent can already read options and translator,
            // because the constructor assigns them first.
            InitializeComponent();
        }

        public event EventHandler Scrolled;

        public event EventHandler ItemTapped;

        public event EventHandler SelectionChanged;

        public bool ScrollVisible {
            // This getter returns false while the list itself is not shown, even after true has
            // been assigned.
            get { return scrollBar.Visible; }
            set { scrollBar.Visible = value; }
        }

        public int ScrollValue {
            get { return scrollBar.Value; }
            // ScrollBar.Value throws ArgumentOutOfRangeException for a value outside Minimum to
            // Maximum, so callers must clamp the value first.
            set { scrollBar.Value = value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}

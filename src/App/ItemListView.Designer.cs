using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ItemListView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.scrollBar = new VScrollBar();
            this.pnlItems = new Panel();
            this.items = new List<ListItemRow>();
            this.itemHeight = 64;
            this.itemSpacing = 2;
            this.selectedIndex = -1;
            this.scrollBar.Dock = DockStyle.Right;
            this.scrollBar.Width = 40;
            this.scrollBar.ValueChanged += new EventHandler(this.ScrollBar_ValueChanged);
            this.pnlItems.Dock = DockStyle.Fill;
            this.pnlItems.Resize += (sender, e) => UpdateRows();
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.scrollBar);
        }

        private Translator translator;

        public void Clear()
        {
            foreach (ListItemRow row in items)
                row.Dispose();
            items.Clear();
            selectedIndex = -1;
            scrollBar.Value = 0;
            UpdateRows();
        }

        public void Add(ListItemRow row)
        {
            row.Index = items.Count;
            row.ItemSelected += new EventHandler(this.Row_ItemSelected);
            items.Add(row);
            pnlItems.Controls.Add(row);
            UpdateRows();
        }

        private void UpdateRows()
        {
            itemWidth = pnlItems.Width;
            visibleCount = Math.Max(1, pnlItems.Height / (itemHeight + itemSpacing));
            for (int i = 0; i < items.Count; i++)
                items[i].SetBounds(0, (i - firstIndex) * (itemHeight + itemSpacing), itemWidth, itemHeight);
            scrollBar.Maximum = Math.Max(0, items.Count - 1);
            scrollBar.LargeChange = visibleCount;
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            firstIndex = scrollBar.Value;
            UpdateRows();
            if (Scrolled != null)
                Scrolled(this, EventArgs.Empty);
        }

        private void Row_ItemSelected(object sender, EventArgs e)
        {
            int index = ((ListItemRow)sender).Index;
            if (index != selectedIndex)
            {
                selectedIndex = index;
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            }
            if (ItemTapped != null)
                ItemTapped(sender, EventArgs.Empty);
        }
    }
}

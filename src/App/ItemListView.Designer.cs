using System;
using System.Collections.Generic;
using System.IO.Ports;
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
            this.Controls.Add(this.scrollBar);
            this.Controls.Add(this.pnlItems);
        }

        private Translator hostPanel;
    }
}

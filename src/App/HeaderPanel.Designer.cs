using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class HeaderPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PictureBox_Logo = new PictureBox();
            this.Panel_Header = new Panel();
            this.Label_1 = new Label();
            this.Label_2 = new Label();
            this.Label_3 = new Label();
            this.Label_4 = new Label();
            this.Label_5 = new Label();
            this.Label_6 = new Label();
            this.Label_7 = new Label();
            this.Label_8 = new Label();
            this.Label_9 = new Label();
            this.Label_10 = new Label();
            this.Label_11 = new Label();
            this.Label_12 = new Label();
            this.Label_13 = new Label();
            this.Controls.Add(this.PictureBox_Logo);
            this.Controls.Add(this.Panel_Header);
            this.Controls.Add(this.Label_1);
            this.Controls.Add(this.Label_2);
            this.Controls.Add(this.Label_3);
            this.Controls.Add(this.Label_4);
            this.Controls.Add(this.Label_5);
            this.Controls.Add(this.Label_6);
            this.Controls.Add(this.Label_7);
            this.Controls.Add(this.Label_8);
            this.Controls.Add(this.Label_9);
            this.Controls.Add(this.Label_10);
            this.Controls.Add(this.Label_11);
            this.Controls.Add(this.Label_12);
            this.Controls.Add(this.Label_13);
        }

        public HeaderPanel(DisplayOptions itemPresentation, Translator translator)
        {
            InitializeComponent();
            _itemPresentation = itemPresentation;
        }
    }
}

using System;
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
            this.Label_1.AutoSize = true;
            this.Label_1.Location = new System.Drawing.Point(20, 20);
            this.Label_1.Text = this.headerText;
            this.Controls.Add(this.Label_1);
            this.Label_2.AutoSize = true;
            this.Label_2.Location = new System.Drawing.Point(20, 60);
            this.Label_2.Text = this.subText;
            this.Controls.Add(this.Label_2);
            this.Label_3.AutoSize = true;
            this.Label_3.Location = new System.Drawing.Point(20, 100);
            this.Label_3.Text = this.infoText;
            this.Controls.Add(this.Label_3);
            this.Label_4.AutoSize = true;
            this.Label_4.Location = new System.Drawing.Point(20, 140);
            this.Label_4.Text = this.statusText;
            this.Controls.Add(this.Label_4);
        }

        public HeaderPanel(DisplayOptions itemPresentation, Translator translator)
        {
            InitializeComponent();
            _itemPresentation = itemPresentation;
        }
    }
}

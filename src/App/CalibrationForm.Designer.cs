using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace App
{
    public sealed partial class CalibrationForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel4 = new Panel();
            this.label5 = new Label();
            this.label6 = new Label();
            this.panel5 = new Panel();
            this.label7 = new Label();
            this.panel6 = new Panel();
            this.label8 = new Label();
            this.label9 = new Label();
            this.panel7 = new Panel();
            this.label10 = new Label();
            this.label11 = new Label();
            this.panel8 = new Panel();
            this.button1 = new Button();
            this.panel9 = new Panel();
            this.label12 = new Label();
            this.label13 = new Label();
            this.panel10 = new Panel();
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.panel10);
        }

        private Translator axd;

        private MainForm awx;

        private void ayl(object sender, EventArgs e)
        {
        }

        private void aym(object sender, int step, int steps)
        {
        }

        private void ayh(object sender, EventArgs e)
        {
        }

        private void ayg(object sender, EventArgs e)
        {
        }

        private void ayf(object sender, EventArgs e)
        {
        }

        private void aye(object sender, EventArgs e)
        {
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Entry point of the terminal.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Colours of the input and icon controls.
        /// </summary>
        public static class Theme
        {
            public static Color InputColor = Color.White;
            public static Color SelectedColor = Color.FromArgb(204, 232, 255);
            public static Color IconBackColor = Color.Transparent;
        }
    }
}

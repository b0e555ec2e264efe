/*
 * Holds the program's colours and brushes as public fields with defaults set here; the three
 * dialog properties read the toolbar and button fields on each access, so changing those fields
 * changes the dialog colours too.
 */
using System.Drawing;

namespace App
{
    /// <summary>
    /// Colour and brush layout of the program (DisplayOptions.activeLayout).
    /// </summary>
    public sealed class ColorLayout
    {
        public Color MenuBackColor = Color.FromArgb(0, 60, 100);
        public Color MenuBorderColor = Color.FromArgb(0, 60, 100);
        public Color MenuForeColor = Color.White;
        public Color MenuHoverColor = Color.FromArgb(0, 90, 150);
        public Color MenuPressedColor = Color.FromArgb(0, 124, 176);
        /// <summary>
        /// Color.Empty means no colour; DesignButton.SetColors keeps its present colour for any
        /// Empty argument.
        /// </summary>
        public Color LogoBackColor = Color.Empty;
        public Color ButtonBackColor = Color.FromArgb(0, 124, 176);
        public Color ButtonBorderColor = Color.FromArgb(0, 90, 150);
        public Color ButtonForeColor = Color.White;
        public Color ButtonHoverColor = Color.FromArgb(0, 153, 255);
        public Color ToolbarBackColor = Color.FromArgb(230, 236, 240);
        public Color ToolbarForeColor = Color.FromArgb(67, 64, 66);
        /// <summary>
        /// Alpha 128 of 255 makes the selection fill about half transparent.
        /// </summary>
        public SolidBrush selectionBrush = new SolidBrush(Color.FromArgb(128, 78, 180, 248));
        public SolidBrush highlightBrush = new SolidBrush(Color.FromArgb(0, 153, 255));
        public SolidBrush markerBrush = new SolidBrush(Color.FromArgb(255, 128, 0));
        public SolidBrush inactiveBrush = new SolidBrush(Color.Gray);

        /// <summary>
        /// Panel and label background of the dialogs.
        /// </summary>
        public Color DialogBackColor
        {
            // Dialog panels share the toolbar's background rather than having a colour of their
            // own.
            get { return ToolbarBackColor; }
        }

        /// <summary>
        /// Dialog button colour.
        /// </summary>
        public Color DialogButtonColor
        {
            get { return ButtonBackColor; }
        }

        /// <summary>
        /// Dialog button border and hover colour.
        /// </summary>
        public Color DialogButtonBorderColor
        {
            // Border and hover colour of dialog buttons follow ButtonBorderColor, not
            // ButtonHoverColor.
            get { return ButtonBorderColor; }
        }
    }
}

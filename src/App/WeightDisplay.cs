/*
 * Draws a weight display as a user-painted control with double buffering. It holds weight, tare,
 * caption and unit texts, colors, border and menu rectangle sizes, and scale fields for fitting
 * the drawing to the canvas. The constructor sets the ID, main, parameter and background colors,
 * the selectable flag and the dump size; every other field keeps the default given here.
 */
using System.Windows.Forms;
using System.Drawing;

namespace App
{
    public sealed partial class WeightDisplay : UserControl
    {
        /// <summary>
        /// Formats an amount with group separators and no decimals, so 12345.6 becomes "12,346"
        /// under an English culture; the separator follows the current culture.
        /// </summary>
        const string AmountFormat = "{0:#,##0}";

        int idNumber;

        // Components
        Label Label1;
        Label Label2;

        bool blockLastEvent;
        bool moveCanceled;

        float ApplicationScaleFactor;
        float CanvasWidth;
        float CanvasHeight;
        float UsedWidth;
        float UsedHeight;
        float ScaleX;
        float ScaleY;
        float FontScale;
        float paramLeft;
        float paramTop;
        float paramWidth;
        float paramHeight;
        float lineWidth;

        bool isSelectable;
        RectangleF dragRect;
        RectangleF selectedRect;
        float mppx;
        float mppy;

        System.ComponentModel.IContainer components;

        // styling the control
        string unit = "kg";
        string weightText = "";
        string tareText = "";
        string captionText = "";
        ContentAlignment textAlignment = ContentAlignment.MiddleRight;

        /// <summary>
        /// Public and zero on all four sides until a caller changes it.
        /// </summary>
        public BoxEdges padding = new BoxEdges(0f, 0f, 0f, 0f);

        Color mainColor = DisplayColors.Blau100;
        Color parameterColor = DisplayColors.Blau100;
        Color backgroundColor = Color.Azure;
        Color valueBackgroundColor = Color.Snow;
        Color selectedBackgroundColor = Color.Azure;
        Color textColor = Color.FromArgb(67, 64, 66);

        /// <summary>
        /// Public border width, 3 by default.
        /// </summary>
        public int borderWidth = 3;
        RectangleF weightRect = new RectangleF(0, 0, 0, 0);
        RectangleF unitRect = new RectangleF(0, 0, 0, 0);
        public ItemState displayMode = ItemState.Normal;

        float BorderMargin = 2;
        float BorderPaintWidth = 20;
        float BorderPaintHeight = 12;
        float ParameterBorderWidth = 0.25f;

        // FESKMenueRect
        RectangleF MenueRect = new RectangleF(0, 0, 0, 0);
        float MenueRectWith = 8;
        float MenueRectHeight = 15;
        float MenueRectLinewidth = 0.25f;

        RectangleF selectionRect = new RectangleF(0, 0, 0, 0);

        // Farben
        Color BorderColor = DisplayColors.COL_GREY5;

        int dumpSize = 10;

        // Font
        string fontName = "";
        float fontSize = 1.0F;
        string parameterFontName = "";
        float parameterFontSize = 1.0F;
        string parameterText = "";
        /// <summary>
        /// A non-generic Hashtable, so values come back as object and must be cast.
        /// </summary>
        System.Collections.Hashtable parameters = new System.Collections.Hashtable();

        /// <summary>
        /// IsSelectable defaults to false and DummpSize to 10, so leaving both out matches the
        /// field defaults. The three colors passed in replace the field initializers.
        /// </summary>
        public WeightDisplay(int IDNr, Color MainColor, Color ParameterColor, Color BackgroundColor, bool IsSelectable = false, int DummpSize = 10)
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            UpdateStyles();

            idNumber = IDNr;
            isSelectable = IsSelectable;
            dumpSize = DummpSize;
            backgroundColor = BackgroundColor;
            mainColor = MainColor;
            parameterColor = ParameterColor;
        }

        /// <summary>
        /// Disposes the component container only when disposing is true, then lets the base dispose
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}

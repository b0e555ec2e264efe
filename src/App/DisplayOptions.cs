/*
 * Holds display and layout settings as public fields that other code reads and writes directly.
 * These include toggles, titles, size limits, icons, folder names, 22 enable flags, 14 extra
 * texts, margins, grid dimensions, an active colour layout and a byte payload with three flag
 * bytes. Field initializers give the filter, search, notes and extra texts empty strings, the
 * folders fixed names, the flags true and both sizes 1 by 1. The constructor then calls
 * SetDefaults, whose assignments replace those initial values.
 */
using System.Drawing;

namespace App
{
    public sealed partial class DisplayOptions
    {
        /// <summary>
        /// Fields without initializers start at false, zero or null unless SetDefaults sets them.
        /// Readers should allow for null in titleText, footerText, the bitmaps, the arrays,
        /// activeLayout and payload.
        /// </summary>
        public bool showAxes;
        public bool showGrid;
        public string titleText;
        public string footerText;
        public int maxItems;
        public int[] selectedItems;
        public int selectedIndex;
        public string defaultFilter = "[all]";
        /// <summary>
        /// Both sizes start at 1 by 1 pixel rather than at zero.
        /// </summary>
        public System.Drawing.Size minimumSize = new Size(1, 1);
        public System.Drawing.Size defaultSize = new Size(1, 1);
        public System.Drawing.Bitmap iconOpen;
        public System.Drawing.Bitmap iconSave;
        public System.Drawing.Bitmap iconExit;
        public System.Drawing.Bitmap iconReport;
        public System.Drawing.Bitmap iconZoomIn;
        public System.Drawing.Bitmap iconZoomOut;
        public System.Drawing.Bitmap iconZoom100;
        public System.Drawing.Bitmap iconFocus;
        public System.Drawing.Bitmap iconFilter3;
        public System.Drawing.Bitmap iconFilter4;
        public System.Drawing.Bitmap iconUnits;
        public System.Drawing.Bitmap iconTool;
        public System.Drawing.Bitmap iconLang;
        public System.Drawing.Bitmap iconLive;
        public System.Drawing.Bitmap iconLoad;
        public System.Drawing.Bitmap iconParameter;
        public System.Drawing.Bitmap iconShutdown;
        public System.Drawing.Bitmap iconReboot;
        /// <summary>
        /// No length is fixed for stateIcons or customIcons here, so code that indexes them must
        /// check for null and for size.
        /// </summary>
        public System.Drawing.Bitmap[] stateIcons;
        public System.Drawing.Bitmap iconDefault;
        public string filterText = "";
        public string searchText = "";
        public string notes = "";
        /// <summary>
        /// The three folder names are relative, with no root or drive.
        /// </summary>
        public string layoutsFolder = "Layouts";
        public string reportsFolder = "Reports";
        public string resourcesFolder = "Resources";
        /// <summary>
        /// All 22 enable flags start as true, so each stays set until something clears it.
        /// </summary>
        public bool enableFlag01 = true;
        public bool enableFlag02 = true;
        public bool enableFlag03 = true;
        public bool enableFlag04 = true;
        public bool enableFlag05 = true;
        public bool enableFlag06 = true;
        public bool enableFlag07 = true;
        public bool enableFlag08 = true;
        public bool enableFlag09 = true;
        public bool enableFlag10 = true;
        public bool enableFlag11 = true;
        public bool enableFlag12 = true;
        public bool enableFlag13 = true;
        public bool enableFlag14 = true;
        public bool enableFlag15 = true;
        public bool enableFlag16 = true;
        public bool enableFlag17 = true;
        public bool enableFlag18 = true;
        public bool enableFlag19 = true;
        public bool enableFlag20 = true;
        public bool enableFlag21 = true;
        public bool enableFlag22 = true;
        public Color accentColor = SystemColors.Highlight;
        public string extraText01 = "";
        public string extraText02 = "";
        public string extraText03 = "";
        public string extraText04 = "";
        public string extraText05 = "";
        public string extraText06 = "";
        public string extraText07 = "";
        public string extraText08 = "";
        public string extraText09 = "";
        public string extraText10 = "";
        public string extraText11 = "";
        public string extraText12 = "";
        public string extraText13 = "";
        public string extraText14 = "";
        public int marginLeft;
        public int marginTop;
        public int marginRight;
        public bool isEnabled;
        public int columnCount;
        public int rowCount;
        public int itemWidth;
        public int itemHeight;
        public int spacing;
        public System.Drawing.Bitmap iconCustomA;
        public System.Drawing.Bitmap iconCustomB;
        public System.Drawing.Bitmap iconCustomC;
        public System.Drawing.Bitmap[] customIcons;
        public ColorLayout activeLayout;
        public byte[] payload;
        public byte flagA;
        public byte flagB;
        public byte flagC;

        /// <summary>
        /// Field initializers above run before this body, so SetDefaults() sees those defaults and
        /// anything it assigns overrides them.
        /// </summary>
        public DisplayOptions()
        {
            SetDefaults();
        }
    }
}

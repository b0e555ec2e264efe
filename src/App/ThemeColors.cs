using System.Drawing;

namespace App
{
    /// <summary>
    /// Default button palette.
    /// </summary>
    public static class ThemeColors
    {
        public static readonly Color ButtonBack = Color.FromArgb(0, 124, 176);
        public static readonly Color ButtonBorder = Color.FromArgb(0, 90, 150);
        public static readonly Color ButtonHighlight = Color.FromArgb(0, 153, 255);
    }

    /// <summary>
    /// Colour constants of the weight displays.
    /// </summary>
    public static class DisplayColors
    {
        public static readonly Color Blau100 = Color.FromArgb(0, 124, 176);
        public static readonly Color COL_GREY5 = Color.FromArgb(242, 242, 242);
    }
}

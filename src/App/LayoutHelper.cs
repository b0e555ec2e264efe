using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Fonts, theme and the folders of the program.
    /// </summary>
    public static class LayoutHelper
    {
        /// <summary>
        /// Milliseconds the main window waits after it is shown before it shows the first view.
        /// </summary>
        public static int StartupDelay = 500;

        private static string resourcesFolder = "Resources";

        public static void SetResourcesFolder(string folder)
        {
            resourcesFolder = folder;
        }

        /// <summary>
        /// The folder of the shipped resources (the help page), with a trailing separator.
        /// </summary>
        public static string GetResourcesPath()
        {
            return GetBasePath() + resourcesFolder + Path.DirectorySeparatorChar;
        }

        public static string GetProgramDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The folder that holds the layouts and resources folders, with a trailing separator.
        /// </summary>
        public static string GetBasePath()
        {
            return GetProgramDirectory();
        }

        /// <summary>
        /// The program's data folder (settings, report archive), with a trailing separator.
        /// </summary>
        public static string GetDataDirectory()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GalsaVik");
            Directory.CreateDirectory(dir);
            return dir + Path.DirectorySeparatorChar;
        }

        public static string GetConfigFilePath()
        {
            return GetDataDirectory() + "galsavik.config.xml";
        }

        public static string GetDefaultConfigFilePath()
        {
            return GetProgramDirectory() + "galsavik.config.xml";
        }

        public static float GetDefaultFontSize()
        {
            return 10f;
        }

        public static Font CreateFont(float size, FontStyle style)
        {
            return new Font("Segoe UI", size, style);
        }

        public static void ApplyTheme(List<Control> controls, float size)
        {
            foreach (Control control in controls)
            {
                control.Font = CreateFont(size, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Zooms a view's content between 100 % and 75 % of its font sizes; the zoom panel shows
        /// the icon of the step a click takes.
        /// </summary>
        public static void ToggleZoom(Control content, Panel zoomPanel, DisplayOptions options)
        {
            bool reduced = Equals(zoomPanel.Tag, true);
            ScaleFonts(content, reduced ? 100f / 75f : 75f / 100f);
            zoomPanel.Tag = !reduced;
            zoomPanel.BackgroundImage = reduced ? options.iconZoomOut : options.iconZoom100;
        }

        private static void ScaleFonts(Control control, float factor)
        {
            foreach (Control child in control.Controls)
            {
                child.Font = new Font(child.Font.FontFamily, child.Font.Size * factor, child.Font.Style);
                ScaleFonts(child, factor);
            }
        }
    }
}

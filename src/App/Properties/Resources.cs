/*
 * Creates on first use one ResourceManager for the embedded "App.Properties.Resources" resources
 * of this assembly and hands out the program's images from it.
 */
namespace App.Properties
{
    /// <summary>
    /// Images of the program (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("App.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap ScaleImage
        {
            // Each read looks the image up by name and casts it to Bitmap.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ScaleImage"); }
        }
    }
}

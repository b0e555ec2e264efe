using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;

namespace App
{
    /// <summary>
    /// Looks a resource set up under its base name with each control character written as _XX
    /// (hex), the name under which the build embeds it.
    /// </summary>
    internal sealed class EscapedResourceManager : ResourceManager
    {
        public EscapedResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        protected override string GetResourceFileName(CultureInfo culture)
        {
            StringBuilder name = new StringBuilder();
            foreach (char c in base.GetResourceFileName(culture))
            {
                if (char.IsControl(c))
                    name.Append('_').Append(((int)c).ToString("X2"));
                else
                    name.Append(c);
            }
            return name.ToString();
        }
    }
}

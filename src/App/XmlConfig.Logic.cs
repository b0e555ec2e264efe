using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace App
{
    /// <summary>
    /// The settings file: &lt;settings&gt; with one element per public string, int or bool field of
    /// the settings object, named like the field.
    /// </summary>
    internal sealed partial class XmlConfig
    {
        public void Load(string path, object settings)
        {
            document = new XmlDocument();
            if (!File.Exists(path))
            {
                document.AppendChild(document.CreateElement("settings"));
                return;
            }
            document.Load(path);
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                FieldInfo field = settings.GetType().GetField(node.Name);
                if (field != null && IsSetting(field))
                    field.SetValue(settings, Convert.ChangeType(node.InnerText, field.FieldType, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes the fields into the loaded document, keeping its other elements, and saves it.
        /// </summary>
        public void Save(string path, object settings)
        {
            foreach (FieldInfo field in settings.GetType().GetFields())
            {
                if (!IsSetting(field))
                    continue;
                XmlNode node = document.DocumentElement[field.Name];
                if (node == null)
                    node = document.DocumentElement.AppendChild(document.CreateElement(field.Name));
                node.InnerText = Convert.ToString(field.GetValue(settings), CultureInfo.InvariantCulture);
            }
            document.Save(path);
        }

        private static bool IsSetting(FieldInfo field)
        {
            return field.FieldType == typeof(string) || field.FieldType == typeof(int) || field.FieldType == typeof(bool);
        }
    }
}

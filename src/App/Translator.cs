using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace App
{
    /// <summary>
    /// Texts of the program in its languages, read from galsavik.translate.xml:
    /// &lt;texts&gt;&lt;text key="..." de-de="..." /&gt;&lt;/texts&gt;. A key is a message name or the
    /// Name of a control.
    /// </summary>
    public sealed class Translator
    {
        private readonly Dictionary<string, XmlElement> texts;

        public Translator(string fileName, bool ignoreCase, bool required)
        {
            GlobalTranslator.Current = this;
            Language = "de-de";
            texts = new Dictionary<string, XmlElement>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            if (!File.Exists(fileName))
            {
                if (required)
                    throw new FileNotFoundException(fileName);
                return;
            }
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            foreach (XmlElement text in document.DocumentElement.SelectNodes("text"))
            {
                texts[text.GetAttribute("key")] = text;
            }
        }

        public string Language { get; set; }

        /// <summary>
        /// The text of key in the current language, else fallback.
        /// </summary>
        public string GetText(string key, string fallback)
        {
            XmlElement text;
            if (key != null && texts.TryGetValue(key, out text) && text.HasAttribute(Language))
                return text.GetAttribute(Language);
            return fallback;
        }

        /// <summary>
        /// Translates the control's text by its Name, and with recursive its children too.
        /// </summary>
        public void Translate(Control control, bool recursive)
        {
            control.Text = GetText(control.Name, control.Text);
            if (recursive)
            {
                foreach (Control child in control.Controls)
                    Translate(child, true);
            }
        }
    }

    /// <summary>
    /// Static access to the translator that the main window created.
    /// </summary>
    public static class GlobalTranslator
    {
        internal static Translator Current;

        public static void Translate(Control control, bool recursive)
        {
            if (Current != null)
                Current.Translate(control, recursive);
        }
    }
}

/*
 * Keeps the state of a language settings view: an XML document and its root node, a public port
 * list, ten column widths, and the selected row and column. It also holds texts for the screen and
 * the preferred language, which starts as "de-de" and is exposed through PreferedLangauge.
 */
using System.Collections.Generic;
using System.Xml;

namespace App
{
    internal sealed partial class LanguageSettings
    {
        XmlDocument document;
        XmlNode rootNode;

        public List<PortInfo> ports = new List<PortInfo>();
        /// <summary>
        /// Ten column widths, all zero until set.
        /// </summary>
        int[] columnWidths = new int[10];
        /// <summary>
        /// The row and column selection both start at -1 before any cell is chosen.
        /// </summary>
        int selectedRow = -1;
        int selectedColumn = -1;

        string fileName = "";
        string preferedLanguage = "de-de";
        bool modified;

        // Language
        DisplayOptions itemPresentation;

        string Text_Parametername = "";
        string Text_Parameterwert = "";
        string Text_Parameterinfo = "";
        string Text_Aendern = "";
        string Text_Info = "";
        string Text_Langauge = "";
        string Text_Notification = "";
        string Text_Overwritte = "";
        string Text_Userinput = "";

        public LanguageSettings()
        {
        }

        public string PreferedLangauge
        {
            get { return this.preferedLanguage; }
            set { this.preferedLanguage = value; }
        }
    }
}

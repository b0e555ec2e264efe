/*
 * Builds an HTML report from a layout file by filling its placeholders with a record's texts, then
 * writes and opens it. CreateReport returns "" on success, otherwise a translated message followed
 * by the path.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace App
{
    internal sealed partial class LanguageSettings
    {
        /// <summary>
        /// report.html in %ProgramData%\GalsaVik\temp, which the start empties; unique and create are
        /// unused (the caller passes false).
        /// </summary>
        public string GetTempReportPath(bool unique, bool create)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GalsaVik", "temp");
            // The folder is created if absent, so the returned path can be written at once.
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "report.html");
        }

        /// <summary>
        /// Fills {name}, {text01}..{text10} in and, unless hidden, opens it; returns the error or "".
        /// </summary>
        public string CreateReport(string layoutFile, ReportArchiveView.ReportRecord record, Translator translator, DisplayOptions options, string outputPath, object data, bool hidden)
        {
            if (!File.Exists(layoutFile))
                return translator.GetText("report.error01", "Die Layout-Datei fehlt:") + " " + layoutFile;
            string[] texts = { record.Name, record.Text01, record.Text02, record.Text03, record.Text04, record.Text05, record.Text06, record.Text07, record.Text08, record.Text09, record.Text10 };
            // Group 2 holds the digits of a textNN placeholder: {text07} gives index 7 (Text07),
            // while {name} leaves it unmatched and picks index 0. Null texts become empty, every
            // value is HTML-encoded, and unmatched forms like {text11} stay unchanged.
            string document = Regex.Replace(File.ReadAllText(layoutFile), @"\{(name|text(0[1-9]|10))\}", match => WebUtility.HtmlEncode(texts[match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0] ?? ""));
            // Only IOException is caught; it and a failed open both end in the report.error02
            // message.
            try
            {
                File.WriteAllText(outputPath, document);
                if (hidden || ExternalProcessLauncher.TryOpen(outputPath))
                    return "";
            }
            catch (IOException)
            {
            }
            return translator.GetText("report.error02", "Der Bericht kann nicht geöffnet werden:") + " " + outputPath;
        }
    }
}

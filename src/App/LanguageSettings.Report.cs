namespace App
{
    internal sealed partial class LanguageSettings
    {
        public string GetTempReportPath(bool unique, bool create)
        {
            return "";
        }

        public string CreateReport(string layoutFile, ReportArchiveView.ReportRecord record, Translator translator, DisplayOptions options, string outputPath, object data, bool overwrite)
        {
            return "";
        }
    }
}

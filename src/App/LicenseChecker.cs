namespace App
{
    /// <summary>
    /// Licence check against the dongle (LicenseDongle) and the settings file.
    /// </summary>
    internal sealed class LicenseChecker
    {
        public bool Validate(string configFile, string password)
        {
            return false;
        }

        public string GetStatusText()
        {
            return "";
        }

        public string GetDetails()
        {
            return "";
        }
    }
}

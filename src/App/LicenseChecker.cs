/*
 * Checks a licence against a hardware dongle. Validate takes the serial number, and the password
 * when none is passed in, from the settings file. It then opens the dongle, logs in, reads the
 * 512-byte block at offset 0 and the dongle's own serial, and accepts only when the block has the
 * header and both serials match. Every outcome passes through Report, which sets the texts that
 * GetStatusText and GetDetails return, so those hold something only after a Validate call.
 */
using System;
using System.IO;
using System.Xml;

namespace App
{
    /// <summary>
    /// Licence check: the dongle (LicenseDongle) must accept the password, hold the licence block
    /// and carry the serial number that the settings file's &lt;license serial="" password=""/&gt; names.
    /// </summary>
    internal sealed class LicenseChecker
    {
        /// <summary>
        /// One dongle object serves every call, and Report reads its DeveloperNumber and
        /// SerialNumber, so the details show whatever the dongle last reported.
        /// </summary>
        private readonly LicenseDongle dongle = new LicenseDongle();
        private string status = "";
        private string details = "";

        public bool Validate(string configFile, string password)
        {
            XmlElement license = null;
            if (File.Exists(configFile))
            {
                XmlDocument document = new XmlDocument();
                document.Load(configFile);
                license = document.DocumentElement["license"];
            }
            // Without the file or the license element the serial stays empty, and Report then
            // shows the "keine" word in place of a number.
            string serial = license != null ? license.GetAttribute("serial") : "";
            // A password passed in wins; only an empty argument falls back to the attribute in the
            // settings file.
            if (password == "" && license != null)
                password = license.GetAttribute("password");
            int result;
            try
            {
                result = dongle.Open();
            }
            catch (DllNotFoundException)
            {
                // A missing native driver library is raised at the first call into it; it is
                // reported as a failed check instead of ending the program.
                return Report(false, "Dongle-Treiber LC.dll nicht gefunden", 0, serial);
            }
            if (result != 0)
                return Report(false, "Kein Dongle gefunden", result, serial);
            // Close runs only once Open has succeeded; the steps run in order, and the first
            // nonzero code ends the check.
            try
            {
                byte[] block = new byte[512];
                if ((result = dongle.Login(password)) != 0)
                    return Report(false, "Dongle-Passwort abgelehnt", result, serial);
                if ((result = dongle.Read(0, block)) != 0)
                    return Report(false, "Lizenzblock nicht lesbar", result, serial);
                if ((result = dongle.ReadSerialNumber()) != 0)
                    return Report(false, "Dongle-Nummer nicht lesbar", result, serial);
                if (!dongle.HasHeader(block) || serial != dongle.SerialNumber)
                    return Report(false, "Lizenz gehört nicht zu diesem Dongle", 0, serial);
                return Report(true, "Lizenz gültig", 0, serial);
            }
            finally
            {
                dongle.Close();
            }
        }

        public string GetStatusText()
        {
            return status;
        }

        public string GetDetails()
        {
            return details;
        }

        private bool Report(bool valid, string text, int result, string serial)
        {
            // A nonzero code is appended to the text, e.g. a failed login with code 5 gives
            // "Dongle-Passwort abgelehnt (Fehler 5)".
            status = result != 0 ? text + " (Fehler " + result + ")" : text;
            details = "Entwickler-Nr. " + dongle.DeveloperNumber + ", Dongle-Nr. " + (dongle.SerialNumber == "" ? "unbekannt" : dongle.SerialNumber)
                + ", Lizenz für Dongle-Nr. " + (serial == "" ? "keine" : serial);
            return valid;
        }
    }
}

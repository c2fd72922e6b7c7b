using System;
using System.Configuration;
using System.Xml;

// --------------------------------------------------------------------
// This module defines the class containing the audience stats.
// --------------------------------------------------------------------
namespace Network
{
    /// <summary>
    /// This class reports the software audience.
    /// </summary>
    public class Stats
    {
        // --------------------------------------------------------------------
        // Audience update.
        // ----------------
        public static void UpdateAudience(string iEmail, long iNbCards, bool iIsRegistered)
        {
            // Errors are swallowed so reporting never disturbs the caller. A null e-mail throws
            // before any request, so nothing is sent.
            try
            {
                // Generate the URL.
                // -----------------
                string iURL = ConfigurationManager.AppSettings["ServerURL"] + "/soft_audience.php";
                iURL += "?Mail=" + Uri.EscapeDataString(iEmail.ToLower().Trim());
                iURL += "&Version=" + "1.6".ToLower().Trim();
                // bool.ToString yields "True" or "False".
                iURL += "&Registration=" + iIsRegistered.ToString();
                iURL += "&NbCards=" + iNbCards.ToString();

                // Generate the audience update.
                // -----------------------------
                XmlTextReader iReader = new XmlTextReader(iURL);
                iReader.XmlResolver = null;

                // Load the update descriptor.
                // ---------------------------
                XmlDocument iXMLDoc = new XmlDocument();
                // Loading sends the request; a reply that is not XML throws and is ignored.
                iXMLDoc.Load(iReader);
                iReader.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}

using System;
using System.Configuration;
using System.Globalization;
using System.Xml;

// --------------------------------------------------------------------
// This module defines the class containing the update info.
// --------------------------------------------------------------------
namespace Network
{
    /// <summary>
    /// This class checks whether a newer version of the software exists.
    /// </summary>
    public class Update
    {
        // ----------------------------------------------------------------
        // Methods.
        // --------
        /// <summary>
        /// Check the online versions list for a version newer than the installed one.
        /// </summary>
        /// <returns>True if an update was found, false otherwise.</returns>
        public bool ExistsNewVersion()
        {
            bool iExistsNewVersion = false;

            // Any failure, whether network, malformed XML or a missing attribute, falls through to
            // the empty catch, so the method then reports no update.
            try
            {
                // Read the update descriptor.
                // ---------------------------
                XmlTextReader iReader = new XmlTextReader(ConfigurationManager.AppSettings["ServerURL"] + "/versions.xml");
                // With no resolver, external DTDs or entities referenced by the descriptor are not
                // fetched.
                iReader.XmlResolver = null;

                // Load the update descriptor.
                // ---------------------------
                XmlDocument iXMLDoc = new XmlDocument();
                // The download happens here, synchronously, and blocks until the server answers or
                // fails.
                iXMLDoc.Load(iReader);
                iReader.Close();

                // Analyze the XML document
                // ------------------------
                XmlNodeList iVersionsXMLList = iXMLDoc.GetElementsByTagName(XMLVersionsTag);

                // Only manage a single versions descriptor.
                // -----------------------------------------
                if (iVersionsXMLList.Count == 1)
                {
                    // Versions are the direct children of the single versions element.
                    XmlNode iVersionsXML = iVersionsXMLList.Item(0);

                    // Get the versions.
                    // -----------------
                    if (iVersionsXML.HasChildNodes)
                    {
                        // This is the installed release's date; a listed version counts as newer
                        // only if dated strictly after it. The descriptor's dates are French, so
                        // they are parsed as such whatever the user's regional setting.
                        CultureInfo iFrench = CultureInfo.GetCultureInfo("fr-FR");
                        DateTime iBaseDate = DateTime.Parse("29/07/2009 00:00:00", iFrench);

                        foreach (XmlNode iVersionXML in iVersionsXML.ChildNodes)
                        {
                            // A child without a date attribute throws here, which ends the scan
                            // with no update reported, even if a later entry would qualify.
                            DateTime iVersionDate = DateTime.Parse(iVersionXML.Attributes.GetNamedItem(XMLDateTag).Value, iFrench);

                            if (iVersionDate > iBaseDate)
                            {
                                iExistsNewVersion = true;
                                // One newer entry is enough, so the rest are not read.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return iExistsNewVersion;
        }

        // ----------------------------------------------------------------
        // Local members.
        // --------------
        private const string XMLVersionsTag = "versions";
        private const string XMLVersionTag = "version";
        private const string XMLNameTag = "name";
        private const string XMLDateTag = "date";
    }
}

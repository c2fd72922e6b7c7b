/*
 * Starts the stub server as a python3 process and writes a config holding the port it reports.
 * Update and Stats are then run through a Calls proxy created in a separate domain. xUnit builds a
 * new instance of the class for each test, so each test gets its own server, domain and work
 * directory, torn down in Dispose. The server reads versions.xml and writes audience.log, and the
 * tests use those same relative names.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Network;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs Update and Stats against stubs/update_server.py, started on a free local port. They
    /// read the server's address from the .config file, which a process loads once: each test
    /// runs them in a new application domain with its own .config.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Deriving from MarshalByRefObject makes calls from the test domain run inside the new
        /// domain, where its own config is in effect.
        /// </summary>
        public class Calls : MarshalByRefObject
        {
            public bool ExistsNewVersion(string iCulture)
            {
                // The culture is set on the thread of the new domain, so ExistsNewVersion runs
                // under the chosen regional setting.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(iCulture);
                return new Update().ExistsNewVersion();
            }

            public void UpdateAudience(string iEmail, long iNbCards, bool iIsRegistered)
            {
                Stats.UpdateAudience(iEmail, iNbCards, iIsRegistered);
            }
        }

        private readonly WorkDir m_WorkDir = new WorkDir();
        private readonly Process m_Server;
        private readonly AppDomain m_Domain;
        private readonly Calls m_Calls;

        public NetworkTests()
        {
            string lScript = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "update_server.py");
            ProcessStartInfo lInfo = new ProcessStartInfo("python3", "\"" + lScript + "\" --port 0 --versions versions.xml --log audience.log");
            lInfo.UseShellExecute = false;
            lInfo.RedirectStandardOutput = true;
            m_Server = Process.Start(lInfo);
            // The port is whatever follows the first colon of the server's first output line: a
            // line "port:54321" gives "54321".
            string lPort = m_Server.StandardOutput.ReadLine().Split(':')[1];

            string lConfig = Path.Combine(m_WorkDir.Path, "network.config");
            File.WriteAllText(lConfig, "<configuration><appSettings><add key=\"ServerURL\" value=\"http://127.0.0.1:" + lPort + "\"/></appSettings></configuration>");
            AppDomainSetup lSetup = new AppDomainSetup();
            lSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            lSetup.ConfigurationFile = lConfig;
            m_Domain = AppDomain.CreateDomain("network", null, lSetup);
            // The returned proxy is what the tests call; its methods run in m_Domain.
            m_Calls = (Calls)m_Domain.CreateInstanceAndUnwrap(typeof(Calls).Assembly.FullName, typeof(Calls).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(m_Domain);
            // The server is waited on after Kill, so it has exited before the work directory is
            // disposed.
            m_Server.Kill();
            m_Server.WaitForExit();
            m_WorkDir.Dispose();
        }

        [Fact]
        public void ANewerVersionIsFoundOnlyWhenTheDescriptorHasALaterDate()
        {
            File.WriteAllText("versions.xml", "<versions><version name=\"1.5\" date=\"01/02/2009\"/><version name=\"1.6\" date=\"29/07/2009\"/></versions>");
            // The first descriptor's latest entry is 1.6, the running version, so no update is
            // found. The second adds a later 1.7.
            Assert.False(m_Calls.ExistsNewVersion("fr-FR"));
            File.WriteAllText("versions.xml", "<versions><version name=\"1.6\" date=\"29/07/2009\"/><version name=\"1.7\" date=\"15/03/2010\"/></versions>");
            Assert.True(m_Calls.ExistsNewVersion("fr-FR"));
            // The descriptor's dates are French whatever the user's regional setting.
            Assert.True(m_Calls.ExistsNewVersion("en-US"));
        }

        [Fact]
        public void TheUsageReportArrivesWithMailVersionRegistrationAndCardCount()
        {
            // The spaces and capitals in the address must be trimmed and lower-cased in the logged
            // report, and the bool and count arrive as strings.
            m_Calls.UpdateAudience(" Paul@Exemple.example ", 42, false);
            Assert.Equal("{\"Mail\": \"paul@exemple.example\", \"Version\": \"1.6\", \"Registration\": \"False\", \"NbCards\": \"42\"}", File.ReadAllText("audience.log").Trim());
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ElleLix.Tests
{
    /// <summary>The main window: remember me, AUTOUpdate, voicemail, recent calls, settings, updates and the tray.</summary>
    [Collection("stand-ins")]
    public class MainWindowTests
    {
        readonly StandIns standIns;

        public MainWindowTests(StandIns standIns)
        {
            this.standIns = standIns;
        }

        /// <summary>
        /// Reads the value of the appSettings "add" element with this key straight from the
        /// install's DesktopDriver.exe.config. First throws if the key is missing. The tray test
        /// uses it to see the bounds written at exit.
        /// </summary>
        static string Setting(string install, string key)
        {
            return XDocument.Load(Path.Combine(install, "DesktopDriver.exe.config")).Root.Element("appSettings").Elements("add")
                .First(e => (string)e.Attribute("key") == key).Attribute("value").Value;
        }

        [Fact]
        public void RememberMeFillsTheFieldsAtTheNextStart()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");

            // The first run logs in with remember me checked. The second passes an argument other
            // than "remember", so the scenario only reports the login fields at start and returns.
            var first = standIns.Run(install, "RememberMe", "remember");
            var next = standIns.Run(install, "RememberMe", "look");

            Assert.Equal("||False", first["start"][0]);
            Assert.Equal("True", first["main"][0]);
            Assert.Equal("alice|alice123|True", next["start"][0]);
        }

        [Fact]
        public void StartWithAutoUpdatePutsBackTheSettingsSavedBeforeTheUpdate()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");

            var seen = standIns.Run(install, "AutoUpdateStart");

            // "False" means the .tmp settings copy written before Main no longer exists by the
            // time the login window is up.
            Assert.Equal("False", seen["tmp"][0]);
            Assert.Equal("alice|alice123|True", seen["start"][0]);
            Assert.Equal("True", seen["main"][0]);
        }

        [Fact]
        public void VoicemailPlayDownloadsTheMessageForNAudioAndStopEndsIt()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");

            var seen = standIns.Run(install, "Voicemail");

            Assert.Equal("2", seen["rows"][0]);
            Assert.Equal("07700900123", seen["from"][0]);
            // Position 0 of "playing" and "state" is after the first play click, 1 after the
            // second and 2 after stop.
            Assert.Equal("2026-12-12091500.wav", seen["downloaded"][0]);
            Assert.Equal("2026-12-12091500", seen["playing"][0]);
            Assert.Equal("", seen["playing"][2]);
            Assert.Equal("Stopped", seen["state"][2]);
        }

        [Fact]
        public void RecentCallsFilterCallBackDownloadAndPlayARecording()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");
            // Clearing the log first means the dial check below can only match the call back made
            // in this run.
            standIns.ClearPhoneLog();

            var seen = standIns.Run(install, "RecentCalls");

            Assert.Equal("4", seen["rows"][0]);
            // Missed 2, answered 1 and placed 1 add up to the 4 rows that "all" brings back.
            Assert.Equal("2", seen["missedCallsBtn"][0]);
            Assert.Equal("1", seen["answeredCallsBtn"][0]);
            Assert.Equal("1", seen["placedCallsBtn"][0]);
            Assert.Equal("4", seen["allCallsBtn"][0]);
            Assert.Contains("dial 07700900123 from SIP/201-desk", standIns.PhoneLog);
            Assert.Equal(Path.Combine(install, "Downloads", "rec1.wav"), seen["download"][0]);
            Assert.Equal("2026-12-12100000.wav", seen["played"][0]);
        }

        [Fact]
        public void GeneralSettingsSaveTakesEffectAndSurvivesLogout()
        {
            // ResubTime is kept short here because the scenario waits that many seconds plus one
            // before checking that 201 was not resubscribed.
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk", "ResubTime", "5");

            var seen = standIns.Run(install, "SettingsGeneral");

            Assert.Equal(new[] { "True", "True" }, seen["FrmSettings"]);
            Assert.Equal(new[] { "True", "True" }, seen["settings.closed"]);
            // Presence is reported at login, after 202 is excluded and after the second profile is
            // saved, so 202 drops out first and then the list holds only 302.
            Assert.Equal(new[] { "202,203,204", "203,204", "302" }, seen["presence"]);
            // The saved lists end with a comma after each entry, so a single entry reads "202,".
            Assert.Equal("202,", seen["saved.ExclusionList"][0]);
            Assert.Equal("0#### ######,", seen["saved.Mask"][0]);
            Assert.Contains("02079 460000", seen["formats"][0].Split('|'));
            Assert.Equal(Path.Combine(install, "DesktopDriver.exe"), seen["runkey"][0]);
            Assert.Equal("1", seen["saved.selectedservice"][0]);
            Assert.Equal("301", seen["extension"][0]);
            Assert.Equal("True", seen["sip301"][0]);
            // Only log lines written after the profile save are searched, so "False" means the
            // first profile's 201 was not renewed.
            Assert.Equal("False", seen["resubscribed201"][0]);
            Assert.Equal("True", seen["tsp"][0]);
            Assert.Equal("202", seen["again.exclusions"][0]);
        }

        [Fact]
        public void PhoneAndIntegrationSettingsSaveAndClearCredentials()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");
            standIns.Run(install, "RememberMe", "remember");

            var seen = standIns.Run(install, "SettingsPages");

            Assert.Equal("True", seen["saved.PhoneEnable"][0]);
            Assert.Equal("Grandstream", seen["saved.PhoneSelected"][0]);
            Assert.Equal("True Grandstream", seen["phone"][0]);
            Assert.Equal("gsuite-client", seen["saved.GSuiteClientID"][0]);
            Assert.Equal("gsuite-client", seen["gsuite"][0]);
            Assert.Equal("alice", seen["before.username"][0]);
            Assert.Equal("||false", seen["saved.credentials"][0]);
            Assert.Equal("||False", seen["login.fields"][0]);
        }

        [Fact]
        public void TrayMenuHideOnCloseLogoutAndExitSavingTheBounds()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");

            var seen = standIns.Run(install, "Tray");

            Assert.Equal("100,50", seen["location"][0]);
            Assert.Equal("Open,Settings,About,Logout,Exit", seen["menu"][0]);
            Assert.Equal(new[] { "FrmSettings", "FrmAbout" }, seen["shown"]);
            Assert.Equal("False False", seen["closed"][0]);
            Assert.Equal("True", seen["shown.main"][0]);
            Assert.Equal("True False 0", seen["logout"][0]);
            Assert.Equal("True False", seen["again"][0]);
            // The scenario moves and resizes the second main window to 140,90 and 500x620 before
            // Exit, so these four settings show what Exit saved.
            Assert.Equal("140,90,500,620", string.Join(",", new[] { "MainLocationX", "MainLocationY", "MainFormWidth", "MainFormHeight" }.Select(k => Setting(install, k))));
        }

        [Fact]
        public void NewerVersionAsksDownloadsThePackageAndStartsAutoUpdate()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk", "configurl", "http://127.0.0.1:8098/appconfig.xml");
            // AutoUpdate and its config are copied in so the update check has a program to start
            // from the install folder.
            foreach (string file in new[] { "AutoUpdate.exe", "AutoUpdate.exe.config" })
                File.Copy(Path.Combine(StandIns.Root, "bin", file), Path.Combine(install, file));
            // A second phone system on ports 8098 and 8099 serves appconfig.xml with the version
            // raised to 9.9.9.9. The configurl set above points there, so the check finds a newer
            // version.
            var newer = standIns.StartPhoneSystem(8098, 8099, data =>
                File.WriteAllText(Path.Combine(data, "appconfig.xml"), File.ReadAllText(Path.Combine(data, "appconfig.xml")).Replace("<number>1.0.0.0</number>", "<number>9.9.9.9</number>")));
            try
            {
                var seen = standIns.Run(install, "Update");

                Assert.Contains("New Version 9.9.9.9 available for download", seen["messagebox"][0]);
                Assert.Equal("True", seen["package"][0]);
                Assert.Equal("False", seen["trayicon"][0]);
                Assert.EndsWith("AutoUpdate started for folder:" + install, seen["autoupdate"][0]);
                // AutoUpdate starts Desktop.exe again, with AUTOUpdate, from the install folder.
                Assert.True(StandIns.WaitFor(() => File.ReadAllText(Path.Combine(install, "Logs", "DesktopLog.txt")).Contains("Started after update"), 30));
                Assert.NotEqual(0, new FileInfo(Path.Combine(install, "Desktop.exe")).Length);
            }
            finally
            {
                // Desktop.exe restarted by AutoUpdate is not a child of this test, so Linux /proc
                // is scanned for any process whose command line holds that path, and each match is
                // killed. A process that exits or cannot be read during the scan throws, and that
                // error is ignored.
                foreach (string proc in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        if (File.ReadAllText(Path.Combine(proc, "cmdline")).Contains(Path.Combine(install, "Desktop.exe")))
                            System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
                // The extra phone system is stopped and waited for, so its ports are free again.
                newer.Kill();
                newer.WaitForExit();
            }
        }
    }
}

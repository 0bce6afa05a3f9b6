using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace Helpers.Tests
{
    public class AutoUpdateTests
    {
        /// <summary>
        /// AutoUpdate copies the files beside itself into the folder given as its argument. It
        /// replaces existing files and leaves out .zip files. It takes subfolders only one level
        /// deep, so Images is copied and Images/Deeper is not.
        /// </summary>
        [Fact]
        public void CopiesOwnFolderButZipsAndOneLevelOfSubfolders()
        {
            string own = Programs.CopyToTemp("AutoUpdate.exe");
            File.WriteAllText(Path.Combine(own, "Desktop.dll"), "new");
            File.WriteAllText(Path.Combine(own, "package.zip"), "zip");
            Directory.CreateDirectory(Path.Combine(own, "Images", "Deeper"));
            File.WriteAllText(Path.Combine(own, "Images", "logo.png"), "img");
            File.WriteAllText(Path.Combine(own, "Images", "Deeper", "x.txt"), "x");
            string install = Programs.CopyToTemp();
            File.WriteAllText(Path.Combine(install, "Desktop.dll"), "old");

            Programs.Run(Path.Combine(own, "AutoUpdate.exe"), install);

            Assert.Equal("new", File.ReadAllText(Path.Combine(install, "Desktop.dll")));
            Assert.True(File.Exists(Path.Combine(install, "AutoUpdate.exe")));
            Assert.False(File.Exists(Path.Combine(install, "package.zip")));
            Assert.Equal("img", File.ReadAllText(Path.Combine(install, "Images", "logo.png")));
            Assert.False(Directory.Exists(Path.Combine(install, "Images", "Deeper")));
        }

        [Fact]
        public void WithoutArgumentChangesNothing()
        {
            string own = Programs.CopyToTemp("AutoUpdate.exe");
            File.WriteAllText(Path.Combine(own, "Desktop.dll"), "new");

            // With no install folder given, the folder must keep exactly its two entries,
            // AutoUpdate.exe and Desktop.dll, with nothing added.
            Programs.Run(Path.Combine(own, "AutoUpdate.exe"));

            Assert.Equal(2, Directory.GetFileSystemEntries(own).Length);
        }
    }

    public class DesktopDialerTests
    {
        [Fact]
        public void TelLinkReachesDesktopAsDigitsOverUdp()
        {
            string dir = Programs.CopyToTemp("DesktopDialer.exe", "DesktopDialer.exe.config", "LogApp.dll");
            Configuration config = ConfigurationManager.OpenExeConfiguration(Path.Combine(dir, "DesktopDialer.exe"));
            // The port is read from the copied config so the listener binds to the same port the
            // program sends to.
            int port = int.Parse(config.AppSettings.Settings["udpport"].Value);

            // Bind before starting the program: a datagram sent while nothing listens on the port
            // is lost.
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, port)))
            {
                // Receive throws after 30 s instead of hanging the run if no datagram arrives.
                listener.Client.ReceiveTimeout = 30000;
                Programs.Run(Path.Combine(dir, "DesktopDialer.exe"), "tel:+1%20555-0100");
                IPEndPoint from = null;
                // Expected digits for "tel:+1%20555-0100": %20 is decoded and dropped with the
                // dash, and "+" becomes "00", giving "00" + "1" + "5550100".
                Assert.Equal("0015550100", Encoding.UTF8.GetString(listener.Receive(ref from)));
            }
            Assert.Contains("TEL # 0015550100", File.ReadAllText(Path.Combine(dir, "Logs", "DesktopDialerLog.txt")));
        }

        [Fact]
        public void WithoutArgumentRegistersTelAndCalltoHandlers()
        {
            string dir = Programs.CopyToTemp("DesktopDialer.exe", "DesktopDialer.exe.config", "LogApp.dll");

            Programs.Run(Path.Combine(dir, "DesktopDialer.exe"));

            foreach (string scheme in new[] { "tel", "callto" })
            {
                // The handler command must quote both the exe path and "%1", so paths and links
                // with spaces stay one argument each.
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(scheme + @"\shell\open\command"))
                    Assert.Equal("\"" + dir + Path.DirectorySeparatorChar + "DesktopDialer.exe\" \"%1\"", key.GetValue(string.Empty));
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(scheme))
                    Assert.Equal("URL:Desktop", key.GetValue(string.Empty));
            }
        }
    }

    public class UpdateSettingsTests
    {
        /// <summary>
        /// {0} takes an existing configurl entry, or nothing when the key is absent.
        /// </summary>
        const string Config = "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings><add key=\"Mask\" value=\"1\" />{0}</appSettings></configuration>";

        static string ConfigUrlOf(string dir)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "Desktop.exe.config"));
            var node = (XmlElement)doc.SelectSingleNode("//appSettings/add[@key='configurl']");
            return node == null ? null : node.GetAttribute("value");
        }

        /// <summary>
        /// Covers both replacing an existing configurl and adding one when it is missing.
        /// </summary>
        [Theory]
        [InlineData("<add key=\"configurl\" value=\"http://old/appconfig.xml\" />")]
        [InlineData("")]
        public void WritesConfigUrlBesideItself(string existing)
        {
            string dir = Programs.CopyToTemp("UpdateSettings.exe");
            File.WriteAllText(Path.Combine(dir, "Desktop.exe.config"), string.Format(Config, existing));

            Programs.Run(Path.Combine(dir, "UpdateSettings.exe"), "http://127.0.0.1:8088/appconfig.xml");

            Assert.Equal("http://127.0.0.1:8088/appconfig.xml", ConfigUrlOf(dir));
        }

        [Fact]
        public void TwoArgumentsChangeNothingAndAreLogged()
        {
            string dir = Programs.CopyToTemp("UpdateSettings.exe");
            File.WriteAllText(Path.Combine(dir, "Desktop.exe.config"), string.Format(Config, ""));

            Programs.Run(Path.Combine(dir, "UpdateSettings.exe"), "http://a", "http://b");

            // Null means no configurl element was written at all.
            Assert.Null(ConfigUrlOf(dir));
            Assert.Contains("Full Parameters are not provided.", File.ReadAllText(Path.Combine(dir, "InstallLogs.vlog")));
        }
    }
}

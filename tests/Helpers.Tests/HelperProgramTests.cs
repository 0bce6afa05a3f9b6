using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using LogApp;
using Microsoft.Win32;
using Xunit;

namespace Helpers.Tests
{
    public class AutoUpdateTests
    {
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
            int port = int.Parse(config.AppSettings.Settings["udpport"].Value);
            // The test host itself runs under Mono, so a process named by ProcName is running.
            Assert.NotEmpty(System.Diagnostics.Process.GetProcessesByName(config.AppSettings.Settings["ProcName"].Value));

            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, port)))
            {
                listener.Client.ReceiveTimeout = 30000;
                Programs.Run(Path.Combine(dir, "DesktopDialer.exe"), "tel:+1%20555-0100");
                IPEndPoint from = null;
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
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(scheme + @"\shell\open\command"))
                    Assert.Equal("\"" + dir + Path.DirectorySeparatorChar + "DesktopDialer.exe\" \"%1\"", key.GetValue(string.Empty));
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(scheme))
                    Assert.Equal("URL:Desktop", key.GetValue(string.Empty));
            }
        }
    }

    public class UpdateSettingsTests
    {
        const string Config = "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings><add key=\"Mask\" value=\"1\" />{0}</appSettings></configuration>";

        static string ConfigUrlOf(string dir)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "Desktop.exe.config"));
            var node = (XmlElement)doc.SelectSingleNode("//appSettings/add[@key='configurl']");
            return node == null ? null : node.GetAttribute("value");
        }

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

            Assert.Null(ConfigUrlOf(dir));
            Assert.Contains("Full Parameters are not provided.", File.ReadAllText(Path.Combine(dir, "InstallLogs.vlog")));
        }
    }

    public class LogAppTests
    {
        [Fact]
        public void RollsOverOnceFileSizeIsReachedKeepingTotalFiles()
        {
            string dir = Programs.CopyToTemp();
            Log4Net.EnableGENERALLOG = true;
            Log4Net.FilePath = dir;
            Log4Net.FileName = "Test.txt";
            Log4Net.FileSize = 1;
            Log4Net.TotalFiles = 3;
            Log4Net.Activate(false);

            for (int i = 0; i < 100; i++)
                Log4Net.WriteLog("line " + i + new string('x', 80), LogType.INFO);

            Assert.Equal(new[] { "Test.txt", "Test.txt.1", "Test.txt.2" }, Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName).OrderedCopy());
            Assert.True(new FileInfo(Path.Combine(dir, "Test.txt.1")).Length >= 1024);
            Assert.Contains("line 99", File.ReadAllText(Path.Combine(dir, "Test.txt")));
        }
    }

    static class ArrayExtensions
    {
        public static string[] OrderedCopy(this string[] a)
        {
            var b = (string[])a.Clone();
            Array.Sort(b, StringComparer.Ordinal);
            return b;
        }
    }
}

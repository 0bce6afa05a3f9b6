/*
 * Runs the Login scenario once with a valid password and once with a wrong one. On success it
 * checks the main window, its tabs and its tray icons; on failure it checks the message box text
 * and that the login form is still visible.
 */
using Xunit;

namespace ElleLix.Tests
{
    [Collection("stand-ins")]
    public class LoginTests
    {
        readonly StandIns standIns;

        public LoginTests(StandIns standIns)
        {
            this.standIns = standIns;
        }

        [Fact]
        public void GoodLoginOpensMainWindowWithTheProfilesTabsAndTrayIcons()
        {
            string install = standIns.Install("CallingDeviceName_Selected", "SIP/201-desk");

            var seen = standIns.Run(install, "Login", "alice", "alice123");

            Assert.Equal("True", seen["main"][0]);
            Assert.Equal("False", seen["login.visible"][0]);
            Assert.Equal("Presence,Directory,History,Voicemail,Calls", seen["tabs"][0]);
            Assert.Equal("201", seen["extension"][0]);
            Assert.Equal("True", seen["trayicon"][0]);
            Assert.Equal("True", seen["dialicon"][0]);
            // Login waits up to 30 seconds for the directory to have any rows, so this count is
            // read only after the directory has loaded.
            Assert.Equal("4", seen["directory.rows"][0]);
        }

        [Fact]
        public void WrongPasswordShowsMessageAndLoginStays()
        {
            // No settings are given, so the outcome depends only on the password.
            string install = standIns.Install();

            var seen = standIns.Run(install, "Login", "alice", "wrong");

            Assert.Contains("Invalid user name or password.", seen["messagebox"][0]);
            Assert.Equal("False", seen["main"][0]);
            Assert.Equal("True", seen["login.visible"][0]);
        }
    }
}

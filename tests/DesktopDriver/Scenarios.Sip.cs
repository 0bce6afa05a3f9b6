using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using ElleLix;

namespace DesktopDriver
{
    public static partial class Scenarios
    {
        static string balloon;
        static int voicemailLoads;

        /// <summary>
        /// Logs in, then for each stage (arguments key=value, stages separated by "then")
        /// waits until the main window shows the expected values as the SIP notifies come in, prints what each
        /// key shows as stage&lt;n&gt;.&lt;key&gt; and marks the stage done with the file stage&lt;n&gt; in the
        /// working folder, so that the test can give the stand-ins other states for the next stage.
        /// A stage "pause=&lt;seconds&gt;" only waits; a stage "dial=&lt;number&gt;" clicks the dial cell of that number's row
        /// in the presence list (details view) and waits. Keys: own (own status text), callstatus, displayname,
        /// balloon (title|text of the last balloon a tray icon showed), &lt;number&gt; (the presence list's
        /// status icon), sfb:&lt;number&gt; (its Skype for Business icon), voicemail (rows), voicemailloads
        /// (times the list was loaded), lync (the last availability published to the Lync stand-in),
        /// directory:&lt;name&gt; (directory rows with that name).
        /// </summary>
        public static void SipStates(string[] args)
        {
            frmMain main = Driver.Login();
            if (main == null)
                return;
            foreach (NotifyIcon icon in new[] { Driver.Get<NotifyIcon>(main, "notifyIcon1"), Driver.Get<NotifyIcon>(main, "DialNotifyIcon") })
                icon.BalloonTipShown += (s, e) => balloon = icon.BalloonTipTitle + "|" + icon.BalloonTipText;
            main.userControlVoiceMail1.dgv_data.DataSourceChanged += (s, e) => voicemailLoads++;

            var stages = new List<string[][]> { new string[0][] };
            foreach (string arg in args)
            {
                if (arg == "then")
                    stages.Add(new string[0][]);
                else
                    stages[stages.Count - 1] = stages[stages.Count - 1].Concat(new[] { arg.Split(new[] { '=' }, 2) }).ToArray();
            }
            for (int n = 0; n < stages.Count; n++)
            {
                string[][] expected = stages[n];
                if (expected[0][0] == "pause")
                {
                    Driver.Pump(double.Parse(expected[0][1]));
                    continue;
                }
                if (expected[0][0] == "dial")
                {
                    ClickDialCell(main, expected[0][1]);
                    Driver.Pump(3);
                    continue;
                }
                Driver.Wait(() => expected.All(e => Read(main, e[0]) == e[1]), 60);
                foreach (string[] e in expected)
                    Driver.Say("stage" + n + "." + e[0], Read(main, e[0]));
                File.WriteAllText("stage" + n, "");
            }
        }

        /// <summary>A left click on the dial cell of the number's row: the list raises CellClick, which the main window handles.</summary>
        static void ClickDialCell(frmMain main, string number)
        {
            ObjectListView list = main.userControlPresenceList1.dlv_data;
            main.tabControl1.SelectedTab = main.tabControl1.TabPages.Cast<TabPage>().First(t => t.Contains(list));
            Driver.Pump(0.5);
            OLVListItem row = list.Items.Cast<OLVListItem>().First(i => ((DataRowView)i.RowObject)["Number"].ToString() == number);
            Rectangle cell = row.SubItems[list.Columns.IndexOf(main.userControlPresenceList1.coldialimage)].Bounds;
            Driver.Invoke(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
        }

        static string Read(frmMain main, string key)
        {
            if (key == "own")
                return Driver.Get<Control>(main, "lbl_UserStatus").Text;
            if (key == "callstatus" || key == "displayname")
                return Driver.Get<Control>(main, "lbl_" + key).Text;
            if (key == "balloon")
                return balloon;
            if (key == "voicemail")
                return main.userControlVoiceMail1.dgv_data.Rows.Count.ToString();
            if (key == "voicemailloads")
                return voicemailLoads.ToString();
            if (key == "lync")
                return File.ReadAllLines("lync_published.txt").Last();
            if (key.StartsWith("directory:"))
                return main.userControl_Directory1.dgv_data.Rows.Cast<DataGridViewRow>().Count(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == key.Substring(10))).ToString();
            string column = key.StartsWith("sfb:") ? "sfbStatus" : "Status";
            return frmMain.dataTablePresence.Rows.Cast<DataRow>().Where(r => r["Number"].ToString() == key.Substring(key.IndexOf(':') + 1))
                .Select(r => r[column].ToString()).FirstOrDefault();
        }
    }
}

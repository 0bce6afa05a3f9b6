using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleLix;
using ElleLix.CRMPopups;

namespace DesktopDriver
{
    public static partial class Scenarios
    {
        /// <summary>
        /// Logs in, opens Settings, chooses the CRM (args[0]) on the
        /// Integrations page, types the stand-in's key (args[1]; Freshdesk: "key@domain"), ticks enable, sync contacts
        /// and log calls, clicks Test connection (test=...) and Save; waits for the CRM's contacts in the directory
        /// (directory=rows named args[2]). Then one incoming call per further argument "number:action": the file
        /// call&lt;n&gt; in the working folder holds the number, for the test to make the SIP stand-in send it; prints
        /// the pop-up (popup=single|name or multiple|names, or Workbooks' displayname=) and does the action:
        /// open (clicks the contact's name, in the list pop-up the second row's; opened=the URL the code hands to
        /// the browser) or create (Create contact, through the new-contact window for Freshdesk and Pipedrive, where
        /// "number:create:other" types other into its phone box; opened=the new contact's URL).
        /// </summary>
        public static void CrmCalls(string[] args)
        {
            string crm = args[0];
            frmMain main = Driver.Login();
            if (main == null)
                return;

            CrmSettings(main, crm, args[1]);
            DataGridView directory = main.userControl_Directory1.dgv_data;
            Func<int> named = () => directory.Rows.Cast<DataGridViewRow>().Count(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == args[2]));
            Driver.Wait(() => named() > 0, 30);
            Driver.Say("directory", named());

            for (int n = 3; n < args.Length; n++)
            {
                string[] step = args[n].Split(':');
                string number = step[0], action = step[1];
                File.WriteAllText("call" + (n - 3), number);
                if (crm == "Workbooks")
                {
                    string url = null;
                    Driver.Wait(() => Driver.Get<Control>(main, "lbl_callstatus").Text.EndsWith(number) && (url = url ?? CrmOpened()) != null, 30);
                    Driver.Say("displayname", Driver.Get<Control>(main, "lbl_displayname").Text);
                    Driver.Say("opened", url);
                    continue;
                }
                Form popup = null;
                Driver.Wait(() => (popup = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f is frmPopAlert || f is frmPopAlertMultiple) && f.Visible && Driver.Find(f, "lbl_phonenum").Text == number)) != null, 30);
                if (popup is frmPopAlertMultiple)
                {
                    DataGridView grid = (DataGridView)Driver.Find(popup, "dataGridView1");
                    Driver.Say("popup", "multiple|" + string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value)));
                    if (action == "open")
                        Driver.Invoke(grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 1));
                }
                else if (popup != null)
                {
                    Driver.Say("popup", "single|" + Driver.Find(popup, "lbl_ContName").Text + (Driver.Find(popup, "lbl_CreateContact").Visible ? "|create" : ""));
                    if (action == "open")
                        Click(Driver.Find(popup, "lbl_ContName"));
                    if (action == "create")
                        WhenOpen("frmCreateNewContact", form =>
                        {
                            ((TextBox)Driver.Find(form, "tb_firstName")).Text = "New";
                            ((TextBox)Driver.Find(form, "tb_lastName")).Text = "Caller";
                            if (step.Length > 2)
                                ((TextBox)Driver.Find(form, "tb_Phone")).Text = step[2];
                            Click(Driver.Find(form, "btn_Create"));
                        }, () => Click(Driver.Find(popup, "lbl_CreateContact")));
                }
                if (action != "show")
                {
                    string url = null;
                    Driver.Wait(() => (url = CrmOpened()) != null, 10);
                    Driver.Say("opened", url);
                }
            }
        }

        /// <summary>
        /// Opens Settings, chooses the CRM on the Integrations page, types the key ("key" or "key@domain"), ticks
        /// enable, sync contacts and log calls, clicks Test connection (test=...) and Save.
        /// </summary>
        static void CrmSettings(frmMain main, string crm, string crmKey)
        {
            WhenOpen("FrmSettings", form =>
            {
                var settings = (FrmSettings)form;
                settings.cB_Database_CRM.SelectedItem = crm;
                Control page = Driver.Find(settings, "userControl_" + crm + "_Settings1");
                string[] key = crmKey.Split('@');
                ((TextBox)Driver.Find(page, "tb_ApiKey")).Text = key[0];
                if (key.Length > 1)
                    ((TextBox)Driver.Find(page, "tb_FreshdeskDomainURL")).Text = key[1];
                foreach (CheckBox box in new[] { "cBox_IsEnable" + crm, "cBox_IsSync" + crm + "Contacts", "cBox_IsLogCalls" }.Select(n => Driver.Find(page, n)).OfType<CheckBox>())
                    box.Checked = true;
                Control test = Driver.Find(page, "btn_Test");
                if (test != null)
                {
                    Click(test);
                    Driver.Wait(() => Driver.Find(page, "lbl_ConnectionStatus").Text.Contains("Connection"), 10);
                    Driver.Say("test", Driver.Find(page, "lbl_ConnectionStatus").Text);
                }
                Driver.AnswerMessageBoxes(() => Click(settings.btn_SaveOffice365));
            }, () => Click(Driver.Get<Control>(main, "lbl_settings")));
        }

        /// <summary>
        /// Call logging: sets up the CRM (args[0], key args[1]) as CrmCalls does, dials the directory row
        /// named args[2] (a contact of the CRM), waits for the call in the Calls tab, hangs it up there, and waits
        /// until Desktop has logged it to the CRM from the recent calls (logged=the call id).
        /// </summary>
        public static void CrmLogCall(string[] args)
        {
            frmMain main = Driver.Login();
            if (main == null)
                return;
            CrmSettings(main, args[0], args[1]);
            DataGridView directory = main.userControl_Directory1.dgv_data;
            DataGridView calls = main.userControlListCalls1.dgv_data;
            DataGridViewRow row = null;
            Driver.Wait(() => (row = directory.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == args[2]))) != null, 30);
            Driver.AnswerMessageBoxes(() => Driver.Invoke(directory, "OnCellClick", new DataGridViewCellEventArgs(directory.Columns["colDialIamge"].Index, row.Index)));
            Driver.Wait(() => calls.Rows.Count > 0, 30);
            string id = Convert.ToString(calls.Rows[0].Cells["colCallID"].Value);
            Driver.Say("call", id + "|" + calls.Rows[0].Cells["colCalled"].Value);
            Driver.Invoke(calls, "OnCellClick", new DataGridViewCellEventArgs(calls.Columns["Hangup"].Index, 0));
            Driver.Say("logged", Driver.Wait(() => CrmLog().Contains(" Call Logged. CallID: [ " + id + " ]"), 40) ? id : "");
        }

        /// <summary>
        /// MS Dynamics 365 (no Dynamics server here; args[0] is its name): sets domain args[1], user args[2]
        /// and password args[3] and enable on the Integrations page and saves (StartCRM connects through the Xrm SDK to the URL of
        /// MSDynamic365_URL_CRM); connected=the connection state; then an incoming call (file call0 holds
        /// args[4]) shows the pop-up (popup=single|name|logcall when Call Activity shows), whose Call Activity
        /// link is clicked (opened=the URL handed to the browser, or empty).
        /// </summary>
        public static void CrmDynamics(string[] args)
        {
            frmMain main = Driver.Login();
            if (main == null)
                return;
            WhenOpen("FrmSettings", form =>
            {
                var settings = (FrmSettings)form;
                settings.cB_Database_CRM.SelectedItem = "MS Dynamics 365";
                Control page = Driver.Find(settings, "userControl_MSDynamics365_Settings1");
                ((TextBox)Driver.Find(page, "tb_MSDynamicDomain")).Text = args[1];
                ((TextBox)Driver.Find(page, "tb_MSDynamicUsername")).Text = args[2];
                ((TextBox)Driver.Find(page, "tb_MSDynamicPassword")).Text = args[3];
                ((CheckBox)Driver.Find(page, "cBox_IsEnableMSDynamic")).Checked = true;
                Driver.Say("url", Driver.Find(page, "tb_MSDynamicURL").Text);
                Driver.AnswerMessageBoxes(() => Click(settings.btn_SaveOffice365));
            }, () => Click(Driver.Get<Control>(main, "lbl_settings")));
            Driver.Wait(() => CrmLog().Contains("MSDynamics365 CRM Connection Result"), 30);
            Driver.Say("connected", Driver.Get<bool>(typeof(MicrosoftDynamics365_CRMClass), "IsMicrosoftDynamics365_Connected"));

            File.WriteAllText("call0", args[4]);
            Form popup = null;
            Driver.Wait(() => (popup = Application.OpenForms.OfType<frmPopAlert>().FirstOrDefault(f => f.Visible && Driver.Find(f, "lbl_phonenum").Text == args[4])) != null, 30);
            if (popup == null)
                return;
            Driver.Say("popup", "single|" + Driver.Find(popup, "lbl_ContName").Text + (Driver.Find(popup, "lbl_LogCall").Visible ? "|logcall" : ""));
            Click(Driver.Find(popup, "lbl_LogCall"));
            string url = null;
            Driver.Wait(() => (url = CrmOpened()) != null, 10);
            Driver.Say("opened", url);
        }

        /// <summary>
        /// The last URL Desktop handed to the browser since the last call (Mono here has no browser to start;
        /// CRMHelperCls.OpenURLinBrowser logs each URL before Process.Start), or null.
        /// </summary>
        static string CrmOpened()
        {
            const string mark = "Opening Contact URL in Browser: ";
            string log = CrmLog();
            if (!log.Contains(mark))
                return null;
            string url = log.Substring(log.LastIndexOf(mark) + mark.Length).Split('\r', '\n')[0].Trim();
            return crmOpenedSeen.Add(url) ? url : null;
        }

        /// <summary>Desktop's log so far (Logs/ in the working folder).</summary>
        static string CrmLog()
        {
            return string.Concat(Directory.GetFiles("Logs").Select(f =>
            {
                using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return r.ReadToEnd();
            }));
        }

        static readonly System.Collections.Generic.HashSet<string> crmOpenedSeen = new System.Collections.Generic.HashSet<string>();
    }
}

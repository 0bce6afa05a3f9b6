using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElleLix;

namespace DesktopDriver
{
    /// <summary>
    /// Test driver for ElleLix: runs Desktop's own start (frmLogin, then frmMain) in this
    /// process, whose config is Desktop's App.config, then the job scenario named on the command
    /// line (a static method of Scenarios), printing what it sees as "key=value" lines. The xunit
    /// tests in tests/ElleLix.Tests start it under Mono and Xvfb against the stand-ins.
    /// </summary>
    static class Driver
    {
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                Invoke(typeof(frmLogin).Assembly.GetType("ElleLix.Program"), "initLogs");
                MethodInfo scenario = typeof(Scenarios).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static);
                scenario.Invoke(null, new object[] { args.Skip(1).ToArray() });
                Say("end", 0);
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Console.WriteLine("exception=" + (ex.InnerException ?? ex));
                Say("end", 1);
                Environment.Exit(1);
            }
            return 1;
        }

        public static void Say(string key, object value)
        {
            Console.WriteLine(key + "=" + value);
            Console.Out.Flush();
        }

        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        public static bool Wait(Func<bool> condition, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                try
                {
                    if (condition())
                        return true;
                }
                catch (Exception)
                {
                }
                Thread.Sleep(50);
            }
            return false;
        }

        public static void Pump(double seconds)
        {
            Wait(() => false, seconds);
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            FieldInfo field = type.GetField(name, flags);
            if (field != null)
                return (T)field.GetValue(instance);
            return (T)type.GetProperty(name, flags).GetValue(instance, null);
        }

        public static object Invoke(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(instance, args);
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        /// <summary>
        /// Answers every message box (and the calling-device picker) that opens while the action runs, printing its text
        /// (message boxes are modal and would otherwise wait for a click).
        /// </summary>
        public static void AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name == "frm_CallingDevices")
                    {
                        // The calling-device picker: keeps the preselected device.
                        Say("callingdevices", ((ComboBox)form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).First(c => c is ComboBox)).Text);
                        ((Button)Find(form, "btn_Save")).PerformClick();
                    }
                    else if (form.GetType().Name.Contains("MessageBox"))
                    {
                        Say("messagebox", string.Join(" ", AllText(form)));
                        form.DialogResult = answer;
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
        }

        static string[] AllText(Control control)
        {
            var texts = new ArrayList();
            foreach (Control child in control.Controls)
                texts.AddRange(AllText(child));
            var own = Get<string>(control, "Text");
            texts.Insert(0, own);
            foreach (FieldInfo f in control.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)))
                texts.Add(f.GetValue(control));
            return texts.Cast<object>().Where(t => t != null && t.ToString().Length > 0).Select(t => t.ToString()).ToArray();
        }

        /// <summary>Logs in through frmLogin as a user does and returns the main window it opens.</summary>
        public static frmMain Login(string user = "alice", string password = "alice123")
        {
            var login = new frmLogin();
            login.Show();
            Pump(0.5);
            login.tb_username.Text = user;
            login.tb_password.Text = password;
            AnswerMessageBoxes(() => ((Button)Find(login, "btn_Login")).PerformClick());
            frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
            Say("login.visible", login.Visible);
            Say("main", main != null);
            return main;
        }
    }
}

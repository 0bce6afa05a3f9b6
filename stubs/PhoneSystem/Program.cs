// Stand-in for the phone system's web server and for a desk phone, used to run ElleLix
// (Desktop.exe) on this machine. Not part of the product.
//
//   mono PhoneSystem.exe [port=8088] [deskPhonePort=8089] [dataFolder=<exe>/../data] [recent]
//
// Phone system (port): serves the data folder behind HTTP Basic (user:password in login.txt,
// asked for with a 401 challenge first): appconfig.xml, directory.csv, voicemail.csv,
// recentcalls.csv (Content-Type exactly text/csv), audio/*.wav (audio/wav; also with
// ?token=<the Desktop Access token of appconfig.xml>), update.zip (the update/ folder zipped).
// It keeps the live calls in memory: /dial adds a call (State Up), /hangup removes it (with the
// argument recent it is then added to recentcalls.csv as answered, recording audio/rec1.wav),
// /transfer moves it to another number, /listcalls.csv lists them. /status gives the HTML page
// whose first <dl> holds the desk phone's Local Address.
// Desk phone (deskPhonePort): answers every GET with 200 after a Basic challenge (user:password
// in deskphone.txt) and prints the keys it was sent.
// Every request is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PhoneSystem
{
    /// <summary>
    /// Runs two local HTTP listeners, configured from positional arguments. Each listener accepts
    /// requests on a background thread and hands each one to the thread pool. There, Handle checks
    /// the Basic login before calling PhoneSystem or DeskPhone; on the phone-system port only, an
    /// audio path whose token matches the one read from appconfig.xml at that moment also gets
    /// through. Live calls sit in one shared list guarded by its own lock, with ids counting up
    /// from 5001. Hangup appends rows to the ended buffer under that same lock, and recentcalls.csv
    /// returns the file followed by those rows. Any exception from a handler is printed and
    /// answered with 500.
    /// </summary>
    class LiveCall
    {
        public int Id;
        public DateTime Start;
        public string Extension, Device, Number;
    }

    static class Program
    {
        static string data;
        static int port, phonePort;
        static readonly List<LiveCall> calls = new List<LiveCall>();
        static readonly StringBuilder ended = new StringBuilder();
        static bool recent;
        static int nextCallId = 5001;

        static void Main(string[] args)
        {
            port = args.Length > 0 ? int.Parse(args[0]) : 8088;
            phonePort = args.Length > 1 ? int.Parse(args[1]) : 8089;
            data = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "data");
            recent = args.Length > 3 && args[3] == "recent";

            Serve(port, PhoneSystem, File.ReadAllText(Path.Combine(data, "login.txt")).Trim());
            Serve(phonePort, DeskPhone, File.ReadAllText(Path.Combine(data, "deskphone.txt")).Trim());
            Console.WriteLine("phone system on http://127.0.0.1:" + port + "/, desk phone on http://127.0.0.1:" + phonePort + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        static void Serve(int listenPort, Action<HttpListenerContext> handler, string login)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + listenPort + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx, handler, login, listenPort));
                }
            }) { IsBackground = true }.Start();
        }

        static void Handle(HttpListenerContext ctx, Action<HttpListenerContext> handler, string login, int listenPort)
        {
            string auth = ctx.Request.Headers["Authorization"];
            bool authorized = auth != null && auth.StartsWith("Basic ")
                && Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))) == login;
            bool byToken = listenPort == port && ctx.Request.Url.AbsolutePath.StartsWith("/audio/")
                && ctx.Request.QueryString["token"] == Token();
            Console.WriteLine("[" + listenPort + "] " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery
                + (authorized ? " (user)" : byToken ? " (token)" : " -> 401"));
            try
            {
                if (!authorized && !byToken)
                {
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"PhoneSystem\"");
                    Reply(ctx, 401, "text/plain", "Unauthorized");
                    return;
                }
                handler(ctx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Reply(ctx, 500, "text/plain", ex.Message);
            }
        }

        static void PhoneSystem(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
            var q = ctx.Request.QueryString;
            switch (path)
            {
                case "appconfig.xml":
                    Reply(ctx, 200, "text/xml", File.ReadAllBytes(Path.Combine(data, path)));
                    return;
                case "recentcalls.csv":
                    lock (calls)
                        Reply(ctx, 200, "text/csv", File.ReadAllText(Path.Combine(data, path)) + ended);
                    return;
                case "directory.csv":
                case "voicemail.csv":
                    Reply(ctx, 200, "text/csv", File.ReadAllBytes(Path.Combine(data, path)));
                    return;
                case "listcalls.csv":
                    Reply(ctx, 200, "text/csv", ListCalls());
                    return;
                case "dial":
                    if (string.IsNullOrEmpty(q["number"]))
                    {
                        Reply(ctx, 400, "text/plain", "No number to dial.");
                        return;
                    }
                    lock (calls)
                        calls.Add(new LiveCall { Id = nextCallId++, Start = DateTime.Now, Extension = q["extension"], Device = q["device"], Number = q["number"] });
                    Console.WriteLine("  dial " + q["number"] + " from " + q["device"]);
                    Reply(ctx, 200, "text/plain", "OK");
                    return;
                case "hangup":
                case "transfer":
                    lock (calls)
                    {
                        LiveCall call = calls.FirstOrDefault(c => c.Id.ToString() == q["callid"]);
                        if (call == null)
                        {
                            Reply(ctx, 404, "text/plain", "No such call.");
                            return;
                        }
                        if (path == "hangup")
                        {
                            calls.Remove(call);
                            if (recent)
                                ended.AppendFormat("{0},{1:yyyy-MM-dd HH:mm:ss},{2},{2},{3},{4:hh\\:mm\\:ss},Answered,http://127.0.0.1:{5}/audio/rec1.wav,pbx.local,,,{3},,alice,Outbound,No,Local,0.00\n",
                                    call.Id, call.Start, call.Extension, call.Number, DateTime.Now - call.Start, port);
                        }
                        else
                            call.Number = q["number"];
                        Console.WriteLine("  " + path + " " + call.Id + (path == "transfer" ? " to " + call.Number : ""));
                    }
                    Reply(ctx, 200, "text/plain", "OK");
                    return;
                case "status":
                    Reply(ctx, 200, "text/html", "<html><body><h1>" + WebUtility.HtmlEncode(q["device"]) + "</h1><dl><dt>Status</dt><dd>Registered</dd><dt>Local Address</dt><dd>127.0.0.1:" + phonePort + "</dd></dl></body></html>");
                    return;
                case "update.zip":
                    var zip = new MemoryStream();
                    using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                        foreach (string file in Directory.GetFiles(Path.Combine(data, "update")))
                            using (Stream entry = archive.CreateEntry(Path.GetFileName(file)).Open())
                                entry.Write(File.ReadAllBytes(file), 0, (int)new FileInfo(file).Length);
                    Reply(ctx, 200, "application/zip", zip.ToArray());
                    return;
            }
            if (path.StartsWith("audio/") && File.Exists(Path.Combine(data, path)))
            {
                Reply(ctx, 200, "audio/wav", File.ReadAllBytes(Path.Combine(data, path)));
                return;
            }
            Reply(ctx, 404, "text/plain", "Not found.");
        }

        static void DeskPhone(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            Console.WriteLine("  desk phone: " + string.Join(" ", q.AllKeys.Select(k => k + "=" + q[k])));
            Reply(ctx, 200, "text/plain", "OK");
        }

        static string ListCalls()
        {
            var csv = new StringBuilder("Call ID,Start Time,Caller,Caller Name,Called,Called Name,Destination,Destination Name,State,Duration\r\n");
            lock (calls)
                foreach (LiveCall c in calls)
                    csv.AppendFormat("{0},{1:yyyy-MM-dd HH:mm:ss},{2},{3},{4},,{4},,Up,{5:hh\\:mm\\:ss}\r\n",
                        c.Id, c.Start, c.Extension, c.Device, c.Number, DateTime.Now - c.Start);
            return csv.ToString();
        }

        static string Token()
        {
            return XElement.Load(Path.Combine(data, "appconfig.xml")).Element("user").Element("Tokens").Elements("Token")
                .First(t => (string)t.Element("Name") == "Desktop Access").Element("Token").Value;
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string body)
        {
            Reply(ctx, status, type, Encoding.UTF8.GetBytes(body));
        }

        static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }
}

// Stand-in for the CRM web services that ElleLix (Desktop.exe) calls (HubSpot, Pipedrive,
// Freshdesk, Workbooks), used to run it on this machine. Not part of the product.
//
//   mono Crm.exe [port=8090] [dataFolder=<exe>/../data]
//
// The contacts of data/contacts.csv (id;first name;last name;phone;mobile) are kept in memory and
// served by every CRM below; created contacts are added to them. data/account.txt holds
// "<API key>;<company domain>": a request with another key gets 401, another domain 404.
// Paths (each CRM under its own prefix; 003's App.config points its URL keys at them):
//   /hubspot/contacts?hapikey=&vidOffset=N      two contacts a page, has-more / vid-offset
//   /hubspot/contact/vid/N, POST /hubspot/contact (200 with the new vid), /hubspot/dispositions,
//   POST /hubspot/engagements (200), /hubspot/ui/<portal>/contact/N (page)
//   /pipedrive/v1/users/me?api_token=, /pipedrive/<domain>/persons?start=&limit=, POST
//   /pipedrive/v1/persons (201), POST /pipedrive/v1/callLogs (200 with an id), POST
//   /pipedrive/v1/callLogs/<id>/recordings (multipart), /pipedrive/<domain>/person/N (page)
//   /freshdesk/<domain>/api/v2/agents/me, /freshdesk/<domain>/api/v2/contacts?page=&per_page=,
//   POST .../api/v2/contacts (201), POST .../api/v2/tickets (201), .../a/contacts/N (page);
//   the key is the user name of HTTP Basic
//   /workbooks/crm/people.api?api_key=&_start=&_limit=, /workbooks/crm/people/N (page)
// JSON replies are application/json;charset=utf-8. Every request and every posted body is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace Crm
{
    class Person
    {
        public long Id;
        public string First, Last, Phone, Mobile;

        public string Name
        {
            get { return (First + " " + Last).Trim(); }
        }
    }

    static class Program
    {
        const int PortalId = 9, MeId = 7;
        /// <summary>
        /// Contacts, including those created through the POST routes, live only in this list and
        /// are lost when the process exits, whereas a real CRM stores them.
        /// </summary>
        static readonly List<Person> people = new List<Person>();
        static readonly JavaScriptSerializer json = new JavaScriptSerializer();
        static string key, domain;
        static int nextLogId = 1;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "data");
            string[] account = File.ReadAllText(Path.Combine(data, "account.txt")).Trim().Split(';');
            key = account[0];
            domain = account[1];
            foreach (string line in File.ReadAllLines(Path.Combine(data, "contacts.csv")).Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] f = line.Split(';');
                people.Add(new Person { Id = long.Parse(f[0]), First = f[1], Last = f[2], Phone = f[3], Mobile = f[4] });
            }

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("crm on http://127.0.0.1:" + port + "/ with " + people.Count + " contacts");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                if (body.Length > 0)
                    Console.WriteLine((ctx.Request.ContentType ?? "").StartsWith("multipart/") ? "  multipart: " + Multipart(body) : "  body: " + body);
                string[] path = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
                var q = ctx.Request.QueryString;
                string given = q["hapikey"] ?? q["api_token"] ?? q["api_key"] ?? BasicUser(ctx);
                // The contact pages the program opens in a browser need no key.
                bool page = Regex.IsMatch(ctx.Request.Url.AbsolutePath, "^/(hubspot/ui|pipedrive/[^/]+/person|freshdesk/[^/]+/a/contacts|workbooks/crm/people)/");
                // Contact pages are served to any request without a key in this stub, whereas the
                // real CRM web apps show a contact only to a signed-in user.
                if (!page && given != key)
                {
                    Reply(ctx, 401, "{\"success\":false,\"error\":\"unauthorized\"}");
                    return;
                }
                object reply;
                int status = 200;
                lock (people)
                {
                    switch (path[0])
                    {
                        case "hubspot":
                            reply = HubSpot(ctx.Request.HttpMethod, path, q, body);
                            break;
                        case "pipedrive":
                            reply = Pipedrive(ctx.Request.HttpMethod, path, q, body, ref status);
                            break;
                        case "freshdesk":
                            reply = Freshdesk(ctx.Request.HttpMethod, path, q, body, ref status);
                            break;
                        case "workbooks":
                            reply = Workbooks(path, q);
                            break;
                        default:
                            reply = null;
                            break;
                    }
                }
                if (reply == null)
                    Reply(ctx, 404, "{\"error\":\"not found\"}");
                else if (reply is Person)
                    Reply(ctx, 200, "text/html", "<html><body><h1>" + WebUtility.HtmlEncode(((Person)reply).Name) + "</h1><p>" + ((Person)reply).Phone + " " + ((Person)reply).Mobile + "</p></body></html>");
                else
                    Reply(ctx, status, json.Serialize(reply));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Reply(ctx, 500, "{\"error\":\"" + ex.Message.Replace("\"", "'") + "\"}");
            }
        }

        static object HubSpot(string method, string[] path, System.Collections.Specialized.NameValueCollection q, string body)
        {
            string what = string.Join("/", path.Skip(1).Take(2));
            if (method == "GET" && what == "contacts")
            {
                int offset = int.Parse(q["vidOffset"] ?? "0");
                // Pages here are a fixed two contacts, and any count parameter is ignored, unlike
                // the real HubSpot contact list, which takes the page size from count and defaults
                // to 20.
                List<Person> pageOf = people.Skip(offset).Take(2).ToList();
                bool more = offset + pageOf.Count < people.Count;
                return new Dictionary<string, object> { { "contacts", pageOf.Select(HubSpotContact).ToList() }, { "has-more", more }, { "vid-offset", offset + pageOf.Count } };
            }
            if (method == "GET" && what == "contact/vid")
                return Find(path[3]) == null ? null : HubSpotContact(Find(path[3]));
            if (method == "POST" && what == "contact")
            {
                var p = new Person { Id = NewId(), First = "", Last = "", Phone = "", Mobile = "" };
                foreach (Dictionary<string, object> prop in (System.Collections.ArrayList)json.Deserialize<Dictionary<string, object>>(body)["properties"])
                {
                    string value = (string)prop["value"];
                    switch ((string)prop["property"])
                    {
                        case "firstname": p.First = value; break;
                        case "lastname": p.Last = value; break;
                        case "phone": p.Phone = value; break;
                        case "mobilephone": p.Mobile = value; break;
                    }
                }
                people.Add(p);
                Console.WriteLine("  created contact " + p.Id + " " + p.Phone);
                return new Dictionary<string, object> { { "vid", p.Id }, { "portal-id", PortalId } };
            }
            if (method == "GET" && what == "dispositions")
                return new[]
                {
                    new Dictionary<string, object> { { "id", "9d9162e7-6cf3-4944-bf63-4dff82258764" }, { "label", "Busy" }, { "deleted", false } },
                    new Dictionary<string, object> { { "id", "f240bbac-87c9-4f6e-bf70-924b57d47db7" }, { "label", "Connected" }, { "deleted", false } }
                };
            if (method == "POST" && what == "engagements")
            {
                // Logged engagements, call logs and tickets only receive an id from this shared
                // counter and are not stored, so they cannot be read back as they can in the real
                // CRMs.
                int id = nextLogId++;
                Console.WriteLine("  logged engagement " + id);
                return new Dictionary<string, object> { { "engagement", new Dictionary<string, object> { { "id", id }, { "type", "CALL" } } } };
            }
            if (method == "GET" && path.Length == 5 && path[1] == "ui" && path[2] == PortalId.ToString())
                return Find(path[4]);
            return null;
        }

        static Dictionary<string, object> HubSpotContact(Person p)
        {
            var props = new Dictionary<string, object>
            {
                { "firstname", new Dictionary<string, object> { { "value", p.First } } },
                { "lastname", new Dictionary<string, object> { { "value", p.Last } } }
            };
            if (p.Phone.Length > 0)
                props["phone"] = new Dictionary<string, object> { { "value", p.Phone } };
            if (p.Mobile.Length > 0)
                props["mobilephone"] = new Dictionary<string, object> { { "value", p.Mobile } };
            return new Dictionary<string, object> { { "vid", p.Id }, { "portal-id", PortalId }, { "properties", props } };
        }

        static object Pipedrive(string method, string[] path, System.Collections.Specialized.NameValueCollection q, string body, ref int status)
        {
            if (path.Length < 3)
                return null;
            string what = string.Join("/", path.Skip(1));
            if (method == "GET" && what == "v1/users/me")
                return Data(new Dictionary<string, object> { { "id", MeId }, { "company_domain", domain }, { "email", "alice@" + domain + ".test" } });
            if (method == "GET" && what == domain + "/persons")
            {
                int start = int.Parse(q["start"] ?? "0"), limit = int.Parse(q["limit"] ?? "100");
                List<Person> pageOf = people.Skip(start).Take(limit).ToList();
                var pagination = new Dictionary<string, object> { { "start", start }, { "limit", limit }, { "more_items_in_collection", start + pageOf.Count < people.Count }, { "next_start", start + pageOf.Count } };
                return new Dictionary<string, object> { { "success", true }, { "data", pageOf.Select(PipedrivePerson).ToList() }, { "additional_data", new Dictionary<string, object> { { "pagination", pagination } } } };
            }
            if (method == "GET" && path.Length == 4 && path[1] == domain && path[2] == "person")
                return Find(path[3]);
            if (method == "POST" && what == "v1/persons")
            {
                var posted = json.Deserialize<Dictionary<string, object>>(body);
                Person p = Create((string)posted["name"], (string)posted["phone"]);
                status = 201;
                return Data(PipedrivePerson(p));
            }
            if (method == "POST" && what == "v1/callLogs")
            {
                var posted = json.Deserialize<Dictionary<string, object>>(body);
                string id = "cl" + nextLogId++;
                Console.WriteLine("  logged call " + id + " for person " + posted["person_id"]);
                return Data(new Dictionary<string, object> { { "id", id }, { "person_id", posted["person_id"] } });
            }
            if (method == "POST" && path.Length == 5 && path[2] == "callLogs" && path[4] == "recordings")
            {
                Console.WriteLine("  recording of call log " + path[3]);
                return new Dictionary<string, object> { { "success", true } };
            }
            return null;
        }

        static Dictionary<string, object> PipedrivePerson(Person p)
        {
            var phones = new List<object>();
            if (p.Phone.Length > 0)
                phones.Add(new Dictionary<string, object> { { "value", p.Phone }, { "label", "work" }, { "primary", true } });
            if (p.Mobile.Length > 0)
                phones.Add(new Dictionary<string, object> { { "value", p.Mobile }, { "label", "mobile" }, { "primary", phones.Count == 0 } });
            return new Dictionary<string, object> { { "id", p.Id }, { "name", p.Name }, { "first_name", p.First }, { "last_name", p.Last }, { "phone", phones } };
        }

        static object Freshdesk(string method, string[] path, System.Collections.Specialized.NameValueCollection q, string body, ref int status)
        {
            if (path.Length < 3 || path[1] != domain)
                return null;
            string what = string.Join("/", path.Skip(2));
            if (method == "GET" && what == "api/v2/agents/me")
                return new Dictionary<string, object> { { "id", MeId }, { "contact", new Dictionary<string, object> { { "name", "Alice" }, { "email", "alice@" + domain + ".test" } } } };
            if (method == "GET" && what == "api/v2/contacts")
            {
                int pageNo = int.Parse(q["page"] ?? "1"), perPage = int.Parse(q["per_page"] ?? "30");
                return people.Skip((pageNo - 1) * perPage).Take(perPage).Select(FreshdeskContact).ToList();
            }
            if (method == "GET" && path.Length == 5 && what.StartsWith("a/contacts/"))
                return Find(path[4]);
            if (method == "POST" && what == "api/v2/contacts")
            {
                var posted = json.Deserialize<Dictionary<string, object>>(body);
                status = 201;
                return FreshdeskContact(Create((string)posted["name"], (string)posted["phone"]));
            }
            if (method == "POST" && what == "api/v2/tickets")
            {
                var posted = json.Deserialize<Dictionary<string, object>>(body);
                int id = nextLogId++;
                Console.WriteLine("  ticket " + id + " for contact " + posted["requester_id"]);
                status = 201;
                return new Dictionary<string, object> { { "id", id }, { "requester_id", posted["requester_id"] }, { "subject", posted["subject"] } };
            }
            return null;
        }

        static Dictionary<string, object> FreshdeskContact(Person p)
        {
            return new Dictionary<string, object> { { "id", p.Id }, { "name", p.Name }, { "phone", p.Phone.Length > 0 ? p.Phone : null }, { "mobile", p.Mobile.Length > 0 ? p.Mobile : null }, { "email", null } };
        }

        static object Workbooks(string[] path, System.Collections.Specialized.NameValueCollection q)
        {
            string what = string.Join("/", path.Skip(1));
            if (what == "crm/people.api")
            {
                int start = int.Parse(q["_start"] ?? "0"), limit = int.Parse(q["_limit"] ?? "100");
                var data = people.Skip(start).Take(limit).Select(p => new Dictionary<string, object>
                {
                    { "id", p.Id }, { "name", p.Name }, { "person_first_name", p.First }, { "person_last_name", p.Last },
                    { "main_location[telephone]", p.Phone }, { "main_location[mobile]", p.Mobile }
                }).ToList();
                return new Dictionary<string, object> { { "success", true }, { "total", people.Count }, { "data", data } };
            }
            if (path.Length == 4 && path[1] == "crm" && path[2] == "people")
                return Find(path[3]);
            return null;
        }

        static Dictionary<string, object> Data(object data)
        {
            return new Dictionary<string, object> { { "success", true }, { "data", data } };
        }

        static Person Find(string id)
        {
            return people.FirstOrDefault(p => p.Id.ToString() == id);
        }

        static long NewId()
        {
            return people.Max(p => p.Id) + 1;
        }

        /// <summary>A contact from a full name (first word, then the rest) and a phone number.</summary>
        static Person Create(string name, string phone)
        {
            string[] parts = (name ?? "").Trim().Split(new[] { ' ' }, 2);
            var p = new Person { Id = NewId(), First = parts[0], Last = parts.Length > 1 ? parts[1] : "", Phone = phone ?? "", Mobile = "" };
            people.Add(p);
            Console.WriteLine("  created contact " + p.Id + " " + p.Name + " " + p.Phone);
            return p;
        }

        static string BasicUser(HttpListenerContext ctx)
        {
            string auth = ctx.Request.Headers["Authorization"];
            if (auth == null || !auth.StartsWith("Basic "))
                return null;
            return Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(':')[0];
        }

        /// <summary>The parts of a multipart body: name, file name and length of each.</summary>
        static string Multipart(string body)
        {
            return string.Join(", ", Regex.Matches(body, "name=\"([^\"]*)\"(?:; filename=\"([^\"]*)\")?[^\\n]*\\n(?:[^\\n]*\\n)*?\\r?\\n([\\s\\S]*?)\\r?\\n--")
                .Cast<Match>().Select(m => m.Groups[1].Value + (m.Groups[2].Success ? "=" + m.Groups[2].Value + " (" + m.Groups[3].Value.Length + " bytes)" : "=" + m.Groups[3].Value)));
        }

        static void Reply(HttpListenerContext ctx, int status, string body)
        {
            Reply(ctx, status, "application/json;charset=utf-8", body);
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}

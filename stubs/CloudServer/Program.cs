// Stands in for the cloud servers that O-jalnetra's cloud client calls (the PHP server at the
// serverAddress setting, the sign-in host, the Jalberen drilling gateway, the vibration services,
// help desk, currency and update hosts). One HttpListener serves them all on this machine; what it
// is sent is kept in the data folder and every answer is made from it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace CloudServer
{
    public class Program
    {
        public static int Main(string[] args)
        {
            string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            string usersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json");
            int httpsPort = 443, httpPort = 80;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": dataFolder = args[i + 1]; break;
                    case "--users": usersFile = args[i + 1]; break;
                    case "--https-port": httpsPort = int.Parse(args[i + 1]); break;
                    case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                }
            }
            var server = new Server(new Store(dataFolder, usersFile));
            var listener = new HttpListener();
            // Mono reads the HTTPS certificate of a port from ~/.mono/httplistener/<port>.cer/.pvk.
            listener.Prefixes.Add("https://*:" + httpsPort + "/");
            if (httpPort > 0)
            {
                listener.Prefixes.Add("http://*:" + httpPort + "/");
            }
            listener.Start();
            Console.WriteLine("CloudServer listening on https " + httpsPort + (httpPort > 0 ? " and http " + httpPort : "") + ", data in " + dataFolder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => server.Handle(context));
            }
        }
    }

    /// <summary>One request as the handlers read it: query, form fields, uploaded files and raw body.</summary>
    public class Call
    {
        public HttpListenerRequest Request;
        public string Path;
        public string Method;
        public NameValueCollection Query;
        public Dictionary<string, string> Form = new Dictionary<string, string>();
        public Dictionary<string, UploadedFile> Files = new Dictionary<string, UploadedFile>();
        public string Body = "";
        /// <summary>The scheme and host the client used, to build addresses it can fetch again.</summary>
        public string BaseAddress;

        public string Q(string name) => Query[name] ?? "";
        public string F(string name) => Form.TryGetValue(name, out string value) ? value : "";
        public string Header(string name) => Request.Headers[name] ?? "";
    }

    public class UploadedFile
    {
        public string FileName;
        public byte[] Content;
    }

    public class Reply
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body;

        public static Reply Text(string text) => new Reply { Body = Encoding.UTF8.GetBytes(text) };
        public static Reply Json(string json) => new Reply { ContentType = "application/json; charset=utf-8", Body = Encoding.UTF8.GetBytes(json) };
        public static Reply Xml(string xml) => new Reply { ContentType = "text/xml; charset=utf-8", Body = Encoding.UTF8.GetBytes(xml) };
        public static Reply NotFound(string text) => new Reply { Status = 404, Body = Encoding.UTF8.GetBytes(text) };
    }

    public partial class Server
    {
        readonly Store store;

        public Server(Store store)
        {
            this.store = store;
        }

        public void Handle(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                Call call = Read(context.Request);
                lock (store)
                {
                    reply = Route(call);
                    store.Save();
                }
                Console.WriteLine(call.Method + " " + context.Request.Url.Host + call.Path + context.Request.Url.Query.Split('&').FirstOrDefault() + " -> " + reply.Status);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex);
                reply = new Reply { Status = 500, Body = Encoding.UTF8.GetBytes("Problems with the server...") };
            }
            try
            {
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("write error: " + ex.Message);
            }
        }

        static Call Read(HttpListenerRequest request)
        {
            // Some client URLs hold "//" (serverAddress + "//APIBlasts.php"): repeated slashes are one.
            string path = request.Url.AbsolutePath;
            while (path.Contains("//"))
            {
                path = path.Replace("//", "/");
            }
            var call = new Call
            {
                Request = request,
                Path = HttpUtility.UrlDecode(path),
                Method = request.HttpMethod,
                Query = HttpUtility.ParseQueryString(request.Url.Query),
                BaseAddress = request.Url.Scheme + "://" + request.Url.Host + (request.Url.IsDefaultPort ? "" : ":" + request.Url.Port)
            };
            if (!request.HasEntityBody)
            {
                return call;
            }
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            string contentType = request.ContentType ?? "";
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                Multipart.Parse(body, contentType, call.Form, call.Files);
            }
            else
            {
                call.Body = Encoding.UTF8.GetString(body);
                if (contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase) && !call.Body.TrimStart().StartsWith("{"))
                {
                    NameValueCollection values = HttpUtility.ParseQueryString(call.Body);
                    foreach (string key in values.AllKeys.Where(x => x != null))
                    {
                        call.Form[key] = values[key];
                    }
                }
            }
            return call;
        }

        Reply Route(Call call)
        {
            string path = call.Path;
            string file = path.Substring(path.LastIndexOf('/') + 1);
            if (path.StartsWith("/Files/", StringComparison.OrdinalIgnoreCase))
            {
                return GetFile(path.Substring("/Files/".Length));
            }
            switch (file.ToLowerInvariant())
            {
                case "apiprojects.php": return Projects(call);
                case "apiblasts.php": return Blasts(call);
                case "apiusuarios.php": return Users(call);
                case "apiinvites.php": return Invites(call);
                case "apiacessos.php": return Accesses(call);
                case "apierrores.php": return Errors(call);
                case "compatibilityversions.php": return Compatibility(call);
                case "latest.php": return Reply.Json(JsonConvert.SerializeObject(new { version_number = store.Users.Version }));
                case "add.php": return HelpDeskTicket(call);
                case "jalberen-add-if-new.php": return GatewayAddIfNew(call);
                case "post": if (path.EndsWith("/melbemex/post")) return MelbemexPost(call); break;
                case "genericpost": return VibrationMonitor(call);
                case "opitreport2.xlsx": return ReportTemplate();
            }
            if (!file.Contains("."))
            {
                return Gateway(call);
            }
            return Reply.NotFound("Not found");
        }

        Reply GetFile(string name)
        {
            string fullName = Path.Combine(store.FilesFolder, Path.GetFileName(name));
            if (!File.Exists(fullName))
            {
                return Reply.NotFound("File not found");
            }
            string contentType = fullName.EndsWith(".pdf") ? "application/pdf" : "application/octet-stream";
            return new Reply { ContentType = contentType, Body = File.ReadAllBytes(fullName) };
        }
    }

    /// <summary>
    /// multipart/form-data as the client's UploadFiles writes it: the line ends are
    /// Environment.NewLine, "\n" under Mono, so both "\r\n" and "\n" are read.
    /// </summary>
    public static class Multipart
    {
        public static void Parse(byte[] body, string contentType, Dictionary<string, string> form, Dictionary<string, UploadedFile> files)
        {
            string boundaryValue = contentType.Split(';').Select(x => x.Trim()).First(x => x.StartsWith("boundary=")).Substring("boundary=".Length).Trim('"');
            byte[] boundary = Encoding.ASCII.GetBytes("--" + boundaryValue);
            List<int> starts = new List<int>();
            for (int i = IndexOf(body, boundary, 0); i >= 0; i = IndexOf(body, boundary, i + boundary.Length))
            {
                starts.Add(i);
            }
            for (int k = 0; k + 1 < starts.Count; k++)
            {
                int start = starts[k] + boundary.Length;
                int end = starts[k + 1];
                start += LineEndLength(body, start);
                // The part's headers end at the first empty line.
                int headerEnd = start, contentStart = -1;
                while (headerEnd < end)
                {
                    int lineEnd = IndexOf(body, new byte[] { (byte)'\n' }, headerEnd);
                    if (lineEnd < 0 || lineEnd >= end) break;
                    int lineLength = lineEnd - headerEnd - (lineEnd > headerEnd && body[lineEnd - 1] == '\r' ? 1 : 0);
                    if (lineLength == 0)
                    {
                        contentStart = lineEnd + 1;
                        break;
                    }
                    headerEnd = lineEnd + 1;
                }
                if (contentStart < 0) continue;
                string headers = Encoding.UTF8.GetString(body, start, contentStart - start);
                // The content ends with the line end written before the next boundary.
                int contentEnd = end;
                if (contentEnd > contentStart && body[contentEnd - 1] == '\n') contentEnd--;
                if (contentEnd > contentStart && body[contentEnd - 1] == '\r') contentEnd--;
                string name = HeaderValue(headers, "name");
                string fileName = HeaderValue(headers, "filename");
                byte[] content = new byte[contentEnd - contentStart];
                Array.Copy(body, contentStart, content, 0, content.Length);
                if (fileName != null)
                {
                    files[name] = new UploadedFile { FileName = fileName, Content = content };
                }
                else if (name != null)
                {
                    form[name] = Encoding.UTF8.GetString(content);
                }
            }
        }

        static int LineEndLength(byte[] body, int at)
        {
            if (at < body.Length && body[at] == '\r') return at + 1 < body.Length && body[at + 1] == '\n' ? 2 : 1;
            return at < body.Length && body[at] == '\n' ? 1 : 0;
        }

        static string HeaderValue(string headers, string key)
        {
            string marker = " " + key + "=\"";
            int at = headers.IndexOf(marker, StringComparison.Ordinal);
            if (at < 0) marker = ";" + key + "=\"";
            at = headers.IndexOf(marker, StringComparison.Ordinal);
            if (at < 0) return null;
            at += marker.Length;
            int end = headers.IndexOf('"', at);
            return end < 0 ? null : headers.Substring(at, end - at);
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}

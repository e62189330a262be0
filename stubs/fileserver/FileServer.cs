// Stand-in for the RemoteFile / DeclarativeFile file server: serves a folder of this machine on 127.0.0.1 over the
// file server's protocol (GET, answers in XML, see README):
//   /Logon?User=&Pwd=&ImplId=            checks the user and the password (encoded as the adapters' CryptBlackBox does)
//   /Logout?SessionID=
//   /GetProperties?SessionID=&Path=&Mask=    the object at Path
//   /GetChildren?SessionID=&Path=&Type=&Mask=&Level=[&Max=][&Sort=]          the content of the folder Path
//   /GetChildren?SessionID=&Type=&Criteria=&Mask=&Level=[&Path=][&Max=][&Sort=]  the objects whose name matches
//   /GetRoot?SessionID=&Mask=[&Type=3]      the content of the root (Type=3: its folders as projects)
//   /Download?SessionID=&Path=             the file's bytes
//   /GetPreview?SessionID=&Path=           the file's preview image (an image is its own preview, another file's is
//                                          .preview/<name>.png|jpg|gif beside it)
// Paths are "/" for the root, "/<folder>/" + name below; names starting with '.' are hidden.
// A reply is <response><type value="root param"/>...</response>; a refusal is
// <response><type value="ERROR"/><key value=".."/><message value=".."/></response> (status 200, but 403 or 404
// from /Download and /GetPreview).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace fileserver
{
    public class FileServer
    {
        private readonly string _root;
        private readonly string _user, _password;
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _sessions = new ConcurrentDictionary<string, string>();
        private readonly int _port;
        private Thread _thread;

        public FileServer(string root, int port, string user, string password)
        {
            _root = Path.GetFullPath(root);
            _port = port;
            _user = user;
            _password = password;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port => _port;

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true, Name = "fileserver:" + _port };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try { Answer(ctx); }
            catch (Exception e) { Send(ctx.Response, 500, Error("ServerError", e.Message)); }
            finally { try { ctx.Response.Close(); } catch (Exception) { } }
        }

        // ---- the operations

        private void Answer(HttpListenerContext ctx)
        {
            var q = System.Web.HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            string op = ctx.Request.Url.AbsolutePath.TrimStart('/');
            if (op == "Logon")
            {
                string password = q["Pwd"] == null ? null : Uncrypt(q["Pwd"]);
                if (q["User"] != _user || password != _password) { Send(ctx.Response, 200, Error("LogonRefused", "Wrong user or password")); return; }
                string id = Guid.NewGuid().ToString("N");
                _sessions[id] = q["User"];
                Send(ctx.Response, 200, Reply(new XElement("sessionID", new XAttribute("value", id)), new XElement("logon", new XAttribute("value", "0"))));
                return;
            }
            string session = q["SessionID"];
            if (session == null || !_sessions.ContainsKey(session)) { Send(ctx.Response, op == "Download" || op == "GetPreview" ? 403 : 200, Error("NoSession", "Unknown session")); return; }
            switch (op)
            {
                case "Logout":
                    _sessions.TryRemove(session, out _);
                    Send(ctx.Response, 200, Reply(new XElement("logout", new XAttribute("value", "0"))));
                    return;
                case "GetProperties":
                    {
                        FileSystemInfo item = Find(q["Path"]);
                        if (item == null) { Send(ctx.Response, 200, Error("PathNotFound", "No object " + q["Path"])); return; }
                        Send(ctx.Response, 200, Reply(new XElement("pathlist", PathNode(item, false))));
                        return;
                    }
                case "GetRoot":
                    {
                        bool projects = q["Type"] == "3";
                        IEnumerable<FileSystemInfo> content = Content(new DirectoryInfo(_root)).Where(i => !projects || i is DirectoryInfo);
                        Send(ctx.Response, 200, Reply(new XElement("pathlist", content.Select(i => PathNode(i, projects)))));
                        return;
                    }
                case "GetChildren":
                    {
                        DirectoryInfo start = q["Path"] == null ? new DirectoryInfo(_root) : Find(q["Path"]) as DirectoryInfo;
                        if (start == null) { Send(ctx.Response, 200, Error("PathNotFound", "No folder " + q["Path"])); return; }
                        int level = int.Parse(q["Level"] ?? "0", CultureInfo.InvariantCulture);
                        IEnumerable<FileSystemInfo> found = Below(start, level);
                        if (q["Criteria"] != null)
                        {
                            Regex name = new Regex("^" + Regex.Escape(q["Criteria"]).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
                            int type = int.Parse(q["Type"] ?? "-1", CultureInfo.InvariantCulture);
                            found = found.Where(i => name.IsMatch(i.Name) && (type == -1 || (type == 3 && i is FileInfo) || (type == 2 && i is DirectoryInfo)
                                || (type == 1 && i is DirectoryInfo d && d.Parent.FullName == _root)));
                        }
                        if (q["Max"] != null) found = found.Take(int.Parse(q["Max"], CultureInfo.InvariantCulture));
                        Send(ctx.Response, 200, Reply(new XElement("pathlist", found.Select(i => PathNode(i, false)))));
                        return;
                    }
                case "Download":
                    {
                        FileInfo file = Find(q["Path"]) as FileInfo;
                        if (file == null) { Send(ctx.Response, 404, Error("PathNotFound", "No file " + q["Path"])); return; }
                        SendFile(ctx.Response, file);
                        return;
                    }
                case "GetPreview":
                    {
                        FileInfo file = Find(q["Path"]) as FileInfo;
                        FileInfo preview = file == null ? null : IsImage(file.Name) ? file
                            : new[] { ".png", ".jpg", ".gif" }.Select(x => new FileInfo(Path.Combine(file.DirectoryName, ".preview", file.Name + x))).FirstOrDefault(f => f.Exists);
                        if (preview == null) { Send(ctx.Response, 404, Error("NoPreview", "No preview of " + q["Path"])); return; }
                        SendFile(ctx.Response, preview);
                        return;
                    }
            }
            Send(ctx.Response, 404, Error("UnknownRequest", "No operation " + op));
        }

        // ---- the folder

        /// <summary>The file or folder of a protocol path, or null (also for a path outside the root or hidden).</summary>
        private FileSystemInfo Find(string path)
        {
            if (path == null) return null;
            string full = Path.GetFullPath(Path.Combine(_root, path.TrimStart('/', '\\')));
            if (!(full + Path.DirectorySeparatorChar).StartsWith(_root + Path.DirectorySeparatorChar, StringComparison.Ordinal)) return null;
            if (full.Substring(_root.Length).Split(Path.DirectorySeparatorChar).Any(n => n.StartsWith("."))) return null;
            if (File.Exists(full)) return new FileInfo(full);
            if (Directory.Exists(full)) return new DirectoryInfo(full);
            return null;
        }

        private static IEnumerable<FileSystemInfo> Content(DirectoryInfo d)
        {
            return d.GetFileSystemInfos().Where(i => !i.Name.StartsWith(".")).OrderBy(i => i is FileInfo).ThenBy(i => i.Name, StringComparer.Ordinal);
        }

        /// <summary>The folder's content, and that of its folders down to level more levels (-1: all).</summary>
        private static IEnumerable<FileSystemInfo> Below(DirectoryInfo d, int level)
        {
            foreach (FileSystemInfo i in Content(d))
            {
                yield return i;
                if (i is DirectoryInfo sub && level != 0)
                    foreach (FileSystemInfo j in Below(sub, level - 1)) yield return j;
            }
        }

        /// <summary>The protocol path of the folder holding the item: "/" or "/a/b/".</summary>
        private string Dir(FileSystemInfo item)
        {
            string parent = item is FileInfo f ? f.DirectoryName : ((DirectoryInfo)item).Parent.FullName;
            string rel = parent.Length <= _root.Length ? "" : parent.Substring(_root.Length).Replace(Path.DirectorySeparatorChar, '/').Trim('/');
            return rel.Length == 0 ? "/" : "/" + rel + "/";
        }

        /// <summary>&lt;path type="0" (file) | "1" (folder) | "3" (project: dln the folder, name its name) .../&gt;.</summary>
        private XElement PathNode(FileSystemInfo item, bool asProject)
        {
            XElement node = new XElement("path", new XAttribute("type", asProject ? "3" : item is FileInfo ? "0" : "1"),
                new XAttribute("name", item.Name), new XAttribute("datem", item.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)));
            node.Add(asProject ? new XAttribute("dln", Dir(item)) : new XAttribute("dir", Dir(item)));
            if (item is FileInfo file) node.Add(new XAttribute("sizeo", file.Length.ToString(CultureInfo.InvariantCulture)));
            return node;
        }

        // ---- replies

        private static XElement Reply(params object[] content)
        {
            return new XElement("response", new XElement("type", new XAttribute("value", "root param")), content);
        }

        private static XElement Error(string key, string message)
        {
            return new XElement("response", new XElement("type", new XAttribute("value", "ERROR")),
                new XElement("key", new XAttribute("value", key)), new XElement("message", new XAttribute("value", message)));
        }

        private static void Send(HttpListenerResponse response, int status, XElement reply)
        {
            byte[] body = Encoding.UTF8.GetBytes(new XDocument(new XDeclaration("1.0", "UTF-8", null), reply).Declaration + reply.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=UTF-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        private static bool IsImage(string name)
        {
            string x = Path.GetExtension(name).ToLowerInvariant();
            return x == ".png" || x == ".jpg" || x == ".gif";
        }

        private static void SendFile(HttpListenerResponse response, FileInfo file)
        {
            string x = file.Extension.ToLowerInvariant();
            response.ContentType = x == ".png" ? "image/png" : x == ".jpg" ? "image/jpeg" : x == ".gif" ? "image/gif" : x == ".txt" ? "text/plain"
                : x == ".pdf" ? "application/pdf" : x == ".xml" ? "text/xml" : "application/octet-stream";
            byte[] body = File.ReadAllBytes(file.FullName);
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        // ---- the password on the /Logon line: the adapters' CryptBlackBox encoding, reversed

        private static readonly byte[] Key = Encoding.ASCII.GetBytes("PPRNPEWSImpl");

        private static string Uncrypt(string crypted)
        {
            if (crypted.Length % 2 != 0 || !Regex.IsMatch(crypted, "^[0-9A-Fa-f]*$")) return null;
            byte[] bytes = new byte[crypted.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = (byte)(Convert.ToByte(crypted.Substring(2 * i, 2), 16) ^ Key[i % Key.Length] ^ (i * 7));
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>fileserver [folder [port [user [password]]]]: serves the folder (default stubs/fileserver/sample, from
        /// the repository's root) at 127.0.0.1:port (default 8091) for that user (default demo, password demo) until stopped.</summary>
        public static void Main(string[] args)
        {
            string root = args.Length > 0 ? args[0] : Path.Combine("stubs", "fileserver", "sample");
            int port = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 8091;
            FileServer server = new FileServer(root, port, args.Length > 2 ? args[2] : "demo", args.Length > 3 ? args[3] : "demo");
            server.Start();
            Console.WriteLine("file server http://127.0.0.1:" + port + "/ serving " + Path.GetFullPath(root));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

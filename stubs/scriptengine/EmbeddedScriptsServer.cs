// Stand-in for the remote embedded-scripts engine ("SmartESEngine") that part 013's SOAP client calls.
// It is a small working replacement, not the original: it answers SOAP 1.1 on 127.0.0.1 at
//   <base>/embeddedscripts  CreateContext(ConnectionString) -> handle,
//                           Execute(ContextHandle, ScriptLanguage, Script[, Params]) -> typed result,
//                           ReleaseContext(ContextHandle)
//   <base>/upload           multipart/form-data field "thefile", stored in the upload folder.
// Execute really runs the script text with the Jint JavaScript interpreter (languages JAVASCRIPT,
// JSCRIPT, JS), with each parameter bound as a global variable and a small Context object (see
// ScriptContext). Nothing is canned: the result is the script's value (Context.Result when the script
// sets it, else the value of its last statement), sent with its xsi:type; a script error, an unknown
// context or language, or a malformed request comes back as a SOAP fault whose faultstring is the
// engine's description. The original engine's COM object model (sessions, object stores,
// "list.Value(name, rec) = v" assignments) is not there.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace scriptengine
{
    public sealed class EmbeddedScriptsServer : IDisposable
    {
        public const string PathEmbeddedScripts = "/embeddedscripts";
        public const string PathUpload = "/upload";
        /// <summary>Files copied out of a PDM vault (SmDownloadManager), served by GET.</summary>
        public const string PathDownload = "/jalvovan/download/";
        private string DownloadDirectory => Path.Combine(UploadDirectory, "download");

        internal const string NsEnv = "http://schemas.xmlsoap.org/soap/envelope/";
        internal const string NsEnc = "http://schemas.xmlsoap.org/soap/encoding/";
        internal const string NsXsi = "http://www.w3.org/2001/XMLSchema-instance";
        internal const string NsXsd = "http://www.w3.org/2001/XMLSchema";
        internal const string NsSof = "http://www.jalvovan.com/dev/ns/SOF/2.0";
        internal const string NsIxf = "urn:ixf";

        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, ScriptContext> _contexts = new ConcurrentDictionary<string, ScriptContext>();
        private Thread _thread;

        /// <summary>The base URL the client is given (it appends /embeddedscripts and /upload).</summary>
        public string BaseUrl { get; private set; }

        /// <summary>Where uploaded files are stored.</summary>
        public string UploadDirectory { get; }

        public EmbeddedScriptsServer(string uploadDirectory)
        {
            UploadDirectory = uploadDirectory;
            Directory.CreateDirectory(uploadDirectory);
        }

        /// <summary>Starts on 127.0.0.1 at the port (0: a free one, tried again if taken meanwhile).</summary>
        public void Start(int port = 0)
        {
            for (int attempt = 0; ; attempt++)
            {
                int p = port;
                if (p == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    p = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                BaseUrl = "http://127.0.0.1:" + p;
                _listener.Prefixes.Clear();
                _listener.Prefixes.Add(BaseUrl + "/");
                try
                {
                    _listener.Start();
                    break;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 5)
                {
                }
            }
            _thread = new Thread(Loop) { IsBackground = true, Name = "EmbeddedScriptsServer" };
            _thread.Start();
        }

        public int ContextCount => _contexts.Count;

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext http;
                try { http = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(http));
            }
        }

        private void Serve(HttpListenerContext http)
        {
            try
            {
                string path = http.Request.Url.AbsolutePath;
                byte[] body = ReadAll(http.Request.InputStream);
                if (http.Request.HttpMethod == "GET" && path.StartsWith(PathDownload, StringComparison.Ordinal))
                    Download(http, Uri.UnescapeDataString(path.Substring(PathDownload.Length)));
                else if (http.Request.HttpMethod != "POST")
                    Reply(http, 405, "text/plain", "POST only");
                else if (path == PathEmbeddedScripts)
                {
                    int status;
                    string reply = HandleSoap(body, out status);
                    Reply(http, status, "text/xml; charset=utf-8", reply);
                }
                else if (path == PathUpload)
                    Reply(http, 200, "text/xml; charset=utf-8", HandleUpload(http.Request.ContentType, body));
                else
                    Reply(http, 404, "text/plain", "no such service: " + path);
            }
            catch (Exception e)
            {
                try { Reply(http, 500, "text/xml; charset=utf-8", Fault("SOAP-ENV:Server", e.Message)); } catch (Exception) { }
            }
        }

        /// <summary>A downloaded file: &lt;location&gt;/&lt;file name&gt; under the download folder.</summary>
        private void Download(HttpListenerContext http, string rel)
        {
            string[] parts = rel.Split('/');
            string file = parts.Length == 2 && parts[0].Length > 0 && Path.GetFileName(parts[0]) == parts[0] && Path.GetFileName(parts[1]) == parts[1] && parts[1].Length > 0
                ? Path.Combine(DownloadDirectory, parts[0], parts[1]) : null;
            if (file == null || !File.Exists(file)) { Reply(http, 404, "text/plain", "no such file: " + rel); return; }
            byte[] content = File.ReadAllBytes(file);
            http.Response.StatusCode = 200;
            http.Response.ContentType = "application/octet-stream";
            http.Response.ContentLength64 = content.Length;
            http.Response.OutputStream.Write(content, 0, content.Length);
            http.Response.Close();
        }

        private static byte[] ReadAll(Stream s)
        {
            var m = new MemoryStream();
            s.CopyTo(m);
            return m.ToArray();
        }

        private static void Reply(HttpListenerContext http, int status, string type, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            http.Response.StatusCode = status;
            http.Response.ContentType = type;
            http.Response.ContentLength64 = b.Length;
            http.Response.OutputStream.Write(b, 0, b.Length);
            http.Response.Close();
        }

        /// <summary>One SOAP request: the method element in the body, its parameters by name.</summary>
        private string HandleSoap(byte[] body, out int status)
        {
            status = 500;
            var doc = new XmlDocument();
            try { doc.LoadXml(Encoding.UTF8.GetString(body).Trim('\uFEFF', ' ', '\r', '\n', '\t')); }
            catch (XmlException e) { return Fault("SOAP-ENV:Client", "Malformed request: " + e.Message); }
            XmlElement env = doc.DocumentElement;
            if (env == null || env.LocalName != "Envelope")
                return Fault("SOAP-ENV:Client", "Malformed request: no SOAP envelope");
            if (env.NamespaceURI != NsEnv)
                return Fault("SOAP-ENV:VersionMismatch", "SOAP version mismatch");
            XmlElement bodyElement = Child(env, "Body");
            XmlElement method = bodyElement == null ? null : FirstElement(bodyElement);
            if (method == null)
                return Fault("SOAP-ENV:Client", "Malformed request: empty SOAP body");
            try
            {
                object result;
                switch (method.LocalName)
                {
                    case "CreateContext": result = CreateContext((string)Decode(Child(method, "ConnectionString"))); break;
                    case "Execute": result = Execute(method); break;
                    case "ReleaseContext": result = ReleaseContext(Decode(Child(method, "ContextHandle")) as string); break;
                    default: return Fault("SOAP-ENV:Client", "Unknown method: " + method.LocalName);
                }
                status = 200;
                return Response(method.LocalName, method.NamespaceURI, result);
            }
            catch (ClientFault e) { return Fault("SOAP-ENV:Client", e.Message); }
            catch (Exception e) { return Fault("SOAP-ENV:Server", e.Message); }
        }

        private string CreateContext(string connectionString)
        {
            if (connectionString == null) throw new ClientFault("CreateContext: no ConnectionString");
            var settings = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) settings[part.Substring(0, eq).Trim()] = part.Substring(eq + 1);
            }
            string protocol, user;
            if (!settings.TryGetValue("Protocol", out protocol) || !string.Equals(protocol, "JalvoVan", StringComparison.OrdinalIgnoreCase))
                throw new ClientFault("CreateContext: unsupported protocol '" + protocol + "'");
            if (!settings.TryGetValue("Username", out user) || user.Length == 0)
                throw new ClientFault("CreateContext: no Username");
            string handle = Guid.NewGuid().ToString("N");
            _contexts[handle] = new ScriptContext(handle, settings, DownloadDirectory, BaseUrl + PathDownload);
            return handle;
        }

        private object Execute(XmlElement method)
        {
            string handle = Decode(Child(method, "ContextHandle")) as string;
            ScriptContext context;
            if (handle == null || !_contexts.TryGetValue(handle, out context))
                throw new ClientFault("Unknown context handle: " + handle);
            string language = Decode(Child(method, "ScriptLanguage")) as string;
            string script = Decode(Child(method, "Script")) as string;
            if (language == null || !(language.Equals("JAVASCRIPT", StringComparison.OrdinalIgnoreCase) || language.Equals("JSCRIPT", StringComparison.OrdinalIgnoreCase) || language.Equals("JS", StringComparison.OrdinalIgnoreCase)))
                throw new ClientFault("Unsupported script language: " + language);
            var parameters = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>();
            XmlElement array = Child(method, "Params");
            if (array != null)
                foreach (XmlNode item in array.ChildNodes)
                    if (item is XmlElement e)
                        parameters.Add(new System.Collections.Generic.KeyValuePair<string, object>(Convert.ToString(Decode(Child(e, "Name")), CultureInfo.InvariantCulture), Decode(Child(e, "Value"))));
            lock (context)
                return context.Run(script ?? "", parameters);
        }

        private object ReleaseContext(string handle)
        {
            ScriptContext removed;
            if (handle == null || !_contexts.TryRemove(handle, out removed))
                throw new ClientFault("Unknown context handle: " + handle);
            return null;
        }

        internal static XmlElement Child(XmlElement parent, string localName)
        {
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement e && e.LocalName == localName) return e;
            return null;
        }

        private static XmlElement FirstElement(XmlElement parent)
        {
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement e) return e;
            return null;
        }

        /// <summary>A typed request value: by its xsi:type; xsi:nil gives null.</summary>
        internal static object Decode(XmlElement e)
        {
            if (e == null) return null;
            string nil = e.GetAttribute("nil", NsXsi);
            if (nil == "true" || nil == "1") return null;
            string type = e.GetAttribute("type", NsXsi);
            int colon = type.IndexOf(':');
            string local = (colon < 0 ? type : type.Substring(colon + 1)).ToLowerInvariant();
            string text = e.InnerText;
            switch (local)
            {
                case "boolean": return text == "true" || text == "1";
                case "int": case "short": case "byte": case "long": case "float": case "double": case "decimal": case "integer":
                    return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case "date": return DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                case "time": return DateTime.ParseExact(text, "HH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.NoCurrentDateDefault);
                case "datetime": return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                default: return text;
            }
        }

        /// <summary>The reply: STES:{method}Response holding one Result element.</summary>
        private static string Response(string method, string ns, object result)
        {
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"").Append(NsEnv).Append("\" xmlns:SOAP-ENC=\"").Append(NsEnc)
              .Append("\" xmlns:xsi=\"").Append(NsXsi).Append("\" xmlns:xsd=\"").Append(NsXsd).Append("\" xmlns:sof=\"").Append(NsSof)
              .Append("\" xmlns:ixf=\"").Append(NsIxf).Append("\" SOAP-ENV:encodingStyle=\"").Append(NsEnc).Append("\">");
            sb.Append("<SOAP-ENV:Body><STES:").Append(method).Append("Response xmlns:STES=\"").Append(Escape(ns)).Append("\">");
            ResultEncoder.Append(sb, "Result", result);
            sb.Append("</STES:").Append(method).Append("Response></SOAP-ENV:Body></SOAP-ENV:Envelope>");
            return sb.ToString();
        }

        internal static string Fault(string code, string description)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"" + NsEnv + "\"><SOAP-ENV:Body><SOAP-ENV:Fault>"
                + "<faultcode>" + Escape(code) + "</faultcode><faultstring>" + Escape(description) + "</faultstring>"
                + "<detail>" + Escape(description) + "</detail></SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }

        internal static string Escape(string s)
        {
            return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\r", "&#13;");
        }

        /// <summary>A multipart upload: field "thefile" is stored under its own file name. The reply is one
        /// line whose envelope's body's first element holds the stored name (or a SOAP fault).</summary>
        private string HandleUpload(string contentType, byte[] body)
        {
            int b = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (b < 0) return Fault("SOAP-ENV:Client", "Upload: not multipart/form-data");
            string boundary = "--" + contentType.Substring(b + 9).Trim().Trim('"');
            byte[] marker = Encoding.ASCII.GetBytes(boundary);
            int start = IndexOf(body, marker, 0);
            while (start >= 0)
            {
                int headStart = start + marker.Length;
                // The part's header ends at a blank line: "\r\n\r\n", or "\r\n\n" when the sender's
                // line separator is "\n".
                int end1 = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headStart);
                int end2 = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\n"), headStart);
                int headEnd = end1 < 0 ? end2 : end2 < 0 ? end1 : Math.Min(end1, end2);
                if (headEnd < 0) break;
                int dataStart = headEnd + (headEnd == end1 ? 4 : 3);
                string head = Encoding.UTF8.GetString(body, headStart, headEnd - headStart);
                int next = IndexOf(body, Encoding.ASCII.GetBytes("\r\n" + boundary), dataStart);
                if (next < 0) break;
                if (head.Contains("name=\"thefile\""))
                {
                    int f = head.IndexOf("filename=\"", StringComparison.Ordinal);
                    string name = f < 0 ? "" : head.Substring(f + 10, head.IndexOf('"', f + 10) - f - 10);
                    name = Path.GetFileName(name.Replace('\\', '/'));
                    if (name.Length == 0) return Fault("SOAP-ENV:Client", "Upload: no file name");
                    byte[] data = new byte[next - dataStart];
                    Array.Copy(body, dataStart, data, 0, data.Length);
                    File.WriteAllBytes(Path.Combine(UploadDirectory, name), data);
                    return "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"" + NsEnv + "\"><SOAP-ENV:Body><UploadResponse>" + Escape(name) + "</UploadResponse></SOAP-ENV:Body></SOAP-ENV:Envelope>";
                }
                start = next + 2;
            }
            return Fault("SOAP-ENV:Client", "Upload: no field 'thefile'");
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = Math.Max(from, 0); i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }

        private sealed class ClientFault : Exception
        {
            public ClientFault(string message) : base(message) { }
        }
    }
}

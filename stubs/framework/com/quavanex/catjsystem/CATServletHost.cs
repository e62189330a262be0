// Stand-in for the framework's HTTP host: serves http://127.0.0.1:<port><root> (root = environment value
// CATServletRootURI, default "/"). A request to <root><uri>[/...] goes to the servlet mounted at <uri> (the longest
// that fits); a request to <root>service/<name>/<operation> calls that operation of the service registered under
// <name> in CATServiceManager (see CallService). Each client keeps its CATSession through the cookie CATSession.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
    public class CATServletHost
    {
        public const string SessionCookie = "CATSession";

        private readonly CATEnvironment _env;
        private readonly int _port;
        private readonly string _root;
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, Lazy<CATServlet>> _servlets = new ConcurrentDictionary<string, Lazy<CATServlet>>();
        private readonly ManualResetEventSlim _stopped = new ManualResetEventSlim(false);

        public CATServletHost(CATEnvironment env, int port)
        {
            _env = env;
            _port = port;
            string root = env.getValue("CATServletRootURI", "/");
            _root = (root.StartsWith("/") ? root : "/" + root).TrimEnd('/') + "/";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + _root);
        }

        public virtual int getPort() { return _port; }
        public virtual string getRootURI() { return _root; }

        /// <summary>Mounts the servlet at uri (relative to the root); its init(env) runs before its first request.</summary>
        public virtual void mount(string uri, CATServlet servlet)
        {
            _servlets[uri.Trim('/')] = new Lazy<CATServlet>(() => { servlet.init(_env); return servlet; });
        }

        public virtual void start()
        {
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "CATServletHost:" + _port }.Start();
        }

        public virtual void stop()
        {
            _listener.Close();
            _stopped.Set();
        }

        /// <summary>Waits until stop() is called.</summary>
        public virtual void join() { _stopped.Wait(); }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            HttpListenerResponse response = ctx.Response;
            try
            {
                CATSession session = SessionOf(ctx);
                CATSession.setCurrentSession(session);
                session.setVolatileProperty("CATCookies", ctx.Request.Cookies.Cast<Cookie>().Select(c => new catjsyhttp.CATCookie(c.Name, c.Value, c.Domain == "" ? null : c.Domain, c.Path == "" ? null : c.Path)).ToArray());
                string path = ctx.Request.Url.AbsolutePath;
                string rel = path.Length >= _root.Length ? Uri.UnescapeDataString(path.Substring(_root.Length)) : "";
                NameValueCollection parameters = Parameters(ctx.Request);
                if (rel.StartsWith("service/", StringComparison.Ordinal))
                    CallService(rel.Substring("service/".Length), session, parameters, ctx.Request, response);
                else
                    CallServlet(rel, session, parameters, ctx.Request, response);
                session.clearVolatileProperties();
            }
            catch (Exception e)
            {
                Send(response, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(java.lang.Throwable.JavaString(Unwrap(e))));
            }
            finally
            {
                CATSession.setCurrentSession(null);
                try { response.Close(); } catch (Exception) { }
            }
        }

        private CATSession SessionOf(HttpListenerContext ctx)
        {
            CATSessionManager manager = CATSessionManager.getSessionManager(_env);
            Cookie cookie = ctx.Request.Cookies[SessionCookie];
            CATSession session = manager.getSession(cookie?.Value);
            if (session == null)
            {
                session = manager.createSession();
                ctx.Response.Headers.Add("Set-Cookie", SessionCookie + "=" + session.getId() + "; Path=" + _root + "; HttpOnly");
            }
            session.setProperty("HTTP.Server", "http://127.0.0.1:" + _port);
            return session;
        }

        private static NameValueCollection Parameters(HttpListenerRequest request)
        {
            NameValueCollection p = System.Web.HttpUtility.ParseQueryString(request.Url.Query);
            if (request.HasEntityBody && request.ContentType != null && request.ContentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                using (System.IO.StreamReader r = new System.IO.StreamReader(request.InputStream, Encoding.UTF8))
                    p.Add(System.Web.HttpUtility.ParseQueryString(r.ReadToEnd()));
            }
            return p;
        }

        private void CallServlet(string rel, CATSession session, NameValueCollection parameters, HttpListenerRequest http, HttpListenerResponse response)
        {
            string uri = null;
            foreach (string mounted in _servlets.Keys)
                if ((rel == mounted || rel.StartsWith(mounted + "/", StringComparison.Ordinal)) && (uri == null || mounted.Length > uri.Length))
                    uri = mounted;
            if (uri == null)
            {
                Send(response, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("no servlet at " + _root + rel));
                return;
            }
            CATServletRequest request = new CATServletRequest(http.HttpMethod, parameters, _root);
            request.setInput(new java.io.StreamInputStream(http.InputStream));
            _servlets[uri].Value.request(rel.Substring(uri.Length), session, request);
            if (request.getRedirect() != null)
            {
                response.Redirect(request.getRedirect());
                return;
            }
            byte[] body = request.getBody();
            int length = request.getContentLength();
            if (length >= 0 && length < body.Length) Array.Resize(ref body, length);
            Send(response, 200, request.getContentType(), body);
        }

        /// <summary>
        /// Calls &lt;operation&gt; on the service &lt;name&gt; ("&lt;name&gt;/&lt;operation&gt;"), with the request parameters
        /// arg0, arg1, ... as its arguments in order: the public method of that name taking that many arguments
        /// (a CATSession parameter is given the caller's session and takes no argN). Each argument is converted
        /// to the parameter's type (string, int, long, bool, double; an array from each value of a repeated argN;
        /// a bean from "Name=value&amp;..." through its setName setters). The answer is 200 with the result as text
        /// (an array or an Enumeration one item per line, a bean as "Name=value&amp;..." of its getters, an array-valued
        /// getter "Name=item" for each item, an sbyte[] as bytes), 204 when
        /// it is null or void, 404 for an unknown service or operation, 500 with the Java exception text when the
        /// operation throws. An out holder parameter (a type named ...Holder) takes no argN: it is given a new holder,
        /// and the value it receives follows the result, one line each (an array one item per line); an sbyte[] takes
        /// the UTF-8 bytes of its argN. A service registered as a Func&lt;object&gt; is made anew for each call, in the caller's
        /// session; an IDeserializable service is given the request body (other than a form) before the call.
        /// </summary>
        private static void CallService(string rel, CATSession session, NameValueCollection parameters, HttpListenerRequest request, HttpListenerResponse response)
        {
            int slash = rel.IndexOf('/');
            object service = slash < 0 ? null : CATServiceManager.findService(rel.Substring(0, slash));
            if (service is Func<object> make) service = make();
            string operation = slash < 0 ? null : rel.Substring(slash + 1);
            List<string[]> args = new List<string[]>();
            while (parameters["arg" + args.Count] != null) args.Add(parameters.GetValues("arg" + args.Count));
            MethodInfo method = null;
            if (service != null)
                foreach (MethodInfo m in service.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                    if (m.Name == operation && Array.FindAll(m.GetParameters(), p => p.ParameterType != typeof(CATSession) && !IsHolder(p.ParameterType)).Length == args.Count)
                        method = m;
            if (method == null)
            {
                Send(response, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("no operation " + rel));
                return;
            }
            ParameterInfo[] ps = method.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0, a = 0; i < ps.Length; i++)
                values[i] = ps[i].ParameterType == typeof(CATSession) ? session : IsHolder(ps[i].ParameterType) ? Activator.CreateInstance(ps[i].ParameterType) : Convert(args[a++], ps[i].ParameterType);
            if (service is catjsyhttp.IDeserializable d && request.HasEntityBody && !(request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                d.deserialize(new java.io.StreamInputStream(request.InputStream));
            object result;
            try { result = method.Invoke(service, values); }
            catch (TargetInvocationException e)
            {
                Send(response, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(java.lang.Throwable.JavaString(e.InnerException)));
                return;
            }
            if (result is sbyte[] bytes) { Send(response, 200, "application/octet-stream", (byte[])(Array)bytes); return; }
            List<string> lines = new List<string>();
            if (result != null) lines.Add(Lines(result));
            for (int i = 0; i < ps.Length; i++)
                if (IsHolder(ps[i].ParameterType)) lines.Add(Lines(ps[i].ParameterType.GetMethod("getValue", Type.EmptyTypes).Invoke(values[i], null)));
            if (lines.Count == 0) { Send(response, 204, null, new byte[0]); return; }
            Send(response, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(string.Join("\n", lines)));
        }

        private static bool IsHolder(Type t) { return t.Name.EndsWith("Holder", StringComparison.Ordinal) && t.GetConstructor(Type.EmptyTypes) != null && t.GetMethod("getValue", Type.EmptyTypes) != null; }

        /// <summary>An array or an Enumeration one item per line, another value as Text gives it ("" for null).</summary>
        private static string Lines(object o)
        {
            IEnumerable<object> items = Items(o);
            if (items != null) return string.Join("\n", items.Select(Text));
            return o == null ? "" : Text(o);
        }

        /// <summary>The items of an array (not an sbyte[]) or of an Enumeration; null for another value.</summary>
        private static IEnumerable<object> Items(object o)
        {
            if (o is Array array && !(o is sbyte[])) return array.Cast<object>();
            if (!(o is java.util.Enumeration e)) return null;
            List<object> items = new List<object>();
            while (e.hasMoreElements()) items.Add(e.nextElement());
            return items;
        }

        private static object Convert(string[] values, Type t)
        {
            if (!t.IsArray || t == typeof(sbyte[])) return Convert(values[0], t);
            Array array = Array.CreateInstance(t.GetElementType(), values.Length);
            for (int i = 0; i < values.Length; i++) array.SetValue(Convert(values[i], t.GetElementType()), i);
            return array;
        }

        /// <summary>A bean (a class without its own ToString) as "Name=value&amp;..." of its getters (an array-valued
        /// one as "Name=item" for each item), else String.valueOf.</summary>
        private static string Text(object o)
        {
            if (o == null || o is string || o.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object)) return java.lang.StringBuffer.valueOf(o);
            return string.Join("&", o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name.StartsWith("get") && m.GetParameters().Length == 0).OrderBy(m => m.Name, StringComparer.Ordinal)
                .SelectMany(m => { object v = m.Invoke(o, null); return (Items(v) ?? new[] { v }).Select(i => m.Name.Substring(3) + "=" + Uri.EscapeDataString(java.lang.StringBuffer.valueOf(i))); }));
        }

        private static object Convert(string s, Type t)
        {
            if (t == typeof(sbyte[])) return (sbyte[])(Array)Encoding.UTF8.GetBytes(s);
            if (t.IsClass && t != typeof(string) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object bean = Activator.CreateInstance(t);
                NameValueCollection p = System.Web.HttpUtility.ParseQueryString(s);
                foreach (string name in p.AllKeys)
                {
                    MethodInfo set = t.GetMethods().FirstOrDefault(m => m.Name == "set" + name && m.GetParameters().Length == 1) ?? throw new java.lang.IllegalArgumentException("no setter set" + name + " on " + t.FullName);
                    set.Invoke(bean, new[] { Convert(p[name], set.GetParameters()[0].ParameterType) });
                }
                return bean;
            }
            if (t == typeof(int)) return java.lang.Integer.parseInt(s);
            if (t == typeof(long)) return long.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(bool)) return java.lang.Boolean.parseBoolean(s);
            if (t == typeof(double)) return double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
            return s;
        }

        private static Exception Unwrap(Exception e) { return e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e; }

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            if (contentType != null) response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            if (body.Length > 0) response.OutputStream.Write(body, 0, body.Length);
        }
    }
}

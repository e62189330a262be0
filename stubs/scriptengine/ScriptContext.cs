// Part of the embedded-scripts engine stand-in: one context (by handle) with its own Jint interpreter,
// whose globals last from one Execute to the next. Scripts see the call's parameters as globals and a
// Context object:
//   Context.Result            the value to send back (when unset, the value of the last statement)
//   Context.NullObject        null
//   Context.UserName, .DatabaseName, .DatabaseID, .ReplicaID   from the connection string
//   Context.CreateObject('SmRecList.SmRecordList')   a record list (see RecordListObject)
//   Context.SmSession         the PDM metadata of the database (PdmSession), when the engine has it
//   list.Value(name, rec) = v JScript's put of a parameterised property (JScriptPut)
//   Context.ParseXml(text)    an XML document, sent back as ixf:xml
//   Context.CreateUrl(href, caption)                 a URL, sent back as sof:url
using System;
using System.Collections.Generic;
using Jint;
using Jint.Native;
using Jint.Runtime.Interop;

namespace scriptengine
{
    internal sealed class ScriptContext
    {
        private readonly Engine _engine;
        private readonly JsObject _context;

        public string Handle { get; }

        public ScriptContext(string handle, IDictionary<string, string> settings, string downloadFolder, string downloadUrl)
        {
            Handle = handle;
            _engine = new Engine(o => o.TimeoutInterval(TimeSpan.FromSeconds(30)).LimitRecursion(1000));
            _context = new JsObject(_engine);
            _context.Set("NullObject", JsValue.Null);
            string database;
            SmSession pdm = SmSession.Open(settings.TryGetValue("DatabaseName", out database) ? database : null, downloadFolder, downloadUrl);
            if (pdm != null) _context.Set("SmSession", JsValue.FromObject(_engine, pdm));
            foreach (string key in new[] { "Username", "DatabaseName", "DatabaseID", "ReplicaID" })
            {
                string value;
                _context.Set(key == "Username" ? "UserName" : key, settings.TryGetValue(key, out value) ? new JsString(value) : JsValue.Null);
            }
            _context.Set("CreateObject", JsValue.FromObject(_engine, new Func<string, object>(CreateObject)));
            _context.Set("ParseXml", JsValue.FromObject(_engine, new Func<string, object>(ParseXml)));
            _context.Set("CreateUrl", JsValue.FromObject(_engine, new Func<string, string, object>((href, caption) => new UrlResult(href, caption))));
            _engine.SetValue("Context", _context);
        }

        private static object CreateObject(string progId)
        {
            if (string.Equals(progId, "SmRecList.SmRecordList", StringComparison.OrdinalIgnoreCase))
                return new RecordListObject();
            throw new Jint.Runtime.JavaScriptException("Cannot create object '" + progId + "'");
        }

        private static object ParseXml(string text)
        {
            var doc = new System.Xml.XmlDocument();
            try { doc.LoadXml(text); }
            catch (System.Xml.XmlException e) { throw new Jint.Runtime.JavaScriptException("ParseXml: " + e.Message); }
            return doc;
        }

        /// <summary>Runs the script with the parameters bound; its value as a CLR object.</summary>
        public object Run(string script, IList<KeyValuePair<string, object>> parameters)
        {
            foreach (var p in parameters)
                _engine.SetValue(p.Key, p.Value == null ? JsValue.Null : JsValue.FromObject(_engine, p.Value));
            _context.Set("Result", JsValue.Undefined);
            JsValue completion = _engine.Evaluate(JScriptPut.Rewrite(script));
            JsValue result = _context.Get("Result");
            return FromJs(result.IsUndefined() ? completion : result);
        }

        private static object FromJs(JsValue v)
        {
            if (v.IsNull() || v.IsUndefined()) return null;
            if (v.IsString()) return v.AsString();
            if (v.IsBoolean()) return v.AsBoolean();
            if (v.IsNumber()) return v.AsNumber();
            if (v.IsDate()) return v.AsDate().ToDateTime();
            if (v is ObjectWrapper w) return w.Target;
            return v.ToString();
        }
    }
}

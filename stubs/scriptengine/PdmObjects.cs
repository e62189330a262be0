// Part of the embedded-scripts engine stand-in: the stored objects of the PDM database (Object elements of
// pdm/<DatabaseName>.xml: Class, Id and one XML attribute per attribute value; a reference holds the id of the
// object, or lookup value, it points to) and the object store's queries over them: roles, Where conditions
// joined by and/or with parentheses (=, <>, >, <, >=, <=, Like with % and _), OrderBy, RecordLimit. The database
// keeps no revisions, so each object is its own last revision and a revision filter keeps every object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace scriptengine
{
    /// <summary>An attribute value; its text is ToString(), the record list stores Value.</summary>
    public sealed class SmValue
    {
        public object Value { get; }
        internal SmValue(object value) { Value = value; }
        public override string ToString() => Value is DateTime d ? d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture);
    }

    public sealed class SmData
    {
        private readonly SmObject _object;
        internal SmData(SmObject o) { _object = o; }
        public SmValue ItemByName(string name) { object v = _object.Get(name); return v == null ? null : new SmValue(v); }
        public string ValueAsString(string name) => ItemByName(name)?.ToString() ?? "";
    }

    public sealed class SmObject
    {
        internal SmClass Class;
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public int ObjectId { get; internal set; }
        public int ClassId => Class.ClassId;
        public SmClass SmClass => Class;
        public SmCollection Attributes => Class.Attributes;
        public SmData Data => new SmData(this);
        public string ValueAsString(string name) => Data.ValueAsString(name);
        internal readonly List<int> ChildIds = new List<int>();
        internal string Vault;

        /// <summary>The objects listed as its children (Children="id,...").</summary>
        public SmObjectList RetrieveChildren(object queryDefinition) => new SmObjectList(Class.Meta, ChildIds.Select(id => Class.Meta.Objects.FirstOrDefault(o => o.ObjectId == id)).Where(o => o != null));
        /// <summary>The objects that list it as a child.</summary>
        public SmObjectList RetrieveParents(object queryDefinition) => new SmObjectList(Class.Meta, Class.Meta.Objects.Where(o => o.ChildIds.Contains(ObjectId)));
        /// <summary>The database keeps no revisions: the object is its only one.</summary>
        public SmObjectList RetrieveAllRevisions(object attributes) => new SmObjectList(Class.Meta, new[] { this });

        /// <summary>Copies the file of the database's vault (pdm/&lt;database&gt;-vault) into the folder.</summary>
        public void CopyFileFromVault(string fileName, string folder)
        {
            string source = fileName == null || System.IO.Path.GetFileName(fileName) != fileName ? null : System.IO.Path.Combine(Vault, fileName);
            if (source == null || !System.IO.File.Exists(source)) throw new Jint.Runtime.JavaScriptException("CopyFileFromVault: no file '" + fileName + "' in the vault");
            System.IO.File.Copy(source, System.IO.Path.Combine(folder, fileName), true);
        }

        /// <summary>The display attributes' values joined by spaces, else the name.</summary>
        public string DisplayName
        {
            get
            {
                string text = string.Join(" ", Class.Display.Select(ValueAsString).Where(t => t.Length > 0));
                return text.Length > 0 ? text : ValueAsString("TDM_NAME");
            }
        }

        /// <summary>The object (or lookup value) a reference attribute points to, or null.</summary>
        public object ReferencedObject(string name)
        {
            SmAttribute a = Class.Meta.Attribute(Class, name);
            string id;
            if (a == null || a.AttributeType != 10 || !Values.TryGetValue(name, out id)) return null;
            SmClass target = Class.Meta.SmClass(a.ReferencedClassId);
            if (target == null) return null;
            return (object)target.Values.FirstOrDefault(v => v.Id.ToString(CultureInfo.InvariantCulture) == id) ?? Class.Meta.Objects.FirstOrDefault(o => o.ObjectId.ToString(CultureInfo.InvariantCulture) == id);
        }

        /// <summary>The typed value of an attribute (CLASS_ID and OBJECT_ID included), or null when it has none.</summary>
        internal object Get(string name)
        {
            if (name == "CLASS_ID") return ClassId;
            if (name == "OBJECT_ID") return ObjectId;
            SmAttribute a = Class.Meta.Attribute(Class, name);
            string text;
            if (a == null || !Values.TryGetValue(name, out text)) return null;
            switch (SmConstants.ColumnType(a.AttributeType))
            {
                case "int": return int.Parse(text, CultureInfo.InvariantCulture);
                case "double": return double.Parse(text, CultureInfo.InvariantCulture);
                case "boolean": return text == "true";
                case "date": return DateTime.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }
    }

    /// <summary>Objects of a retrieval; ClassId is the class they all are (the nearest one above them all).</summary>
    public sealed class SmObjectList
    {
        private readonly List<SmObject> _objects;
        public int ClassId { get; }
        internal SmObjectList(SmMetaInfo meta, IEnumerable<SmObject> objects)
        {
            _objects = objects.ToList();
            for (SmClass c = _objects.Count == 0 ? null : _objects[0].Class; c != null; c = meta.SmClass(c.SuperClassId))
                if (_objects.All(o => meta.IsA(o.Class, c.ClassId))) { ClassId = c.ClassId; break; }
        }
        public int Count => _objects.Count;
        public SmObject Item(int index) => _objects[index];
    }

    /// <summary>The service SmartINetUtils.SmDownloadManager: download locations under the engine's download folder,
    /// served at &lt;engine&gt;/jalvovan/download/&lt;location&gt;/&lt;file&gt;.</summary>
    public sealed class SmDownloadManager
    {
        private readonly string _folder, _url;
        internal SmDownloadManager(string folder, string url) { _folder = folder; _url = url; }
        public SmDownloadInfo CreateLocation(int kind)
        {
            string name = Guid.NewGuid().ToString("N");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(_folder, name));
            return new SmDownloadInfo { FullPath = System.IO.Path.Combine(_folder, name), URL = _url + name + "/" };
        }
        public string EncodeURL(string fileName) => Uri.EscapeDataString(fileName);
    }

    public sealed class SmDownloadInfo
    {
        public string FullPath { get; internal set; }
        public string URL { get; internal set; }
    }

    public sealed class SmRoles
    {
        internal readonly Dictionary<string, int> ClassIds = new Dictionary<string, int>();
        public void Add(int classId, string role) { ClassIds[role] = classId; }
    }

    public sealed class SmSelect
    {
        public void Add(string name, string role, bool distinct) { }
    }

    public sealed class SmWhere
    {
        internal readonly List<(string Joiner, string Name, string Op, object Value)> Conditions = new List<(string, string, string, object)>();
        public void Add(string joiner, string name, string op, object value) { Conditions.Add((joiner ?? "", name, op, value)); }
        public void Add(string joiner, string name, string op, object value, bool flag, string role) { Add(joiner, name, op, value); }
    }

    public sealed class SmOrderBy
    {
        internal readonly List<(string Name, bool Descending)> Keys = new List<(string, bool)>();
        public void Add(string name, int position, int order, string role) { Keys.Add((name, order == 1)); }
    }

    public sealed class SmFilterRoles
    {
        public void Add(bool on, string from, string until, bool inclusive, int filter, string role) { }
    }

    public sealed class SmQueryDefinition
    {
        public SmRoles Roles { get; } = new SmRoles();
        public SmSelect Select { get; } = new SmSelect();
        public SmWhere Where { get; } = new SmWhere();
        public SmOrderBy OrderBy { get; } = new SmOrderBy();
        public SmFilterRoles FilterRoles { get; } = new SmFilterRoles();
        public bool CaseSensitive { get; set; }
        public int RecordLimit { get; set; } = -1;
    }

    public sealed class SmQueryResult
    {
        internal readonly List<SmObject> Objects;
        internal SmQueryResult(List<SmObject> objects) { Objects = objects; }
        public int RecordCount => Objects.Count;
    }

    /// <summary>A row of a query over one role: ItemByRole gives its object.</summary>
    public sealed class SmCompositeObject
    {
        private readonly SmObject _object;
        internal SmCompositeObject(SmObject o) { _object = o; }
        public SmObject ItemByRole(string role) => _object;
    }

    public sealed class SmQuery
    {
        private readonly SmMetaInfo _meta;
        internal SmQuery(SmMetaInfo meta) { _meta = meta; }
        public SmQueryDefinition QueryDefinition { get; } = new SmQueryDefinition();
        public SmQueryResult QueryResult { get; private set; }

        /// <summary>The objects of the first role's class and the classes under it that meet the conditions.</summary>
        public void Run()
        {
            SmQueryDefinition q = QueryDefinition;
            int classId;
            if (!q.Roles.ClassIds.TryGetValue("F", out classId)) throw new Jint.Runtime.JavaScriptException("Query without role");
            IEnumerable<SmObject> found = _meta.Objects.Where(o => _meta.IsA(o.Class, classId) && Matches(o));
            foreach (var key in q.OrderBy.Keys.AsEnumerable().Reverse())
                found = key.Descending ? found.OrderByDescending(o => o.Get(key.Name), Comparer<object>.Create(Compare)) : found.OrderBy(o => o.Get(key.Name), Comparer<object>.Create(Compare));
            if (q.RecordLimit >= 0) found = found.Take(q.RecordLimit);
            QueryResult = new SmQueryResult(found.ToList());
        }

        private bool Matches(SmObject o)
        {
            List<string> tokens = new List<string>();
            foreach (var c in QueryDefinition.Where.Conditions)
            {
                tokens.AddRange(Regex.Matches(c.Joiner, @"\(|\)|and|or", RegexOptions.IgnoreCase).Select(m => m.Value.ToLowerInvariant()));
                tokens.Add(Test(o.Get(c.Name), c.Op, c.Value) ? "true" : "false");
            }
            int pos = 0;
            return tokens.Count == 0 || Or(tokens, ref pos);
        }

        private static bool Or(List<string> t, ref int pos)
        {
            bool value = And(t, ref pos);
            while (pos < t.Count && t[pos] == "or") { pos++; value = And(t, ref pos) | value; }
            return value;
        }

        private static bool And(List<string> t, ref int pos)
        {
            bool value = Term(t, ref pos);
            while (pos < t.Count && t[pos] == "and") { pos++; value = Term(t, ref pos) & value; }
            return value;
        }

        private static bool Term(List<string> t, ref int pos)
        {
            while (pos < t.Count && (t[pos] == "and" || t[pos] == "or")) pos++; // a joiner with nothing before it joins nothing
            if (pos >= t.Count) throw new Jint.Runtime.JavaScriptException("Where: condition expected");
            if (t[pos] == "(")
            {
                pos++;
                bool value = Or(t, ref pos);
                if (pos >= t.Count || t[pos] != ")") throw new Jint.Runtime.JavaScriptException("Where: ')' expected");
                pos++;
                return value;
            }
            return t[pos++] == "true";
        }

        private bool Test(object value, string op, object operand)
        {
            if (value == null) return false;
            if (string.Equals(op, "Like", StringComparison.OrdinalIgnoreCase))
            {
                string pattern = "^" + Regex.Escape(Convert.ToString(operand, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
                return Regex.IsMatch(new SmValue(value).ToString(), pattern, QueryDefinition.CaseSensitive ? RegexOptions.Singleline : RegexOptions.Singleline | RegexOptions.IgnoreCase);
            }
            object right = operand;
            if (value is int || value is double) right = Convert.ToDouble(operand, CultureInfo.InvariantCulture);
            else if (value is DateTime) right = DateTime.Parse(Convert.ToString(operand, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            else if (value is bool) right = Convert.ToString(operand, CultureInfo.InvariantCulture) == "true";
            else if (!QueryDefinition.CaseSensitive) { value = ((string)value).ToLowerInvariant(); right = Convert.ToString(operand, CultureInfo.InvariantCulture).ToLowerInvariant(); }
            int c = Compare(value is int i ? (double)i : value, right);
            switch (op)
            {
                case "=": return c == 0;
                case "<>": return c != 0;
                case ">": return c > 0;
                case "<": return c < 0;
                case ">=": return c >= 0;
                case "<=": return c <= 0;
                default: throw new Jint.Runtime.JavaScriptException("Unknown operator " + op);
            }
        }

        private static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is int || a is double) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (a is string s) return string.CompareOrdinal(s, Convert.ToString(b, CultureInfo.InvariantCulture));
            return ((IComparable)a).CompareTo(b);
        }
    }
}

// Part of the embedded-scripts engine stand-in: the PDM session a script reaches as Context.SmSession, holding
// the database of the context (pdm/<DatabaseName>.xml beside the engine): the metadata (classes with their
// attributes, display attributes, super/sub classes, lookup values; MetaInfo, Constants) and the stored objects
// (PdmObjects), which the ObjectStore retrieves and queries. Relations, revisions and the vault are not there
// (a script calling them fails with the engine's error).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace scriptengine
{
    public sealed class SmCollection
    {
        private readonly IList<object> _items;
        public SmCollection(IEnumerable<object> items) { _items = items.ToList(); }
        public int Count => _items.Count;
        public object Item(int index) => _items[index];
    }

    /// <summary>Type codes of attributes (sdt), classes (ct), revision filters (rf) and sort orders (obt).</summary>
    public sealed class SmConstants
    {
        public int sdtNoType => 0; public int sdtChar => 1; public int sdtSmallInt => 2; public int sdtInteger => 3;
        public int sdtDouble => 4; public int sdtBlob => 5; public int sdtMemo => 6; public int sdtDate => 7;
        public int sdtTime => 8; public int sdtMoney => 9; public int sdtObjectIdentifier => 10;
        public int sdtEffectiveDateFrom => 11; public int sdtEffectiveDateUntil => 12; public int sdtTimestamp => 13;
        public int sdtBoolean => 14; public int sdtRelTimestamp => 15; public int sdtObject => 16; public int sdtPointer => 17;
        public int sdtUrl => 18; public int sdtHtml => 19;
        public int ctSuperClass => 1; public int ctSubClass => 2; public int ctInternalClass => 3; public int ctLinkSubClass => 4;
        public int ctLookUp => 5; public int ctHierLink => 6; public int ctOneLevelLink => 7; public int ctComplexLink => 8;
        public int ctInternalLookUp => 9;
        public int rfLast => 1; public int rfLatestAvailable => 2;
        public int obtAscending => 0; public int obtDescending => 1;

        /// <summary>The record-list column type of an attribute type.</summary>
        internal static string ColumnType(int sdt)
        {
            switch (sdt)
            {
                case 2: case 3: case 10: return "int";
                case 4: case 9: return "double";
                case 14: return "boolean";
                case 7: case 8: case 11: case 12: case 13: return "date";
                default: return "string";
            }
        }
    }

    public sealed class SmAttribute
    {
        public string Name { get; internal set; }
        public string ExternalName { get; internal set; }
        public int AttributeType { get; internal set; }
        public bool Service { get; internal set; }
        public int ReferencedClassId { get; internal set; }
        public string Trailer { get; internal set; } = "";
        public int UiControlType { get; internal set; }
    }

    public sealed class SmLookUpObject
    {
        public int Id { get; internal set; }
        public int ObjectId => Id;
        public string DisplayName { get; internal set; }
    }

    public sealed class SmClass
    {
        internal SmMetaInfo Meta;
        internal readonly List<SmAttribute> Own = new List<SmAttribute>();
        internal readonly List<SmLookUpObject> Values = new List<SmLookUpObject>();
        internal string[] Display = new string[0];
        public int ClassId { get; internal set; }
        public string Name { get; internal set; }
        public string ExternalName { get; internal set; }
        public int ClassType { get; internal set; }
        public bool IsService { get; internal set; }
        public int SuperClassId { get; internal set; }
        public bool RevisionManaged { get; internal set; }

        private SmClass Super => SuperClassId == 0 ? null : Meta.SmClass(SuperClassId);
        private IEnumerable<SmAttribute> All => (Super == null ? Enumerable.Empty<SmAttribute>() : Super.All).Concat(Own);

        /// <summary>The super class's attributes, then the class's own.</summary>
        public SmCollection Attributes => new SmCollection(All);
        public SmCollection DefaultDisplayAttributes => new SmCollection(Display.Select(n => (object)All.FirstOrDefault(a => a.Name == n)).Where(a => a != null));
        /// <summary>The classes under this one that have none under them (the class itself when it has none).</summary>
        public SmCollection LeafClasses => new SmCollection(Leaves());

        private IEnumerable<SmClass> Leaves()
        {
            List<SmClass> children = Meta.Classes.Where(c => c.SuperClassId == ClassId).ToList();
            return children.Count == 0 ? new[] { this } : children.SelectMany(c => c.Leaves());
        }
    }

    public sealed class SmMetaInfo
    {
        internal readonly List<SmClass> Classes = new List<SmClass>();
        internal readonly List<SmObject> Objects = new List<SmObject>();
        internal SmAttribute Attribute(SmClass c, string name) => Enumerable.Range(0, c.Attributes.Count).Select(i => (SmAttribute)c.Attributes.Item(i)).FirstOrDefault(a => a.Name == name);
        /// <summary>Whether the class is that class or under it.</summary>
        internal bool IsA(SmClass c, int classId) => c != null && (c.ClassId == classId || IsA(SmClass(c.SuperClassId), classId));
        public SmStdInternalClassNames StdInternalClassNames { get; internal set; }
        public SmClass SmClass(int classId) => Classes.FirstOrDefault(c => c.ClassId == classId);
        public SmClass SmClassByName(string name) => Classes.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        public SmClass SmClassByTableName(string name) => SmClassByName(name);
        public SmCollection GetSmClassesOfType(int classType) => new SmCollection(Classes.Where(c => c.ClassType == classType));
    }

    public sealed class SmStdInternalClassNames
    {
        public string Users { get; internal set; }
        public string Notes { get; internal set; }
    }

    public sealed class SmObjectStore
    {
        private readonly SmMetaInfo _meta;
        internal SmObjectStore(SmMetaInfo meta) { _meta = meta; }
        public SmQuery NewQuery() => new SmQuery(_meta);
        /// <summary>The object of that class (or a class under it) and id, or null.</summary>
        public SmObject RetrieveObject(int classId, int objectId) => _meta.Objects.FirstOrDefault(o => o.ObjectId == objectId && _meta.IsA(o.Class, classId));
        public int ConvertObjectIdToNative(int objectId) => objectId;
        public SmCollection CompositeObjectsFromData(SmQueryResult result, bool full) => new SmCollection(result.Objects.Select(o => (object)new SmCompositeObject(o)));
        public SmCollection ObjectsFromData(SmQueryResult result, bool full) => new SmCollection(result.Objects);
        /// <summary>The values of a lookup class.</summary>
        public SmCollection GetLookUpList(int classId)
        {
            SmClass c = _meta.SmClass(classId);
            if (c == null) throw new Jint.Runtime.JavaScriptException("GetLookUpList: no class " + classId);
            return new SmCollection(c.Values);
        }
    }

    public sealed class SmSession
    {
        public SmMetaInfo MetaInfo { get; }
        public SmObjectStore ObjectStore { get; }
        public SmConstants Constants { get; } = new SmConstants();
        private SmDownloadManager _download;
        /// <summary>A service of the server: SmartINetUtils.SmDownloadManager.</summary>
        public object GetService(string name)
        {
            if (name == "SmartINetUtils.SmDownloadManager") return _download;
            throw new Jint.Runtime.JavaScriptException("GetService: no service '" + name + "'");
        }

        private SmSession(SmMetaInfo meta) { MetaInfo = meta; ObjectStore = new SmObjectStore(meta); }

        /// <summary>The session on pdm/&lt;database&gt;.xml beside the engine, or null when there is no such file.</summary>
        public static SmSession Open(string database, string downloadFolder, string downloadUrl)
        {
            if (string.IsNullOrEmpty(database) || database.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || database.Contains("..")) return null;
            string file = Path.Combine(AppContext.BaseDirectory, "pdm", database + ".xml");
            if (!File.Exists(file)) return null;
            XElement root = XDocument.Load(file).Root;
            string vault = Path.Combine(AppContext.BaseDirectory, "pdm", database + "-vault");
            SmMetaInfo meta = new SmMetaInfo { StdInternalClassNames = new SmStdInternalClassNames { Users = (string)root.Attribute("Users") ?? "", Notes = (string)root.Attribute("Notes") ?? "" } };
            foreach (XElement x in root.Elements("Class"))
            {
                SmClass c = new SmClass
                {
                    Meta = meta, ClassId = (int)x.Attribute("Id"), Name = (string)x.Attribute("Name"),
                    ExternalName = (string)x.Attribute("ExternalName") ?? (string)x.Attribute("Name"), ClassType = (int)x.Attribute("Type"),
                    IsService = (bool?)x.Attribute("Service") ?? false, SuperClassId = (int?)x.Attribute("Super") ?? 0,
                    RevisionManaged = (bool?)x.Attribute("RevisionManaged") ?? false,
                    Display = ((string)x.Attribute("Display") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries),
                };
                foreach (XElement a in x.Elements("Attribute"))
                    c.Own.Add(new SmAttribute
                    {
                        Name = (string)a.Attribute("Name"), ExternalName = (string)a.Attribute("ExternalName") ?? (string)a.Attribute("Name"),
                        AttributeType = (int)a.Attribute("Type"), Service = (bool?)a.Attribute("Service") ?? false,
                        ReferencedClassId = (int?)a.Attribute("RefClass") ?? 0, Trailer = (string)a.Attribute("Trailer") ?? "",
                    });
                foreach (XElement v in x.Elements("Value"))
                    c.Values.Add(new SmLookUpObject { Id = (int)v.Attribute("Id"), DisplayName = (string)v.Attribute("DisplayName") });
                meta.Classes.Add(c);
            }
            foreach (XElement x in root.Elements("Object"))
            {
                SmObject o = new SmObject { Class = meta.SmClass((int)x.Attribute("Class")), ObjectId = (int)x.Attribute("Id"), Vault = vault };
                foreach (XAttribute a in x.Attributes().Where(a => a.Name != "Class" && a.Name != "Id" && a.Name != "Children")) o.Values[a.Name.LocalName] = a.Value;
                o.ChildIds.AddRange(((string)x.Attribute("Children") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
                meta.Objects.Add(o);
            }
            return new SmSession(meta) { _download = new SmDownloadManager(downloadFolder, downloadUrl) };
        }
    }
}

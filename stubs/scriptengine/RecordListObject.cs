// Part of the embedded-scripts engine stand-in: the record list a script makes with
// Context.CreateObject('SmRecList.SmRecordList'):
//   list.AddColumn(name, type)   type: 'string', 'int', 'double', 'boolean' or 'date'
//   var rec = list.AddRecord()   the new record's number
//   list.SetValue(name, rec, v)  list.Value(name, rec)   list.RecordCount   list.ColumnCount
//   list.AddHeader(name, maxLength, sdtType)   list.AddHeader2(...)   list.Constants   list.DeleteRecord(rec)
// It is sent back as sof:RecordList: Columns (a Column per column, Name and Type) then a Record per
// record holding a Field per column with the typed value.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace scriptengine
{
    public sealed class RecordListObject
    {
        internal readonly List<string> Names = new List<string>();
        internal readonly List<string> Types = new List<string>();
        internal readonly List<object[]> Records = new List<object[]>();

        public int RecordCount => Records.Count;
        public int ColumnCount => Names.Count;

        public void AddColumn(string name, string type)
        {
            if (Names.Contains(name)) throw new Jint.Runtime.JavaScriptException("AddColumn: column '" + name + "' exists");
            string t = (type ?? "string").ToLowerInvariant().Replace("xsd:", "");
            if (t != "string" && t != "int" && t != "double" && t != "boolean" && t != "date")
                throw new Jint.Runtime.JavaScriptException("AddColumn: unknown type '" + type + "'");
            Names.Add(name);
            Types.Add(t);
            for (int i = 0; i < Records.Count; i++)
            {
                object[] grown = new object[Names.Count];
                Array.Copy(Records[i], grown, Records[i].Length);
                Records[i] = grown;
            }
        }

        public int AddRecord()
        {
            Records.Add(new object[Names.Count]);
            return Records.Count - 1;
        }

        public void SetValue(string name, int record, object value)
        {
            if (value is SmValue v) value = v.Value;
            Records[Check(record)][Column(name)] = value;
        }

        /// <summary>The original engine's header: a column of an attribute type (SmConstants); the length is not kept.</summary>
        public void AddHeader(string name, int maxLength, int sdtType) { AddColumn(name, SmConstants.ColumnType(sdtType)); }
        public void AddHeader2(string name, int maxLength, int sdtType) { AddHeader(name, maxLength, sdtType); }
        public SmConstants Constants { get; } = new SmConstants();
        public void DeleteRecord(int record) { Records.RemoveAt(Check(record)); }
        /// <summary>The put of Value (JScript's `list.Value(name, rec) = v`).</summary>
        public void Value(string name, int record, object value) { SetValue(name, record, value); }

        public object Value(string name, int record)
        {
            return Records[Check(record)][Column(name)];
        }

        private int Column(string name)
        {
            int i = Names.IndexOf(name);
            if (i < 0) throw new Jint.Runtime.JavaScriptException("No column '" + name + "'");
            return i;
        }

        private int Check(int record)
        {
            if (record < 0 || record >= Records.Count) throw new Jint.Runtime.JavaScriptException("No record " + record);
            return record;
        }

        /// <summary>A value as its column's type: int and double from numbers or text, boolean, date.</summary>
        internal static object AsType(object value, string type)
        {
            if (value == null) return null;
            switch (type)
            {
                case "int": return (double)(int)Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case "double": return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case "boolean": return value is string s ? s == "true" || s == "1" : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case "date": return value is DateTime ? value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                default: return value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}

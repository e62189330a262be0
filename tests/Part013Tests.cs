/*
 * Checks a SOAP client for a script engine against a locally started server, and an in-memory
 * record-list library. A class fixture starts one server with a temporary upload folder and
 * disposes both after the class's tests. Each SOAP test opens a ConnectionModel with a login,
 * calls execute with a language, a script and parameters, checks the typed result or the
 * SOAPException fault, and releases its context. XMLDeserializer is also fed hand-built response
 * elements. The record-list tests build a two-column parts list and drive its iterators,
 * listeners, group views and copies, using small condition, comparator and listener classes
 * defined alongside.
 */
using System;
using System.IO;
using com.jalvovan.client.api.embeddedscripts;
using com.jalvovan.client.api.embeddedscripts.soap;
using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.exceptions;
using Xunit;

namespace BackEndTests
{
    /// <summary>The engine stand-in on 127.0.0.1 at a free port, shared by the SOAP tests.</summary>
    public sealed class ScriptEngineFixture : IDisposable
    {
        /// <summary>
        /// Started in the constructor, so every test of Part013Tests talks to this one server at
        /// its BaseUrl.
        /// </summary>
        public scriptengine.EmbeddedScriptsServer Engine { get; }
        /// <summary>
        /// The server writes uploaded files here, and the upload test reads them back from this
        /// folder.
        /// </summary>
        public string UploadDirectory { get; }

        public ScriptEngineFixture()
        {
            // A GUID keeps the folder unique for each run.
            UploadDirectory = Path.Combine(Path.GetTempPath(), "part013-" + Guid.NewGuid().ToString("N"));
            Engine = new scriptengine.EmbeddedScriptsServer(UploadDirectory);
            // The server must be listening before any test opens a connection.
            Engine.Start();
        }

        public void Dispose()
        {
            // The server is disposed before its folder is deleted. An IOException from the delete
            // is ignored, so teardown does not fail the run.
            Engine.Dispose();
            try { Directory.Delete(UploadDirectory, true); } catch (IOException) { }
        }
    }

    /// <summary>Part 013 (com.jalvovan.client.*): the SOAP script-engine client against the engine
    /// stand-in, and the record lists.</summary>
    public class Part013Tests : IClassFixture<ScriptEngineFixture>
    {
        private readonly ScriptEngineFixture _fixture;

        /// <summary>
        /// xUnit creates one ScriptEngineFixture for this class and passes that same instance to
        /// every test.
        /// </summary>
        public Part013Tests(ScriptEngineFixture fixture) { _fixture = fixture; }

        private ConnectionModel Open(string user = "u1", string database = "Parts")
        {
            // The login is built field by field and passed to createContext in its string form.
            // The user and database become Context.UserName and Context.DatabaseName inside
            // scripts, which gives u1@Parts with the defaults.
            var login = new JalvoVanConnectionString();
            login.setUserName(user);
            login.setUserPassword("secret");
            login.setDatabaseName(database);
            var model = new ConnectionModel(_fixture.Engine.BaseUrl);
            // A null context would mean the engine refused the login; the model keeps the context
            // it created for later execute and releaseContext calls.
            Assert.NotNull(model.createContext(login.ToString()));
            return model;
        }

        private static Parameter[] Params(int a, int b)
        {
            // a and b reach scripts as numbers, boxed here as java.lang.Integer.
            return new[] { new Parameter("a", new java.lang.Integer(a)), new Parameter("b", new java.lang.Integer(b)) };
        }

        // A session runs scripts with parameters and reads back typed results.
        [Theory]
        [InlineData("a * b", 6, 7, typeof(java.lang.Integer), "42")]
        [InlineData("a / b", 1, 4, typeof(java.lang.Double), "0.25")]
        [InlineData("a < b", 1, 4, typeof(java.lang.Boolean), "true")]
        [InlineData("'sum=' + (a + b)", 2, 3, typeof(string), "sum=5")]
        [InlineData("Context.UserName + '@' + Context.DatabaseName", 0, 0, typeof(string), "u1@Parts")]
        public void ExecuteReturnsTheScriptsValueWithItsType(string script, int a, int b, Type type, string text)
        {
            ConnectionModel model = Open();
            // The result comes back converted according to its declared type. a * b with 6 and 7
            // is the Integer 42, while a / b with 1 and 4 is not integer division and gives the
            // Double 0.25.
            object result = model.execute("JAVASCRIPT", script, Params(a, b));
            Assert.IsType(type, result);
            Assert.Equal(text, result.ToString());
            // Each test releases its own context when it is done with it.
            model.releaseContext();
        }

        [Fact]
        public void NullDateRecordListXmlAndUrlResults()
        {
            ConnectionModel model = Open();
            // Setting Context.Result to null overrides the script's last value, 5, so null is what
            // comes back.
            Assert.Null(model.execute("JAVASCRIPT", "Context.Result = null; 5", Params(0, 0)));

            // The engine sends UTC with 'Z'; DateTimeUtils reads that text as UTC.
            var date = Assert.IsType<java.sql.Timestamp>(model.execute("JAVASCRIPT", "new Date(Date.UTC(2000 + a, b - 1, a + b, 10, 30))", Params(6, 7)));
            // With a = 6 and b = 7 the script passes 2006 as the year, b - 1 = 6 as the zero-based
            // month, which is July, and a + b = 13 as the day; the Timestamp's milliseconds must
            // equal that instant in UTC.
            Assert.Equal(new DateTimeOffset(2006, 7, 13, 10, 30, 0, TimeSpan.Zero).ToUnixTimeMilliseconds(), date.getTime());

            // The script builds a list with an int and a string column and adds a records, each
            // with n = i * b and name r plus i. With a = 3 and b = 10 the n values are 10, 20 and
            // 30, so the second record read holds 20 and r2, and the int column arrives typed as
            // java.lang.Integer.
            var list = Assert.IsAssignableFrom<IMutableRecordList>(model.execute("JAVASCRIPT",
                "var l = Context.CreateObject('SmRecList.SmRecordList'); l.AddColumn('n', 'int'); l.AddColumn('name', 'string');" +
                "for (var i = 1; i <= a; i++) { var r = l.AddRecord(); l.SetValue('n', r, i * b); l.SetValue('name', r, 'r' + i); } Context.Result = l;", Params(3, 10)));
            Assert.Equal(3, list.size());
            Assert.Equal(1, list.getColumns().indexOf("name"));
            Assert.Equal("java.lang.Integer", list.getColumns().get(0).getType().getName());
            IRecordListIterator it = list.getIterator(false);
            it.next();
            var second = (IMutableRecord)it.next();
            Assert.Equal(20, second.getValueAsInt(0));
            Assert.Equal("r2", second.getValueByName("name"));

            // ParseXml returns a DOM NodeList; a = 9 goes into the id attribute, which reads back
            // as the text 9.
            var nodes = Assert.IsAssignableFrom<org.w3c.dom.NodeList>(model.execute("JAVASCRIPT", "Context.ParseXml('<part id=\"' + a + '\"><name>bolt</name></part>')", Params(9, 0)));
            var part = (org.w3c.dom.Element)nodes.item(0);
            Assert.Equal("9", part.getAttribute("id"));

            // A URL result carries both the address and the caption, each built here from a = 4.
            var url = Assert.IsType<com.jalvovan.client.api.URL>(model.execute("JAVASCRIPT", "Context.CreateUrl('http://127.0.0.1/doc/' + a, 'Doc ' + a)", Params(4, 0)));
            Assert.Equal("http://127.0.0.1/doc/4", url.getUrl().ToString());
            Assert.Equal("Doc 4", url.getCaption());
            model.releaseContext();
        }

        [Fact]
        public void ParametersOfEachTypeReachTheScript()
        {
            ConnectionModel model = Open();
            // One parameter of each kind: a string with XML special characters, a Double, a
            // Boolean, a null and a Long beyond the Integer range.
            var p = new[]
            {
                new Parameter("s", "x<&>y"), new Parameter("d", new java.lang.Double(1.5)), new Parameter("f", new java.lang.Boolean(true)),
                new Parameter("n", null), new Parameter("l", new java.lang.Long(1L << 40)),
            };
            // The joined text shows that each value arrives with its value and type. The string is
            // unchanged, d is a number that doubles to 3, f is a real true, n is a real null, and
            // l stays 2 to the 40th, 1099511627776, rather than being cut to 32 bits.
            object result = model.execute("JAVASCRIPT", "[s, typeof d, d * 2, f === true, n === null, l].join('|')", p);
            Assert.Equal("x<&>y|number|3|true|true|1099511627776", result);
            model.releaseContext();
        }

        [Fact]
        public void ContextKeepsItsGlobalsUntilReleased()
        {
            ConnectionModel model = Open();
            // A var declared in one execute stays in the context's globals: counter becomes 5, and
            // counter + 1 gives 6 in a later call.
            model.execute("JAVASCRIPT", "var counter = a;", Params(5, 0));
            Assert.Equal("6", model.execute("JAVASCRIPT", "counter + 1", Params(0, 0)).ToString());
            model.releaseContext();
            // After releaseContext the engine no longer knows the context handle, so the next call
            // fails with a fault rather than returning null.
            var e = Assert.Throws<SOAPException>(() => model.execute("JAVASCRIPT", "counter", Params(0, 0)));
            Assert.Contains("Unknown context handle", e.getFault().getDescription());
        }

        // The fault path: the engine's description travels in the SOAPFault of a SOAPException.
        [Theory]
        [InlineData("JAVASCRIPT", "undefinedFunction(a)", "SOAP-ENV:Server", "undefinedFunction is not defined")]
        [InlineData("JAVASCRIPT", "throw new Error('part ' + a + ' is locked')", "SOAP-ENV:Server", "part 3 is locked")]
        [InlineData("JAVASCRIPT", "var = ;", "SOAP-ENV:Server", "Unexpected token")]
        [InlineData("VBSCRIPT", "a", "SOAP-ENV:Client", "Unsupported script language: VBSCRIPT")]
        public void ScriptErrorsComeBackAsSOAPFaults(string language, string script, string code, string description)
        {
            ConnectionModel model = Open();
            // Reference errors, thrown errors and syntax errors return the Server fault code,
            // while an unsupported language returns a Client fault. In each case the exception's
            // message is the fault's description.
            var e = Assert.Throws<SOAPException>(() => model.execute(language, script, Params(3, 0)));
            Assert.Equal(code, e.getFault().getCode());
            Assert.Contains(description, e.getFault().getDescription());
            Assert.Equal(e.getFault().getDescription(), e.getMessage());
            model.releaseContext();
        }

        [Fact]
        public void UnknownContextIsAFaultAndNoContextSendsNothing()
        {
            var model = new ConnectionModel(_fixture.Engine.BaseUrl);
            // A model that never created a context returns null from execute. A context id that is
            // set but unknown to the engine comes back as a Client fault.
            Assert.Null(model.execute("JAVASCRIPT", "a", Params(1, 1)));
            model.setContextID("no-such-context");
            var e = Assert.Throws<SOAPException>(() => model.execute("JAVASCRIPT", "a", Params(1, 1)));
            Assert.Equal("SOAP-ENV:Client", e.getFault().getCode());
            // The address is parsed when the model is constructed, so text that is not a URL fails
            // already in the constructor.
            Assert.Throws<java.net.MalformedURLException>(() => new ConnectionModel("no url"));
        }

        // A file goes up as multipart form data and the engine stores it.
        [Fact]
        public void UploadStoresTheFileAndReturnsItsName()
        {
            // A fixed seed gives reproducible content of 3000 bytes that is not text.
            string file = Path.Combine(Path.GetTempPath(), "part013-upload-" + Guid.NewGuid().ToString("N") + ".bin");
            byte[] content = new byte[3000];
            new Random(13).NextBytes(content);
            File.WriteAllBytes(file, content);
            try
            {
                // The uploader targets the server's upload path. The status it returns is the
                // stored file's name, and the stored bytes must match the local file exactly.
                string status = new FileUploader(_fixture.Engine.BaseUrl + SOAPConstants.URL_UPLOAD).upload(file);
                Assert.Equal(Path.GetFileName(file), status);
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(_fixture.UploadDirectory, Path.GetFileName(file))));
            }
            finally { File.Delete(file); }
        }

        // The xsi:type dispatch rules of deserializeResponse.
        [Theory]
        [InlineData("<R xsi:type=\"xsd:unsignedShort\">65535</R>", typeof(java.lang.Integer), "65535")]
        [InlineData("<R xsi:type=\"xsd:unsignedByte\">200</R>", typeof(java.lang.Short), "200")]
        [InlineData("<R xsi:type=\"xsd:byte\">-7</R>", typeof(java.lang.Byte), "-7")]
        [InlineData("<R xsi:type=\"xsd:float\">2.5</R>", typeof(java.lang.Float), "2.5")]
        [InlineData("<R xsi:type=\"xsd:boolean\">1</R>", typeof(java.lang.Boolean), "true")]
        [InlineData("<R xsi:type=\"xsd:boolean\">yes</R>", typeof(java.lang.Boolean), "false")]
        [InlineData("<R xsi:type=\"xsd:string\"></R>", typeof(string), "")]
        [InlineData("<R xsi:type=\"xsd:date\">2020-02-29</R>", typeof(java.sql.Date), "2020-02-29")]
        public void DeserializeResponseFollowsTheXsiType(string result, Type type, string text)
        {
            // deserializeResponse picks the Java type from xsi:type. unsignedShort widens to
            // Integer because 65535 does not fit a Short, and unsignedByte widens to Short because
            // 200 does not fit a Byte. A boolean gives true for 1 and false for yes, and an empty
            // string stays empty.
            object value = new XMLDeserializer().deserializeResponse(Wrap(result));
            Assert.IsType(type, value);
            Assert.Equal(text, value.ToString());
        }

        [Fact]
        public void DeserializeResponseNilAndUntypedValues()
        {
            // xsi:nil gives null, and an element with no xsi:type is a general parse fault. A
            // numeric type whose text is not a number lets NumberFormatException through instead
            // of a SOAPException.
            Assert.Null(new XMLDeserializer().deserializeResponse(Wrap("<R xsi:nil=\"true\"/>")));
            var e = Assert.Throws<SOAPException>(() => new XMLDeserializer().deserializeResponse(Wrap("<R id=\"1\">5</R>")));
            Assert.Equal("EmbeddedScripts SOAP module - General Parse fault.", e.getMessage());
            Assert.Throws<java.lang.NumberFormatException>(() => new XMLDeserializer().deserializeResponse(Wrap("<R xsi:type=\"xsd:int\">abc</R>")));
        }

        private static org.w3c.dom.Node Wrap(string result)
        {
            // Wraps the result in an ExecuteResponse element that declares the xsi and xsd
            // prefixes, so xsi:type and its xsd value resolve. The document element is the node
            // passed to deserializeResponse.
            var reader = new com.quavanex.xmlparser.xmlutils.XMLReader();
            reader.parse(new org.xml.sax.InputSource(new java.io.StringReader(
                "<STES:ExecuteResponse xmlns:STES=\"urn:x\" xmlns:xsi=\"" + SOAPConstants.NS_URI_SCHEMA_XSI + "\" xmlns:xsd=\"" + SOAPConstants.NS_URI_SCHEMA_XSD + "\">" + result + "</STES:ExecuteResponse>")));
            return reader.getDocument().getDocumentElement();
        }

        // Record lists.
        private static MutableRecordList Parts(params (string name, int qty)[] rows)
        {
            // Column 0 is name, a string, and column 1 is qty, an Integer; the conditions,
            // comparators and helpers below rely on these positions.
            var columns = new MutableColumns();
            columns.addColumn("name", java.lang.Class.FromType(typeof(string)));
            columns.addColumn("qty", java.lang.Class.FromType(typeof(java.lang.Integer)));
            var list = new MutableRecordList(columns);
            foreach (var row in rows)
            {
                // Each record is added first and then filled, name by name and qty by index.
                // Parts() with no rows gives an empty list that has the same columns.
                IMutableRecord r = list.addRecord();
                r.setValueByName("name", row.name);
                r.setValueAsInt(1, row.qty);
            }
            return list;
        }

        private static string Names(java.util.Iterator it)
        {
            // Collects column 0 of each record in iterator order, separated by spaces. The trim
            // drops the trailing space, and an empty iterator gives an empty string.
            var s = new System.Text.StringBuilder();
            while (it.hasNext()) s.Append(((IMutableRecord)it.next()).getValue(0)).Append(' ');
            return s.ToString().Trim();
        }

        /// <summary>
        /// Passes records whose qty is strictly above the minimum: with 10, bolt at 40 and washer
        /// at 12 pass, and nut at 5 does not.
        /// </summary>
        private sealed class QtyAbove : com.jalvovan.client.api.util.ICondition
        {
            private readonly int _min;
            public QtyAbove(int min) { _min = min; }
            // A record just added has no quantity yet; it is let through.
            public bool evaluate(object record) { return ((IRecord)record).getValue(1) == null || ((IRecord)record).getValueAsInt(1) > _min; }
        }

        private sealed class ByQty : java.util.Comparator
        {
            /// <summary>
            /// Orders by qty, lowest first. An empty qty counts as -1, so a record without one
            /// sorts before any record with a stored quantity.
            /// </summary>
            public int compare(object x, object y) { return Qty((IRecord)x) - Qty((IRecord)y); }
            private static int Qty(IRecord r) { return r.getValue(1) == null ? -1 : r.getValueAsInt(1); }
        }

        [Fact]
        public void ColumnsAndValuesByNameAndType()
        {
            // The record takes the columns of an empty parts list. Adding a second qty column
            // fails because column names must be unique.
            IMutableRecord record = RecordsFactory.getInstance().createMutableRecord(Parts().getColumns());
            Assert.Throws<MutableColumnsException>(() => record.getColumns().addColumn("qty", java.lang.Class.FromType(typeof(string))));
            record.setValueByName("name", "bolt");
            record.setValueAsInt(1, 40);
            Assert.Equal("bolt", record.getValueByName("name"));
            Assert.Equal(40, record.getValueAsInt(1));
            Assert.Equal(40, record.getRecord().getValueAsInt(1));
            // Reading an unknown column name gives null, but writing to one throws, and reading
            // the string name column as an int throws ClassCastException.
            Assert.Null(record.getValueByName("weight"));
            Assert.Throws<MutableRecordException>(() => record.setValueByName("weight", "1"));
            Assert.Throws<java.lang.ClassCastException>(() => record.getValueAsInt(0));
            // A column added after the record exists extends the record with an empty value at the
            // new index, here 2.
            record.getColumns().addColumn("weight", java.lang.Class.FromType(typeof(java.lang.Double)));
            Assert.Null(record.getValueByName("weight"));
            record.setValueAsDouble(2, 0.5);
            Assert.Equal(0.5, record.getValueAsDouble(2));
            // Once the columns are cleared the record has no index 0 left to write to.
            record.getColumns().clear();
            Assert.Throws<MutableRecordException>(() => record.setValue(0, "x"));
        }

        [Fact]
        public void FilteredAndSortedIteratorsAndClear()
        {
            MutableRecordList list = Parts(("bolt", 40), ("nut", 5), ("washer", 12));
            // With QtyAbove(10) only bolt and washer pass, and a null condition lets every record
            // through in insertion order. ByQty orders 5, 12, 40, which is nut washer bolt, and an
            // empty list sorts to nothing.
            Assert.Equal("bolt washer", Names(list.getFilteredIterator(new QtyAbove(10), false)));
            Assert.Equal("bolt nut washer", Names(list.getFilteredIterator(null, false)));
            Assert.Equal("nut washer bolt", Names(list.getSortedIterator(new ByQty(), false)));
            Assert.Equal("", Names(Parts().getSortedIterator(new ByQty(), false)));
            // find moves to the first match, bolt, and findNext to the next one, washer. The
            // iterator then yields only washer, so a further findNext is false.
            IRecordListIterator found = list.getFilteredIterator(null, false);
            Assert.True(found.find(new QtyAbove(10)));
            Assert.True(found.findNext());
            Assert.Equal("washer", Names(found));
            Assert.False(found.findNext());
            // clear removes every record and leaves the list empty.
            list.clear();
            Assert.Equal(0, list.size());
        }

        [Fact]
        public void SynchronizedIteratorsSeeRecordsAddedLater()
        {
            MutableRecordList list = Parts(("bolt", 40), ("nut", 5));
            // Iterators created with true follow records added later; the one created with false
            // stays fixed to the records present when it was made.
            IRecordListIterator filtered = list.getFilteredIterator(new QtyAbove(10), true);
            IRecordListIterator sorted = list.getSortedIterator(new ByQty(), true);
            IRecordListIterator unsynchronized = list.getFilteredIterator(new QtyAbove(10), false);
            IRecordListIterator everything = list.getFilteredIterator(null, true);
            IMutableRecord r = list.addRecord();
            r.setValueByName("name", "washer");
            r.setValueAsInt(1, 12);
            IMutableRecord small = list.addRecord();
            small.setValueByName("name", "pin");
            small.setValueAsInt(1, 1);
            // The unsynchronized iterator was made before washer and pin were added, so it shows
            // only bolt.
            Assert.Equal("bolt", Names(unsynchronized));
            // A record is placed when added, with the values it has then (none yet): the filter lets
            // empty records through, and the sorted view puts each before the first record that sorts
            // after an empty one (washer already had 12 when pin came).
            Assert.Equal(4, list.size());
            Assert.Equal("bolt washer pin", Names(filtered));
            Assert.Equal("pin washer nut bolt", Names(sorted));
            // The unfiltered synchronized view keeps the records in insertion order.
            Assert.Equal("bolt nut washer pin", Names(everything));
        }

        /// <summary>
        /// Stops every before-notice for records, for the list and for the columns, so each change
        /// this listener hears is vetoed.
        /// </summary>
        private sealed class Veto : RecordListChangeListener, RecordChangeListener, ColumnsChangeListener
        {
            public void beforeAdd(RecordListChangeEvent e) { e.stop(); }
            public void afterAdd(RecordListChangeEvent e) { }
            public void beforeRemove(RecordListChangeEvent e) { e.stop(); }
            public void afterRemove(RecordListChangeEvent e) { }
            public void beforeChange(RecordChangeEvent e) { e.stop(); }
            public void afterChange(RecordChangeEvent e) { }
            public void beforeAdd(ColumnsChangeEvent e) { e.stop(); }
            public void afterAdd(ColumnsChangeEvent e) { }
            public void beforeRemove(ColumnsChangeEvent e) { e.stop(); }
            public void afterRemove(ColumnsChangeEvent e) { }
        }

        [Fact]
        public void VetoedChangesLeaveTheListAsItWas()
        {
            MutableRecordList list = Parts(("bolt", 40), ("nut", 5));
            var veto = new Veto();
            IMutableRecord first = (IMutableRecord)list.getIterator(false).next();
            first.addRecordChangeListener(veto);
            // A vetoed value change throws MutableRecordException and leaves qty at 40.
            Assert.Throws<MutableRecordException>(() => first.setValueAsInt(1, 0));
            Assert.Equal(40, first.getValueAsInt(1));

            list.addRecordListChangeListener(veto);
            // Adding and clearing are both vetoed with VetoException, and the list keeps its two
            // records.
            Assert.Throws<VetoException>(() => list.addRecord());
            Assert.Throws<VetoException>(() => list.clear());
            Assert.Equal(2, list.size());

            ((MutableColumns)list.getColumns()).addColumnsChangeListener(veto);
            // Removing or adding a column is vetoed as well, and the columns keep their count and
            // order.
            Assert.Throws<VetoException>(() => list.getColumns().removeColumn(0));
            Assert.Throws<VetoException>(() => list.getColumns().addColumn("weight", java.lang.Class.FromType(typeof(string))));
            Assert.Equal(2, list.getColumns().size());
            Assert.Equal(0, list.getColumns().indexOf("name"));
        }

        [Fact]
        public void EventsHeldBackAreReplayedOnce()
        {
            MutableRecordList list = Parts(("bolt", 40));
            int added = 0;
            var counter = new Counter(() => added++);
            list.addRecordListChangeListener(counter);
            // With events off, the two additions send no notice. Turning events back on replays
            // them as one afterAdd, so added goes from 0 to 1.
            list.enableMutableRecordListEvents(false);
            list.addRecord();
            list.addRecord();
            Assert.Equal(0, added);
            list.enableMutableRecordListEvents(true);
            Assert.Equal(1, added);

            // The read-only view and group views pass the replayed notices (no record) on.
            int groupAdded = 0;
            var groupCounter = new Counter(() => groupAdded++);
            IRecordList readOnly = list.getRecordList();
            // The same counter listens on a group view of the list and on a group view of its
            // read-only view. One replayed addition reaches both, which gives 2.
            RecordListUtils.getRecordListByGroup(list, "x").addRecordListChangeListener(groupCounter);
            RecordListUtils.getRecordListByGroup(readOnly, "x").addRecordListChangeListener(groupCounter);
            list.enableMutableRecordListEvents(false);
            list.addRecord().setValue(0, "nut");
            list.enableMutableRecordListEvents(true);
            Assert.Equal(2, groupAdded);
        }

        /// <summary>
        /// Runs the action on each afterAdd and ignores every other notice.
        /// </summary>
        private sealed class Counter : RecordListChangeListener
        {
            private readonly Action _onAdd;
            public Counter(Action onAdd) { _onAdd = onAdd; }
            public void beforeAdd(RecordListChangeEvent e) { }
            public void afterAdd(RecordListChangeEvent e) { _onAdd(); }
            public void beforeRemove(RecordListChangeEvent e) { }
            public void afterRemove(RecordListChangeEvent e) { }
        }

        [Fact]
        public void GroupViewsShowOneGroupsColumns()
        {
            var columns = new MutableColumns();
            columns.addColumn("name", java.lang.Class.FromType(typeof(string)));
            // Columns named group.member form a group: dim.w and dim.h make up the single group
            // dim, and name belongs to no group.
            columns.addColumn("dim.w", java.lang.Class.FromType(typeof(java.lang.Integer)));
            columns.addColumn("dim.h", java.lang.Class.FromType(typeof(java.lang.Integer)));
            var list = new MutableRecordList(columns);
            IMutableRecord r = list.addRecord();
            r.setValueByName("name", "plate");
            r.setValueByName("dim.w", new java.lang.Integer(30));
            r.setValueByName("dim.h", new java.lang.Integer(20));
            Assert.Equal(1, RecordListUtils.getGroupCount(list));
            Assert.Equal("dim", RecordListUtils.getGroupName(list, 0));

            // The group view shows w and h without the prefix. Writing h = 25 through the view
            // changes column 2 of the source record.
            IMutableRecordList group = RecordListUtils.getRecordListByGroup(list, "dim");
            Assert.Equal(2, group.getColumns().size());
            Assert.Equal(1, group.getColumns().indexOf("h"));
            var g = (IMutableRecord)group.getIterator(false).next();
            Assert.Equal(30, g.getValueAsInt(0));
            g.setValueAsInt(1, 25);
            Assert.Equal(25, r.getValueAsInt(2));
            Assert.Equal("25", g.getValueByName("h").ToString());

            // A column added to the source later joins the group view, and its value shows through
            // at the view's index 2.
            columns.addColumn("dim.d", java.lang.Class.FromType(typeof(java.lang.Integer)));
            r.setValueByName("dim.d", new java.lang.Integer(4));
            Assert.Equal(3, group.getColumns().size());
            Assert.Equal(4, g.getValueAsInt(2));

            // A group view over the read-only view reads the same values, 25 for h and 4 for d.
            IRecordList readOnly = RecordListUtils.getRecordListByGroup(list.getRecordList(), "dim");
            Assert.Equal(3, readOnly.getColumns().size());
            var ro = (IRecord)readOnly.getIterator(false).next();
            Assert.Equal(25, ro.getValueAsInt(1));
            Assert.Equal(4, ro.getValueAsInt(2));
            // A cloned iterator of a group view still gives the group's records.
            Assert.Equal(25, ((IRecord)readOnly.getIterator(false).cloneIterator().next()).getValueAsInt(1));
            // So does a copy of the view.
            Assert.Equal(30, ((IRecord)((IRecordList)readOnly.MemberwiseClone()).getIterator(false).next()).getValueAsInt(0));
            // A column added to the source after the view's columns were read joins them.
            columns.addColumn("dim.e", java.lang.Class.FromType(typeof(java.lang.Integer)));
            Assert.Equal(4, readOnly.getColumns().size());

            // A value notice names the column by its place in the group, not in the source.
            var roSeen = new ValueIndices();
            var seen = new ValueIndices();
            readOnly.addRecordListValueChangeListener(roSeen);
            group.addRecordListValueChangeListener(seen);
            // dim.h sits at index 2 in the source and at index 1 in the group, and both group
            // views report only index 1.
            r.setValueByName("dim.h", new java.lang.Integer(21));
            Assert.Equal(new[] { 1 }, roSeen.Seen);
            Assert.Equal(new[] { 1 }, seen.Seen);
        }

        [Fact]
        public void GroupViewCopyRenamesOnlyItsOwnColumns()
        {
            var columns = new MutableColumns();
            columns.addColumn("name", java.lang.Class.FromType(typeof(string)));
            columns.addColumn("dim.dimw", java.lang.Class.FromType(typeof(java.lang.Integer)));
            var list = new MutableRecordList(columns);
            list.addRecord().setValueAsInt(1, 30);
            IMutableRecordList group = RecordListUtils.getRecordListByGroup(list, "dim");
            // The copy is checked by its own column name and value, while the original view must
            // still find its column as dimw, so copying leaves the view it came from unchanged.
            var copy = (IMutableRecordList)group.MemberwiseClone();
            Assert.Equal(0, copy.getColumns().indexOf("w"));
            Assert.Equal(0, group.getColumns().indexOf("dimw"));
            Assert.Equal(30, ((IMutableRecord)copy.getIterator(false).next()).getValueAsInt(0));
        }

        private sealed class ValueIndices : RecordListValueChangeListener
        {
            /// <summary>
            /// A sorted set merges the before and after notices of one change into a single index.
            /// </summary>
            public readonly System.Collections.Generic.SortedSet<int> Seen = new System.Collections.Generic.SortedSet<int>();
            public void beforeChange(RecordListValueChangeEvent e) { Seen.Add(e.getIndex()); }
            public void afterChange(RecordListValueChangeEvent e) { Seen.Add(e.getIndex()); }
        }

        [Fact]
        public void CloneCopiesColumnsAndValues()
        {
            MutableRecordList list = Parts(("bolt", 40), ("nut", 5));
            // compareTo gives 0 for lists whose columns and values are equal.
            var copy = (IMutableRecordList)list.MemberwiseClone();
            Assert.Equal(0, list.compareTo(copy));
            ((IMutableRecord)copy.getIterator(false).next()).setValueAsInt(1, 1);
            copy.getColumns().addColumn("weight", java.lang.Class.FromType(typeof(string)));
            // Changing a value and adding a column in the copy leaves the original with qty 40 and
            // two columns, so the copy owns its columns and records; afterwards the lists no
            // longer compare equal.
            Assert.Equal(40, ((IMutableRecord)list.getIterator(false).next()).getValueAsInt(1));
            Assert.Equal(2, list.getColumns().size());
            Assert.NotEqual(0, list.compareTo(copy));
        }

        [Theory]
        [InlineData(int.MinValue, true)]
        [InlineData(0, false)]
        public void NullMarkers(int value, bool isNull)
        {
            // int.MinValue boxed as an Integer is treated as the null marker and 0 is not. The
            // date from getNullDate tests as null, and the epoch date does not.
            Assert.Equal(isNull, com.jalvovan.client.api.util.Utils.isNull(new java.lang.Integer(value)));
            Assert.True(com.jalvovan.client.api.util.Utils.isNull(com.jalvovan.client.api.util.Utils.getNullDate()));
            Assert.False(com.jalvovan.client.api.util.Utils.isNull(new java.util.Date(0)));
        }
    }
}

// Example of part 013: `dotnet run --project examples/Part013Example [engineURL] [a] [b]`.
// With no engine URL it starts the engine stand-in (stubs/scriptengine) on 127.0.0.1 itself.
// It opens a context, runs scripts with parameters, prints the typed results, shows a script error
// as a SOAPException, releases the context; then builds a record list, sorts and filters it, and
// shows a listener vetoing a change.
using System;
using com.jalvovan.client.api.embeddedscripts;
using com.jalvovan.client.api.embeddedscripts.soap;
using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;

namespace Part013Example
{
    public static class Example
    {
        public static int Main(string[] args)
        {
            scriptengine.EmbeddedScriptsServer engine = null;
            string url = args.Length > 0 ? args[0] : null;
            // "-" as the first argument also starts the local engine, so a and b can be given
            // without a URL.
            if (url == null || url == "-")
            {
                engine = new scriptengine.EmbeddedScriptsServer(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "part013-example-uploads"));
                engine.Start();
                url = engine.BaseUrl;
            }
            // The defaults are a = 6 and b = 7; a value that is not an integer makes int.Parse
            // throw before anything runs.
            int a = args.Length > 1 ? int.Parse(args[1]) : 6;
            int b = args.Length > 2 ? int.Parse(args[2]) : 7;
            try
            {
                Scripts(url, a, b);
                RecordLists();
            }
            finally
            {
                // The local engine is disposed even when a step throws. With a given URL, engine
                // stays null and nothing is stopped.
                engine?.Dispose();
            }
            return 0;
        }

        private static void Scripts(string url, int a, int b)
        {
            var login = new JalvoVanConnectionString();
            login.setUserName("demo");
            login.setUserPassword("demo");
            login.setDatabaseName("Parts");
            var session = new ConnectionModel(url);
            Console.WriteLine("context: " + session.createContext(login.ToString()));
            // The scripts see these two parameters by name as a and b.
            var p = new[] { new Parameter("a", new java.lang.Integer(a)), new Parameter("b", new java.lang.Integer(b)) };
            Show("a * b", session.execute("JAVASCRIPT", "a * b", p));
            Show("a / b", session.execute("JAVASCRIPT", "a / b", p));
            Show("a > b", session.execute("JAVASCRIPT", "a > b", p));
            Show("text", session.execute("JAVASCRIPT", "Context.UserName + ' on ' + Context.DatabaseName + ': ' + a + '+' + b + '=' + (a + b)", p));
            // Date months count from zero, hence b - 1: the defaults give 13 July 2006, UTC.
            Show("date", session.execute("JAVASCRIPT", "new Date(Date.UTC(2000 + a, b - 1, a + b))", p));
            // The list holds a records; with a = 6, n runs from 1 to 6 and square from 1 to 36.
            Show("list", session.execute("JAVASCRIPT",
                "var l = Context.CreateObject('SmRecList.SmRecordList'); l.AddColumn('n', 'int'); l.AddColumn('square', 'int');" +
                "for (var i = 1; i <= a; i++) { var r = l.AddRecord(); l.SetValue('n', r, i); l.SetValue('square', r, i * i); } Context.Result = l;", p));
            try
            {
                // Calling an undefined function fails the script, and the failure is expected as a
                // SOAPException whose fault holds the code and description.
                session.execute("JAVASCRIPT", "undefinedFunction(a)", p);
            }
            catch (SOAPException e)
            {
                Console.WriteLine("script error: " + e.getFault().getCode() + " - " + e.getFault().getDescription());
            }
            session.releaseContext();
            Console.WriteLine("context released");
        }

        private static void Show(string what, object value)
        {
            if (value is IMutableRecordList list)
            {
                Console.WriteLine(what + " (record list, " + list.size() + " records):");
                var it = list.getIterator(false);
                while (it.hasNext())
                {
                    var r = (IMutableRecord)it.next();
                    Console.WriteLine("  n=" + r.getValueByName("n") + " square=" + r.getValueByName("square"));
                }
                return;
            }
            // The runtime type is printed beside the value so each line shows how the result came
            // back typed.
            Console.WriteLine(what + " = " + value + " (" + (value == null ? "null" : value.GetType().FullName) + ")");
        }

        private sealed class Above : com.jalvovan.client.api.util.ICondition
        {
            private readonly int _min;
            public Above(int min) { _min = min; }
            /// <summary>
            /// Column 1 is qty, the second column added in RecordLists.
            /// </summary>
            public bool evaluate(object record) { return ((IRecord)record).getValueAsInt(1) > _min; }
        }

        private sealed class ByQuantity : java.util.Comparator
        {
            /// <summary>
            /// This sorts ascending by qty. With 40, 5, 12 and 25 it gives nut, washer, screw,
            /// bolt.
            /// </summary>
            public int compare(object x, object y) { return ((IRecord)x).getValueAsInt(1) - ((IRecord)y).getValueAsInt(1); }
        }

        private sealed class LockQuantity : RecordChangeListener
        {
            public void beforeChange(RecordChangeEvent e)
            {
                // Vetoes any change of a quantity (column 1) while the list is locked.
                if (e.getIndex() == 1) e.stop();
            }
            public void afterChange(RecordChangeEvent e) { }
        }

        private static void RecordLists()
        {
            var columns = new MutableColumns();
            columns.addColumn("name", java.lang.Class.FromType(typeof(string)));
            columns.addColumn("qty", java.lang.Class.FromType(typeof(java.lang.Integer)));
            var list = new MutableRecordList(columns);
            string[] names = { "bolt", "nut", "washer", "screw" };
            int[] qty = { 40, 5, 12, 25 };
            for (int i = 0; i < names.Length; i++)
            {
                IMutableRecord r = list.addRecord();
                r.setValueByName("name", names[i]);
                // qty is set by index 1 and name by name; both address the columns in the order
                // they were added.
                r.setValueAsInt(1, qty[i]);
            }
            Console.Write("sorted by qty:");
            var sorted = list.getSortedIterator(new ByQuantity(), false);
            while (sorted.hasNext()) Console.Write(" " + ((IMutableRecord)sorted.next()).getValue(0));
            Console.WriteLine();
            Console.Write("qty > 10:");
            // Only nut's 5 is not above 10, so bolt, washer and screw pass.
            var filtered = list.getFilteredIterator(new Above(10), false);
            while (filtered.hasNext()) Console.Write(" " + ((IMutableRecord)filtered.next()).getValue(0));
            Console.WriteLine();

            // The listener is added to this one record only; the other records can still change
            // freely.
            IMutableRecord first = (IMutableRecord)list.getIterator(false).next();
            first.addRecordChangeListener(new LockQuantity());
            try
            {
                // LockQuantity stops any change to column 1, so this is expected to end in
                // MutableRecordException, with the record keeping its quantity.
                first.setValueAsInt(1, 0);
            }
            catch (MutableRecordException e)
            {
                Console.WriteLine("vetoed: " + e.getMessage() + "; qty of " + first.getValue(0) + " is still " + first.getValue(1));
            }
        }
    }
}

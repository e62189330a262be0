// Example caller of the process engine: runs the sample process Greeting with a name, answers the form it
// stops at from the command line, and prints the outputs.
//   dotnet run --project examples/BPExample -- <name> <yes|no> [-DBPTrace=true]
using System;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace bpexample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string[] values = new string[2];
            int n = 0;
            foreach (string a in args)
            {
                // A "-Dkey=value" argument sets a Java system property, split at the first '=' so
                // the value may hold more '='. Other arguments fill the name, then the answer; any
                // later ones are ignored.
                if (a.StartsWith("-D") && a.Contains('='))
                    java.lang.System.setProperty(a.Substring(2, a.IndexOf('=') - 2), a.Substring(a.IndexOf('=') + 1));
                else if (n < 2)
                    values[n++] = a;
            }
            if (n < 2)
            {
                Console.Error.WriteLine("usage: BPExample <name> <yes|no> [-DBPTrace=true]");
                return 2;
            }

            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            BOuid pid = context.initProcess(new StringBOuid(null, "Greeting"), null);
            java.util.Hashtable inputs = new java.util.Hashtable();
            inputs.put("name", values[0]);
            BOResult result = context.run(pid, inputs);
            // A run that stops at a form returns NO_ERROR with the form as its outputs. The loop
            // keeps resuming until the status changes. Only forms whose uid starts with "AskForm/"
            // get the answer; any other form is resumed with empty inputs.
            while (result.getStatus() == BOResult.NO_ERROR && result.getOutputs() is DefaultBOForm form)
            {
                Console.WriteLine("== form " + form.getBOuid().getAsString());
                Console.WriteLine(Show(form));
                inputs = new java.util.Hashtable();
                if (form.getBOuid().getAsString().StartsWith("AskForm/"))
                    inputs.put("answer", values[1]);
                result = context.run(pid, inputs);
            }
            // Any status but FINISH, error or not, prints the result's XML description and exits
            // with 1.
            if (result.getStatus() != BOResult.FINISH)
            {
                Console.Error.WriteLine(result.getXMLDescription());
                return 1;
            }
            // A key missing from the outputs gives null from the Hashtable, which prints as
            // nothing after the '='.
            java.util.Hashtable outputs = ((DefaultBOProcessV11)result.getOutputs()).getOutputValues();
            foreach (string key in new[] { "greeting", "answer", "verdict" })
                Console.WriteLine(key + "=" + outputs.get(key));
            return 0;
        }

        /// <summary>An HTML form as its page; an XSL form as its XML, through its stylesheet.</summary>
        private static string Show(DefaultBOForm form)
        {
            // Every form type but 2 is printed as its representation unchanged.
            if (form.getType() != 2)
                return form.getRepresentation();
            // The stylesheet is read through the engine's stream access, under the name the form
            // gives as its XSL renderer.
            java.io.InputStream xsl = ProcessManager.getProcessManager().getBOInputStreamAccess().getInputStream(new StringBOuid(null, form.getXSLRenderer()));
            System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
            using (System.Xml.XmlReader r = System.Xml.XmlReader.Create(xsl.ToStream()))
                transform.Load(r);
            System.IO.StringWriter text = new System.IO.StringWriter();
            using (System.Xml.XmlReader doc = System.Xml.XmlReader.Create(new System.IO.StringReader(form.getRepresentation())))
                transform.Transform(doc, null, text);
            return text.ToString();
        }
    }
}

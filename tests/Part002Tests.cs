/*
 * Exercises the process engine through its user context, on the sample Greeting process and on
 * definitions written while the tests run. A temporary folder is added to java.class.path once.
 * Task writes definition XML into that folder under the uid the engine looks up, and Process11
 * builds 1.1-grammar process text to put there. Start creates a process and feeds its first
 * inputs; later calls to run, back or abortProcess use the id it returns, and FormUid checks that
 * a run stopped at a form. The last tests parse expressions directly and write a method
 * descriptor, and Part002Operations supplies the operation that one definition calls by name.
 */
using System;
using System.Diagnostics;
using System.IO;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;
using Xunit;

namespace BackEndTests
{
    /// <summary>The process engine (part 002) through ProcessManager, its context and engine, on the sample
    /// process of examples/BPExample and on definitions written to a temporary class-path folder.</summary>
    public class Part002Tests
    {
        /// <summary>
        /// A static initializer runs once before the field is first used, so every test in this
        /// class writes into the same folder. The tests keep apart by using distinct uids such as
        /// T2 to T9, and a theory that writes the same uid twice writes the same text each time.
        /// </summary>
        private static readonly string ClassPath = CreateClassPath();

        /// <summary>A class-path folder for the test definitions, added to java.class.path once.</summary>
        private static string CreateClassPath()
        {
            // A fresh GUID in the folder name keeps repeated or parallel runs from reading each
            // other's definition files.
            string dir = Path.Combine(Path.GetTempPath(), "part002-" + Guid.NewGuid().ToString("N"));
            // The nested path is the package folder that Task writes every definition into, so a
            // class-path lookup of a uid finds the file written for it.
            Directory.CreateDirectory(Path.Combine(dir, "com/quavanex/defaultkit/BOEngineImpl/Tasks"));
            // Appending keeps every entry the class path already had, so earlier locations are
            // still searched after the new folder is added.
            java.lang.System.setProperty("java.class.path", java.lang.System.getProperty("java.class.path") + Path.PathSeparator + dir);
            // The folder is removed only when the process exits, because any test may read
            // definitions from it until then; the recursive delete also removes the files written
            // into it.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(dir, true);
            return dir;
        }

        private static void Task(string uid, string xml)
        {
            // Writes or overwrites uid.xml, which the engine loads when a process, step or
            // initProcess names that uid.
            File.WriteAllText(Path.Combine(ClassPath, "com/quavanex/defaultkit/BOEngineImpl/Tasks", uid + ".xml"), xml);
        }

        private static string Process11(string alias, string outputs, string script)
        {
            // Builds a minimal 1.1-grammar process: outputs holds argument elements naming the
            // context values that a finished run returns, and script is pasted verbatim as the
            // BPScript body, so callers pass well-formed XML and escape attribute text themselves.
            return "<BPModeler versionGrammar=\"1.1\"><BOProcess alias=\"" + alias + "\"><Outputs>" + outputs + "</Outputs><Implemented><BPScript>"
                + script + "</BPScript></Implemented></BOProcess></BPModeler>";
        }

        private static java.util.Hashtable Inputs(params string[] keyValues)
        {
            java.util.Hashtable h = new java.util.Hashtable();
            // Reads the arguments as key, value pairs: Inputs("name", "Ada") maps name to Ada. An
            // odd count throws on keyValues[i + 1], and java.util.Hashtable rejects null keys and
            // values, so every argument must be a non-null string.
            for (int i = 0; i < keyValues.Length; i += 2) h.put(keyValues[i], keyValues[i + 1]);
            return h;
        }

        private static BOResult Start(BOProcessContext context, string uid, java.util.Hashtable inputs, out com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid pid)
        {
            // initProcess creates the process from its definition and returns the id that every
            // later run, back, abort or register lookup needs; run then feeds the first inputs and
            // returns the first point where the process stops.
            pid = context.initProcess(new StringBOuid(null, uid), null);
            return context.run(pid, inputs);
        }

        private static string FormUid(BOResult result)
        {
            // Checking for NO_ERROR first turns an error or finished result into a clear assertion
            // failure instead of an invalid cast on the next line.
            Assert.Equal(BOResult.NO_ERROR, result.getStatus());
            // The uid is the form's uid, a slash and a counter: the first showing of ConfirmForm
            // is ConfirmForm/1, and showing it again after back gives ConfirmForm/2.
            return ((DefaultBOForm)result.getOutputs()).getBOuid().getAsString();
        }

        [Theory]
        [InlineData("yes", "accepted")]
        [InlineData("no", "declined")]
        public void SampleRunsToItsEndAndTheConditionTakesTheBranchTheAnswerSays(string answer, string verdict)
        {
            // The run takes three steps. The start shows AskForm with the greeting built from
            // name, the answer leads to ConfirmForm, and an empty run finishes with three outputs;
            // yes gives accepted and no gives declined.
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            BOResult result = Start(context, "Greeting", Inputs("name", "Ada"), out var pid);
            Assert.Equal("AskForm/1", FormUid(result));
            DefaultBOForm ask = (DefaultBOForm)result.getOutputs();
            Assert.Equal(2, ask.getType());
            Assert.Contains("<BOValue value=\"Hello, Ada\"/>", ask.getRepresentation());

            result = context.run(pid, Inputs("answer", answer));
            Assert.Equal("ConfirmForm/1", FormUid(result));
            Assert.Contains("Press Next to finish.", ((DefaultBOForm)result.getOutputs()).getRepresentation());
            // ConfirmForm is the last form but not the last step, because the run after it still
            // has to evaluate and finish the process.
            Assert.False(context.isLastProcessStep(pid));

            result = context.run(pid, Inputs());
            Assert.Equal(BOResult.FINISH, result.getStatus());
            // On FINISH the outputs are the process object rather than a form, and its output
            // values are the context entries named in the definition's outputs.
            java.util.Hashtable outputs = ((DefaultBOProcessV11)result.getOutputs()).getOutputValues();
            Assert.Equal("Hello, Ada", outputs.get("greeting"));
            Assert.Equal(answer, outputs.get("answer"));
            Assert.Equal(verdict, outputs.get("verdict"));
        }

        [Fact]
        public void ExampleCommandRunsTheSampleFromItsCommandLine()
        {
            // Standard output is read to its end before WaitForExit, so the child cannot block on
            // a full pipe while the test waits for it to exit.
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BPExample.dll"));
            info.ArgumentList.Add("Alice");
            info.ArgumentList.Add("yes");
            using Process p = Process.Start(info);
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            Assert.Contains("Greeting: Hello, Alice", output);
            // Carriage returns are stripped so that the expected newline-separated lines match
            // whichever line ending the child writes.
            Assert.Contains("greeting=Hello, Alice\nanswer=yes\nverdict=accepted", output.Replace("\r", ""));
        }

        [Fact]
        public void FormValuesAreWrittenAsXmlText()
        {
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            // The name holds an ampersand and angle brackets. LoadXml throws unless the form
            // escaped them, and the attribute read back must equal the original text once it is
            // unescaped.
            BOResult result = Start(context, "Greeting", Inputs("name", "Ada & <Bo>"), out var pid);
            System.Xml.XmlDocument form = new System.Xml.XmlDocument();
            form.LoadXml(((DefaultBOForm)result.getOutputs()).getRepresentation());
            Assert.Equal("Hello, Ada & <Bo>", form.SelectSingleNode("//BOValue/@value").Value);
        }

        [Fact]
        public void BackReturnsToThePreviousFormAndTheRunGoesOnFromThere()
        {
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            Start(context, "Greeting", Inputs("name", "Bo"), out var pid);
            // Back is not offered at the first form, because no earlier form exists to return to;
            // it becomes available once a second form has been shown.
            Assert.False(context.isBackSupported(pid));
            Assert.Equal("ConfirmForm/1", FormUid(context.run(pid, Inputs("answer", "yes"))));
            Assert.True(context.isBackSupported(pid));

            // Back shows AskForm again with the same greeting, so values computed before the first
            // form survive the step back.
            BOResult back = context.back(pid);
            Assert.Equal("AskForm/1", FormUid(back));
            Assert.Contains("<BOValue value=\"Hello, Bo\"/>", ((DefaultBOForm)back.getOutputs()).getRepresentation());

            // Running on from the restored form takes the other branch. The counter in the form
            // uid becomes 2 because ConfirmForm is shown a second time.
            Assert.Equal("ConfirmForm/2", FormUid(context.run(pid, Inputs("answer", "no"))));
            BOResult end = context.run(pid, Inputs());
            Assert.Equal("declined", ((DefaultBOProcessV11)end.getOutputs()).getOutputValues().get("verdict"));
        }

        [Fact]
        public void AbortReleasesTheProcessAndItsContext()
        {
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            Start(context, "Greeting", Inputs("name", "Cy"), out var pid);
            // The register finds a process by both its own id and the id of the context that owns
            // it.
            BOProcess process = ProcessRegister.getProcessRegister().getProcess(pid, context.getBOuid());
            // The execution context is kept in a local so that its state can still be checked
            // after abort drops the process.
            DefaultBOUserExeContext exe = (DefaultBOUserExeContext)process.getUserExeContext();
            Assert.Equal("Hello, Cy", exe.getValue("greeting"));

            context.abortProcess(pid);

            // After abort the register no longer holds the process and its context values and
            // instance counters are empty. The unknown id reports as being at its last step, and a
            // further run fails as if the definition had never been loaded, with the process id in
            // the message.
            Assert.Null(ProcessRegister.getProcessRegister().getProcess(pid, context.getBOuid()));
            Assert.Null(exe.getValue("greeting"));
            Assert.Equal(0, exe._instanceNumber.size());
            Assert.True(context.isLastProcessStep(pid));
            BOException e = Assert.Throws<BOException>(() => context.run(pid, Inputs()));
            Assert.Equal("Prototype " + pid.getAsString() + " not found", e.getMessage());
        }

        [Fact]
        public void OpeningAnotherContextKeepsTheProcessesOfTheFirst()
        {
            BOProcessContext first = ProcessManager.getProcessManager().getProcessUserContext();
            Start(first, "Greeting", Inputs("name", "Di"), out var pid);
            // Each call to getProcessUserContext hands out a context with its own id, and making a
            // second one leaves the first context's running process able to go on.
            BOProcessContext second = ProcessManager.getProcessManager().getProcessUserContext();
            Assert.NotEqual(first.getBOuid().getAsString(), second.getBOuid().getAsString());
            Assert.Equal("ConfirmForm/1", FormUid(first.run(pid, Inputs("answer", "yes"))));
        }

        [Fact]
        public void FactoryClassesAreLoadedByNameAndABadNameIsTheManagersError()
        {
            // A manager built directly uses the default factory as its object source. A renderer
            // class name that cannot be loaded only fails when stream access is asked for, and
            // then throws a BOException with a fixed message.
            ProcessManager manager = ProcessManager.instantiateManager();
            Assert.IsType<DefaultProcessObjectFactory>(manager.getProcessObjectSource());
            manager.setInputStreamRenderer("com.quavanex.defaultkit.BOEngineImpl.NoSuchRenderer");
            BOException e = Assert.Throws<BOException>(() => manager.getBOInputStreamAccess());
            Assert.Equal("InputStream object is null", e.getMessage());
        }

        [Fact]
        public void MissingDefinitionOrMandatoryInputIsTheEnginesError()
        {
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            // An unknown uid fails at initProcess already, before any run.
            BOException missing = Assert.Throws<BOException>(() => context.initProcess(new StringBOuid(null, "NoSuchProcess"), null));
            Assert.Equal("Prototype NoSuchProcess not found", missing.getMessage());

            var pid = context.initProcess(new StringBOuid(null, "Greeting"), null);
            // A mandatory input missing from the first run makes run throw instead of returning an
            // ERROR result; the message begins with the parameter name and may go on after it.
            BOException input = Assert.Throws<BOException>(() => context.run(pid, Inputs("other", "x")));
            Assert.StartsWith("Missing parameter (name)", input.getMessage());
        }

        [Fact]
        public void MethodErrorCodeOrMissingClassEndsTheProcessInError()
        {
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            // An empty name makes the sample's method report an error code. The process then ends
            // in ERROR, and its XML description holds the code and the method's message.
            BOResult empty = Start(context, "Greeting", Inputs("name", ""), out _);
            Assert.Equal(BOResult.ERROR, empty.getStatus());
            Assert.Equal("<Error code=\"2\">\n<Message value=\"name is empty\"/>\n</Error>\n", empty.getXMLDescription());

            // A method whose implementing class cannot be loaded ends the process in ERROR, the
            // description names the package-qualified class, and the failed process is removed
            // from the register.
            Task("T4Missing", "<BPModeler versionGrammar=\"1.1\"><BOMethod alias=\"T4Missing\"><Implemented><Java11Implementation>"
                + "<package value=\"bpexample\"/><class value=\"NoSuchImpl\"/></Java11Implementation></Implemented></BOMethod></BPModeler>");
            Task("T4", Process11("T4", "", "<BOProcessStep ObjectUID=\"T4Missing\" ObjectName=\"Missing\" ObjectType=\"BOMethod\"/>"));
            BOResult missing = Start(context, "T4", Inputs(), out var pid);
            Assert.Equal(BOResult.ERROR, missing.getStatus());
            Assert.Contains("bpexample.NoSuchImpl", missing.getXMLDescription());
            Assert.Null(ProcessRegister.getProcessRegister().getProcess(pid, context.getBOuid()));

            // A step naming a form that has no definition file ends in ERROR, and the description
            // names the missing object's kind and uid.
            Task("T7", Process11("T7", "", "<BOProcessStep ObjectUID=\"T7Nothing\" ObjectName=\"Nothing\" ObjectType=\"BOForm\"/>"));
            BOResult noStep = Start(context, "T7", Inputs(), out _);
            Assert.Equal(BOResult.ERROR, noStep.getStatus());
            Assert.Contains("BOForm T7Nothing not found", noStep.getXMLDescription());
        }

        [Fact]
        public void MethodExceptionStartsTheObjectItsExceptionsName()
        {
            // The same missing class as in T4Missing, but here the exceptions section maps
            // ClassNotFoundException with error code 1 to a Start action. The engine therefore
            // shows T3ErrForm, as the T3ErrForm/1 uid confirms, instead of ending in error.
            Task("T3Missing", "<BPModeler versionGrammar=\"1.1\"><BOMethod alias=\"T3Missing\"><Implemented><Java11Implementation>"
                + "<package value=\"bpexample\"/><class value=\"NoSuchImpl\"/></Java11Implementation></Implemented>"
                + "<Exceptions><exception uid=\"ClassNotFoundException\"><errorcode code=\"1\">"
                + "<action value=\"Start\" ObjectUID=\"T3ErrForm\" ObjectName=\"Error\" ObjectType=\"BOForm\"/></errorcode></exception></Exceptions>"
                + "</BOMethod></BPModeler>");
            Task("T3ErrForm", "<BOForm><Renderer rendererType=\"XSL\" rendererFile=\"Error.xsl\"><message uid=\"m\"/></Renderer></BOForm>");
            Task("T3", Process11("T3", "", "<BOProcessStep ObjectUID=\"T3Missing\" ObjectName=\"Missing\" ObjectType=\"BOMethod\"/>"));
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            Assert.Equal("T3ErrForm/1", FormUid(Start(context, "T3", Inputs(), out _)));
        }

        [Fact]
        public void SubProcessRunsOnTheStackAndSharesTheContext()
        {
            // The child only writes child into the context and the parent has no mapping for that
            // step, yet the parent's SetOutContext still finds the value. This shows that parent
            // and child work on one shared context.
            Task("T2Child", Process11("T2Child", "", "<BOContext><SetInContext IdinContext=\"child\" value=\"done\"/></BOContext>"));
            Task("T2", Process11("T2", "<argument uid=\"child\"/>", "<BOProcessStep ObjectUID=\"T2Child\" ObjectName=\"Child\" ObjectType=\"BOProcess\"/>"
                + "<BOContext><SetOutContext IdinContext=\"child\" IdinComponent=\"child\"/></BOContext>"));
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            BOResult result = Start(context, "T2", Inputs(), out _);
            Assert.Equal(BOResult.FINISH, result.getStatus());
            Assert.Equal("done", ((DefaultBOProcessV11)result.getOutputs()).getOutputValues().get("child"));
        }

        [Theory]
        [InlineData("Ann", "ANN", BOResult.FINISH)]
        [InlineData("", null, BOResult.ERROR)]
        public void WebServiceOperationGivesTheMethodsOutputOrItsError(string name, string upper, int status)
        {
            // The method is a generic web-service call to operation upper of Part002Operations in
            // this assembly. name is mapped into the method, and upper is mapped back into the
            // process context and from there to the outputs.
            Task("T8Upper", "<BPModeler versionGrammar=\"1.1\"><BOMethod alias=\"T8Upper\"><Inputs><argument uid=\"name\"/></Inputs>"
                + "<Outputs><argument uid=\"upper\"/></Outputs><Implemented><PPRGenericWSImplementation><package value=\"BackEndTests\"/>"
                + "<class value=\"Part002Operations\"/><operation value=\"upper\"/></PPRGenericWSImplementation></Implemented></BOMethod></BPModeler>");
            Task("T8", Process11("T8", "<argument uid=\"upper\"/>", "<BOProcessStep ObjectUID=\"T8Upper\" ObjectName=\"Upper\" ObjectType=\"BOMethod\">"
                + "<inelementmap IdinComponent=\"name\" IdinContext=\"name\"/><outelementmap IdinComponent=\"upper\" IdinContext=\"upper\"/></BOProcessStep>"
                + "<BOContext><SetOutContext IdinContext=\"upper\" IdinComponent=\"upper\"/></BOContext>"));
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            BOResult result = Start(context, "T8", Inputs("name", name), out _);
            Assert.Equal(status, result.getStatus());
            // Ann finishes with ANN. An empty name makes the operation throw, and the exception's
            // message ends up in the error description.
            if (upper != null)
                Assert.Equal(upper, ((DefaultBOProcessV11)result.getOutputs()).getOutputValues().get("upper"));
            else
                Assert.Contains("empty name", result.getXMLDescription());
        }

        [Theory]
        [InlineData("T5a", "BO.var.input.x = 'yes'", "Unexpected symbol on input.")]
        [InlineData("T5b", "BO.var.input.x = 3", "Illegal operator in expression!")]
        public void BadConditionEndsTheProcessInError(string uid, string condition, string message)
        {
            // Apostrophes are written as the &apos; entity, which the XML parser turns back into a
            // quote before the engine reads the condition.
            Task(uid, Process11(uid, "", "<BOProcessIF value=\"" + condition.Replace("'", "&apos;") + "\"><Sequence/></BOProcessIF>"));
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            // x is abc in both cases. The tokenizer rejects a quoted literal, and the evaluator
            // refuses to compare the string value with a number; either way the process ends in
            // ERROR with the message in its description.
            BOResult result = Start(context, uid, Inputs("x", "abc"), out _);
            Assert.Equal(BOResult.ERROR, result.getStatus());
            Assert.Contains(message, result.getXMLDescription());
        }

        [Fact]
        public void OlderGrammarRunsItsStepsToTheEnd()
        {
            // The older grammar has no version attribute and wraps a named BOProcess whose steps
            // run in order. The form's inelementmap takes greeting from the step instance named by
            // linkstep as uid/instance, here the first run of T6Greet.
            Task("T6", "<BOProcess><BOProcess name=\"T6\">"
                + "<BOProcessStep ObjectUID=\"T6Greet\" ObjectName=\"Greet\" ObjectType=\"BOMethod\"/>"
                + "<BOProcessStep ObjectUID=\"T6Form\" ObjectName=\"Show\" ObjectType=\"BOForm\">"
                + "<inelementmap linkstep=\"T6Greet/1\" uidelem=\"greeting\" uidstep=\"greeting\"/><outelementmap uidelem=\"greeting\" alias=\"Greeting\"/></BOProcessStep>"
                + "</BOProcess></BOProcess>");
            // The older method format puts inputs, outputs and the implementing class inside a
            // Method element; it reads name and writes greeting.
            Task("T6Greet", "<BOMethod><Method><Inputs><argument uid=\"name\"/></Inputs><Outputs><argument uid=\"greeting\"/></Outputs>"
                + "<Implemented><Java11Implementation><package value=\"bpexample\"/><class value=\"GreetingMethod\"/></Java11Implementation></Implemented>"
                + "</Method></BOMethod>");
            Task("T6Form", "<BOForm><Renderer rendererType=\"XSL\" rendererFile=\"T6.xsl\"><message value=\"Hi\"/><attribute uid=\"greeting\" name=\"greeting\"/></Renderer></BOForm>");
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            BOResult form = Start(context, "T6", Inputs("name", "Eve"), out var pid);
            Assert.Equal("T6Form/1", FormUid(form));
            Assert.Contains("<BOValue value=\"Hello, Eve\"/>", ((DefaultBOForm)form.getOutputs()).getRepresentation());
            // The form is the final step and this grammar offers no back, so the next empty run
            // finishes the process.
            Assert.True(context.isLastProcessStep(pid));
            Assert.False(context.isBackSupported(pid));
            Assert.Equal(BOResult.FINISH, context.run(pid, Inputs()).getStatus());
        }

        [Fact]
        public void SubProcessThatGivesNoResultEndsInError()
        {
            // T9Child shows T9Form and then has a step whose inelementmap carries only a value.
            // The run after the first form ends the whole parent process in ERROR with the text
            // gave no result.
            Task("T9Form", "<BOForm><Renderer rendererType=\"XSL\" rendererFile=\"T9.xsl\"><message value=\"Hi\"/></Renderer></BOForm>");
            Task("T9Child", "<BOProcess><BOProcess name=\"T9Child\"><BOProcessStep ObjectUID=\"T9Form\" ObjectName=\"Show\" ObjectType=\"BOForm\"/>"
                + "<BOProcessStep ObjectUID=\"T9Form\" ObjectName=\"Again\" ObjectType=\"BOForm\"><inelementmap value=\"x\"/></BOProcessStep></BOProcess></BOProcess>");
            Task("T9", "<BOProcess><BOProcess name=\"T9\"><BOProcessStep ObjectUID=\"T9Child\" ObjectName=\"Child\" ObjectType=\"BOProcess\"/></BOProcess></BOProcess>");
            BOProcessContext context = ProcessManager.getProcessManager().getProcessUserContext();
            Assert.Equal("T9Form/1", FormUid(Start(context, "T9", Inputs(), out var pid)));
            BOResult failed = context.run(pid, Inputs());
            Assert.Equal(BOResult.ERROR, failed.getStatus());
            Assert.Contains("gave no result", failed.getXMLDescription());

            // A child that starts with such a step fails at once, so T9b ends in ERROR on its very
            // first run.
            Task("T9Bad", "<BOProcess><BOProcess name=\"T9Bad\"><BOProcessStep ObjectUID=\"T9Form\" ObjectName=\"Again\" ObjectType=\"BOForm\"><inelementmap value=\"x\"/></BOProcessStep></BOProcess></BOProcess>");
            Task("T9b", "<BOProcess><BOProcess name=\"T9b\"><BOProcessStep ObjectUID=\"T9Bad\" ObjectName=\"Child\" ObjectType=\"BOProcess\"/></BOProcess></BOProcess>");
            Assert.Equal(BOResult.ERROR, Start(context, "T9b", Inputs(), out _).getStatus());

            // A 1.1-grammar parent around the same child ends in ERROR in the same way, on the run
            // after the first form.
            Task("T9P", Process11("T9P", "", "<BOProcessStep ObjectUID=\"T9Child\" ObjectName=\"Child\" ObjectType=\"BOProcess\"/>"));
            Assert.Equal("T9Form/1", FormUid(Start(context, "T9P", Inputs(), out var pid11)));
            Assert.Equal(BOResult.ERROR, context.run(pid11, Inputs()).getStatus());
        }

        private static double Evaluate(string expression, params string[] vars)
        {
            // The expression is parsed from a StreamTokenizer over the text and evaluated against
            // the name, value pairs in vars, which the same Inputs helper turns into the variable
            // table.
            Expression e = ParseExpression.expression(new java.io.StreamTokenizer(new java.io.StringReader(expression)));
            return e.value(Inputs(vars));
        }

        [Theory]
        [InlineData("BO.var.input.x = abc", 1)]
        [InlineData("BO.var.input.x = abd", 0)]
        [InlineData("BO.var.input.n = 3", 1)]
        [InlineData("BO.var.input.n * 2 = 6", 1)]
        [InlineData("-3 = BO.var.input.m", 1)]
        [InlineData("1 + 2 = 3", 1)]
        [InlineData("2 ^ 3 ^ 2", 512)]
        [InlineData("6 & 3 | 8", 10)]
        [InlineData("5 # 1", 4)]
        [InlineData("!0", -1)]
        [InlineData("- BO.var.input.n", -3)]
        [InlineData("8 / 2", 8)]
        public void ExpressionRules(string expression, double value)
        {
            // Every value in the table is a string; n and m still work in arithmetic and numeric
            // comparison. 2 ^ 3 ^ 2 groups to the right: 3 ^ 2 = 9, then 2 ^ 9 = 512. 6 & 3 | 8 is
            // bitwise: 6 & 3 = 2, then 2 | 8 = 10. !0 is the bitwise complement, -1, and a
            // comparison gives 1 when true and 0 when false.
            Assert.Equal(value, Evaluate(expression, "BO.var.input.x", "abc", "BO.var.input.n", "3", "BO.var.input.m", "-3"));
        }

        [Theory]
        [InlineData("'abc' = x", "Unexpected symbol on input.")]
        [InlineData("(1 + 2", "Mismatched parenthesis.")]
        public void ExpressionSyntaxErrors(string expression, string message)
        {
            // These fail while parsing, before any variable is read: the parser does not accept a
            // quoted literal, and an open parenthesis with no closing one is reported as
            // mismatched.
            SyntaxError e = Assert.Throws<SyntaxError>(() => Evaluate(expression));
            Assert.Equal(message, e.getMessage());
        }

        [Theory]
        [InlineData("BO.var.input.y = 1", "BO.var.input.y is undefined")]
        [InlineData("abc + 1", "Illegal operator in expression!")]
        [InlineData("BO.var.input.x + 1", "BO.var.input.x is not a number")]
        public void ExpressionEvaluationErrors(string expression, string message)
        {
            // These parse but fail when evaluated: y is not in the table, the bare word abc is a
            // string that + cannot take, and x holds abc, which is not a number.
            BOEvaluateExpressionError e = Assert.Throws<BOEvaluateExpressionError>(() => Evaluate(expression, "BO.var.input.x", "abc"));
            Assert.Equal(message, e.getMessage());
        }

        [Fact]
        public void MethodDescriptorWritesItsCatalogEntry()
        {
            // The catalog entry is XML with a UTF-8 declaration and CRLF line breaks. The name is
            // an attribute, each input is one argument element under Inputs, and the
            // implementation class is the class attribute.
            DefaultBOMethodDescriptor d = new DefaultBOMethodDescriptor();
            d.setName("MakeGreeting");
            d.setImplementationClassName("bpexample.GreetingMethod");
            d.setInputsDefinition(new[] { new BOMethodDescriptor.Argument { uid = "name", name = "name", datatype = "string" } });
            string xml = d.getXMLDescription();
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<BOMethodDescriptor name=\"MakeGreeting\"", xml);
            Assert.Contains("<Inputs>\r\n<argument uid=\"name\" name=\"name\"", xml);
            Assert.Contains("class=\"bpexample.GreetingMethod\"", xml);
        }
    }

    /// <summary>The web-service operations the test definition T8Upper names.</summary>
    public class Part002Operations
    {
        /// <summary>
        /// Found through the class and operation names in T8Upper and called with the mapped name.
        /// An empty name throws with empty name, which the engine carries into the process error,
        /// and ToUpperInvariant makes the result independent of the current culture.
        /// </summary>
        public string upper(string name)
        {
            if (name.Length == 0) throw new java.lang.IllegalArgumentException("empty name");
            return name.ToUpperInvariant();
        }
    }
}

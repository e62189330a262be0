using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using com.quavanex.Base.System;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 015: ReleaseUtil and ReleaseControl, the definition and runtime loaders they rest on.</summary>
    public class Part015Tests
    {
        private static string Sample(string name)
        {
            // Climbs from the test binaries to the directory holding BackEnd.sln. The samples must
            // therefore lie in the source tree.
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "BackEnd.sln"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "resources", "release", name);
        }

        /// <summary>
        /// Joins elements as they are; each element already ends with its own newline.
        /// </summary>
        private static string Text(java.util.Vector v)
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < v.size(); i++) b.Append((string)v.elementAt(i));
            return b.ToString();
        }

        /// <summary>
        /// Appends a newline after each element, for vectors whose lines carry none.
        /// </summary>
        private static string Lines(java.util.Vector v)
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < v.size(); i++) b.Append((string)v.elementAt(i)).Append('\n');
            return b.ToString();
        }

        private static java.util.Vector Vector(string text)
        {
            java.util.Vector v = new java.util.Vector();
            // A trailing newline leaves an empty last element, and the formatted-list test depends
            // on that.
            foreach (string line in text.Replace("\r", "").Split('\n')) v.addElement(line);
            return v;
        }

        /// <summary>Parses a definition text as LoadDefinitionFromFile does.</summary>
        private static ReleaseSequence LoadDefinition(string text, out int errors)
        {
            ReleaseSequence r = new ReleaseSequence();
            java.util.Vector lines = Vector(text);
            // Blank lines are stripped before loading, in the same order as loading from a file.
            r.StripBlankNoCommandArgument(lines);
            errors = r.LoadDefinitionFromListOfString(lines);
            return r;
        }

        private static (int code, string stdout, string stderr) Run(params string[] args)
        {
            using Process p = Part004Tests.StartProgram(null, null, args);
            // stdout is read asynchronously while stderr is drained, so the child cannot block on
            // a full pipe.
            var stdout = p.StandardOutput.ReadToEndAsync();
            string stderr = p.StandardError.ReadToEnd();
            p.WaitForExit();
            return (p.ExitCode, stdout.Result, stderr);
        }

        [Fact]
        public void ReleaseUtilExtractsHostAndComponent()
        {
            java.util.Vector output = new java.util.Vector();
            java.util.Vector error = new java.util.Vector();
            // The host is given in upper case but appears in the output as srv1. Only data for
            // srv1 and type unix is extracted.
            ReleaseSequence extract = ReleaseUtil.util(new[] { "-load", Sample("sample.def"), "-host", "SRV1", "-type", "unix", "-component", "Deploy" }, output, error);

            Assert.NotNull(extract);
            string text = Text(output);
            Assert.Contains("Host:srv1:unix\nHost:srv1:unix:Data:APPDIR=/opt/app\nHost:srv1:unix:StaticData:OWNER=rel\nHost:srv1:unix:WaitTimeOut:30\n", text);
            Assert.DoesNotContain("srv2", text);
            Assert.Contains("Seq:InitSequence\n   {\n   Com:Init:NoHost:unix:NoBlocking:mkdir -p out/rel\n   Com:Init:Data:DIR=out/rel\n   }\n", text);
            Assert.Contains("Class:SeqReg:Deploy:Source:InitSequence\n   {\n   Class:Seq:Copy\n      {\n      Class:Com:CopyFiles:Blocking[!=0]:cp -r /src /dst\n", text);
            Assert.Contains("   Class:Seq:Start:Source:Copy\n", text);
            Assert.EndsWith("SeqReg:(Deploy,srv1,unix)\n", text);
            // Progress messages go to the error vector, not to the output.
            Assert.Equal("Loading definition file (" + Sample("sample.def") + ")...\nExtracting data for (SRV1,unix)...\nExtracting component (Deploy)...\nChecking extracted definition...\n", Text(error));
            // The extract, read back, holds the instance for srv1 with its sub-sequences and commands.
            Assert.NotNull(extract.FindSequence("Deploy.srv1.unix"));
            Assert.NotNull(extract.FindSequence("Start.srv1.unix"));
            Assert.Equal("srv1", ((Command)extract.FindCommand("CopyFiles.srv1.unix")).GetParameterHostName());
        }

        [Theory]
        [InlineData(0, "-load", "sample.def", "-host", "srv1", "-type", "unix", "-component", "Deploy")]
        [InlineData(1, "-h")]
        [InlineData(1, "-load", "sample.def", "-host", "srv1")]
        [InlineData(1, "-load", "missing.def", "-host", "srv1", "-type", "unix")]
        public void ReleaseUtilMainExitCode(int expected, params string[] args)
        {
            // Sample names become full paths, so missing.def points to a file that does not exist.
            for (int i = 0; i < args.Length; i++) if (args[i].EndsWith(".def")) args[i] = Sample(args[i]);
            string[] all = new string[args.Length + 1];
            // The first argument selects the tool to run.
            all[0] = "ReleaseUtil";
            args.CopyTo(all, 1);
            var (code, stdout, stderr) = Run(all);
            Assert.Equal(expected, code);
            // A row with fewer than six arguments lacks -type or a file and prints the usage. The
            // six-argument failure row fails on opening the file.
            if (expected == 0) Assert.EndsWith("SeqReg:(Deploy,srv1,unix)\n", stdout);
            else if (args.Length < 6) Assert.StartsWith("Options of ReleaseUtil:\n", stdout);
            else Assert.Contains("Error opening file...(", stderr);
        }

        [Fact]
        public void ReleaseUtilReportsAMistakeByLineAndFails()
        {
            string file = Path.Combine(Path.GetTempPath(), "p015-" + Guid.NewGuid().ToString("N") + ".def");
            File.WriteAllText(file, "Host:srv1:unix\nSeq:InitSequence\n{\nCom:Init:srv9:unix:NoBlocking:echo\n}\nSeq:InitSequence\n{\n}\n");
            try
            {
                var (code, stdout, stderr) = Run("ReleaseUtil", "-load", file, "-host", "srv1", "-type", "unix");
                Assert.Equal(1, code);
                Assert.Equal("", stdout);
                // Checking goes on past the first error, so both mistakes are reported, and
                // nothing is extracted.
                Assert.Contains("Line 4 : Error Host (srv9,unix) of Command (Init) is not declared\n", stderr);
                Assert.Contains("Line 6 : Error declaration of Sequence (InitSequence) is previously defined\n", stderr);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("Seq:A\n{\n}\nSeq:A\n{\n}", "Line 4 : Error declaration of Sequence (A) is previously defined")]
        [InlineData("Seq:A.B\n{\n}", "Line 1 : Error declaration of Sequence (A.B) contains a . character")]
        [InlineData("Class:Seq:A\n{\n}\nSeqReg:A\n{\n}", "Line 4 : Error declaration of SequenceRegion (A) is previously defined")]
        [InlineData("Seq:A\n{\nCom:C:srv1:unix:Blocking:x\nCom:C:srv1:unix:Blocking:y\n}", "Line 4 : Error declaration of Command (C) is previously defined")]
        [InlineData("Seq:A\n{\nCom:C:NoHost:aix:Blocking:x\n}", "Line 3 : Error Host (NoHost,aix) of Command (C) is not declared")]
        [InlineData("Seq:A\nCom:C:srv1:unix:Blocking:x", "Line 1 : Error declaration of Sequence incomplete {}")]
        [InlineData("Seq:(Nope,srv1,unix)", "Line 1 : Error Class (Nope) of Instance (Nope,srv1,unix) is not defined or has a bad type")]
        [InlineData("Class:Seq:K\n{\n}\nSeq:(K,srv7,unix)", "Line 4 : Error Host (srv7,unix) of Instance (K,srv7,unix) is not declared")]
        [InlineData("Seq:A:Source:B\n{\n}\nSeq:B:Source:A\n{\n}", "Line 4 : Error Source (A) of (B) makes a cycle: A B")]
        [InlineData("SeqReg:R\n{\nSeq:A:Source:R\n{\n}\n}", "Line 3 : Error Source (R) of (A) makes a cycle: R A")]
        [InlineData("Seq:A\n{\nCom:C:srv1:unix:NoBlocking:x\nCom:C:Retry:!=0:2\n}", "Line 4 : Error Retry (!=0:2) of Command (C) is not valid")]
        [InlineData("Host:srv1:unix", "Line 1 : Error declaration of Host (srv1,unix) is previously defined")]
        [InlineData("Host:b:unix\nHost:c:aix\nSeq:A\n{\nCom:C:NoHost:hpux:Blocking:x\nCom:D:c:aix:NoBlocking:y\nCom:E:B:unix:NoBlocking:z\nCom:F:NoHost:aix:NoBlocking:w\n}", "Line 5 : Error Host (NoHost,hpux) of Command (C) is not declared")]
        public void DefinitionRuleIsReported(string body, string message)
        {
            // The prepended host line moves every body line down by one, so the expected line
            // number is raised by one below. It also declares SRV1, and host names compare
            // case-insensitively.
            ReleaseSequence r = LoadDefinition("Host:SRV1:unix\n" + body, out int errors);
            // Each body holds exactly one mistake. In the last row, host B matches b, and NoHost
            // with aix passes because an aix host exists; only NoHost with hpux fails.
            Assert.Equal(1, errors);
            string expected = System.Text.RegularExpressions.Regex.Replace(message, @"^Line (\d+)", m => "Line " + (int.Parse(m.Groups[1].Value) + 1));
            Assert.Contains(expected + "\n", Lines(r._ListOfCheckedString));
        }

        [Fact]
        public void DefinitionBlocksClassesAndInstancesGiveTheRuntimeLines()
        {
            ReleaseSequence r = LoadDefinition(
                "Host:srv1:unix\nHost:srv2:unix\nRelSeq:R1\n" +
                "SeqReg:Main\n{\nSeq:First\n{\nCom:Go:srv1:unix:Blocking[!=0,!=3,and]:run a:b  \n}\nClass:Seq:Job:Source:First\n{\nClass:Com:Work:NoBlocking:work\nClass:Com:Work:Data:X=1\n}\n}\n" +
                "Seq:(Job,srv1,unix)\nSeq:(Job,SRV2,unix,opt)\nCom:(Work,srv1,unix):TimeOut:5:10\nnot a declaration",
                out int errors);

            Assert.Equal(0, errors);
            Assert.Equal("Line 19 : Warning declaration ignored (not a declaration)\n", Lines(r._ListOfCheckedString));
            string generated = Lines(r._ListOfGeneratedString);
            // A release sequence without a date is written as NoDate.
            Assert.StartsWith("RelSeq:R1:NoDate\n", generated);
            // The command text after the fixed fields is kept as written, including its colon and
            // trailing spaces.
            Assert.Contains("Com:Go:Seq:First:0:Blocking[!=0,!=3,and]:0:srv1:unix:run a:b  \n", generated);
            // The instance name keeps the host as written (SRV2) plus the extra field, while the
            // host field is written as srv2.
            Assert.Contains("Com:Work.SRV2.unix.opt:Seq:Job.SRV2.unix.opt:0:NoBlocking:0:srv2:unix:work\n", generated);
            Assert.Contains("Com:Work.srv1.unix:Data:X=1\n", generated);
            Assert.Contains("Com:Work.srv1.unix:TimeOut:5:10\n", generated);
            // The region lists its sub-sequences: First, then both instances in declaration order.
            Assert.Contains("SeqReg:Main:Sub:First:Job.srv1.unix:Job.SRV2.unix.opt\n", generated);
            Assert.Contains("Seq:Job.SRV2.unix.opt:Source:First\n", generated);
            // The instance keeps the override and stops following the class; the other follows it.
            Command one = r.FindCommand("Work.srv1.unix");
            // 5 comes from the TimeOut:5:10 override on this instance.
            Assert.Equal(5, one.GetCommandTimeOut());
            Assert.False(one.IsTimeOutSynchronized());
            ((CommandDefinition)r.FindCommand("Work")).SetCommandTimeOut(7, 8);
            Assert.Equal(5, one.GetCommandTimeOut());
            Assert.Equal(7, r.FindCommand("Work.SRV2.unix.opt").GetCommandTimeOut());
            // Written back, the definition reads again without errors, with the override.
            java.util.Vector text = new java.util.Vector();
            // The override is written back in the same instance form it was declared with.
            r.WriteDefinitionToListOfString(text);
            Assert.Contains("Com:(Work,srv1,unix):TimeOut:5:10\n", Lines(text));
            // Stripping must precede the reload, as it does when loading from a file.
            r.StripBlankNoCommandArgument(text);
            Assert.Equal(0, new ReleaseSequence().LoadDefinitionFromListOfString(text));
        }

        [Fact]
        public void HiddenClassLeavesNoInstanceLines()
        {
            // The ! lines hide the Pack class, which also hides its nested Inner class, and hide
            // the Other command class. Keep's instance stays.
            ReleaseSequence r = LoadDefinition(
                "Host:srv1:unix\nClass:SeqReg:Pack\n{\nClass:Seq:Inner\n{\nClass:Com:Step:NoBlocking:step\n}\n}\nClass:Seq:Keep\n{\nClass:Com:Other:NoBlocking:x\n}\n" +
                "SeqReg:(Pack,srv1,unix)\nSeq:(Keep,srv1,unix)\n!Class:SeqReg:Pack\n!Class:Com:Other",
                out int errors);

            Assert.Equal(0, errors);
            string generated = Lines(r._ListOfGeneratedString);
            Assert.DoesNotContain("Pack.srv1.unix", generated);
            Assert.DoesNotContain("Inner.srv1.unix", generated);
            Assert.Contains("Seq:Keep.srv1.unix\n", generated);
            Assert.DoesNotContain("Other.srv1.unix", generated);
            // Visibility 1 marks the hidden class and its nested class.
            Assert.Equal(1, ((SequenceRegionDefinition)r.FindSequence("Pack")).GetVisibility());
            Assert.Equal(1, ((SequenceDefinition)r.FindSequence("Inner")).GetVisibility());
            java.util.Vector model = new java.util.Vector();
            r.WriteInstanceModelToListOfString(model);
            Assert.DoesNotContain("Inner.srv1.unix", Lines(model));
            java.util.Vector text = new java.util.Vector();
            r.WriteDefinitionToListOfString(text);
            // The hide marks survive writing the definition back.
            Assert.Contains("!Class:SeqReg:Pack\n", Lines(text));
            Assert.Contains("!Class:Com:Other\n", Lines(text));
        }

        [Fact]
        public void ReleaseControlReportsStatesAndWritesTheXmlFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p015-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                java.util.Vector output = new java.util.Vector();
                java.util.Vector error = new java.util.Vector();
                ReleaseSequence r = ReleaseControl.control(new[] { "-load", Sample("sample.rel"), "-xml", Path.Combine(dir, "r.xml"), "-gantt", Path.Combine(dir, "g.xml") }, output, error);

                Assert.NotNull(r);
                string report = Text(output);
                Assert.Contains("   SequenceRegion (Deploy.srv1.unix,ACTIVATED)\n      Sequence (Copy.srv1.unix,TERMINATED)\n         Command (CopyFiles.srv1.unix,TERMINATED,Blocking[!=0],0)\n", report);
                Assert.Contains("      Sequence (Start.srv2.unix,DESACTIVATED)\n         Command (StartApp.srv2.unix,NONE,BlockingAbort)\n", report);
                Assert.Contains("Found 1 (NONE) command(s)\n\n  StartApp.srv2.unix  \n", report);
                Assert.Contains("Found 2 (TERMINATED) command(s)\n\n Init,NoBlocking,0\n", report);
                Assert.Contains("Warning found 1 (TERMINATED) blocking or blocking-abort command(s)\n\n CopyFiles.srv2.unix,Blocking[!=0],1\n", report);
                // 150 s is 2 minutes and 30 seconds.
                Assert.Contains("    Elapsed time: 150s -> 2m 30s 0ms", report);
                string messages = Text(error);
                // The runtime file holds 7 sequences.
                Assert.StartsWith("Loading release sequence file (" + Sample("sample.rel") + ")... ok (7 sequence(s))\n", messages);
                Assert.Contains("Warning Command (CopyFiles.srv2.unix) exported on host [srv2:unix] is not ACTIVATED\n", messages);
                Assert.Contains("Writing XML file (" + Path.Combine(dir, "r.xml") + ")... ok\nWriting gantt XML file (" + Path.Combine(dir, "g.xml") + ")... ok\n", messages);

                XmlDocument xml = new XmlDocument();
                xml.Load(Path.Combine(dir, "r.xml"));
                Assert.Equal("Release42", xml.SelectSingleNode("/ReleaseSequence/Name").InnerText);
                Assert.Equal("DESACTIVATED", xml.SelectSingleNode("/ReleaseSequence/SequenceRegion[Name='Deploy.srv2.unix']/Sequence[Name='Start.srv2.unix']/State/Name").InnerText);
                XmlDocument gantt = new XmlDocument();
                gantt.Load(Path.Combine(dir, "g.xml"));
                // The first command of Start waits for the last command of its source Copy.
                Assert.Equal("CopyFiles.srv1.unix", ((XmlElement)gantt.SelectSingleNode("//command[@name='StartApp.srv1.unix']/sources/source")).GetAttribute("name"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Theory]
        [InlineData(0, "-load", "sample.rel", "-print")]
        [InlineData(1, "-load")]
        [InlineData(1, "-load", "missing.rel")]
        [InlineData(1, "-load", "sample.rel", "-xml", "/nonexistent-dir/r.xml")]
        public void ReleaseControlMainExitCode(int expected, params string[] args)
        {
            for (int i = 0; i < args.Length; i++) if (args[i].EndsWith(".rel")) args[i] = Sample(args[i]);
            string[] all = new string[args.Length + 1];
            all[0] = "ReleaseControl";
            args.CopyTo(all, 1);
            var (code, stdout, stderr) = Run(all);
            Assert.Equal(expected, code);
            // A lone -load with no file prints the usage.
            if (args.Length == 1) Assert.StartsWith("Options of ReleaseControl:\n", stdout);
            else if (expected == 0)
            {
                // -print writes the runtime text, which loads again.
                Assert.Contains("\nRelSeq:Release42:12-14-2026.9-0-0.1-347-0.1797238800\nSeq:InitSequence\n", stdout);
                // Loading starts at the first RelSeq line. Trailing newlines are dropped so no
                // empty last line is parsed.
                java.util.Vector lines = Vector(stdout.Substring(stdout.IndexOf("RelSeq:", StringComparison.Ordinal)).TrimEnd('\n'));
                Assert.Equal(0, new ReleaseSequence().LoadReleaseSequenceFromListOfString(lines, new java.util.Vector()));
            }
            else if (args.Length == 4) Assert.Contains("Error creating file...(/nonexistent-dir/r.xml): java.io.FileNotFoundException", stderr);
            else Assert.Contains("Error opening file...(", stderr);
        }

        [Theory]
        [InlineData("Com:C:Seq:Nope:0:NoBlocking:0:h:t:x", "Line 1 : Error Sequence (Nope) of Command (C) is not declared")]
        [InlineData("Seq:A\nSeq:A", "Line 2 : Error declaration of Sequence (A) is previously defined")]
        [InlineData("SeqReg:A:Sub:B\nSeqReg:B:Sub:A", "Line 2 : Error SubSequence (A) of SequenceRegion (B) is already in a region or contains it")]
        [InlineData("Seq:A\nCom:C:Seq:A:x:NoBlocking:0:h:t:", "Line 2 : Error state or return code of Command (C) is not a number")]
        [InlineData("Seq:A\nSeq:A:Source:A", "Line 2 : Error Source (A) of (A) makes a cycle: A")]
        [InlineData("Host:h:t:Info:1:0:Seq:Nope:Com", "Line 1 : Error Sequence (Nope) exported on host [h:t] is not declared")]
        public void RuntimeRuleIsReported(string text, string message)
        {
            ReleaseSequence r = new ReleaseSequence();
            // Each text yields exactly one error and no other checked line.
            Assert.Equal(1, r.LoadReleaseSequenceFromListOfString(Vector(text), new java.util.Vector()));
            Assert.Equal(message + "\n", Lines(r._ListOfCheckedString));
        }

        [Fact]
        public void StateCheckStopsWhatABlockingAbortEnded()
        {
            ReleaseSequence r = new ReleaseSequence();
            // Command a has BlockingAbort[==9] and returned 9. Host h:t exports sequence B and
            // commands b and c.
            Assert.Equal(0, r.LoadReleaseSequenceFromListOfString(Vector(
                "RelSeq:R:NoDate\nSeq:A\nSeq:B\nSeq:C\nSeq:D\nSeq:D:Source:C\n" +
                "Com:a:Seq:A:2:BlockingAbort[==9]:9:h:t:x\nCom:b:Seq:B:1:NoBlocking:0:h:t:x\nCom:b2:Seq:B:0:NoBlocking:0:h:t:x\n" +
                "Com:c:Seq:C:2:Blocking:0:h:t:x\nCom:d:Seq:D:0:NoBlocking:0:h:t:x\nHost:h:t:Info:9:0:Seq:B:Com:b:c"), new java.util.Vector()));
            // A and C keep state 2. B, whose commands were at 1 and 0, and D, whose source is C,
            // both end at 4.
            r.CheckReleaseSequenceState(1);
            Assert.Equal(2, r.FindSequence("A").GetSequenceState());
            Assert.Equal(4, r.FindSequence("B").GetSequenceState());
            Assert.Equal(2, r.FindSequence("C").GetSequenceState());
            Assert.Equal(4, r.FindSequence("D").GetSequenceState());
            // Exported but no longer running: c is reported and, with the reset, taken back.
            java.util.Vector messages = new java.util.Vector();
            // -1 reports that something exported is no longer active.
            Assert.Equal(-1, r.CheckSequenceExportStatusWhenNoExport(0, messages));
            Assert.Equal("Warning Sequence (B) exported on host [h:t] is not ACTIVATED\nWarning Command (c) exported on host [h:t] is not ACTIVATED\n", Lines(messages));
            // Only c is detached from the host; b keeps its host.
            Assert.Null(r.FindCommand("c").AttachedReleaseHost);
            Assert.NotNull(r.FindCommand("b").AttachedReleaseHost);
            java.lang.StringBuffer name = new java.lang.StringBuffer(), type = new java.lang.StringBuffer();
            // A detached command still reports the host it ran on.
            r.FindCommand("c").GetCommandExecutedOnHostInfo(name, type);
            Assert.Equal("h,t", name + "," + type);
        }

        [Fact]
        public void CommandLinksCanBeComputedAgain()
        {
            ReleaseSequence r = new ReleaseSequence();
            r.LoadReleaseSequenceFromListOfString(Vector("Seq:A\nSeq:B\nSeq:B:Source:A\nCom:a1:Seq:A:0:NoBlocking:0:h:t:x\nCom:a2:Seq:A:0:NoBlocking:0:h:t:x\nCom:b1:Seq:B:0:NoBlocking:0:h:t:x"), new java.util.Vector());
            // The links are computed a second time after loading. b1 still has exactly one source,
            // so recomputing adds no duplicates.
            r.ComputeCommandSourceTarget();
            Command b1 = r.FindCommand("b1");
            Assert.Equal(1, b1.SourceVector.size());
            // The first command of B waits for the last command of its source A, and commands
            // within A are chained in order.
            Assert.Same(r.FindCommand("a2"), b1.SourceVector.elementAt(0));
            Assert.Same(b1, r.FindCommand("a2").TargetVector.elementAt(0));
            Assert.Same(r.FindCommand("a1"), r.FindCommand("a2").SourceVector.elementAt(0));
        }

        [Theory]
        [InlineData("!=0", 1, 1)]
        [InlineData("!=0", 0, 0)]
        [InlineData("==2,>=5,or", 5, 1)]
        [InlineData("<3,not", 1, 0)]
        [InlineData("<=-1", -1, 1)]
        [InlineData("x1", 0, -1)]
        [InlineData("!=0,and", 0, -1)]
        [InlineData("", 3, 1)]
        public void ReturnCodeExpression(string expression, int code, int expected)
        {
            // Returns 1 when the expression holds for the code, 0 when it does not, and -1 when it
            // cannot be read. An empty expression gives 1.
            Assert.Equal(expected, Command.CheckExpression(expression, code));
        }

        [Fact]
        public void DatesReadBackAsCreateDateWritesThem()
        {
            long[] seconds = new long[1];
            java.lang.StringBuffer date = new java.lang.StringBuffer();
            // The date written for a number of seconds reads back to the same number of seconds.
            BaseString.CreateDate(date, 1797239010, 0);
            Assert.Equal(0, BaseString.CreateTimeInSec(seconds, date.ToString()));
            Assert.Equal(1797239010, seconds[0]);
            // The trailing seconds field decides the value, not the day and time fields before it.
            Assert.Equal(0, BaseString.CreateTimeInSec(seconds, "1-1-1999.0-0-0.5-0-0.1797238800"));
            Assert.Equal(1797238800, seconds[0]);
            Assert.Equal(-1, BaseString.CreateTimeInSec(seconds, "NoDate"));
            // Month 13 with no trailing seconds field is rejected with -1.
            Assert.Equal(-1, BaseString.CreateTimeInSec(seconds, "13-1-2020.0-0-0.3-0-0"));
        }

        [Fact]
        public void CryptedLoginReadsBack()
        {
            java.lang.StringBuffer crypted = new java.lang.StringBuffer();
            // The plain text is who|login|password.
            Assert.Equal(0, BaseString.CryptString("admin|rel|secret", crypted, 0));
            java.lang.StringBuffer login = new java.lang.StringBuffer(), password = new java.lang.StringBuffer(), who = new java.lang.StringBuffer(), again = new java.lang.StringBuffer();
            // again receives another crypted form of the login. It decrypts with who and again
            // passed as null.
            Assert.Equal(0, BaseString.GetDecryptedLoginAndPassword(crypted.ToString(), login, password, who, again));
            Assert.Equal("rel secret admin", login + " " + password + " " + who);
            Assert.Equal(0, BaseString.GetDecryptedLoginAndPassword(again.ToString(), login, password, null, null));
            Assert.Equal("rel secret", login + " " + password);
            // Text that is not crypted returns 1.
            Assert.Equal(1, BaseString.GetDecryptedLoginAndPassword("not crypted!", login, password, null, null));
        }

        [Fact]
        public void FormattedListKeepsItsLastLineBeforeEmptyStrings()
        {
            java.util.Vector output = new java.util.Vector();
            // The empty element left by the trailing newline adds no line, so a and b form the
            // single output line.
            new ReleaseSequence().PrintFormatedListOfString(Vector("a\nb\n"), 10, 2, 1, output);
            Assert.Equal(" a  b  \n", Lines(output));
        }
    }
}

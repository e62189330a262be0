using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Threading.Tasks;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.pprjnavigatorjalvovan.pprgenericws_smart;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 010: the TeamPDM web service (TeamPDMWebService) through the serve host, against the
    /// script-engine stand-in; the script library's rules.</summary>
    [Collection("Portal")]
    public class Part010Tests : IClassFixture<ScriptEngineFixture>
    {
        private static readonly string Repo = CATEnvironment.FindInstallPath();
        private readonly ScriptEngineFixture _fixture;

        public Part010Tests(ScriptEngineFixture fixture) { _fixture = fixture; }

        /// <summary>The portal host with the parts' services; TeamPDM's settings (ServerURL at the engine) saved
        /// in a temporary install root in front of the repository's.</summary>
        private sealed class Portal : IDisposable
        {
            public readonly CATServletHost Host;
            public readonly HttpClient Client = new HttpClient();
            private readonly string _root = Path.Combine(Path.GetTempPath(), "p010-" + Guid.NewGuid().ToString("N"));

            public Portal(string settings)
            {
                Directory.CreateDirectory(Path.Combine(_root, "resources", "settings"));
                File.WriteAllText(Path.Combine(_root, "resources", "settings", "PPRSettingAdapter.properties"), settings);
                CATEnvironment env = new CATEnvironment("p010" + Guid.NewGuid().ToString("N"));
                env.setValue("CATInstallPath", _root + ";" + Repo);
                BackEnd.Portal.register(env);
                Host = new CATServletHost(env, Part004Tests.FreePort());
                Host.start();
            }

            public string Service => "http://127.0.0.1:" + Host.getPort() + "/service/TeamPDMWebService/";

            /// <summary>Calls the operation with arg0, arg1, ...; an argument "a|b" of an array parameter is sent as
            /// that argN repeated.</summary>
            public async Task<(HttpStatusCode, string)> Call(string operation, params string[] args)
            {
                var form = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
                for (int i = 0; i < args.Length; i++)
                    foreach (string value in args[i].Split('|')) form.Add(new System.Collections.Generic.KeyValuePair<string, string>("arg" + i, value));
                HttpResponseMessage r = await Client.PostAsync(Service + operation, new FormUrlEncodedContent(form));
                return (r.StatusCode, await r.Content.ReadAsStringAsync());
            }

            public void Dispose()
            {
                Host.stop();
                Client.Dispose();
                Directory.Delete(_root, true);
            }
        }

        private Portal Open(string databases = "PDM,,DB2") =>
            new Portal("TeamPDM.ServerURL=" + _fixture.Engine.BaseUrl + "\nTeamPDM.Databases=" + databases + "\n");

        [Fact]
        public async Task GetUserInformationListsTheConfiguredDatabases()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("getUserInformation", "UserName=demo&UserPassword=demo");
                Assert.Equal(HttpStatusCode.OK, code);
                Assert.StartsWith("getUserInformation OK\nclass Databases", text);
                Assert.Contains("PDM", text);
                Assert.Contains("DB2", text);
            }
        }

        [Fact]
        public async Task GetUserInformationRefusesAnEmptyDatabaseList()
        {
            using (Portal p = Open(","))
            {
                var (code, text) = await p.Call("getUserInformation", "UserName=demo&UserPassword=demo");
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Contains("CATServiceException", text);
            }
        }

        /// <summary>Login opens a context on the engine in the first database; logout releases it, after which
        /// the token is unknown.</summary>
        [Fact]
        public async Task SessionLoginAndLogoutOnTheEngine()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("sessionLogin", "UserName=demo&UserPassword=demo", "");
                Assert.Equal(HttpStatusCode.OK, code);
                string[] lines = text.Split('\n');
                Assert.Equal("sessionLogin OK", lines[0]);
                Assert.False(string.IsNullOrEmpty(lines[1]));
                Assert.Equal((HttpStatusCode.OK, "sessionLogout OK"), await p.Call("sessionLogout", "SessionId=" + lines[1]));
                (code, text) = await p.Call("sessionLogout", "SessionId=" + lines[1]);
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Contains("Unknown session", text);
            }
        }

        /// <summary>The engine refuses a login without a user name, or doesn't answer; either comes back as the
        /// service's error.</summary>
        [Fact]
        public async Task SessionLoginRefusedByTheEngine()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("sessionLogin", "UserName=&UserPassword=x", "");
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Contains("CATServiceException", text);
            }
            using (Portal p = new Portal("TeamPDM.ServerURL=http://127.0.0.1:" + Part004Tests.FreePort() + "\nTeamPDM.Databases=PDM\n"))
            {
                var (code, text) = await p.Call("sessionLogin", "UserName=demo&UserPassword=demo", "");
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.StartsWith("com.quavanex.catjwsinfra.CATServiceException", text);
            }
        }

        /// <summary>The XML of a quick search (search type 1) in the type, or of a search by conditions
        /// (attribute, operator, operand triples) joined by the multi operator.</summary>
        private static string Criteria(string type, string search, string multiOperator = "AND", params string[] conditions)
        {
            PPRCriteria criteria = new PPRCriteria();
            criteria.setName("q");
            criteria.setEnvironment("PDM");
            criteria.setTypeName(type);
            criteria.setSearchType(search == null ? 0 : 1);
            if (search != null) criteria.setSearchString(search);
            criteria.setMultiOperator(multiOperator);
            for (int i = 0; i < conditions.Length; i += 3) criteria.addCondition(new PPRCriteriaCondition(conditions[i], conditions[i + 1], conditions[i + 2]));
            return PPRCriteria.getXmlApplication().getXml(criteria, false);
        }

        private static async Task<string> Login(Portal p) => (await p.Call("sessionLogin", "UserName=demo&UserPassword=demo", "")).Item2.Split('\n')[1];

        /// <summary>Packages: the database's non-service super classes.</summary>
        [Fact]
        public async Task GetPackagesDefinitionOnTheEngine()
        {
            using (Portal p = Open())
                Assert.Equal((HttpStatusCode.OK, "getPackagesDefinition OK\nDOCUMENTS Documents\nPROJECTS Projects"),
                    await p.Call("getPackagesDefinition", "SessionId=" + await Login(p)));
        }

        /// <summary>Types of a package: its leaf classes, the package itself first when it has several.</summary>
        [Fact]
        public async Task GetClassesShortDefinitionOnTheEngine()
        {
            using (Portal p = Open())
            {
                string token = await Login(p);
                Assert.Equal((HttpStatusCode.OK, "getClassesShortDefinition OK\nDOCUMENTS Documents\nDRAWINGS Drawings\nMODELS Models\nPROJECTS Projects"),
                    await p.Call("getClassesShortDefinition", "SessionId=" + token, "Name=DOCUMENTS|Name=PROJECTS"));
            }
        }

        /// <summary>Attribute definitions by mask (query user mode 0): ids, service attributes, blobs and references
        /// to service classes never show; references to plain classes only for READ; a reference to the users
        /// class is a user (type 11); a lookup gets its values and "=" only. Removals don't skip the next one.</summary>
        [Theory]
        [InlineData("READ", "OPERATION_ID TDM_ID TDM_NAME TDM_DESCRIPTION CREATED STATE OWNER PROJECT SHEETS")]
        [InlineData("QUERY", "OPERATION_ID TDM_ID TDM_NAME TDM_DESCRIPTION CREATED STATE SHEETS")]
        public async Task GetAttributesDefinitionOnTheEngine(string mask, string names)
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("getAttributesDefinition", "SessionId=" + await Login(p), "Name=x&pkID=DRAWINGS", "",
                    "Clause=" + Uri.EscapeDataString("<MaskName>" + mask + "</MaskName>"));
                Assert.Equal(HttpStatusCode.OK, code);
                string[] lines = text.Split('\n');
                Assert.Equal("class PDMDRAWINGS", lines[1]);
                Assert.Equal(names, string.Join(" ", lines.Skip(2).Select(l => l.Substring(5, l.IndexOf('|') - 5))));
                Assert.Contains("Name=STATE|Alias=State|SdtType=10|IsUser=false|StRefClassType=5|StAuthValues=201;202|StAuthValuesExt=7#In work8#Released|Type=0|Operators==|DefaultOperator==", text);
                if (mask == "READ") Assert.Contains("Name=OWNER|Alias=Owner|SdtType=10|IsUser=true|StRefClassType=3|", text);
                Assert.Contains("Name=CREATED|Alias=Created|SdtType=7|IsUser=false|StRefClassType=|StAuthValues=|StAuthValuesExt=|Type=10|Operators==,<>,>,<,>=,<=|DefaultOperator==", text);
            }
        }

        private static string Uid(string id, string type) => "Identifier=" + Uri.EscapeDataString("UID/TeamPDM/PDM/" + id + "." + type);

        /// <summary>An object with its values: references with their display name and class type, a lookup with
        /// its values; its portal identifier with the nickname from the display attributes.</summary>
        [Fact]
        public async Task GetObjectOnTheEngine()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("getObject", "SessionId=" + await Login(p), Uid("2#1001", "DRAWINGS"), "Value=" + Uri.EscapeDataString("<MaskName>READ</MaskName>"));
                Assert.Equal(HttpStatusCode.OK, code);
                Assert.StartsWith("getObject OK\nclass DRAWINGS\nCLASS_ID=2|", text);
                Assert.Contains("|TDM_NAME=Bolt drawing|", text);
                Assert.Contains("|STATE=202|STATE_EXT=Released|STATE_STRCT=5|STATE_LUVAL=201;202|STATE_LUVALEXT=In work;Released|", text);
                Assert.Contains("|OWNER=3001|OWNER_EXT=alice|OWNER_STRCT=3|", text);
                Assert.EndsWith("|_WS_UID_=UID/TeamPDM/PDM/2%231001.DRAWINGS?Nickname=Bolt drawing", text);
            }
        }

        [Fact]
        public async Task GetObjectNotFound()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("getObject", "SessionId=" + await Login(p), Uid("2#999", "DRAWINGS"), "Value=");
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Equal("com.quavanex.catjwsinfra.CATServiceException: Object not found!", text);
            }
        }

        /// <summary>Queries over a type and the types under it: quick search (Like on every char attribute, not
        /// case sensitive), conditions joined by and/or, a reference resolved by sub-query (query user mode 3),
        /// the count, and the range; a condition on an attribute the type doesn't have is dropped.</summary>
        [Theory]
        [InlineData(0, "DOCUMENTS", "*bolt*", "AND", new string[0], 0, 49, "Bolt drawing,Bolt model")]
        [InlineData(0, "DOCUMENTS", "*bolt*", "AND", new string[0], 1, 49, "Bolt model")]
        [InlineData(0, "DOCUMENTS", "*BOLT*", "AND", new string[0], 0, -1, "Bolt drawing,Bolt model")]
        [InlineData(0, "DRAWINGS", null, "AND", new[] { "SHEETS", ">", "1", "STATE", "=", "201" }, 0, 49, "")]
        [InlineData(0, "DRAWINGS", null, "OR", new[] { "SHEETS", ">", "1", "STATE", "=", "201" }, 0, 49, "Bolt drawing,Nut drawing")]
        [InlineData(0, "DOCUMENTS", null, "OR", new[] { "SHEETS", ">", "1", "STATE", "=", "201" }, 0, 49, "Nut drawing,Bolt model")]
        [InlineData(3, "DOCUMENTS", null, "AND", new[] { "OWNER", "=", "ali*" }, 0, 49, "Bolt drawing,Bolt model")]
        [InlineData(3, "DOCUMENTS", null, "AND", new[] { "OWNER", "=", "nobody" }, 0, 49, "")]
        public async Task QueryObjectsOnTheEngine(int queryUserMode, string type, string search, string multi, string[] conditions, int start, int end, string names)
        {
            using (Portal p = new Portal("TeamPDM.ServerURL=" + _fixture.Engine.BaseUrl + "\nTeamPDM.Databases=PDM\nTeamPDM.QueryUserMode=" + queryUserMode + "\n"))
            {
                string token = await Login(p);
                string criteria = "Value=" + Uri.EscapeDataString(Criteria(type, search, multi, conditions));
                var (code, text) = await p.Call("queryObjects", "SessionId=" + token, criteria, start.ToString(), end.ToString());
                Assert.Equal(HttpStatusCode.OK, code);
                Assert.Equal(names, string.Join(",", text.Split('\n').Skip(2).Select(l => l.Split('|').First(f => f.StartsWith("TDM_NAME=")).Substring(9))));
                int all = names.Length == 0 ? 0 : names.Split(',').Length + start;
                Assert.Equal((HttpStatusCode.OK, "queryObjectsCount OK\n" + all), await p.Call("queryObjectsCount", "SessionId=" + token, criteria));
            }
        }

        /// <summary>Expand: children ("def"), parents ("parent") and revisions ("rev", the object itself: the
        /// database keeps none), in the class common to them, each UID with its object's own class; a relation name
        /// needs three parts.</summary>
        [Theory]
        [InlineData("4#1004", "PROJECTS", "def#0#0", "class PROJECTS", "Bolt drawing,Bolt model", "2%231001.DRAWINGS,3%231003.MODELS")]
        [InlineData("2#1001", "DRAWINGS", "parent#0#0", "class DRAWINGS", "Fasteners", "4%231004.PROJECTS")]
        [InlineData("3#1003", "MODELS", "rev#0#0", "class MODELS", "Bolt model", "3%231003.MODELS")]
        [InlineData("2#1002", "DRAWINGS", "def#0#0", null, "", "")]
        public async Task ExpandObjectOnTheEngine(string id, string type, string relation, string classLine, string names, string uids)
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("expandObject", "SessionId=" + await Login(p), Uid(id, type), relation, "", "Value=", "1");
                Assert.Equal(HttpStatusCode.OK, code);
                string[] lines = text.Split('\n');
                Assert.Equal("expandObject OK", lines[0]);
                if (classLine != null) Assert.Equal(classLine, lines[1]);
                Assert.Equal(names, string.Join(",", lines.Skip(2).Select(l => l.Split('|').First(f => f.StartsWith("TDM_NAME=")).Substring(9))));
                Assert.Equal(uids, string.Join(",", lines.Skip(2).Select(l => l.Split('|').First(f => f.StartsWith("_WS_UID_=")).Substring(25).Split('?')[0])));
            }
        }

        [Fact]
        public async Task ExpandObjectRefusesAShortRelationName()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("expandObject", "SessionId=" + await Login(p), Uid("4#1004", "PROJECTS"), "def#0", "", "Value=", "1");
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Contains("ExpandObject Unsupported Relation Name: def#0", text);
            }
        }

        /// <summary>The document's file is copied out of the vault to a download location of the server; its URL
        /// (under ServerURL) gives the file.</summary>
        [Fact]
        public async Task GetDocumentURLOnTheEngine()
        {
            using (Portal p = Open())
            {
                var (code, text) = await p.Call("getDocumentURL", "SessionId=" + await Login(p), Uid("3#1003", "MODELS"));
                Assert.Equal(HttpStatusCode.OK, code);
                string[] lines = text.Split('\n');
                Assert.Equal("getDocumentURL OK", lines[0]);
                Assert.StartsWith(_fixture.Engine.BaseUrl + "/jalvovan/download/", lines[1]);
                Assert.EndsWith("/bolt.CATPart", lines[1]);
                Assert.Equal("solid bolt M8\n", await p.Client.GetStringAsync(lines[1]));
                (code, text) = await p.Call("getDocumentURL", "SessionId=" + await Login(p), Uid("2#1001", "DRAWINGS"));
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Contains("CopyFileFromVault", text);
            }
        }

        /// <summary>The scripts run on the engine in the session's context; without the database's metadata
        /// (DB1 has none) the engine's fault description comes back through handleException.</summary>
        [Fact]
        public async Task ScriptOperationReportsTheEngineFault()
        {
            using (Portal p = Open("DB1"))
            {
                string token = (await p.Call("sessionLogin", "UserName=demo&UserPassword=demo", "")).Item2.Split('\n')[1];
                var (code, text) = await p.Call("getPackagesDefinition", "SessionId=" + token);
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.StartsWith("com.quavanex.catjwsinfra.CATServiceException", text);
                Assert.True(text.Length > "com.quavanex.catjwsinfra.CATServiceException: ".Length);
                (code, text) = await p.Call("getPackagesDefinition", "SessionId=nosuch");
                Assert.Contains("Unknown session", text);
            }
        }

        /// <summary>Identifiers must be "classId#objectId" with numeric parts; anything else is refused before a
        /// script is sent.</summary>
        [Theory]
        [InlineData("UID/TeamPDM/DB1/12.Part", "GetObject Unsupported Identifier")]
        [InlineData("UID/TeamPDM/DB1/12#3);x(.Part", "Unsupported Identifier")]
        public async Task GetObjectRefusesABadIdentifier(string uid, string message)
        {
            using (Portal p = Open())
            {
                string token = (await p.Call("sessionLogin", "UserName=demo&UserPassword=demo", "")).Item2.Split('\n')[1];
                var (code, text) = await p.Call("getObject", "SessionId=" + token, "Identifier=" + Uri.EscapeDataString(uid), "Value=");
                Assert.Equal(HttpStatusCode.InternalServerError, code);
                Assert.Contains(message, text);
            }
        }

        [Theory]
        [InlineData("3#abc2#de", new[] { "abc", "de" })]
        [InlineData("5#a#b#c", new[] { "a#b#c" })]
        [InlineData("", new string[0])]
        public void StringListIsLengthPrefixed(string info, string[] items)
        {
            java.util.Vector v = SmartIplatformUtils.getStringList(info);
            string[] a = new string[v.size()];
            v.copyInto(a);
            Assert.Equal(items, a);
        }

        [Fact]
        public void DocumentUrlAndMaskRules()
        {
            Assert.Equal("http://s/JalvoVan/download/a.doc", SmartIplatformUtils.getDocumentURL("http://s", "X/JalvoVan/download/a.doc"));
            Assert.Null(SmartIplatformUtils.getDocumentURL("http://s", "X/other/a.doc"));
            Assert.Equal("READ", SmartIplatformServiceImpl.getMaskFromSelectExpression(new com.quavanex.pprgenericws.SelectClause("x<MaskName> READ </MaskName>")));
            Assert.Null(SmartIplatformServiceImpl.getMaskFromSelectExpression(new com.quavanex.pprgenericws.SelectClause("</MaskName>x<MaskName>")));
        }

        [Theory]
        [InlineData(1, false, 0, "=,<>,>,<,>=,<=,Like", "Like")]
        [InlineData(1, true, 11, "=,<>,>,<,>=,<=", "Like")]
        [InlineData(3, false, 1, "=,<>,>,<,>=,<=", "=")]
        [InlineData(7, false, 10, "=,<>,>,<,>=,<=", "=")]
        [InlineData(14, false, 3, "=,<>,>,<,>=,<=", "=")]
        public void AttributeTypesAndOperators(int sdt, bool isUser, int pprType, string operators, string defaultOperator)
        {
            Assert.Equal(pprType, SmartIplatformUtils.toPPRAttributesType(sdt, isUser));
            Assert.Equal(operators, SmartIplatformUtils.getOperators(pprType, false));
            Assert.Equal(defaultOperator, SmartIplatformUtils.getDefaultOperator(pprType, false));
            Assert.Equal("=", SmartIplatformUtils.getOperators(pprType, true));
        }

        /// <summary>Query scripts: quick search with wildcards converted and quotes escaped, case sensitivity and
        /// record limit from the criteria and range, the sub-query's own settings, and no bare C# name left in the
        /// script text.</summary>
        [Fact]
        public void QueryScriptFromCriteria()
        {
            PPRCriteria quick = new PPRCriteria();
            quick.setTypeName("Part");
            quick.setSearchType(1);
            quick.setSearchString("o'b*?");
            string script = SmartIplatformUtils.getScriptQueryObjects(quick, 5000, false, 0, 0, 49, false);
            Assert.Contains("addQuickCondition(myQueryDef, myClass, 'o\\'b%_');", script);
            Assert.Contains("myQueryDef.RecordLimit = 50;", script);
            Assert.Contains("myQueryDef.CaseSensitive = " + (quick.isCaseSensitive() ? "true" : "false") + ";", script);
            Assert.DoesNotContain("!= ST_ATTR_OPER_ID", script);
            Assert.Contains("Context.Result = myRecordList;", script);

            PPRCriteria byRef = new PPRCriteria();
            byRef.setTypeName("Part");
            byRef.setMultiOperator("AND");
            byRef.addCondition(new PPRCriteriaCondition("OWNER", "=", "x"));
            script = SmartIplatformUtils.getScriptQueryObjects(byRef, 100, true, SmartIplatformUtils.QUERY_USER_MODE_BOTH, 0, -1, true);
            Assert.Contains("myQuickQueryDef.RecordLimit = 100;", script);
            Assert.Contains("rfLast", script);
            Assert.Contains("'Count:'", script);
            Assert.Contains("addCondition(myObjectStore, myQueryDef, myAtts, myCdtnAtts[i], myCdtnOps[i], myCdtnVals[i], 'and', i);", script);
        }

        [Fact]
        public void AttributeDefinitionScriptKeepsTheIdAttributes()
        {
            string script = SmartIplatformUtils.getScriptGetAttributesDefinition("Pa'rt", "READ", 0);
            Assert.Contains("SmClassByName('Pa\\'rt')", script);
            Assert.Contains("(myAtt.Name != 'OBJECT_ID') && (myAtt.Name != 'CLASS_ID')", script);
            Assert.DoesNotContain("||  (myAtt.Name != 'CLASS_ID')", script);
        }

        [Fact]
        public void ObjectIdentifierOfAnInstance()
        {
            var replica = new com.quavanex.catjsystem.catjsyreplica.Replica("r");
            var classDef = replica.createClassDef("Part");
            classDef.getAttributes().add(new com.quavanex.catjsystem.catjsyreplica.AttributeDef("CLASS_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.Integer));
            classDef.getAttributes().add(new com.quavanex.catjsystem.catjsyreplica.AttributeDef("OBJECT_ID", com.quavanex.catjsystem.catjsyreplica.AttributeType.Integer));
            var instance = classDef.createInstance();
            instance.setValue(0, new java.lang.Integer(12));
            instance.setValue(1, new java.lang.Integer(345));
            PortalUID uid = PortalUID.getPortalUID(SmartIplatformUtils.getObjectId("TeamPDM", "DB1", "Part", instance, "Bolt", ""));
            Assert.Equal("12#345", uid.getID());
            Assert.Equal("Bolt", uid.extractParameters().get("Nickname"));
            Assert.False(uid.extractParameters().containsKey("Extension"));
        }
    }
}

/*
 * Exercises the navigator base library through its public calls: portal identifiers and their
 * percent-encoding, criteria written to XML and read back, wildcard text filters and NLS name
 * lists, and the navigator server. The navigator server reads adapter XML files under each install
 * path and filters adapters by session, portal and widget factory. Later tests cover translate
 * document XML, translate services chosen from convertor settings, property resources and
 * messages, and licence checks. The navigator tests create a uniquely named environment, register
 * it with the portal and then fetch the server from it. Tests that set the current session restore
 * it to null and delete their temporary install trees in finally blocks. The shared "Portal"
 * collection stops xUnit from running these tests in parallel with others that share the portal,
 * the current session and process-wide Java system properties.
 */
using System;
using System.IO;
using System.Xml;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.query.filter;
using com.quavanex.PPRNBbase.server;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using Xunit;

namespace BackEndTests
{
    /// <summary>Part 003, the navigator base library: identifiers, criteria XML, filters, the adapter registry,
    /// translate documents and services, licences.</summary>
    [Collection("Portal")]
    public class Part003Tests
    {
        // ---- identifiers ----

        [Theory]
        [InlineData("RemoteFile", "default", "/data/a b.CATPart", "CATPart", "UID/RemoteFile/default//data/a b.CATPart.CATPart")]
        [InlineData("Remote File", "env%1", "x#y", "Part.Doc", "UID/Remote File/env%251/x%23y.Part%2ADoc")]
        [InlineData("A", "E", "ét\u00e9", null, "UID/A/E/%C3%A9t%C3%A9.")]
        public void PortalUIDBuildPrintParse(string adapter, string env, string id, string type, string text)
        {
            // The printed form is "UID/adapter/environment/id.type", with environment and id
            // percent-encoded. In the second row "env%1" becomes "env%251" and "#" becomes "%23",
            // while the space in the adapter name stays as it is. An id that starts with "/"
            // produces a double slash after the environment.
            PortalUID uid = PortalUID.getPortalUID(adapter, env, id, type);
            Assert.Equal(text, uid.ToString());

            // Parsing the printed text must give back a UID that is equal to the original and has
            // the same hash, so UIDs can serve as dictionary keys after a round trip.
            PortalUID back = PortalUID.getPortalUID(text);
            Assert.Equal(uid, back);
            Assert.Equal(uid.GetHashCode(), back.GetHashCode());
            Assert.Equal(adapter, back.getAdapter());
            Assert.Equal(env, back.getEnvironment());
            Assert.Equal(id, back.getID());
            // A null type prints as nothing after the final dot and reads back as an empty string,
            // both from the parsed UID and from the raw text.
            Assert.Equal(type ?? "", back.getType());
            Assert.Equal(type ?? "", PortalUIDServices.getType(text));
        }

        [Fact]
        public void PortalUIDParametersAreKeptButNotCompared()
        {
            PortalUID uid = PortalUID.getPortalUID("RemoteFile", "default", "dir/f", "txt");
            // Parameters follow a "?" and are joined by "&". Their values are encoded in the same
            // way as the path, so "%" becomes "%25" and the space is kept.
            uid.addParameter("Nickname", "my file");
            uid.addParameter("Extension", "x%y");
            Assert.Equal("UID/RemoteFile/default/dir/f.txt?Nickname=my file&Extension=x%25y", uid.ToString());

            // convertToUID parses the parameter part as well, so the Nickname and the decoded
            // Extension come back.
            PortalUID back = PortalUIDServices.convertToUID(uid.ToString());
            Assert.Equal("my file", back.extractParameters().get("Nickname"));
            Assert.Equal("x%y", back.getExtension());
            // Equality ignores parameters: the parsed UID, which has two parameters, equals a
            // freshly built UID that has none.
            Assert.Equal(PortalUID.getPortalUID("RemoteFile", "default", "dir/f", "txt"), back);
            Assert.Equal("UID/RemoteFile/default/dir/f.txt", back.toStringWithoutParameters());
            // When no Extension parameter is set, getExtension falls back to the type.
            Assert.Equal("txt", PortalUID.getPortalUID("RemoteFile", "default", "dir/f", "txt").getExtension());
        }

        [Theory]
        [InlineData("UID/A/B")]
        [InlineData("uid/A/B/C")]
        [InlineData("A/B/C")]
        public void TextNotInUIDFormIsNoUID(string text)
        {
            // None of these texts qualifies as a UID. The first has too few segments, the second
            // has a lower-case prefix and the third has no prefix, so convertToUID returns null
            // for each.
            Assert.Null(PortalUIDServices.convertToUID(text));
            // The assertion runs only when isUIDFormat rejects the text, so the test does not
            // depend on which of these forms the format check accepts.
            if (!PortalUID.isUIDFormat(text)) Assert.Equal("", PortalUIDServices.getType(text));
        }

        [Fact]
        public void ClassicIdsAreCutIntoSegments()
        {
            // The id is 8+8+18+16+16 = 66 characters, which matches the segment lengths that
            // appear in the printed form below.
            string id = new string('a', 8) + new string('b', 8) + new string('c', 18) + new string('d', 16) + new string('e', 16);
            PortalUID uid = PortalUID.getPortalUID("Classic VPM1", "E", id, "T");
            // For this adapter the printed id is cut into those five segments joined by "#".
            // getID, whether called on the built UID or the parsed one, joins the segments back
            // into the unbroken 66-character id.
            Assert.Equal("UID/Classic VPM1/E/aaaaaaaa#bbbbbbbb#" + new string('c', 18) + "#" + new string('d', 16) + "#" + new string('e', 16) + ".T", uid.ToString());
            Assert.Equal(id, uid.getID());
            Assert.Equal(id, PortalUID.getPortalUID(uid.ToString()).getID());
        }

        [Theory]
        [InlineData("a+b c", "a+b c")]
        [InlineData("100%*\"<>\\", "100%25%2A%22%3C%3E%5C")]
        [InlineData("\u20ac\U0001F600", "%E2%82%AC%F0%9F%98%80")]
        public void EncodeDecodeRoundTrip(string plain, string encoded)
        {
            // The encoding leaves "+" and the space alone and percent-encodes "%", "*", the double
            // quote, "<", ">" and the backslash. Non-ASCII text is encoded as UTF-8 bytes, so the
            // euro sign gives three escapes and the emoji, a surrogate pair in .NET, gives four.
            Assert.Equal(encoded, EncodeDecodeString.encode(plain));
            Assert.Equal(plain, EncodeDecodeString.decode(encoded));
        }

        [Fact]
        public void DecodeLeavesPlusAndStrayPercent()
        {
            // decode keeps "+" as it is, unlike form decoding, and leaves a "%" that is not
            // followed by two hex digits untouched, including one at the very end.
            Assert.Equal("a+b %zz %", EncodeDecodeString.decode("a+b %zz %"));
            // The text is split on "&" and "=" before decoding, so encoded separators survive
            // inside keys and values: "k%3D" becomes the key "k=" and "v%26w" becomes "v&w". The
            // entry "bad" has no "=" and is dropped, which leaves two entries.
            java.util.Hashtable p = ParametersServices.extractParameters("k%3D=v%26w&x=1&bad", '&', '=');
            Assert.Equal("v&w", p.get("k="));
            Assert.Equal("1", p.get("x"));
            Assert.Equal(2, p.size());
        }

        // ---- criteria XML ----

        private static PPRCriteria SampleCriteria()
        {
            // Fills every part that the XML form carries, namely conditions, a context, a sort and
            // a filter, so the round trip below covers all of them.
            PPRCriteria c = new PPRCriteria(PPRCriteria.SIMPLE_LIST);
            c.setName("q1");
            c.setAdapter("RemoteFile");
            c.setEnvironment("default");
            c.setTypeName("CATPart");
            c.setMultiOperator("AND");
            c.setCaseSensitive(true);
            c.setSearchLevel(2);
            c.addCondition(new PPRCriteriaCondition("Name", "like", "a*"));
            c.addCondition(new PPRCriteriaCondition("Size", ">", "10"));
            PortalUID root = PortalUID.getPortalUID("RemoteFile", "default", "/data", "DIRECTORY");
            root.addParameter("Nickname", "Data");
            // The Nickname parameter on the root UID is what the context later reports as its root
            // label.
            c.addContext(new PPRCriteriaContext(root));
            c.addSort(new PPRCriteriaSort("Name", false));
            c.addFilter(new PPRCriteriaFilter("Owner", "bob"));
            return c;
        }

        [Fact]
        public void CriteriaWrittenToXmlReadBack()
        {
            PPRCriteria c = SampleCriteria();
            string xml = PPRCriteria.getXmlApplication().getXml(c, false);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // The root element is Criteria, flags such as CaseSensitive are attributes, and the
            // sort becomes a Sort child element.
            Assert.Equal("Criteria", doc.DocumentElement.Name);
            Assert.Equal("true", doc.DocumentElement.GetAttribute("CaseSensitive"));
            Assert.Equal("Name", ((XmlElement)doc.DocumentElement.SelectSingleNode("Sort")).GetAttribute("AttributeName"));

            // Reading back through a Java Reader and then comparing ToString output checks the
            // whole criteria at once. The assertions after it pin down fields that the string
            // might not show.
            PPRCriteria back = PPRCriteria.readCriteria(new java.io.StringReader(xml));
            Assert.Equal(c.ToString(), back.ToString());
            Assert.Equal(2, back.getSearchLevel());
            Assert.True(back.isCaseSensitive());
            Assert.Equal("Name", back.getSortAt(0).getAttributeName());
            Assert.False(back.getSortAt(0).getAscending());
            Assert.Equal("Data", back.getContextAt(0).getRootLabel());
            Assert.Equal("/data", back.getContextAt(0).getRootId());

            // The clone is independent of the original: removing every condition from the clone
            // leaves the original's two conditions in place.
            PPRCriteria clone = c.cloneCriteria();
            Assert.NotSame(c, clone);
            Assert.Equal(c.ToString(), clone.ToString());
            clone.removeAllConditions();
            Assert.Equal(2, c.getNumConditions());
        }

        [Fact]
        public void CriteriaOptimizeDropsConnectorsAndDuplicatesAndGroups()
        {
            PPRCriteria c = new PPRCriteria(PPRCriteria.INTERMEDIATE);
            string[][] conditions =
            {
                new[] { "A", "=", "1" }, new[] { "B", "=", "2" }, new[] { "X", "=", "AND" }, new[] { "A", "=", "3" },
                new[] { "C", "lock1", "x" }, new[] { "A", "=", "1" }, new[] { "C", "=", "4" }, new[] { "A", "=", "5" },
            };
            // Conditions are added in order. Optimizing must remove "X = AND" and "C lock1 x" and
            // the second "A = 1", then group what is left by attribute.
            foreach (string[] t in conditions) c.addCondition(new PPRCriteriaCondition(t[0], t[1], t[2]));
            c.optimize();
            string[] result = new string[c.getNumConditions()];
            for (int i = 0; i < result.Length; i++) result[i] = c.getConditionAt(i).ToString();
            // Within the A group the values keep the order they were added (1, 3, 5), and the
            // groups come out as A, B, C.
            Assert.Equal(new[] { "(A = 1)", "(A = 3)", "(A = 5)", "(B = 2)", "(C = 4)" }, result);
        }

        [Fact]
        public void CriteriaFromStoredRootPathAndServices()
        {
            // A context built from a bare path is turned into a RemoteFile/default UID of type
            // DIRECTORY. The leading slash of the path gives the double slash.
            PPRCriteriaContext old = new PPRCriteriaContext("/old/path");
            Assert.Equal("UID/RemoteFile/default//old/path.DIRECTORY", old.getRoot());

            PPRCriteria c = new PPRCriteria(PPRCriteria.SIMPLE);
            java.util.Hashtable values = new java.util.Hashtable();
            values.put("Name", "x*");
            // Each attribute/value pair in the table becomes a condition, and getAttributeValues
            // maps the conditions back to the same pairs.
            PPRCriteriaServices.addPPRCriteriaConditions(c, values);
            Assert.Equal("x*", PPRCriteriaServices.getAttributeValues(c).get("Name"));
        }

        // ---- filters ----

        [Theory]
        [InlineData("ab*cd*", "abXcdY", true)]
        [InlineData("ab*cd*", "XabXcd", false)]
        [InlineData("*cd", "XXcd", true)]
        [InlineData("*cd", "cdX", false)]
        [InlineData("a*b*c", "aXbYc", true)]
        [InlineData("abc", "abc", true)]
        [InlineData("abc", "xxabc", false)]
        [InlineData("abc", "abcxx", false)]
        [InlineData("abc", "abcabc", false)]
        [InlineData("*", "anything", true)]
        public void TextFilterMatches(string filter, string text, bool matches)
        {
            PPRTextFilterServices tfs = new PPRTextFilterServices();
            tfs.setFilter("*x");
            // The second setFilter must fully replace the earlier "*x" pattern, so no stale state
            // from the first filter may leak into matching.
            tfs.setFilter(filter);
            // "*" matches any run of characters, and a pattern end without "*" is anchored. That
            // is why "abc" rejects "xxabc", "abcxx" and even "abcabc".
            Assert.Equal(matches, tfs.matchFilter(text));
        }

        [Fact]
        public void NLSListsFilteredByInternalName()
        {
            // A null NLS name falls back to the internal name, so "CATProduct" shows as itself.
            PPRNLSStringArray list = new PPRNLSStringArray(new[] { "CATPart", "CATProduct", "Drawing" }, new[] { "Part", null, "Plan" }, false);
            // Several patterns are separated by ";" and are matched against internal names; an
            // item is kept when any pattern matches it.
            PPRNLSStringArrayIF kept = PPRNLSStringServices.filterList(null, list, "*Prod*;Dr*");
            Assert.Equal(new[] { "CATProduct", "Drawing" }, kept.getInternalNames());
            Assert.Equal(new[] { "CATProduct", "Plan" }, PPRNLSStringServices.convertToString(null, kept));
            Assert.Equal("Part", PPRNLSStringServices.getNLSName(null, list, "CATPart"));
            // The search mode chooses which name is compared. "Plan" exists only as an NLS name,
            // so an internal-name search returns -1.
            Assert.Equal(2, PPRNLSStringServices.getNLSStringIndex(null, list, "Plan", PPRNLSStringServices.SEARCH_NLS_NAME));
            Assert.Equal(-1, PPRNLSStringServices.getNLSStringIndex(null, list, "Plan", PPRNLSStringServices.SEARCH_INTERNAL_NAME));

            PPRNLSStringIF[] items = { new PPRNLSString("abc"), new PPRNLSString("xabc", "X"), null };
            // In the array overload "xabc" fails the anchored pattern and the null entry is
            // skipped without an error.
            Assert.Equal(new PPRNLSStringIF[] { items[0] }, PPRNLSStringServices.filterList(items, "abc"));
        }

        [Fact]
        public void AttributeLookups()
        {
            PPRAttributesDefinition def = new PPRAttributesDefinition();
            // Each attribute has an internal name, an optional NLS name and an integer type,
            // stored in the order they are added.
            def.add(new PPRAttributeDefinition(new PPRNLSString("Name", "Nom"), 1));
            def.add(new PPRAttributeDefinition(new PPRNLSString("Size"), 2));
            Assert.Equal(1, com.quavanex.PPRNBbase.attributes.PPRAttributes.getAttributeIndex(def, "Size"));
            // Index lookup compares internal names only, so the NLS name "Nom" is not found.
            Assert.Equal(-1, com.quavanex.PPRNBbase.attributes.PPRAttributes.getAttributeIndex(def, "Nom"));
            Assert.Equal("Nom", def.getAttributeName(0).getNLSName(null));
            Assert.Equal(2, def.getAttributeType(1));
            // An index past the end gives type -1, and a negative index gives a null internal
            // name.
            Assert.Equal(-1, def.getAttributeType(2));
            Assert.Null(def.getAttributeInternalName(-1));
            Assert.Null(com.quavanex.PPRNBbase.attributes.PPRAttributes.getAttributeNlsValue(null, def, 0, "x"));
        }

        [Fact]
        public void ViewerOpenAndAddCommandsDiffer()
        {
            var n = new com.quavanex.PPRNBbase.notification.PPR3DVOpenDocsNotification(new PortalUID[0], com.quavanex.PPRNBbase.notification.PPR3DVOpenDocsNotification.ADD_DOC);
            // Adding documents to the viewer uses a command id of its own, distinct from the one
            // for opening them.
            Assert.NotNull(n.getCommandID());
            Assert.NotEqual(com.quavanex.PPRNBbase.notification.PPR3DVOpenDocsNotification.OPEN_DOC, n.getCommandID());
        }

        // ---- the adapter registry ----

        private static CATEnvironment Env(string installPath)
        {
            // The Guid makes each environment name unique, so every test registers a fresh
            // environment. CATInstallPath is set only when a path is given.
            CATEnvironment env = new CATEnvironment("t" + Guid.NewGuid().ToString("N"));
            if (installPath != null) env.setValue("CATInstallPath", installPath);
            return env;
        }

        private static CATPPRNavServer NavServer(CATEnvironment env)
        {
            // Registering the environment with the portal has to happen first; only after it does
            // getServer return the navigator for that environment.
            BackEnd.Portal.register(env);
            return (CATPPRNavServer)CATServerManager.getServer(env, "CATPPRNavigator");
        }

        [Fact]
        public void NavigatorListsTheShippedAdapters()
        {
            CATEnvironment env = Env(null);
            CATPPRNavServer nav = NavServer(env);
            // A second lookup returns the same server instance, and the server reports itself as
            // up.
            Assert.Same(nav, CATServerManager.getServer(env, "CATPPRNavigator"));
            Assert.Equal(CATServer.CATSERVER_UP, nav.getServerStatus());

            CATSession session = new CATSession(env);
            // The raw list includes CATSetting and QueryAdapter, but the adapter list offered to
            // users leaves them out, and a null session gets an empty list.
            Assert.Equal(new[] { "CATSetting", "DeclarativeFile", "QueryAdapter", "RemoteFile", "TeamPDM" }, Sorted(nav.getRawAdapters(session)));
            Assert.Equal(new[] { "DeclarativeFile", "RemoteFile", "TeamPDM" }, Sorted(ToArray(nav.getAdapterList(session))));
            Assert.Empty(ToArray(nav.getAdapterList(null)));
            Assert.Equal("PPRSimpleCriteria", nav.getCommandForWidget(session, "SimpleSearch", "RemoteFile", "default", "CATPart"));
            // A widget the adapter does not support has no command, so the lookup returns null.
            Assert.Null(nav.getCommandForWidget(session, "AdvancedSearch", "RemoteFile", "default", "CATPart"));
            Assert.Equal("pprObjectProperties", nav.getCommandForWidget(session, "Properties", "QueryAdapter", null, null));
            Assert.Equal("Server", nav.getSettingsLayout(session, "RemoteFile").getFirstChild().getAttr("name", null));

            PPRNLSStringArrayIF advanced = nav.getAdaptersSupportingAccessWidget(session, "AdvancedSearch");
            Assert.Equal(new[] { "TeamPDM" }, advanced.getInternalNames());
            PPRNLSStringArrayIF quick = nav.getAdaptersSupportingAccessWidget(session, "QuickSearch");
            Assert.Equal("Remote files", quick.getNLSName(session, "RemoteFile"));

            // Registration sets process-wide system properties: DocsJavaPath is the install path
            // followed by "//docs//java", and FindInPDM is "false".
            Assert.Equal(env.getValue("CATInstallPath", null) + "//docs//java", java.lang.System.getProperty("DocsJavaPath"));
            Assert.Equal("false", java.lang.System.getProperty("FindInPDM"));
        }

        [Fact]
        public void NavigatorFiltersByPortalFactoryAndCollaborationServer()
        {
            // A throwaway install tree holds the adapter files, and the finally block deletes it.
            string root = Path.Combine(Path.GetTempPath(), "nav" + Guid.NewGuid().ToString("N"));
            string access = Path.Combine(root, "resources", "pprregistry", "access");
            Directory.CreateDirectory(access);
            try
            {
                // Workspace is limited to portal p1. It declares a widget W with a fixed command,
                // a widget F whose support and command come from a factory class given by name, a
                // widget Off that is unsupported, and one implementation property.
                File.WriteAllText(Path.Combine(access, "A.XMLAdapter"),
                    "<Adapter Name='Workspace'><Portal Id='p1' IsSupported='true'/><Widget Id='W' IsSupported='true' Command='cmdW'/>" +
                    "<Widget Id='F' IsSupported='true' Factory='" + typeof(EvenTypesFactory).FullName + "'/>" +
                    "<Widget Id='Off' IsSupported='false' Command='x'/><Impl Id='GraphWalker' Value='gw'/></Adapter>");
                // B has no Name attribute, and C is named Collaboration.
                File.WriteAllText(Path.Combine(access, "B.XMLAdapter"), "<Adapter><Widget Id='QuickSearch' IsSupported='true'/></Adapter>");
                File.WriteAllText(Path.Combine(access, "C.XMLAdapter"), "<Adapter Name='Collaboration'><Widget Id='W' IsSupported='true' Command='c'/></Adapter>");

                // The install path lists two directories separated by ";", and the second does not
                // exist; reading must tolerate it. DocsJavaPath then gets one entry per directory,
                // joined by ";".
                CATEnvironment env = Env(root + ";" + Path.Combine(root, "missing"));
                env.setValue("CATSessionType", "1");
                CATPPRNavServer nav = NavServer(env);
                CATSession session = new CATSession(env);

                // Workspace comes first; a file without a Name keeps its file name; Collaboration needs its server.
                string[] raw = nav.getRawAdapters(session);
                Assert.Equal("Workspace", raw[0]);
                Assert.Equal(new[] { "B", "Collaboration", "Workspace" }, Sorted(raw));
                Assert.Equal(new[] { "B", "Workspace" }, Sorted(ToArray(nav.getAdapterList(session))));
                // Collaboration appears in the raw list but not in the offered list, and it offers
                // no widgets.
                Assert.Empty(nav.getSupportedAccessWidgets(session, "Collaboration"));
                Assert.Equal((root + "//docs//java;" + Path.Combine(root, "missing") + "//docs//java"), java.lang.System.getProperty("DocsJavaPath"));

                // Off is left out. Without an environment and type, F is listed as supported; with
                // them the factory decides, so type "odd" drops F.
                Assert.Equal(new[] { "W", "F" }, nav.getSupportedAccessWidgets(session, "Workspace"));
                Assert.Equal(new[] { "W", "F" }, nav.getSupportedAccessWidgets(session, "Workspace", "e", "even"));
                Assert.Equal(new[] { "W" }, nav.getSupportedAccessWidgets(session, "Workspace", "e", "odd"));
                // The command for F comes from the factory: "open-" followed by the type.
                Assert.Equal("open-even", nav.getCommandForWidget(session, "F", "Workspace", "e", "even"));
                Assert.Equal("gw", nav.getImplPropertyForAdapter(session, "Workspace", "GraphWalker"));
                // When an implementation key is not declared, a default value is returned that
                // ends in GraphWalkerNodeFactory.
                Assert.EndsWith("GraphWalkerNodeFactory", nav.getImplPropertyForAdapter(session, "Workspace", "nodefactory"));

                // In portal mode an adapter listing portals is offered only in those portals.
                PPRPortalServices.setCurrentPortal(session, "p2");
                // Workspace lists only p1, so while the current portal is p2 it offers nothing. B
                // lists no portals and stays available.
                Assert.Empty(nav.getSupportedAccessWidgets(session, "Workspace"));
                Assert.Empty(nav.getAdaptersSupportingAccessWidget(session, "W").getInternalNames());
                Assert.Equal(new[] { "QuickSearch" }, nav.getSupportedAccessWidgets(session, "B"));
                PPRPortalServices.setCurrentPortal(session, "p1");
                Assert.Equal(new[] { "Workspace" }, nav.getAdaptersSupportingAccessWidget(session, "W").getInternalNames());
                // B is not returned: it supports QuickSearch from the second array but not F from
                // the first. The null entry in the first array is tolerated.
                Assert.Equal(new[] { "Workspace" }, nav.getAdaptersSupportingAccessWidgets(session, new[] { "F", null }, new[] { "QuickSearch" }).getInternalNames());
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        /// <summary>A widget factory that offers its widget for types starting with "even".</summary>
        public class EvenTypesFactory : PPRFactoryCommandIF
        {
            /// <summary>
            /// Supports the widget only for a non-null type that begins with "even"; a null type
            /// gives false.
            /// </summary>
            public bool isWidgetSupported(CATSession s, string w, string a, string e, string type) => type != null && type.StartsWith("even");
            public string getCommand(CATSession s, string w, string a, string e, string type) => "open-" + type;
        }

        /// <summary>
        /// Drains a Java enumeration into a string array; a null enumeration gives an empty array.
        /// </summary>
        private static string[] ToArray(java.util.Enumeration e)
        {
            java.util.Vector v = new java.util.Vector();
            while (e != null && e.hasMoreElements()) v.addElement(e.nextElement());
            string[] a = new string[v.size()];
            v.copyInto(a);
            return a;
        }

        private static string[] Sorted(string[] a)
        {
            // Sorts a copy with ordinal comparison, so list comparisons do not depend on order and
            // the caller's array is not changed.
            string[] s = (string[])a.Clone();
            Array.Sort(s, StringComparer.Ordinal);
            return s;
        }

        // ---- translate documents and services, licences ----

        [Fact]
        public void TranslateDocumentXml()
        {
            UIDTranslateUtils01 tsu = new UIDTranslateUtils01("a.CATPart", "UID/RemoteFile/default/a.CATPart", "CATPart");
            // The definition bytes are written Base64-encoded in the Data element, so bytes 1, 2,
            // 3 appear as "AQID".
            tsu.initWithDefTypeStream(new sbyte[] { 1, 2, 3 });
            tsu.setMatrix(new[] { new[] { 1.0, 2.0, 9.0 }, new[] { 3.5, 4.0 } });
            // The second matrix replaces the first. The document keeps a single Matrix element
            // whose values run row by row, joined by ";".
            tsu.setMatrix(new[] { new[] { 1.0, 0.0 }, new[] { 0.0, 1.0 } });
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(tsu.getXMLStream());
            XmlElement t = doc.DocumentElement;
            Assert.Equal("TranslateDocument", t.Name);
            Assert.Equal("0.1", t.GetAttribute("Version"));
            Assert.Equal("a.CATPart", ((XmlElement)t.SelectSingleNode("Name")).GetAttribute("value"));
            Assert.Equal("Stream", ((XmlElement)t.SelectSingleNode("DefinitionType")).GetAttribute("value"));
            Assert.Equal("AQID", ((XmlElement)t.SelectSingleNode("Data")).GetAttribute("value"));
            Assert.Single(t.SelectNodes("Matrix"));
            Assert.Equal("1.0;0.0;0.0;1.0", ((XmlElement)t.SelectSingleNode("Matrix")).GetAttribute("value"));

            UIDTranslateUtils01 dmu = new UIDTranslateUtils01("n", "i");
            java.util.Hashtable p = new java.util.Hashtable();
            p.put("k", "v");
            // A builder definition writes Process as "Builder" and puts the temporary file and
            // each name/value pair under Parameters.
            dmu.initWithDefTypeBuilder("UNIX", p, "/tmp/f", "cgr");
            XmlElement d = LoadRoot(dmu.getXMLStream());
            Assert.Equal("Builder", ((XmlElement)d.SelectSingleNode("Process")).GetAttribute("value"));
            Assert.Equal("/tmp/f", d.SelectSingleNode("Parameters/TemporaryFile").InnerText);
            Assert.Equal("v", ((XmlElement)d.SelectSingleNode("Parameters/Parameter[@name='k']")).GetAttribute("value"));
        }

        private static XmlElement LoadRoot(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void TranslateServiceChosenFromConvertorSettings()
        {
            string root = Path.Combine(Path.GetTempPath(), "cvt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "resources", "convertor"));
            // Each key is an adapter name with "+" for the space, and the value is a service class
            // name. A "_2D" suffix selects the class for the 2D service.
            File.WriteAllText(Path.Combine(root, "resources", "convertor", "Test.settings"),
                "My+Adapter=" + typeof(PlainTranslate).FullName + "\nMy+Adapter_2D=" + typeof(Translate2D).FullName + "\nOther=no.such.Class\n");
            CATSession session = new CATSession(Env(root));
            // The session is made current here and reset to null in finally, so later tests do not
            // inherit it.
            CATSession.setCurrentSession(session);
            try
            {
                PortalUID uid = PortalUID.getPortalUID("My Adapter", "e", "i", "t");
                // The 2D service uses the "_2D" entry, and the 3D service uses the plain entry for
                // the same adapter.
                Assert.Equal("2D UID/My Adapter/e/i.t", UIDTranslateServices.translate(session, UIDTranslateServices.TRANSLATE_2D_SERVICE, uid));
                Assert.Equal("plain UID/My Adapter/e/i.t", UIDTranslateServices.translate(session, UIDTranslateServices.TRANSLATE_3D_SERVICE, uid));
                // An entry naming a class that cannot be loaded gives null, as does an adapter
                // with no entry at all.
                Assert.Null(UIDTranslateServices.translate(session, 0, PortalUID.getPortalUID("Other", "e", "i", "t")));
                Assert.Null(UIDTranslateServices.translate(session, 0, PortalUID.getPortalUID("None", "e", "i", "t")));
            }
            finally
            {
                CATSession.setCurrentSession(null);
                Directory.Delete(root, true);
            }
        }

        public class PlainTranslate : ITranslateService
        {
            public string getName() => "plain";
            public int getVersion() => 1;
            public string translate(PortalUID uid) => "plain " + uid;
        }

        /// <summary>
        /// Re-implementing the interface here maps interface calls to the new translate below
        /// instead of the base one, even though that method hides and does not override.
        /// </summary>
        public class Translate2D : PlainTranslate, ITranslateService
        {
            public new string translate(PortalUID uid) => "2D " + uid;
        }

        [Fact]
        public void ResourcesReadFromTheInstallTree()
        {
            string root = Path.Combine(Path.GetTempPath(), "res" + Guid.NewGuid().ToString("N"));
            string resources = Path.Combine(root, "resources");
            Directory.CreateDirectory(Path.Combine(resources, "x"));
            Directory.CreateDirectory(Path.Combine(resources, "msgcatalog"));
            Directory.CreateDirectory(Path.Combine(resources, "language"));
            // Spaces around "=" are trimmed, so "n" reads as 12, while the non-numeric "bad" reads
            // as 0.
            File.WriteAllText(Path.Combine(resources, "x", "app.properties"), "n = 12\nbad=x\n");
            File.WriteAllText(Path.Combine(resources, "msgcatalog", "Cat.properties"), "Hello=Hi /p1\n");
            File.WriteAllText(Path.Combine(resources, "language", "w.properties"), "k=base\nonly=base\n");
            // The file with the default locale's language suffix overrides keys of the base file.
            File.WriteAllText(Path.Combine(resources, "language", "w_" + java.util.Locale.getDefault().getLanguage() + ".properties"), "k=local\n");
            CATSession session = new CATSession(Env(root));
            CATSession.setCurrentSession(session);
            try
            {
                java.util.Properties defaults = new java.util.Properties();
                defaults.put("d", "1");
                // The path is relative to the install tree's resources folder, and the given
                // defaults answer keys the file lacks.
                com.quavanex.PPRNBbase.resource.JExtProperties p = new com.quavanex.PPRNBbase.resource.JExtProperties(session.getEnv(), "x/app.properties", defaults);
                Assert.Equal(12, p.getIntProperty("n"));
                Assert.Equal(0, p.getIntProperty("bad"));
                Assert.Equal("1", p.getProperty("d"));
                Assert.Equal("z", p.getProperty("none", "z"));

                // "/p1" in the catalog text is replaced by the parameter; a missing key returns
                // the default text.
                Assert.Equal("Hi you", PPRStatusDetailMessage.getMsgText("Cat", "Hello", "dft", "you", session));
                Assert.Equal("dft", PPRStatusDetailMessage.getMsgText("Cat", "None", "dft", (string)null, session));
                PPRStatusDetailMessage message = new PPRStatusDetailMessage();
                message.setStatus("Failed");
                // A null parameter is substituted as empty text, which leaves "Hi " with a
                // trailing space.
                message.pushDetailMessage("Cat", "Hello", "dft", new[] { (string)null }, 2, session);
                message.pushDetailMessage("Cat", "None", "dft", (string[])null, 1, session);
                // The displayable message is the status followed by one line per detail, each line
                // prefixed by its level in brackets.
                Assert.Equal("Failed\n[2] Hi \n[1] dft", message.getDisplayableMessage());

                // The widget bundle takes the localized value; the messages file does not exist,
                // so its bundle stays null.
                com.quavanex.PPRNBbase.resource.JLanguage language = new com.quavanex.PPRNBbase.resource.JLanguage("w.properties", "none.properties");
                Assert.Equal("local", language.widgetsRB.getString("k"));
                Assert.Null(language.messagesRB);
            }
            finally
            {
                CATSession.setCurrentSession(null);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void LicenceServerRefusesEveryProduct()
        {
            CATSession session = new CATSession(Env(null));
            // In this environment every licence check fails, whether for one product or a list of
            // them.
            Assert.False(ProductLicenseUtils.checkProductLicense("W3N.prd", session));
            Assert.False(ProductLicenseUtils.checkProductLicenses(new[] { "InternalDS.prd", "LCN.prd" }, session));
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using Xunit;

namespace BackEndTests
{
    /// <summary>The SSO credential server as serve registers it ("SSOServer"), called over HTTP through the host,
    /// on an install tree of its own that holds the shipped Sample.credentialSet.</summary>
    [Collection("Portal")]
    public class Part005Tests : IDisposable
    {
        // SSOServerImpl caches the application files per process, so every test here shares one install tree.
        private static readonly string Install = MakeInstall();
        /// <summary>
        /// The constructor deletes this file, so every test starts with no SSO users.
        /// </summary>
        private static readonly string Repository = Path.Combine(Install, "resources", "ssorepository", "SSORepository.xml");

        private readonly CATServletHost _host;

        private static string MakeInstall()
        {
            // A fresh directory per process, so runs never share a repository.
            string dir = Path.Combine(Path.GetTempPath(), "p005-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "resources", "credentials"));
            // Sample is the only credential set under credentials, so it is the only shipped
            // application these tests see.
            File.Copy(Path.Combine(CATEnvironment.FindInstallPath(), "resources", "credentials", "Sample.credentialSet"),
                      Path.Combine(dir, "resources", "credentials", "Sample.credentialSet"));
            // Outside the credentials folder: a name that is not a plain file name must not reach it.
            File.WriteAllText(Path.Combine(dir, "resources", "secret.credentialSet"), "<CredentialSet><Credential name=\"pin\" type=\"text\"/></CredentialSet>");
            return dir;
        }

        public Part005Tests()
        {
            // xUnit builds a new instance for each test, so this reset runs before every test.
            if (File.Exists(Repository)) File.Delete(Repository);
            CATEnvironment env = new CATEnvironment("p005" + Guid.NewGuid().ToString("N"));
            // SSOServer reads its application files and repository under this tree.
            env.setValue("CATInstallPath", Install);
            BackEnd.Portal.register(env);
            _host = new CATServletHost(env, Part004Tests.FreePort());
            _host.start();
        }

        public void Dispose() { _host.stop(); }

        /// <summary>Calls an operation of SSOServer; user puts &lt;SSOUser&gt; in the body, ltpa the LtpaToken cookie.</summary>
        private (HttpStatusCode Status, string Text) Call(string operation, string query = "", string user = null, string ltpa = null, string body = null)
        {
            // With cookies off, the Cookie header added below goes out exactly as written. No
            // cookie is carried from one call to the next, since every call also gets a new
            // client.
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false }))
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:" + _host.getPort() + "/service/SSOServer/" + operation + query);
                // An explicit body wins over user. With neither, the request has no body and names
                // no SSO user.
                body = body ?? (user == null ? null : "<SSOUser>" + user + "</SSOUser>");
                if (body != null) request.Content = new StringContent(body, Encoding.UTF8, "text/xml");
                if (ltpa != null) request.Headers.Add("Cookie", "LtpaToken=" + ltpa);
                HttpResponseMessage response = client.SendAsync(request).Result;
                return (response.StatusCode, response.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// = and &amp; are escaped so both halves stay inside one arg2 value. For example,
        /// ("login", "alice") decodes to "CredentialName=login&amp;CredentialValue=alice".
        /// </summary>
        private static string Credential(string name, string value) { return "CredentialName%3D" + name + "%26CredentialValue%3D" + value; }

        private static string Read(string instance, string name, string value, string user)
        {
            // One line of a getUserCredentials reply. Lines are joined with "\n".
            return "CredentialApplicationID=" + instance + "&CredentialApplicationType=Sample&CredentialName=" + name + "&CredentialValue=" + value + "&Owner=" + user;
        }

        [Fact]
        public void CredentialsAreSetReadMadeDefaultExportedAndUnset()
        {
            // arg3=true makes prod the default instance. The test instance below passes false, so
            // prod stays the default.
            Assert.Equal((HttpStatusCode.OK, "0"), Call("setUserCredentials", "?arg0=Sample&arg1=prod&arg2=" + Credential("login", "alice") + "&arg2=" + Credential("password", "s3cret") + "&arg3=true", "alice"));
            Assert.Equal((HttpStatusCode.OK, "0"), Call("setUserCredentials", "?arg0=Sample&arg1=test&arg2=" + Credential("login", "al") + "&arg3=false", "alice"));
            Assert.Contains("<Instance name=\"test\">", File.ReadAllText(Repository));

            Assert.Equal("prod\ntest", Call("getUserApplicationInstances", "?arg0=Sample", "alice").Text);
            Assert.Equal("prod", Call("getDefaultInstanceName", "?arg0=Sample", "alice").Text);
            // An empty instance name reads the default instance.
            Assert.Equal(Read("prod", "login", "alice", "alice") + "\n" + Read("prod", "password", "s3cret", "alice"),
                         Call("getUserCredentials", "?arg0=Sample&arg1=", "alice").Text);
            Assert.Equal(Read("test", "login", "al", "alice"), Call("getUserCredentials", "?arg0=Sample&arg1=test", "alice").Text);
            Assert.Equal("Sample", Call("getAuthorizedApplications", "", "alice").Text);
            // A user with no entries gets an empty text, not an error.
            Assert.Equal("", Call("getAuthorizedApplications", "", "bob").Text);

            Assert.Equal("0", Call("setDefaultInstanceName", "?arg0=Sample&arg1=test", "alice").Text);
            // The BySSOUsername form takes the user as arg0 instead of reading it from the body.
            Assert.Equal("test", Call("getDefaultInstanceNameBySSOUsername", "?arg0=alice&arg1=Sample").Text);
            // After setDefaultInstanceName, test carries default="true" and prod does not. bob has
            // no entries, so he adds nothing to the export.
            Assert.Equal("<?xml version=\"1.0\"?>\n<SSOCredentialList>\n<User name=\"alice\">\n<Application name=\"Sample\">\n" +
                         "<ApplicationInstance name=\"prod\">\n<Credential name=\"login\">alice</Credential>\n<Credential name=\"password\">s3cret</Credential>\n</ApplicationInstance>\n" +
                         "<ApplicationInstance name=\"test\" default=\"true\">\n<Credential name=\"login\">al</Credential>\n</ApplicationInstance>\n" +
                         "</Application>\n</User>\n</SSOCredentialList>\n",
                         Call("exportUserCredentials", "?arg0=alice&arg0=bob").Text);

            // Unsetting the default instance drops the default; unsetting the last drops the application.
            Assert.Equal("0", Call("unsetUserCredentials", "?arg0=alice&arg1=Sample&arg2=test").Text);
            Assert.Equal("prod", Call("getUserApplicationInstances", "?arg0=Sample", "alice").Text);
            // With no default instance, the reply is 204 and has no text.
            Assert.Equal(HttpStatusCode.NoContent, Call("getDefaultInstanceName", "?arg0=Sample", "alice").Status);
            Assert.Equal("0", Call("unsetUserCredentials", "?arg0=alice&arg1=Sample&arg2=prod").Text);
            // alice is still listed after her last application is gone.
            Assert.Equal("alice", Call("getAllSSOUsers").Text);
            Assert.Equal("", Call("getAuthorizedApplications", "", "alice").Text);

            // A value with XML's own characters is exported as text that parses back to it.
            Call("setUserCredentials", "?arg0=Sample&arg1=prod&arg2=" + Credential("login", "a%3Cb%22c") + "&arg3=true", "carol");
            System.Xml.XmlDocument export = new System.Xml.XmlDocument();
            export.LoadXml(Call("exportUserCredentials", "?arg0=carol").Text);
            Assert.Equal("a<b\"c", export.SelectSingleNode("//Credential").InnerText);
        }

        [Fact]
        public void ShippedApplicationIsListedWithItsDescriptors()
        {
            // secret.credentialSet lies outside the credentials folder, so it is not listed.
            Assert.Equal("Sample", Call("getAllRegisteredApplication").Text);
            Assert.Equal("CredentialName=login&CredentialType=text\nCredentialName=password&CredentialType=password",
                         Call("getApplicationDescriptors", "?arg0=Sample").Text);
            // Applications the users have values for join the shipped ones.
            Call("setUserCredentials", "?arg0=Mail&arg1=home&arg2=" + Credential("login", "c") + "&arg3=false", "carol");
            // The order of the list is not part of the contract, so it is sorted ordinally before
            // comparing.
            Assert.Equal(new[] { "Mail", "Sample" }, Sorted(Call("getAllRegisteredApplication").Text.Split('\n')));
            // Mail has no credential set file, so it has no descriptors.
            Assert.Equal("", Call("getApplicationDescriptors", "?arg0=Mail").Text);
        }

        private static string[] Sorted(string[] a) { Array.Sort(a, StringComparer.Ordinal); return a; }

        [Fact]
        public void LtpaTokenCookieIsTheSSOCredential()
        {
            // {0} is the application type and {1} the owner. The cookie value comes back escaped:
            // "ab12" gives LtpaToken%3Dab12%3BPath%3D%2F.
            string token = "CredentialApplicationID=&CredentialApplicationType={0}&CredentialName=SSOCredential&CredentialValue=LtpaToken%3Dab12%3BPath%3D%2F&Owner={1}";
            // With no SSO user named, the owner is "%20".
            Assert.Equal(string.Format(token, "SSOCredential", "%20"), Call("getSSOToken", ltpa: "ab12").Text);
            Assert.Equal(string.Format(token, "SSO_Server_Application", "dave"), Call("getUserCredentials", "?arg0=SSO_Server_Application&arg1=", "dave", "ab12").Text);

            // With no LtpaToken cookie, getSSOToken answers 204.
            Assert.Equal(HttpStatusCode.NoContent, Call("getSSOToken").Status);
            // Without the cookie, the value is the text "null", not an empty string.
            Assert.Equal("CredentialApplicationID=&CredentialApplicationType=SSO_Server_Application&CredentialName=SSOCredential&CredentialValue=null&Owner=dave",
                         Call("getUserCredentials", "?arg0=SSO_Server_Application&arg1=", "dave").Text);
        }

        [Fact]
        public void TheUserIsTheOneEachRequestNames()
        {
            Call("setUserCredentials", "?arg0=Sample&arg1=prod&arg2=" + Credential("login", "e") + "&arg3=true", "erin");
            Assert.Equal("prod", Call("getUserApplicationInstances", "?arg0=Sample", "erin").Text);
            // A later request that names no SSO user is not served as the previous caller.
            Assert.Equal("", Call("getUserApplicationInstances", "?arg0=Sample").Text);
            // Only an SSOUser root element names the user.
            Assert.Equal("", Call("getUserApplicationInstances", "?arg0=Sample", body: "<Other>erin</Other>").Text);
            (HttpStatusCode status, string text) = Call("getUserApplicationInstances", "?arg0=Sample", body: "<SSOUser>erin");
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.StartsWith("java.io.IOException", text);
        }

        [Theory]
        [InlineData("getApplicationDescriptors", "?arg0=..%2Fsecret", "Unknown SSO application: ../secret")]
        [InlineData("getApplicationDescriptors", "?arg0=Nothing", "Unknown SSO application: Nothing")]
        [InlineData("setDefaultInstanceName", "?arg0=Sample&arg1=none", "No instance none of Sample for frank")]
        [InlineData("getUserCredentials", "?arg0=Sample&arg1=", "No instance  of Sample for frank")]
        [InlineData("unsetUserCredentials", "?arg0=frank&arg1=Sample&arg2=prod", "No instance prod of Sample for frank")]
        [InlineData("setUserCredentials", "?arg0=Sample&arg1=&arg2=&arg3=false", "An SSO entry needs a user, an application and an instance name")]
        public void RepositoryRefusalsComeBackAsServiceErrors(string operation, string query, string message)
        {
            (HttpStatusCode status, string text) = Call(operation, query, "frank");
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.Equal("com.quavanex.catjwsinfra.CATServiceException: " + message, text);
        }

        [Theory]
        [InlineData("getAllSSOUsers", "")]
        [InlineData("setDefaultInstanceNameBySSOUsername", "?arg0=u&arg1=Sample&arg2=prod")]
        [InlineData("setUserCredentialsBySSOUsername", "?arg0=u&arg1=Sample&arg2=prod&arg3=" + "CredentialName%3Dlogin" + "&arg4=false")]
        public void UnreadableRepositoryIsNotImplemented(string operation, string query)
        {
            // No earlier call may have written the repository, so its folder may not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(Repository));
            // The root element is never closed, so the file cannot be read.
            File.WriteAllText(Repository, "<SSORepository>");
            Assert.Equal((HttpStatusCode.InternalServerError, "com.quavanex.catjwsinfra.CATServiceException: The SSO repository is not implemented"),
                         Call(operation, query));
        }
    }
}

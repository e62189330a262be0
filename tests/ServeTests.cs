using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using Xunit;

namespace BackEndTests
{
    /// <summary>The portal back end: `BackEnd serve`, and the framework's host with a servlet and a service.</summary>
    [Collection("Portal")]
    public class ServeTests
    {
        [Fact]
        public async Task ServeStartsAndAnswersOnItsPort()
        {
            string port = Part004Tests.FreePort().ToString();
            Process serve = Part004Tests.StartProgram("CATHttpPort", port, "serve");
            try
            {
                // ReadLine blocks until the banner line arrives, so the requests below are sent
                // only after serve has printed it.
                Assert.StartsWith("serving http://127.0.0.1:" + port + "/ from ", serve.StandardOutput.ReadLine());
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage r = await client.GetAsync("http://127.0.0.1:" + port + "/nothing/here");
                    Assert.Equal(HttpStatusCode.NotFound, r.StatusCode);
                    // Even a 404 answer opens a session and sets its cookie; the Set-Cookie values
                    // are joined because there may be more than one.
                    Assert.StartsWith(CATServletHost.SessionCookie + "=", string.Join(";", r.Headers.GetValues("Set-Cookie")));
                    Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("http://127.0.0.1:" + port + "/service/None/op")).StatusCode);
                    Assert.Equal("QuickSearch\nAdvancedSearch\nProperties",
                        await client.GetStringAsync("http://127.0.0.1:" + port + "/service/CATPPRNavigator/getSupportedAccessWidgets?arg0=TeamPDM"));
                }
            }
            finally
            {
                // Kill, then wait for the exit, so the process and its port are gone before
                // another test in the collection starts.
                serve.Kill();
                serve.WaitForExit();
            }
        }

        /// <summary>Gives the type of the PortalUID parameter, counts its own requests in the session, and sends
        /// a UID without type back to the servlet with a type.</summary>
        private class TypeServlet : CATServlet
        {
            public int Inits;
            public override void init(CATEnvironment iEnv) { Inits++; }
            public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
            {
                PortalUID uid = PortalUIDServices.convertToUID(EncodeDecodeString.decode(iRequest.getParameter("PortalUID")));
                if (uid.getType().Length == 0)
                {
                    // The relative target resolves under the mount URI, and keeps adapter,
                    // environment and ID with the type "txt".
                    iRequest.sendRedirect("type/start?PortalUID=" + EncodeDecodeString.encode(PortalUID.getPortalUID(uid.getAdapter(), uid.getEnvironment(), uid.getID(), "txt").ToString()));
                    return;
                }
                // A new session has no count yet and starts from 0, so its first request answers
                // 1.
                int count = (iSession.getProperty("count") as int? ?? 0) + 1;
                iSession.setProperty("count", count);
                iRequest.setContentType("text/plain");
                iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes(iPathInfo + "|" + uid.getType() + "|" + count));
            }
        }

        private static CATServletHost Host(out CATEnvironment env)
        {
            // A fresh environment name per host keeps the tests' environment values apart.
            env = new CATEnvironment("serve" + Guid.NewGuid().ToString("N"));
            env.setValue("CATServletRootURI", "/portal");
            CATServletHost host = new CATServletHost(env, Part004Tests.FreePort());
            return host;
        }

        [Fact]
        public async Task ServletOverHttpKeepsTheSessionAndRedirects()
        {
            CATServletHost host = Host(out _);
            TypeServlet servlet = new TypeServlet();
            host.mount("type/start", servlet);
            host.start();
            try
            {
                string baseUri = "http://127.0.0.1:" + host.getPort() + "/portal/";
                using (HttpClient client = new HttpClient())
                {
                    string uid = Uri.EscapeDataString(EncodeDecodeString.encode("UID/RemoteFile/default/a b.CATPart"));
                    // An exact match on the mount gives an empty path info.
                    Assert.Equal("|CATPart|1", await client.GetStringAsync(baseUri + "type/start?PortalUID=" + uid));
                    // Count 2 holds only if the client sent the session cookie back; the extra
                    // segment reaches the servlet as path info.
                    Assert.Equal("/more|CATPart|2", await client.GetStringAsync(baseUri + "type/start/more?PortalUID=" + uid));

                    // A UID without a type is sent on, under the root, to the same URI with the type "txt".
                    HttpResponseMessage r = await client.GetAsync(baseUri + "type/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/default/a."));
                    Assert.Equal(HttpStatusCode.OK, r.StatusCode);
                    // The untyped request returns before counting, so only the redirected request
                    // counts, as 3.
                    Assert.Equal("|txt|3", await r.Content.ReadAsStringAsync());
                    Assert.Equal("/portal/type/start", r.RequestMessage.RequestUri.AbsolutePath);

                    Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(baseUri + "type/stop")).StatusCode);
                    // A servlet that throws answers 500 with the exception.
                    r = await client.GetAsync(baseUri + "type/start");
                    Assert.Equal(HttpStatusCode.InternalServerError, r.StatusCode);
                }
                // A second client has no cookie, so it gets a new session and the count starts
                // again at 1.
                using (HttpClient other = new HttpClient())
                    Assert.Equal("|CATPart|1", await other.GetStringAsync(baseUri + "type/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/default/a b.CATPart")));
                // One mount means one init, however many sessions and requests.
                Assert.Equal(1, servlet.Inits);
            }
            finally
            {
                host.stop();
            }
        }

        [Fact]
        public async Task ServiceOperationCalledOverHttp()
        {
            CATServletHost host = Host(out CATEnvironment env);
            BackEnd.Portal.register(env);
            host.start();
            try
            {
                string service = "http://127.0.0.1:" + host.getPort() + "/portal/service/CATPPRNavigator/";
                using (HttpClient client = new HttpClient())
                {
                    Assert.Equal("QuickSearch\nSimpleSearch\nProperties", await client.GetStringAsync(service + "getSupportedAccessWidgets?arg0=RemoteFile"));
                    // An Enumeration one item a line; a bean's array-valued getter item by item.
                    Assert.Equal("DeclarativeFile\nRemoteFile\nTeamPDM", await client.GetStringAsync(service + "getAdapterList"));
                    // A bean comes back as form fields, an array property repeating its key once
                    // per item.
                    Assert.Equal("InternalNames=CATSetting&InternalNames=DeclarativeFile&InternalNames=QueryAdapter&InternalNames=RemoteFile&InternalNames=TeamPDM&NameCount=5",
                        await client.GetStringAsync(service + "getAdaptersSupportingAccessWidget?arg0=Properties"));
                    // Arguments are also read from a form-encoded POST body.
                    HttpResponseMessage r = (await client.PostAsync(service + "checkAdapter",
                        new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("arg0", "TeamPDM") })));
                    Assert.Equal("true", await r.Content.ReadAsStringAsync());
                    Assert.Equal("false", await client.GetStringAsync(service + "checkAdapter?arg0=Collaboration"));
                    Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync(service + "getSettingsLayout?arg0=QueryAdapter")).StatusCode);
                    // checkAdapter is called with one argument, and a call with two matches no
                    // operation.
                    Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(service + "checkAdapter?arg0=a&arg1=b")).StatusCode);
                    Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(service + "noSuchOperation")).StatusCode);
                }
            }
            finally
            {
                host.stop();
            }
        }
    }
}

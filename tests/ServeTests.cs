using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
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
        public void ServeStartsAndAnswersOnItsPort()
        {
            string port = Part004Tests.FreePort().ToString();
            Process serve = Part004Tests.StartProgram("CATHttpPort", port, "serve");
            try
            {
                Assert.StartsWith("serving http://127.0.0.1:" + port + "/ from ", serve.StandardOutput.ReadLine());
                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage r = client.GetAsync("http://127.0.0.1:" + port + "/nothing/here").Result;
                    Assert.Equal(HttpStatusCode.NotFound, r.StatusCode);
                    Assert.StartsWith(CATServletHost.SessionCookie + "=", string.Join(";", r.Headers.GetValues("Set-Cookie")));
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("http://127.0.0.1:" + port + "/service/None/op").Result.StatusCode);
                }
            }
            finally
            {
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
                    iRequest.sendRedirect("type/start?PortalUID=" + EncodeDecodeString.encode(PortalUID.getPortalUID(uid.getAdapter(), uid.getEnvironment(), uid.getID(), "txt").ToString()));
                    return;
                }
                int count = (iSession.getProperty("count") as int? ?? 0) + 1;
                iSession.setProperty("count", count);
                iRequest.setContentType("text/plain");
                iRequest.getOutput().write(com.ms.vjsharp.lang.StringImpl.getBytes(iPathInfo + "|" + uid.getType() + "|" + count));
            }
        }

        private static CATServletHost Host(out CATEnvironment env)
        {
            env = new CATEnvironment("serve" + Guid.NewGuid().ToString("N"));
            env.setValue("CATServletRootURI", "/portal");
            CATServletHost host = new CATServletHost(env, Part004Tests.FreePort());
            return host;
        }

        [Fact]
        public void ServletOverHttpKeepsTheSessionAndRedirects()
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
                    Assert.Equal("|CATPart|1", client.GetStringAsync(baseUri + "type/start?PortalUID=" + uid).Result);
                    Assert.Equal("/more|CATPart|2", client.GetStringAsync(baseUri + "type/start/more?PortalUID=" + uid).Result);

                    // A UID without a type is sent on, under the root, to the same URI with the type "txt".
                    HttpResponseMessage r = client.GetAsync(baseUri + "type/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/default/a.")).Result;
                    Assert.Equal(HttpStatusCode.OK, r.StatusCode);
                    Assert.Equal("|txt|3", r.Content.ReadAsStringAsync().Result);
                    Assert.Equal("/portal/type/start", r.RequestMessage.RequestUri.AbsolutePath);

                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(baseUri + "type/stop").Result.StatusCode);
                    // A servlet that throws answers 500 with the exception.
                    r = client.GetAsync(baseUri + "type/start").Result;
                    Assert.Equal(HttpStatusCode.InternalServerError, r.StatusCode);
                }
                using (HttpClient other = new HttpClient())
                    Assert.Equal("|CATPart|1", other.GetStringAsync(baseUri + "type/start?PortalUID=" + Uri.EscapeDataString("UID/RemoteFile/default/a b.CATPart")).Result);
                Assert.Equal(1, servlet.Inits);
            }
            finally
            {
                host.stop();
            }
        }

        [Fact]
        public void ServiceOperationCalledOverHttp()
        {
            CATServletHost host = Host(out CATEnvironment env);
            BackEnd.Portal.register();
            CATServiceManager.register("PPRNavigator", CATServerManager.getServer(env, "CATPPRNavigator"));
            host.start();
            try
            {
                string service = "http://127.0.0.1:" + host.getPort() + "/portal/service/PPRNavigator/";
                using (HttpClient client = new HttpClient())
                {
                    Assert.Equal("QuickSearch\nSimpleSearch\nProperties", client.GetStringAsync(service + "getSupportedAccessWidgets?arg0=RemoteFile").Result);
                    HttpResponseMessage r = client.PostAsync(service + "checkAdapter",
                        new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("arg0", "TeamPDM") })).Result;
                    Assert.Equal("true", r.Content.ReadAsStringAsync().Result);
                    Assert.Equal("false", client.GetStringAsync(service + "checkAdapter?arg0=Collaboration").Result);
                    Assert.Equal(HttpStatusCode.NoContent, client.GetAsync(service + "getSettingsLayout?arg0=TeamPDM").Result.StatusCode);
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(service + "checkAdapter?arg0=a&arg1=b").Result.StatusCode);
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(service + "noSuchOperation").Result.StatusCode);
                }
            }
            finally
            {
                host.stop();
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Net.Http;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.dnbsorwebservices.dnbsorws;
using Xunit;

namespace BackEndTests
{
    /// <summary>The DNBSOR listener as a separate process, driven through the service over the host and the socket client.</summary>
    [Collection("Portal")]
    public class Part004Tests
    {
        /// <summary>
        /// Binds port 0 on loopback so the system picks a free port, reads it, and releases it, so
        /// the caller can bind it afresh.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Runs `BackEnd Class args` as a child process, as a user would.</summary>
        internal static Process StartProgram(string environmentName, string environmentValue, params string[] args)
        {
            // Standard output is redirected so the test can wait for the listener's first line
            // before calling it.
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BackEnd.dll"));
            foreach (string a in args) info.ArgumentList.Add(a);
            // A null name leaves the child with the environment it inherits.
            if (environmentName != null) info.Environment[environmentName] = environmentValue;
            return Process.Start(info);
        }

        /// <summary>An SOIInput as the host takes a bean: its SOIParam's fields, form-encoded.</summary>
        private static KeyValuePair<string, string> SOI(string transaction, string project, string node)
        {
            // The SOIParam fields are escaped as one value, so their own & and = survive the outer
            // form encoding. For example, ("T1", "P1", "N7") gives a single arg0 pair.
            return new KeyValuePair<string, string>("arg0", "SOIParam=" + Uri.EscapeDataString("MachineName=127.0.0.1&TransactionID=" + transaction
                + "&ProjectId=" + project + "&RequestNodeId=" + node + "&Export3DXML=true&Zip=true&UpdateReleaseTable=true"));
        }

        private static KeyValuePair<string, string> Arg(string name, string value) { return new KeyValuePair<string, string>(name, value); }

        /// <summary>Calls an operation of the DNBSORWebServices service over HTTP: the status and the text.</summary>
        private static string Call(HttpClient client, string root, string operation, params KeyValuePair<string, string>[] args)
        {
            // The reply is the numeric status, a space and the body, for example "200 N7".
            HttpResponseMessage r = client.PostAsync(root + "service/DNBSORWebServices/" + operation, new FormUrlEncodedContent(args)).Result;
            return (int)r.StatusCode + " " + r.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A request class that only the tests have.</summary>
        private class NotInTheListener : java.io.Serializable { }

        [Fact]
        public void ListenerAnswersTheServiceUntilStopped()
        {
            // The port goes into both this process's environment and the child's, so the service
            // here and the listener process meet on one port.
            string port = FreePort().ToString();
            Environment.SetEnvironmentVariable("DNBSORWS_PORT", port);
            Process listener = StartProgram("DNBSORWS_PORT", port, "DNBSORWSSocketServer", "START");
            CATEnvironment env = new CATEnvironment("p004" + Guid.NewGuid().ToString("N"));
            // Registration goes to the shared Portal, which is why the class is in the "Portal"
            // collection: xUnit runs that collection's tests one at a time.
            BackEnd.Portal.register(env);
            CATServletHost host = new CATServletHost(env, FreePort());
            host.start();
            try
            {
                // Reading the first line also waits until the listener is up, before any call
                // reaches it.
                Assert.StartsWith("DNBSORWSSocketServer listening", listener.StandardOutput.ReadLine());
                HttpClient client = new HttpClient();
                string root = "http://127.0.0.1:" + host.getPort() + host.getRootURI();

                Assert.Equal("200 T1: Project P1, node N7: 3DXML,Zip", Call(client, root, "generateSOI", SOI("T1", "P1", "N7")));
                // Each SOIInput is answered on its own line. T9 never had a generateSOI, so it has
                // no request.
                Assert.Equal("200 T1: Project P1, node N7: 3DXML,Zip\nT9: no SOI generation request",
                    Call(client, root, "getSOIGenerationStatus", SOI("T1", "P1", "N7"), SOI("T9", "P1", "N7")));

                string jobs = "MachineName=127.0.0.1&ProjectId=P1&TransactionID=";
                Assert.Equal("200 N7", Call(client, root, "getJobList", Arg("arg0", jobs + "T2"), Arg("arg1", "true")));
                Assert.Equal("200 T2", Call(client, root, "getJobList", Arg("arg0", jobs + "T2"), Arg("arg1", "false")));
                // The getJobList calls above for T2 leave a job list that this reads back. T3
                // never had one, so the next call fails.
                Assert.Equal("200 N7", Call(client, root, "getJobListResult", Arg("arg0", jobs + "T2")));
                // A listener IOException comes back as status 500, wrapped in CATServiceException.
                Assert.Equal("500 com.quavanex.catjwsinfra.CATServiceException: java.io.IOException: No job list for transaction T3",
                    Call(client, root, "getJobListResult", Arg("arg0", jobs + "T3")));

                string table = "MachineName=127.0.0.1&ProjectId=P1&JobId=";
                Assert.Equal("200 SOIGenerated", Call(client, root, "getReleaseTableStatus", Arg("arg0", table + "N7")));
                // The reply names the old and the new state. The read that follows shows the
                // change was kept.
                Assert.Equal("200 Job N7 of project P1: SOIGenerated -> Released", Call(client, root, "setReleaseTableStatus", Arg("arg0", table + "N7&SOIState=Released")));
                Assert.Equal("200 Released", Call(client, root, "getReleaseTableStatus", Arg("arg0", table + "N7")));
                // N8 has no release table entry.
                Assert.StartsWith("500 ", Call(client, root, "getReleaseTableStatus", Arg("arg0", table + "N8")));

                // A connection closed before a whole request, a request of an unknown kind or class, and runtime faults
                // (no ProjectId, FTP without its login) are answered, and leave the listener serving.
                using (TcpClient early = new TcpClient("127.0.0.1", int.Parse(port))) { }
                // The listener rejects a payload of a type it does not handle, and names the
                // operation and the payload's .NET type.
                java.io.IOException unknown = Assert.Throws<java.io.IOException>(() =>
                    new DNBSORWSSocketImpl().sendRequest("127.0.0.1", int.Parse(port), "generateSOI", "not an SOI batch"));
                Assert.Equal("Unknown request generateSOI (System.String)", unknown.getMessage());
                // The class exists only in the test assembly, so the listener cannot load it.
                Assert.Throws<java.lang.ClassNotFoundException>(() =>
                    new DNBSORWSSocketImpl().sendRequest("127.0.0.1", int.Parse(port), "generateSOI", new NotInTheListener()));
                // With no ProjectId, the listener raises ArgumentNullException, which reaches the
                // caller as a RuntimeException.
                Assert.StartsWith("500 com.quavanex.catjwsinfra.CATServiceException: java.lang.RuntimeException: System.ArgumentNullException",
                    Call(client, root, "getJobList", Arg("arg0", "MachineName=127.0.0.1"), Arg("arg1", "true")));
                Assert.StartsWith("500 com.quavanex.catjwsinfra.CATServiceException: java.lang.RuntimeException: System.NullReferenceException",
                    Call(client, root, "generateSOI", Arg("arg0", "SOIParam=" + Uri.EscapeDataString("MachineName=127.0.0.1&TransactionID=T4&Ftp=true"))));
                // The same call as before still answers after all the faults above.
                Assert.Equal("200 N7", Call(client, root, "getJobList", Arg("arg0", jobs + "T2"), Arg("arg1", "true")));

                // STOP comes from a second process on the same port. Both it and the listener must
                // exit with 0 within 30 seconds.
                Process stop = StartProgram("DNBSORWS_PORT", port, "DNBSORWSSocketServer", "STOP");
                Assert.True(stop.WaitForExit(30000));
                Assert.Equal(0, stop.ExitCode);
                Assert.True(listener.WaitForExit(30000));
                Assert.Equal(0, listener.ExitCode);
                // Once the listener has stopped, nothing accepts on the port, so the service
                // reports the refused connection.
                Assert.StartsWith("500 com.quavanex.catjwsinfra.CATServiceException: java.net.ConnectException",
                    Call(client, root, "getJobList", Arg("arg0", jobs + "T2"), Arg("arg1", "true")));
            }
            finally
            {
                host.stop();
                // The listener is killed only if it is still running, so a failed assertion does
                // not leave it behind.
                if (!listener.HasExited) listener.Kill();
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.quavanex.catjwsinfra;
using com.quavanex.dnbsorwebservices.dnbsorws;
using Xunit;

namespace BackEndTests
{
    /// <summary>The DNBSOR listener as a separate process, driven through the service and the socket client.</summary>
    public class Part004Tests
    {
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
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "BackEnd.dll"));
            foreach (string a in args) info.ArgumentList.Add(a);
            if (environmentName != null) info.Environment[environmentName] = environmentValue;
            return Process.Start(info);
        }

        private static SOIInput SOI(string transaction, string project, string node)
        {
            E5SOIParam param = new E5SOIParam();
            param.setMachineName("127.0.0.1");
            param.setTransactionID(transaction);
            param.setProjectId(project);
            param.setRequestNodeId(node);
            param.setExport3DXML(true);
            param.setZip(true);
            param.setUpdateReleaseTable(true);
            SOIInput input = new SOIInput();
            input.setSOIParam(param);
            return input;
        }

        [Fact]
        public void ListenerAnswersTheServiceUntilStopped()
        {
            string port = FreePort().ToString();
            Environment.SetEnvironmentVariable("DNBSORWS_PORT", port);
            Process listener = StartProgram("DNBSORWS_PORT", port, "DNBSORWSSocketServer", "START");
            try
            {
                Assert.StartsWith("DNBSORWSSocketServer listening", listener.StandardOutput.ReadLine());
                DNBSORWebServicesImpl service = new DNBSORWebServicesImpl();

                Assert.Equal("T1: Project P1, node N7: 3DXML,Zip", service.generateSOI(new[] { SOI("T1", "P1", "N7") }));
                Assert.Equal(new[] { "T1: Project P1, node N7: 3DXML,Zip", "T9: no SOI generation request" },
                    service.getSOIGenerationStatus(new[] { SOI("T1", "P1", "N7"), SOI("T9", "P1", "N7") }));

                JobOIDsInput jobs = new JobOIDsInput();
                jobs.setMachineName("127.0.0.1");
                jobs.setProjectId("P1");
                jobs.setTransactionID("T2");
                Assert.Equal(new[] { "N7" }, service.getJobList(jobs, true));
                Assert.Equal(new[] { "T2" }, service.getJobList(jobs, false));
                Assert.Equal(new[] { "N7" }, service.getJobListResult(jobs));
                jobs.setTransactionID("T3");
                Assert.Contains("No job list for transaction T3", Assert.Throws<CATServiceException>(() => service.getJobListResult(jobs)).Message);

                ReleaseTableInput table = new ReleaseTableInput();
                table.setMachineName("127.0.0.1");
                table.setProjectId("P1");
                table.setJobId("N7");
                Assert.Equal("SOIGenerated", service.getReleaseTableStatus(table));
                table.setSOIState("Released");
                Assert.Equal("Job N7 of project P1: SOIGenerated -> Released", service.setReleaseTableStatus(table));
                Assert.Equal("Released", service.getReleaseTableStatus(table));
                table.setJobId("N8");
                Assert.Throws<CATServiceException>(() => service.getReleaseTableStatus(table));

                // A connection closed before a whole request, and a request of an unknown kind, leave the listener serving.
                using (TcpClient early = new TcpClient("127.0.0.1", int.Parse(port))) { }
                java.io.IOException unknown = Assert.Throws<java.io.IOException>(() =>
                    new DNBSORWSSocketImpl().sendRequest("127.0.0.1", int.Parse(port), "generateSOI", "not an SOI batch"));
                Assert.Equal("Unknown request generateSOI (System.String)", unknown.getMessage());
                Assert.Equal(new[] { "N7" }, service.getJobList(jobs, true));

                Process stop = StartProgram("DNBSORWS_PORT", port, "DNBSORWSSocketServer", "STOP");
                Assert.True(stop.WaitForExit(30000));
                Assert.Equal(0, stop.ExitCode);
                Assert.True(listener.WaitForExit(30000));
                Assert.Equal(0, listener.ExitCode);
                Assert.Throws<CATServiceException>(() => service.getJobList(jobs, true));
            }
            finally
            {
                if (!listener.HasExited) listener.Kill();
            }
        }
    }
}

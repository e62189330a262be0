// Starts the embedded-scripts engine stand-in: `scriptengine [port] [uploadFolder]` serves on
// 127.0.0.1 (port 0 or none: a free one) until Enter is pressed or the process is ended.
using System;
using System.IO;

namespace scriptengine
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            string uploads = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "scriptengine-uploads");
            using (var server = new EmbeddedScriptsServer(uploads))
            {
                server.Start(port);
                Console.WriteLine("embedded-scripts engine at " + server.BaseUrl + " (uploads in " + uploads + ")");
                if (Console.IsInputRedirected) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                Console.ReadLine();
            }
            return 0;
        }
    }
}

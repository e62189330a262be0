// Stand-in for a DTU (Document Tessellation Utility), the conversion program the translation service hands models
// to. It registers its message queue with the framework under its descriptor name;OS;sources;multiCAD;MHz;MB,
// pings it every 30 s, and answers each tessellation request with model bytes made from the request: the line
// "DTU <name> <conversion>" then the model's own bytes (the file at ModelPath, the Base64 Data, or a DMU's Id).
// A request it cannot read (not XML, no such file, bad Base64) gets the XML error form with an ErrorCode.
using System;
using System.Text;
using System.Xml;
using com.quavanex.catjsystem;

namespace dtu
{
    public class DTUStandIn
    {
        /// <summary>The descriptors started when the environment variable DTUQueues is unset.</summary>
        public const string DefaultQueues = "DTU;Windows;RemoteFile;true;2000;1024";

        /// <summary>The DTUs started and not stopped (this keeps their ping timers alive).</summary>
        private static readonly System.Collections.Generic.List<DTUStandIn> Running = new System.Collections.Generic.List<DTUStandIn>();

        private readonly CATMessageQueue _queue;
        private readonly System.Threading.Timer _pinger;

        private DTUStandIn(string descriptor)
        {
            string name = descriptor.Split(';')[0];
            _queue = CATMessageQueue.register(descriptor, (command, args) => answer(name, command, args));
            _pinger = new System.Threading.Timer(_ => _queue.ping("alive"), null, 30000, 30000);
            lock (Running) Running.Add(this);
        }

        /// <summary>Starts one DTU per descriptor in DTUQueues ('|' between descriptors; "none" for no DTU).</summary>
        public static void startFromEnvironment()
        {
            string queues = Environment.GetEnvironmentVariable("DTUQueues") ?? DefaultQueues;
            foreach (string descriptor in queues.Split('|'))
                if (descriptor.Trim().Length > 0 && descriptor.Trim() != "none")
                    start(descriptor.Trim());
        }

        public static DTUStandIn start(string descriptor) { return new DTUStandIn(descriptor); }

        /// <summary>Unregisters the queue.</summary>
        public virtual void stop()
        {
            _pinger.Dispose();
            _queue.unregister();
            lock (Running) Running.Remove(this);
        }

        /// <summary>The answer to one command sent to the DTU called name.</summary>
        public static sbyte[] answer(string name, string command, sbyte[] request)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.LoadXml(Encoding.UTF8.GetString((byte[])(Array)request)); }
            catch (XmlException) { return Error("BAD_REQUEST"); }
            XmlElement root = doc.DocumentElement;
            string type = ((XmlElement)root.SelectSingleNode("Command"))?.GetAttribute("type");
            if (command != "ENOVTranslationCommand" || root.Name != "DTU" || root.GetAttribute("type") != "Tessellation request" || type == null)
                return Error("BAD_REQUEST");
            byte[] model;
            try
            {
                if (type == "Path")
                {
                    string path = Uri.UnescapeDataString(Text(root, "ModelPath"));
                    if (!System.IO.File.Exists(path)) return Error("FILE_NOT_FOUND");
                    model = System.IO.File.ReadAllBytes(path);
                }
                else if (type == "Stream")
                    model = Convert.FromBase64String(Text(root, "Data"));
                else if (type == "DMU")
                    model = Encoding.UTF8.GetBytes(Text(root, "Id"));
                else
                    return Error("UNKNOWN_COMMAND");
            }
            catch (FormatException) { return Error("BAD_DATA"); }
            byte[] head = Encoding.UTF8.GetBytes("DTU " + name + " " + Text(root, "Conversion") + "\n");
            byte[] answer = new byte[head.Length + model.Length];
            head.CopyTo(answer, 0);
            model.CopyTo(answer, head.Length);
            return (sbyte[])(Array)answer;
        }

        private static string Text(XmlElement root, string element) { return root.SelectSingleNode(element)?.InnerText ?? ""; }

        private static sbyte[] Error(string code)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><DTU type=\"DMU error\"><ErrorCode>" + code + "</ErrorCode></DTU>";
            return (sbyte[])(Array)Encoding.UTF8.GetBytes(xml);
        }
    }
}

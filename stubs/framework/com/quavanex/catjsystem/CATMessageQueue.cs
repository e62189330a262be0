// Stand-in for the framework's CATMessageQueue: the queue a worker process (such as a conversion utility)
// registers under its name and pings to show it is alive; a CATCommandServer of that name hands it commands.
using System.Collections.Generic;

namespace com.quavanex.catjsystem
{
    public class CATMessageQueue
    {
        private static readonly List<CATMessageQueue> Queues = new List<CATMessageQueue>();

        /// <summary>When the worker last pinged, in ms since 1970.</summary>
        public long lastPing;

        private readonly string _name;
        private readonly global::System.Func<string, sbyte[], sbyte[]> _handler;
        private string _message = "";

        private CATMessageQueue(string name, global::System.Func<string, sbyte[], sbyte[]> handler)
        {
            _name = name;
            _handler = handler;
            lastPing = java.lang.System.currentTimeMillis();
        }

        /// <summary>Registers a worker's queue: handler(command, args) answers each command sent to it.
        /// A queue of the same name is replaced.</summary>
        public static CATMessageQueue register(string name, global::System.Func<string, sbyte[], sbyte[]> handler)
        {
            CATMessageQueue queue = new CATMessageQueue(name, handler);
            lock (Queues)
            {
                Queues.RemoveAll(q => q._name == name);
                Queues.Add(queue);
            }
            return queue;
        }

        /// <summary>The registered queues, as a new Vector of CATMessageQueue the caller may change.</summary>
        public static java.util.Vector listQueues()
        {
            java.util.Vector v = new java.util.Vector();
            lock (Queues) { foreach (CATMessageQueue q in Queues) v.addElement(q); }
            return v;
        }

        /// <summary>The live queue whose name is serverName, or serverName followed by '.' and a suffix.</summary>
        public static CATMessageQueue find(string serverName)
        {
            lock (Queues)
                return Queues.Find(q => q._name == serverName || q._name.StartsWith(serverName + ".", global::System.StringComparison.Ordinal));
        }

        public virtual void ping(string message)
        {
            lastPing = java.lang.System.currentTimeMillis();
            _message = message ?? "";
        }

        public virtual void unregister() { lock (Queues) { Queues.Remove(this); } }

        public virtual string getName() { return _name; }

        /// <summary>The text the worker sent with its last ping.</summary>
        public virtual string getMessage() { return _message; }

        /// <summary>Hands one command to the worker and returns its answer.</summary>
        public virtual sbyte[] send(string command, sbyte[] args) { return _handler(command, args); }

        public override string ToString() { return _name; }
    }
}

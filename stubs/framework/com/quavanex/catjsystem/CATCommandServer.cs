// Stand-in for the framework's CATCommandServer: sends a command to the worker behind the message queue of
// that name (see CATMessageQueue) and waits at most the time-out (in seconds) for its answer.
namespace com.quavanex.catjsystem
{
    public class CATCommandServer
    {
        private readonly string _serverName;

        public CATCommandServer(string serverName) { _serverName = serverName; }

        /// <summary>The worker's answer; a missing queue, a worker's failure or the time-out throws CATError.</summary>
        public virtual sbyte[] execute(string iCommand, sbyte[] iArgs, object iAffinity, int iTimeOut)
        {
            CATMessageQueue queue = CATMessageQueue.find(_serverName);
            if (queue == null)
                throw new CATError("CATCommandServer", "No queue named " + _serverName);
            global::System.Threading.Tasks.Task<sbyte[]> call = global::System.Threading.Tasks.Task.Run(() => queue.send(iCommand, iArgs));
            try
            {
                if (!call.Wait(global::System.TimeSpan.FromSeconds(iTimeOut)))
                    throw new CATError("CATCommandServer", "No answer from " + _serverName + " in " + iTimeOut + " s");
            }
            catch (global::System.AggregateException e)
            {
                throw new CATError(e.InnerException, "CATCommandServer", "Command " + iCommand + " failed on " + _serverName);
            }
            return call.Result;
        }

        /// <summary>The same with text, sent and read back as UTF-8.</summary>
        public virtual string execute(string iCommand, string iArgs, object iAffinity, int iTimeOut)
        {
            sbyte[] answer = execute(iCommand, com.ms.vjsharp.lang.StringImpl.getBytes(iArgs), iAffinity, iTimeOut);
            return answer == null ? null : com.ms.vjsharp.lang.StringImpl.createString(answer);
        }
    }
}

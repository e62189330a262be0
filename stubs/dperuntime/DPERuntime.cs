// Stand-in for the DPE/E5 runtime (a host that can't be had here). It keeps, in memory, the state
// that the DNBSOR requests change: SOI generation requests per transaction, the job list of each
// project, and the release-table status of each project and job; it answers from that state.
using System.Collections.Generic;

namespace dperuntime
{
    public static class DPERuntime
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<string, string> SOIRequests = new Dictionary<string, string>();
        private static readonly Dictionary<string, List<string>> Jobs = new Dictionary<string, List<string>>();
        private static readonly Dictionary<string, string[]> JobListResults = new Dictionary<string, string[]>();
        private static readonly Dictionary<string, string> ReleaseTable = new Dictionary<string, string>();

        /// <summary>Records an SOI generation for a transaction: the project's node becomes one of
        /// its jobs; with updateReleaseTable its release-table status becomes "SOIGenerated".
        /// Returns the request's description.</summary>
        public static string GenerateSOI(string transactionId, string projectId, string nodeId, IEnumerable<string> outputs, bool updateReleaseTable)
        {
            lock (Lock)
            {
                string request = "Project " + projectId + ", node " + nodeId + ": " + string.Join(",", outputs);
                SOIRequests[transactionId] = request;
                if (!Jobs.TryGetValue(projectId, out List<string> jobs)) Jobs[projectId] = jobs = new List<string>();
                if (!jobs.Contains(nodeId)) jobs.Add(nodeId);
                if (updateReleaseTable) ReleaseTable[projectId + "/" + nodeId] = "SOIGenerated";
                return request;
            }
        }

        /// <summary>The request recorded for a transaction, or null when none was.</summary>
        public static string SOIStatus(string transactionId)
        {
            lock (Lock) return SOIRequests.TryGetValue(transactionId, out string request) ? request : null;
        }

        /// <summary>The jobs of a project, in the order they were generated.</summary>
        public static string[] JobList(string projectId)
        {
            lock (Lock) return Jobs.TryGetValue(projectId, out List<string> jobs) ? jobs.ToArray() : new string[0];
        }

        public static void StoreJobListResult(string transactionId, string[] jobs)
        {
            lock (Lock) JobListResults[transactionId] = jobs;
        }

        /// <summary>A job list stored under a transaction, or null when none was.</summary>
        public static string[] JobListResult(string transactionId)
        {
            lock (Lock) return JobListResults.TryGetValue(transactionId, out string[] jobs) ? jobs : null;
        }

        /// <summary>The release-table status of a job, or null when the job has none.</summary>
        public static string ReleaseTableStatus(string projectId, string jobId)
        {
            lock (Lock) return ReleaseTable.TryGetValue(projectId + "/" + jobId, out string state) ? state : null;
        }

        /// <summary>Sets a job's release-table status and returns the one it had (null for none).</summary>
        public static string SetReleaseTableStatus(string projectId, string jobId, string state)
        {
            lock (Lock)
            {
                string old = ReleaseTableStatus(projectId, jobId);
                ReleaseTable[projectId + "/" + jobId] = state;
                return old;
            }
        }
    }
}

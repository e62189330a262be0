// Stand-in for the framework's CATServlet: code the host calls for the requests to the URI it is mounted at:
// init(env) once, then request(pathInfo, session, request) for each request.
namespace com.quavanex.catjsystem
{
    public abstract class CATServlet
    {
        public virtual void init(catjsyenv.CATEnvironment iEnv) { }

        /// <summary>Answers one request: what it writes to iRequest.getOutput() (or the redirect it sends) goes back
        /// to the client. iPathInfo is the part of the path after the servlet's URI ("" when none).</summary>
        public abstract void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest);
    }
}

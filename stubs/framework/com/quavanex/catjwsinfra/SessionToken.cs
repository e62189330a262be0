// Stand-in for the framework's com.quavanex.catjwsinfra.SessionToken: a web-service session's token (named in signatures only here).
namespace com.quavanex.catjwsinfra
{
    public class SessionToken
    {
    }
}

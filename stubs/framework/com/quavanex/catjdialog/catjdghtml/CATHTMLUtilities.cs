// Stand-in for the dialog toolkit's CATHTMLUtilities: rewrites the URLs of a text, each written <url>, to go
// through the dialog proxy of the current session (its property CATJDialogProxy.URL, followed by the encoded url).
namespace com.quavanex.catjdialog.catjdghtml
{
    public class CATHTMLUtilities
    {
        public static string convertURL(string text)
        {
            com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
            object proxy = session == null ? null : session.getProperty("CATJDialogProxy.URL");
            if (text == null || proxy == null) return text;
            return global::System.Text.RegularExpressions.Regex.Replace(text, "<([^<>]*)>", m => "<" + proxy + java.net.URLEncoder.encode(m.Groups[1].Value) + ">");
        }
    }
}

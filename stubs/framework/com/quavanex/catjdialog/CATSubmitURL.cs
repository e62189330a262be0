// Stand-in for the dialog toolkit's CATSubmitURL: a URL the client is sent to.
namespace com.quavanex.catjdialog
{
    public class CATSubmitURL : CATDialog
    {
        private string _url;

        public CATSubmitURL(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setURL(string url) { _url = url; }
        public virtual string getURL() { return _url; }
    }
}

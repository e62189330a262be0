// Stand-in for the dialog toolkit's CATMenuNotification: the command the user chose in a menu or toolbar.
namespace com.quavanex.catjdialog
{
    public class CATMenuNotification : CATNotification
    {
        private readonly string _command;

        public CATMenuNotification(string command) { _command = command; }

        public virtual string getCommand() { return _command; }
    }
}

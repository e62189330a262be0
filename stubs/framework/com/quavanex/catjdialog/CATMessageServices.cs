// Stand-in for the dialog toolkit's CATMessageServices: with nothing drawn, a message shown from a dialog goes to
// stderr as "[dialog name] message".
namespace com.quavanex.catjdialog
{
    public static class CATMessageServices
    {
        public static void displayMessage(CATDialog from, object displayable)
        {
            java.lang.System.err.println("[" + (from == null ? "" : from.getName()) + "] " + java.lang.StringBuffer.valueOf(displayable));
        }
    }
}

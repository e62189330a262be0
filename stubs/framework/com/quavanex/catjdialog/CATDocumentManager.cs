// Stand-in for the dialog toolkit's CATDocumentManager: a session's stack of dialog documents (name and document
// string); a dialog's document is the one on top when it was opened.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDocumentManager
    {
        private readonly java.util.Vector _stack = new java.util.Vector();

        /// <summary>The manager of the dialog's session.</summary>
        public static CATDocumentManager getDocumentManager(CATDialog iDialog)
        {
            CATSession session = iDialog.getSession();
            CATDocumentManager m = (CATDocumentManager)session.getProperty("CATDocumentManager");
            if (m == null)
            {
                m = new CATDocumentManager();
                session.setProperty("CATDocumentManager", m);
            }
            return m;
        }

        /// <summary>The document string on top of the dialog's session stack, or null.</summary>
        public static string getDocument(CATDialog iDialog)
        {
            CATDocumentManager m = getDocumentManager(iDialog);
            return m._stack.isEmpty() ? null : ((string[])m._stack.lastElement())[1];
        }

        public virtual void stack(string iDocumentName, string iDocument) { _stack.addElement(new[] { iDocumentName, iDocument }); }

        public virtual void unstack() { if (!_stack.isEmpty()) _stack.removeElementAt(_stack.size() - 1); }

        /// <summary>The name of the document on top, or null.</summary>
        public virtual string getCurrentDocumentName() { return _stack.isEmpty() ? null : ((string[])_stack.lastElement())[0]; }
    }
}

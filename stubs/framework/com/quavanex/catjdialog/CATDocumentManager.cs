// Stand-in for the dialog toolkit's CATDocumentManager: a session's stack of dialog documents (name and document
// string); stacking one opens its dialog (built from its description) as a top dialog of the session, under the
// session's root frame, and unstacking closes it; a dialog's document is the one on top when it was opened.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDocumentManager
    {
        private readonly java.util.Vector _stack = new java.util.Vector();
        private readonly java.util.Vector _errors = new java.util.Vector();
        private readonly CATFrame _root = new CATFrame();

        /// <summary>The manager of the dialog's session.</summary>
        public static CATDocumentManager getDocumentManager(CATDialog iDialog) { return getDocumentManager(iDialog.getSession()); }

        /// <summary>The manager of that session.</summary>
        public static CATDocumentManager getDocumentManager(CATSession session)
        {
            CATDocumentManager m = (CATDocumentManager)session.getProperty("CATDocumentManager");
            if (m == null)
            {
                m = new CATDocumentManager();
                m._root.setSession(session);
                session.setProperty("CATDocumentManager", m);
            }
            return m;
        }

        /// <summary>The document string on top of the dialog's session stack, or null.</summary>
        public static string getDocument(CATDialog iDialog)
        {
            CATDocumentManager m = getDocumentManager(iDialog);
            return m._stack.isEmpty() ? null : (string)((object[])m._stack.lastElement())[1];
        }

        /// <summary>Puts the document on top and opens its dialog.</summary>
        public virtual void stack(string iDocumentName, string iDocument)
        {
            object[] entry = new object[] { iDocumentName, iDocument, null };
            _stack.addElement(entry);
            CATDialog dialog = CATDialogBuilder.make(_root, iDocumentName, iDocumentName);
            entry[2] = dialog;
            if (!_stack.contains(entry)) { dialog.requestDestruction(); return; } // unstacked while it opened
            dialog.sendNotification(dialog.getDocumentChangedNotification());
        }

        /// <summary>Closes the dialog on top and takes its document off.</summary>
        public virtual void unstack()
        {
            if (_stack.isEmpty()) return;
            object[] entry = (object[])_stack.lastElement();
            _stack.removeElementAt(_stack.size() - 1);
            if (entry[2] != null) ((CATDialog)entry[2]).requestDestruction();
        }

        /// <summary>Shows the error to the user (message catalog iCatalog, box type iType); the boxes shown are kept.</summary>
        public virtual void errorBox(CATError iError, string iCatalog, int iType) { _errors.addElement(iError); }

        /// <summary>The errors shown, oldest first.</summary>
        public virtual java.util.Vector getErrorsShown() { return _errors; }

        /// <summary>The name of the document on top, or null.</summary>
        public virtual string getCurrentDocumentName() { return _stack.isEmpty() ? null : (string)((object[])_stack.lastElement())[0]; }

        /// <summary>The dialog of the document on top, or null.</summary>
        public virtual CATDialog getCurrentDialog() { return _stack.isEmpty() ? null : (CATDialog)((object[])_stack.lastElement())[2]; }

        /// <summary>The frame holding the session's top dialogs.</summary>
        public virtual CATFrame getRootFrame() { return _root; }
    }
}

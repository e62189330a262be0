// The portal's part for the widgets, in process: registers the portal (BackEnd's Portal.register over the install
// tree), makes a session for the user, opens the dialog of that name, runs the user's acts and prints, as plain text,
// what the session's open dialogs show and the error boxes shown.
//   WidgetExample <user> <DialogName> [document=<document>] [<widget.path>:<method>[=arg,arg...]]...
// A widget path starts at a top dialog's name (a dialog opened later is one too); an act calls that public method of
// the widget (else of its controller), with the arguments converted to the method's parameter types, and prints
// what it returns.
using System;
using System.Linq;
using System.Reflection;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.uid;

public static class WidgetExample
{
    public static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("usage: WidgetExample <user> <DialogName> [document=<document>] [<widget.path>:<method>[=arg,...]]..."); return 2; }
        CATEnvironment env = new CATEnvironment("portal");
        BackEnd.Portal.register(env);
        CATSession session = new CATSession(Guid.NewGuid().ToString("N"), env, args[0]);
        CATSession.setCurrentSession(session);
        string document = args.Skip(2).Where(a => a.StartsWith("document=")).Select(a => a.Substring(9)).FirstOrDefault();
        CATDialogBuilder.open(session, args[1], document);
        CATDocumentManager manager = CATDocumentManager.getDocumentManager(session);
        foreach (string act in args.Skip(2).Where(a => !a.StartsWith("document=")))
        {
            int colon = act.IndexOf(':'), eq = act.IndexOf('=', colon + 1);
            CATDialog widget = manager.getRootFrame();
            foreach (string name in act.Substring(0, colon).Split('.'))
                widget = widget?.getChild(name) ?? throw new ArgumentException("no widget " + act.Substring(0, colon));
            string method = eq < 0 ? act.Substring(colon + 1) : act.Substring(colon + 1, eq - colon - 1);
            string[] values = eq < 0 ? new string[0] : act.Substring(eq + 1).Split(',');
            object target = widget.GetType().GetMethods().Any(m => m.Name == method) || !(widget is CATUserDialog u) ? widget : u.getController();
            MethodInfo mi = target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == values.Length);
            object result = mi.Invoke(target, mi.GetParameters().Select((p, i) => Convert(values[i], p.ParameterType)).ToArray());
            if (result != null) Console.WriteLine(act + " -> " + result);
        }
        Print(manager.getRootFrame(), "");
        foreach (CATError error in Items(manager.getErrorsShown().elements()))
            Console.WriteLine("error box: " + error.getMessage() + (error.getFatherError() == null ? "" : " (" + error.getFatherError().getMessage() + ")"));
        return 0;
    }

    private static object Convert(string value, Type type)
    {
        if (type == typeof(int)) return int.Parse(value);
        if (type == typeof(bool)) return bool.Parse(value);
        if (type == typeof(PortalUID)) return PortalUID.getPortalUID(value);
        return value;
    }

    /// <summary>Each widget on a line: its kind, its name and what it shows; hidden ones are marked, without their children.</summary>
    private static void Print(CATDialog widget, string indent)
    {
        foreach (CATDialog child in Items(widget.getChildren()).Cast<CATDialog>())
        {
            Console.WriteLine(indent + child.GetType().Name + " " + child.getName() + (child.isDisplayed() ? "" : " (hidden)") + Shows(child, indent + "    "));
            if (child.isDisplayed()) Print(child, indent + "  ");
        }
    }

    private static string Shows(CATDialog w, string indent)
    {
        switch (w)
        {
            case CATLabel l: return ": " + l.getTitle();
            case CATButton b: return ": [" + b.getTitle() + "]" + (b.getEnable() ? "" : " disabled");
            case CATCheckBox c: return ": " + (c.getState() ? "[x]" : "[ ]");
            case CATTextField t: return ": " + (t.isPassword() ? "****" : t.getText());
            case CATComboBox c: return ": " + string.Join(" | ", c.getItemList().Select(i => i == c.getSelection() ? "*" + i : i));
            case CATSubmitURL s: return ": " + s.getURL();
            case CATMessageBox m: return ": " + m.getMessage();
            case CATTabPage p: return ": " + string.Join(" | ", Items(p.getTabs()).Cast<string>().Select(t => (t == p.getSelection() ? "*" : "") + (p.getTabTitle(t) ?? t)));
            case CATToolbar t: return Commands(t.getModel(), t, ": ");
            case CATTree t: return string.Concat(Items(t.getShownNodes()).Cast<string>().Select(n => "\n" + indent + n));
            case CATTable t:
                CATKeyTableModel model = t.getKeyModel();
                CATTableModel rows = t.getModel();
                if (model == null && rows != null)
                    return "\n" + indent + string.Join(" | ", Enumerable.Range(0, rows.getColumnCount()).Select(rows.getColumnTitle)) + string.Concat(Enumerable.Range(0, rows.getRowCount())
                        .Select(r => "\n" + indent + string.Join(" | ", Enumerable.Range(0, rows.getColumnCount()).Select(c => rows.getCell(r, c)))));
                if (model == null) return "";
                string text = Commands(t.getToolbar(), t, ": commands ") + "\n" + indent + string.Join(" | ", Enumerable.Range(0, model.getColumnCount()).Select(model.getColumnTitle));
                string[] keys = new string[model.getKeyCount()];
                model.getKeys(0, keys);
                foreach (string key in keys)
                    text += "\n" + indent + string.Join(" | ", Enumerable.Range(0, model.getColumnCount()).Select(c => model.getCell(key, c)));
                return text;
        }
        return "";
    }

    private static System.Collections.Generic.IEnumerable<object> Items(java.util.Enumeration e)
    {
        while (e.hasMoreElements()) yield return e.nextElement();
    }

    private static string Commands(CATMenuModel menu, object context, string prefix)
    {
        if (menu == null) return "";
        return prefix + string.Join(" | ", Items(menu.getItems(null, context)).Cast<string>().Select(id => id + " (" + menu.getItemLabel(id, context) + ")"));
    }
}

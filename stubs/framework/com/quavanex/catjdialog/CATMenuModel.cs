// Stand-in for the dialog toolkit's CATMenuModel: the items of a menu or toolbar (ids, labels, icons, check state).
namespace com.quavanex.catjdialog
{
    public interface CATMenuModel
    {
        string getItemLabel(string iCommandID, object iContext);
        java.util.Enumeration getItems(string iCommandID, object iContext);
        string getItemIcon(string iCommandID, object iContext);
        bool isCheckBox(string iCommandID, object iContext);
        bool isChecked(string iCommandID, object iContext);
        bool isSubMenu(string iCommandID, object iContext);
    }
}

// Stand-in for the dialog toolkit's CATKeyTreeModelCtxMenuEx: a key tree model that gives a context menu per key.
namespace com.quavanex.catjdialog
{
    public interface CATKeyTreeModelCtxMenuEx
    {
        CATMenuModel getContextualMenu(string iKey);
    }
}

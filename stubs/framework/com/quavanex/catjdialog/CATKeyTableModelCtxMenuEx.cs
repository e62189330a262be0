// Stand-in for the dialog toolkit's CATKeyTableModelCtxMenuEx: a key table model that gives a context menu per cell.
namespace com.quavanex.catjdialog
{
    public interface CATKeyTableModelCtxMenuEx
    {
        CATMenuModel getContextualMenu(string iKey, int iColumn);
    }
}

// Stand-in for the dialog toolkit's CATTreeModelCtxMenuEx: a tree model that gives a context menu per node.
namespace com.quavanex.catjdialog
{
    public interface CATTreeModelCtxMenuEx
    {
        CATMenuModel getContextualMenu(object iNode);
    }
}

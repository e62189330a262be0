// Stand-in for the dialog toolkit's CATKeyTreeModel: a tree model whose nodes are string keys.
namespace com.quavanex.catjdialog
{
    public interface CATKeyTreeModel
    {
        string getRootKey();
    }
}

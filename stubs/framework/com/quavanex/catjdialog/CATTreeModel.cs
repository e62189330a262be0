// Stand-in for the dialog toolkit's CATTreeModel: a tree model over node objects.
namespace com.quavanex.catjdialog
{
    public interface CATTreeModel
    {
        object getRoot();
        java.util.Enumeration getChildren(object iNode);
        object getFather(object iNode);
        string getIcon(object iNode);
        string getLabel(object iNode);
        bool hasChildren(object iNode);
    }
}

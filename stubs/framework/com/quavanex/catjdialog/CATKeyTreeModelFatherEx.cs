// Stand-in for the dialog toolkit's CATKeyTreeModelFatherEx: a key tree model that gives a key's father.
namespace com.quavanex.catjdialog
{
    public interface CATKeyTreeModelFatherEx
    {
        string getFatherKey(string iKey);
    }
}

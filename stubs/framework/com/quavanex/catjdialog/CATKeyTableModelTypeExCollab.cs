// Stand-in for the dialog toolkit's CATKeyTableModelTypeExCollab: a key table model whose cells may be live names
// (users the viewer can reach) and have a render type.
namespace com.quavanex.catjdialog
{
    public interface CATKeyTableModelTypeExCollab
    {
        bool isALiveName(string iKey, int iColumn);
        int getRenderType(string iKey, int iColumn);
    }
}

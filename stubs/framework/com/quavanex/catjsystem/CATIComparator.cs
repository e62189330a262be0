// Stand-in for the framework's CATIComparator: an ordering of two objects.
namespace com.quavanex.catjsystem
{
    public interface CATIComparator
    {
        int compare(object o1, object o2);
    }
}

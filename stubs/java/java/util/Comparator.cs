// Stand-in for java.util.Comparator (equals is object's own Equals).
namespace java.util
{
    public interface Comparator
    {
        int compare(object o1, object o2);
    }
}

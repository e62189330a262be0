// Stand-in for java.util.Collection.
namespace java.util
{
    public interface Collection
    {
        int size();
        bool isEmpty();
        bool contains(object o);
        bool add(object o);
        bool remove(object o);
        void clear();
        Iterator iterator();
        object[] toArray();
    }
}

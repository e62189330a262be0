// Stand-in for java.util.List.
namespace java.util
{
    public interface List : Collection
    {
        void add(int index, object o);
        object get(int index);
        object set(int index, object o);
        object remove(int index);
        int indexOf(object o);
        ListIterator listIterator();
        ListIterator listIterator(int index);
    }
}

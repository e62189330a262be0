// Stand-in for java.lang's small interfaces.
namespace java.lang
{
    /// <summary>Marks a class whose instances Object.clone may copy.</summary>
    public interface Cloneable { }

    public interface Comparable
    {
        int compareTo(object o);
    }

    public interface Runnable
    {
        void run();
    }
}

namespace java.io
{
    /// <summary>Marks a class whose instances ObjectOutputStream may write.</summary>
    public interface Serializable { }
}

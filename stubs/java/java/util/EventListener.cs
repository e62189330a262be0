// Stand-in for java.util.EventListener: the marker of listener interfaces.
namespace java.util
{
    public interface EventListener
    {
    }
}

// Stand-in for java.beans.PropertyChangeListener.
namespace java.beans
{
    public interface PropertyChangeListener : java.util.EventListener
    {
        void propertyChange(PropertyChangeEvent evt);
    }
}

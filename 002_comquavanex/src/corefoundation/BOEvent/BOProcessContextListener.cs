/*
 * Callback contract for objects notified of process context events.
 */
namespace com.quavanex.corefoundation.BOEvent
{
    public interface BOProcessContextListener
    {
        void BOProcessContextEventPerformed(BOProcessContextEvent @event);
    }
}

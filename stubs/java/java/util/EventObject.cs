// Stand-in for java.util.EventObject: an event that names its source.
namespace java.util
{
    public class EventObject
    {
        protected object source;

        public EventObject(object source)
        {
            if (source == null) throw new java.lang.IllegalArgumentException("null source");
            this.source = source;
        }

        public virtual object getSource() { return source; }
    }
}

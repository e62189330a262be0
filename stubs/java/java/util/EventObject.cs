// Stand-in for java.util.EventObject: an event with its source; a null source is refused, as in Java.
namespace java.util
{
    public class EventObject : java.io.Serializable
    {
        [global::System.NonSerialized]
        protected object source;

        public EventObject(object source)
        {
            if (source == null) throw new java.lang.IllegalArgumentException("null source");
            this.source = source;
        }

        public virtual object getSource() { return source; }

        /// <summary>Java's clone(), which the J# files override as MemberwiseClone: a shallow copy.</summary>
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }

        public override string ToString() { return GetType().FullName + "[source=" + source + "]"; }
    }
}

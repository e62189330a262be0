// Stand-in for the J# runtime's com.ms.vjsharp.lang.ObjectImpl: java.lang.Object's methods for any .NET object.
using System.Threading;

namespace com.ms.vjsharp.lang
{
    public static class ObjectImpl
    {
        /// <summary>Java's clone check: only a java.lang.Cloneable (J# maps it to System.ICloneable) may be copied.</summary>
        public static object clone(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            if (!(o is java.lang.Cloneable) && !(o is System.ICloneable)) throw new java.lang.CloneNotSupportedException(o.GetType().FullName);
            return o;
        }

        /// <summary>Object.toString(): the class name, '@' and the hash code in hex.</summary>
        public static string jloToString(object o)
        {
            return o.GetType().FullName + "@" + o.GetHashCode().ToString("x");
        }

        public static java.lang.Class getClass(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return java.lang.Class.FromType(o.GetType());
        }

        public static void wait(object o)
        {
            try { Monitor.Wait(o); }
            catch (ThreadInterruptedException e) { throw new java.lang.InterruptedException(e.Message); }
        }

        public static void notify(object o) { Monitor.Pulse(o); }
    }
}

// Stand-in for java.lang.reflect.Constructor over System.Reflection.ConstructorInfo.
namespace java.lang.reflect
{
    public sealed class Constructor
    {
        private readonly global::System.Reflection.ConstructorInfo _ctor;
        public Constructor(global::System.Reflection.ConstructorInfo ctor) { _ctor = ctor; }
        /// <summary>
        /// A constructor that throws surfaces as TargetInvocationException, not Java's
        /// InvocationTargetException.
        /// </summary>
        public object newInstance(object[] args) { return _ctor.Invoke(args); }
    }
}

// Stand-in for java.lang.reflect.Method over System.Reflection.MethodInfo.
namespace java.lang.reflect
{
    public sealed class Method
    {
        private readonly global::System.Reflection.MethodInfo _method;

        public Method(global::System.Reflection.MethodInfo method) { _method = method; }

        public string getName() { return _method.Name; }

        /// <summary>Calls the method on obj; what the method throws comes back wrapped, as Java's InvocationTargetException does.</summary>
        public object invoke(object obj, object[] args)
        {
            try { return _method.Invoke(obj, args); }
            catch (global::System.Reflection.TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
        }
    }
}

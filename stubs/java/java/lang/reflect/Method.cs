// Stand-in for java.lang.reflect.Method over System.Reflection.MethodInfo.
namespace java.lang.reflect
{
    public sealed class Method
    {
        private readonly global::System.Reflection.MethodInfo _method;
        public Method(global::System.Reflection.MethodInfo method) { _method = method; }
        public string getName() { return _method.Name; }
        /// <summary>What the method throws comes back wrapped in InvocationTargetException, as in Java.</summary>
        public object invoke(object target, object[] args)
        {
            try { return _method.Invoke(target, args); }
            catch (global::System.Reflection.TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
        }
    }
}

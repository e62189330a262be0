// Stand-in for java.lang.reflect.Method over System.Reflection.MethodInfo.
namespace java.lang.reflect
{
    public sealed class Method
    {
        private readonly global::System.Reflection.MethodInfo _method;
        public Method(global::System.Reflection.MethodInfo method) { _method = method; }
        public string getName() { return _method.Name; }
        public object invoke(object target, object[] args) { return _method.Invoke(target, args); }
    }
}

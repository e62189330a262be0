// Stand-in for the framework's CATBase64Utils: Base64 of bytes.
namespace com.quavanex.catjsystem.catjsysso
{
    public static class CATBase64Utils
    {
        public static string encode(sbyte[] data) { return global::System.Convert.ToBase64String((byte[])(global::System.Array)data); }
    }
}

// Stand-in for the framework's CATBase64Utils: Base64 of bytes.
namespace com.quavanex.catjsystem.catjsysso
{
    public static class CATBase64Utils
    {
        /// <summary>The bytes the Base64 text stands for; text that is not Base64 throws FormatException.</summary>
        public static sbyte[] decode(string data) { return (sbyte[])(global::System.Array)global::System.Convert.FromBase64String(data); }

        public static string encode(sbyte[] data) { return global::System.Convert.ToBase64String((byte[])(global::System.Array)data); }
    }
}

// Stand-in for java.util.Random: pseudo-random numbers (.NET's generator; a new one is seeded differently each time).
namespace java.util
{
    public class Random
    {
        private readonly global::System.Random _random = new global::System.Random();

        /// <summary>Any int, negative ones included, as Java's nextInt().</summary>
        public virtual int nextInt()
        {
            byte[] b = new byte[4];
            lock (_random) { _random.NextBytes(b); }
            return global::System.BitConverter.ToInt32(b, 0);
        }
    }
}

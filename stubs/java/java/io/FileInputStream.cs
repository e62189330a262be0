// Stand-in for java.io.FileInputStream: a file's bytes; a missing file throws FileNotFoundException.
namespace java.io
{
    public class FileInputStream : StreamInputStream
    {
        public FileInputStream(File file) : this(file.getPath()) { }
        public FileInputStream(string name) : base(Open(name)) { }

        private static global::System.IO.Stream Open(string name)
        {
            try { return new global::System.IO.FileStream(name, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite); }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
        }
    }
}

// Stand-in for java.io.FileOutputStream: creates or truncates a file; a path that cannot be
// written throws FileNotFoundException.
namespace java.io
{
    public class FileOutputStream : StreamOutputStream
    {
        public FileOutputStream(File file) : this(file.getPath()) { }
        public FileOutputStream(string name) : base(Open(name)) { }

        private static global::System.IO.Stream Open(string name)
        {
            try
            {
                return new global::System.IO.FileStream(name, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write);
            }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
            {
                throw new FileNotFoundException(name + " (" + e.Message + ")");
            }
        }
    }
}

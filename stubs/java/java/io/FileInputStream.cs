// Stand-in for java.io.FileInputStream: reads a local file; a missing file throws FileNotFoundException.
namespace java.io
{
    public class FileInputStream : StreamInputStream
    {
        public FileInputStream(File file) : base(Open(file.getPath())) { }
        public FileInputStream(string name) : base(Open(name)) { }

        private static global::System.IO.Stream Open(string path)
        {
            try { return new global::System.IO.FileStream(path, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read); }
            catch (global::System.IO.IOException) { throw new FileNotFoundException(path + " (No such file or directory)"); }
            catch (global::System.UnauthorizedAccessException) { throw new FileNotFoundException(path + " (Permission denied)"); }
        }
    }
}

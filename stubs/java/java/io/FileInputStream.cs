// Stand-in for java.io.FileInputStream: reads a file's bytes; a missing or unreadable file throws
// FileNotFoundException.
namespace java.io
{
    public class FileInputStream : StreamInputStream
    {
        public FileInputStream(File file) : base(Open(file.getPath())) { }

        private static global::System.IO.Stream Open(string path)
        {
            try
            {
                return global::System.IO.File.OpenRead(path);
            }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
            {
                throw new FileNotFoundException(path + " (" + e.Message + ")");
            }
        }
    }
}

// Stand-in for java.io.File: a path name and the checks made on it.
namespace java.io
{
    public class File
    {
        private readonly string _path;

        public File(string pathname)
        {
            if (pathname == null) throw new java.lang.NullPointerException();
            _path = pathname;
        }

        public virtual string getPath() { return _path; }

        public virtual bool exists() { return global::System.IO.File.Exists(_path) || global::System.IO.Directory.Exists(_path); }

        public virtual bool isFile() { return global::System.IO.File.Exists(_path); }

        /// <summary>True when the file can be opened for reading now.</summary>
        public virtual bool canRead()
        {
            try
            {
                if (global::System.IO.Directory.Exists(_path)) return true;
                using (global::System.IO.FileStream s = global::System.IO.File.OpenRead(_path)) return true;
            }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}

// Stand-in for java.io.File: a path name on the local file system.
namespace java.io
{
    public class File
    {
        public static readonly char separatorChar = global::System.IO.Path.DirectorySeparatorChar;
        public static readonly string separator = separatorChar.ToString();

        private readonly string _path;

        public File(string pathname)
        {
            if (pathname == null) throw new java.lang.NullPointerException();
            _path = pathname;
        }

        public File(string parent, string child) : this(parent == null ? child : global::System.IO.Path.Combine(parent, child)) { }

        public virtual string getPath() { return _path; }
        public virtual string getName() { int i = _path.LastIndexOf(separatorChar); return i < 0 ? _path : _path.Substring(i + 1); }
        public virtual string getAbsolutePath() { return global::System.IO.Path.GetFullPath(_path); }
        public virtual bool exists() { return global::System.IO.File.Exists(_path) || global::System.IO.Directory.Exists(_path); }
        public virtual bool isFile() { return global::System.IO.File.Exists(_path); }
        public virtual bool isDirectory() { return global::System.IO.Directory.Exists(_path); }
        /// <summary>The length in bytes; 0 when the file does not exist, as in Java.</summary>
        public virtual long length() { return global::System.IO.File.Exists(_path) ? new global::System.IO.FileInfo(_path).Length : 0L; }
        public virtual bool delete()
        {
            try
            {
                if (global::System.IO.File.Exists(_path)) { global::System.IO.File.Delete(_path); return true; }
                if (global::System.IO.Directory.Exists(_path)) { global::System.IO.Directory.Delete(_path); return true; }
            }
            catch (global::System.IO.IOException) { }
            catch (global::System.UnauthorizedAccessException) { }
            return false;
        }
        public override string ToString() { return _path; }
    }
}

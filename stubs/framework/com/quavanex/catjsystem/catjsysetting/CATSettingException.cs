// Stand-in for the framework's CATSettingException: a settings repository that cannot be read.
namespace com.quavanex.catjsystem.catjsysetting
{
    public class CATSettingException : java.lang.Exception
    {
        public CATSettingException(string message) : base(message) { }
    }
}

// Stand-in for the framework's com.quavanex.catjsystem.catjsysetting.CATSettingException: a settings repository that can't be read or saved.
namespace com.quavanex.catjsystem.catjsysetting
{
    public class CATSettingException : java.lang.Exception
    {
        public CATSettingException(string message) : base(message) { }
        public CATSettingException(string message, global::System.Exception cause) : base(message, cause) { }
    }
}

// Stand-in for the framework's com.quavanex.pprgenericws.UserNamePassword: a user's name and password.
namespace com.quavanex.pprgenericws
{
    public class UserNamePassword
    {
        private string _userName;
        private string _userPassword;

        public UserNamePassword() { }

        public UserNamePassword(string userName, string userPassword)
        {
            _userName = userName;
            _userPassword = userPassword;
        }

        public virtual string getUserName() { return _userName; }
        public virtual string getUserPassword() { return _userPassword; }
        public virtual void setUserName(string userName) { _userName = userName; }
        public virtual void setUserPassword(string userPassword) { _userPassword = userPassword; }
    }
}

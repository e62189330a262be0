// Stand-in for the framework's com.quavanex.pprgenericws.UserNamePassword: a user's name and password.
namespace com.quavanex.pprgenericws
{
    public class UserNamePassword
    {
        private readonly string _userName;
        private readonly string _userPassword;

        public UserNamePassword(string userName, string userPassword)
        {
            _userName = userName;
            _userPassword = userPassword;
        }

        public virtual string getUserName() { return _userName; }
        public virtual string getUserPassword() { return _userPassword; }
    }
}

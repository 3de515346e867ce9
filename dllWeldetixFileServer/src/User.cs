using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// The account the package is sent under.
    /// </summary>
    [Serializable]
    public class User
    {
        private string login;
        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}

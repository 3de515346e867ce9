/*
 * User record: name, email, pass, authentication flag and userType.
 */
namespace TellaRio
{
    public class User
    {
        public string name;
        public string email;
        public string pass;
        public bool isAutenticated;
        public int userType;

        /// <summary>
        /// Defaults every field, so none is null.
        /// </summary>
        public User()
        {
            this.name = "";
            this.email = "";
            this.pass = "";
            this.isAutenticated = false;
            this.userType = 0;
        }
    }
}

/*
 * Plain data holder for an authenticated user's id, name, email, numeric type and roles, each
 * exposed through a get/set property over a private field.
 */
using System.Web;
using SUAP.Library.Security;

namespace SUAP.Library.Security
{
    //Classe di supporto per gestire user autenticati
    public class UserObj
    {
        private int _userId;
        private string _userName;
        private string _userEmail;
        private int _userType;
        /// <summary>
        /// The constructor does not set this field, so Roles stays null until it is assigned.
        /// </summary>
        private string[] _roles;

        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        public string UserName
        {
            get 
            { 
                return _userName; 
            }
            set 
            { 
                 _userName = value; 
            }
        }

        public string UserEmail
        {
            get
            {
                return _userEmail;
            }
            set
            {
                _userEmail = value;
            }
        }

        public int UserType
        { 
            get
            {
                return _userType;
            }
            set
            {
                _userType = value;
            }
        }

        public string[] Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                _roles = value;
            }
        }

        //Costruttore
        public UserObj(int userId, string userName, string userEmail, int userType)
        {
            // Assigns through the properties; the setters have no checks, so null names or emails
            // and any integer type are stored as given.
            this.UserId = userId;
            this.UserName = userName;
            this.UserEmail = userEmail;
            this.UserType = userType;
        }
    }
}

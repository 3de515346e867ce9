/*
 * Holds one record of fourteen strings and integers. Each value has a get/set property that stores
 * and returns it unchanged, with no validation, conversion or change notification.
 */
using System;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    public class Usuario
    {
        /// <summary>
        /// No constructor assigns these fields, so until a property is set the strings are null and
        /// the integers 0.
        /// </summary>
        private string name;
        private string login;
        private string password;
        /// <summary>
        /// Kept apart from password: nothing in this class copies one into the other or compares
        /// them, so each must be set on its own.
        /// </summary>
        private string originalPassword;
        /// <summary>
        /// This integer, like autenticated, university and type, accepts any int value; what each
        /// number means is decided by the code that reads it.
        /// </summary>
        private int validUser;
        private int id;
        private int qtyOff;
        private int type;
        /// <summary>
        /// This and dataFinal are plain strings, so the class neither parses them nor checks their
        /// format or order.
        /// </summary>
        private string dataInitial;
        private string dataFinal;
        private int autenticated;
        private int university;
        private string company;
        private string serverAddress;
        public string Login
        {
            get
            {
                return login;
            }
            set
            {
                login = value;
            }

        }
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
        public string OriginalPassword
        {
            get
            {
                return originalPassword;
            }
            set
            {
                originalPassword = value;
            }
        }
        public int ValidUser
        {
            get
            {
                return validUser;
            }
            set
            {
                validUser = value;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public int QtyOff
        {
            get
            {
                return qtyOff;
            }
            set
            {
                qtyOff = value;
            }
        }
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public string DataInitial
        {
            get
            {
                return dataInitial;
            }
            set
            {
                dataInitial = value;
            }
        }
        public string DataFinal
        {
            get
            {
                return dataFinal;
            }
            set
            {
                dataFinal = value;
            }
        }
        public int Autenticated
        {
            get
            {
                return autenticated;
            }
            set
            {
                autenticated = value;
            }
        }
        public int University
        {
            get
            {
                return university;
            }
            set
            {
                university = value;
            }
        }
        public string Company
        {
            get
            {
                return company;
            }
            set
            {
                company = value;
            }
        }
        /// <summary>
        /// Stored exactly as given; nothing in the class checks its content or format.
        /// </summary>
        public string ServerAddress
        {
            get
            {
                return serverAddress;
            }
            set
            {
                serverAddress = value;
            }
        }
    }
}

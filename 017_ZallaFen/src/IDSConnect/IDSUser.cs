namespace ZallaFen.IDSConnect
{
    /// <summary>
    /// IDS-User includes authentication data
    /// </summary>
    public class IDSUser
    {
        #region Variablen

        /// <summary>
        /// Fields start empty but the constructor overwrites them as passed, including with null.
        /// </summary>
        private string sUsername = "";
        private string sPassword = "";
        private string sCustomerId = "";

        #endregion

        #region Konstruktoren

        /// <summary>
        /// IDS-User with Username, Password and a Customer-Id
        /// </summary>
        /// <param name="Username">Username</param>
        /// <param name="Password">Password</param>
        /// <param name="CustomerId">Customer-Id</param>
        public IDSUser(string Username, string Password, string CustomerId)
        {
            // Values are stored unchanged; user name and password go into the posted form, the
            // customer id is not used by the handler.
            sUsername = Username;
            sPassword = Password;
            sCustomerId = CustomerId;
        }

        #endregion

        /// <summary>
        /// Username
        /// </summary>
        public string UserName
        {
            get { return sUsername; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return sPassword; }
        }

        /// <summary>
        /// Customer Id
        /// </summary>
        public string CustomerId
        {
            get { return sCustomerId; }
        }
        
    }
}

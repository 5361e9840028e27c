/*
 * The user's details as kept in the password store (passwordstore.xml under the common application
 * data folder), read and written with XmlSerializer. The login sends email and password to the
 * licence server; the user's level is never kept here, only the server's answer sets it.
 */
namespace BaseLibrary
{
    public class UserDetailsFromDisk
    {
        public string email;
        public string organization;
        public string password;
    }
}

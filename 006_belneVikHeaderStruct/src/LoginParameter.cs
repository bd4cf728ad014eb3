/*
 * Login request: client context, user name, email and password hash.
 */
namespace belneVik.Header.Struct
{
    public struct LoginParameter
    {
        public ClientParameter Client;
        public string UserName;
        public string Email;
        public string PasswordHash;
    }
}

/*
 * Account creation request: client context plus name, email, mobile and password hash.
 */
namespace belneVik.Header.Struct
{
    public struct CreateAccountParameter
    {
        public ClientParameter Client;
        public string UserName;
        public string Email;
        public string Mobile;
        public string PasswordHash;
    }
}

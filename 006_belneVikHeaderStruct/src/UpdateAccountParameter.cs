namespace belneVik.Header.Struct
{
    /// <summary>
    /// Account update request: ValidationToken alongside client context, name, email, mobile and
    /// password hash.
    /// </summary>
    public struct UpdateAccountParameter
    {
        public ClientParameter Client;
        public string ValidationToken;
        public string UserName;
        public string Email;
        public string Mobile;
        public string PasswordHash;
    }
}

namespace belneVik.Header.Struct
{
    /// <summary>
    /// Validation-token request: client context, email and a Method string.
    /// </summary>
    public struct RequestValidationTokenTokenParameter
    {
        public ClientParameter Client;
        public string Email;
        public string Method;
    }
}

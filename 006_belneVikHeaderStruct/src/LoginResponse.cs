using System.Text.Json.Serialization;

#nullable enable
namespace belneVik.Header.Struct
{
    /// <summary>
    /// Login reply: nullable status and message plus UserToken data.
    /// </summary>
    public class LoginResponse
    {
        public string? status;

        public string? message;

        public UserToken data;
    }
}

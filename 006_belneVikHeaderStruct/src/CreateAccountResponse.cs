using System.Text.Json.Serialization;

#nullable enable
namespace belneVik.Header.Struct
{
    /// <summary>
    /// Account creation reply with nullable status and message, carrying UserToken data.
    /// </summary>
    public class CreateAccountResponse
    {
        public string? status;

        public string? message;

        public UserToken data;
    }
}

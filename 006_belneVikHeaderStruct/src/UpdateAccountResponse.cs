using System.Text.Json.Serialization;

#nullable enable
namespace belneVik.Header.Struct
{
    /// <summary>
    /// Account update reply with only nullable status and message, no data.
    /// </summary>
    public class UpdateAccountResponse
    {
        public string? status;

        public string? message;
    }
}

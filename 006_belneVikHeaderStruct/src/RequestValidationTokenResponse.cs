using System.Text.Json.Serialization;

#nullable enable
namespace belneVik.Header.Struct
{
    /// <summary>
    /// Validation-token reply carrying only nullable status and message strings.
    /// </summary>
    public class RequestValidationTokenResponse
    {
        public string? status;

        public string? message;
    }
}

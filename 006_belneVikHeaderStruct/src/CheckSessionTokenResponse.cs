/*
 * Session-check reply with nullable status and message strings, plus UserToken data.
 */
using System.Text.Json.Serialization;

#nullable enable
namespace belneVik.Header.Struct
{
    public class CheckSessionTokenResponse
    {
        public string? status;

        public string? message;

        public UserToken data;
    }
}

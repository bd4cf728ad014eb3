using System.Text.Json.Serialization;

#nullable enable
namespace belneVik.Header.Struct
{
    /// <summary>
    /// Payload shared by the login, create and session-check replies: token, expiry, referral code
    /// and link, plus invitee counts.
    /// </summary>
    public class UserToken
    {
        public string? token;
        public string? expireDate;
        public string? referralCode;
        public string? referralLink;
        public int totalInvitees;
        public int successfulReferral;
    }
}

/*
 * Holds sign-in state and the current account. It runs the password reset and forgotten-password
 * flows, each a request, then a code check with the new password, or a resend.
 */
using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    /// <summary>
    /// Account sign-in and password flows; each raises AccountStateChanged with its outcome.
    /// </summary>
    public interface ILoginService
    {
        bool IsLogined { get; }
        string CurrentAccount { get; }
        int VerificationCodeCount { get; }
        event EventHandler<AccountEventArgs>? AccountStateChanged;
        /// <summary>
        /// The returned Task carries no result; success shows only as IsSuccess on
        /// AccountStateChanged.
        /// </summary>
        Task Login(string account, string password);
        Task Logout();
        Task ResetPassword(string account);
        Task VerificationResetPasswordCode(string account, string code, string password);
        Task ResendResetPasswordCode(string account);
        Task ForgetPassword(string account);
        Task VerificationForgetPasswordCode(string account, string code, string password);
        Task ResendForgetPasswordCode(string account);
    }
}

/*
 * Signs up an account, then verifies or resends its code; outcomes arrive through
 * AccountStateChanged.
 */
using belneVik.Header.Struct;

namespace belneVik.Header.Interface
{
    public interface ISignUpService
    {
        int VerificationCodeCount { get; }
        event EventHandler<AccountEventArgs>? AccountStateChanged;
        Task SignUp(string account, string password);
        Task VerificationSignUpCode(string code);
        Task ResendVerificationCode();
    }
}

/*
 * Simulates a sign-up flow, with half-second delays, and reports each step through
 * AccountStateChanged. SignUp has to run first because it stores the account. Verification and
 * resend succeed only while that stored account is non-empty; otherwise they raise the event at
 * once, reporting failure and an empty account name.
 */
using System;
using System.Threading.Tasks;
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;

namespace belneVik.SDK.Model
{
    public class SignUpService : ISignUpService
    {
        /// <summary>
        /// This fixed count is only exposed through VerificationCodeCount and is not used elsewhere
        /// in this class.
        /// </summary>
        private readonly int verificationCodeCount = 5;

        private string? currentAccount;

        public int VerificationCodeCount => verificationCodeCount;

        public event EventHandler<AccountEventArgs>? AccountStateChanged;

        public async Task SignUp(string account, string password)
        {
            await Task.Delay(500);
            // The account is kept for the later verification and resend calls, and a second SignUp
            // replaces it.
            currentAccount = account;
            if (AccountStateChanged != null)
                AccountStateChanged.Invoke(this, new AccountEventArgs(isSuccess: true, currentAccount, AccountActionEnum.SendVerificationCode));
        }

        public async Task VerificationSignUpCode(string code)
        {
            bool isSuccess = false;
            string accountName = string.Empty;
            // Success depends only on a stored account, not on the supplied code.
            if (!string.IsNullOrEmpty(currentAccount))
            {
                await Task.Delay(500);
                isSuccess = true;
                accountName = currentAccount;
            }

            if (AccountStateChanged != null)
                AccountStateChanged.Invoke(this, new AccountEventArgs(isSuccess, accountName, AccountActionEnum.SignUpAccount));
        }

        public async Task ResendVerificationCode()
        {
            bool isSuccess = false;
            string accountName = string.Empty;
            // Resending leaves the stored account unchanged, so verification can follow any number
            // of resends.
            if (!string.IsNullOrEmpty(currentAccount))
            {
                await Task.Delay(500);
                isSuccess = true;
                accountName = currentAccount;
            }

            if (AccountStateChanged != null)
                AccountStateChanged.Invoke(this, new AccountEventArgs(isSuccess, accountName, AccountActionEnum.ResendVerificationCode));
        }
    }
}

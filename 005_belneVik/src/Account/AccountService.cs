/*
 * Simulates account operations. Each public call waits 500 ms and then reports success to
 * subscribers through AccountStateChanged, passing the account and an AccountActionEnum that names
 * the action. Login and Logout also update IsLogined and CurrentAccount. The reset-password and
 * forget-password groups each forward to a private process method that only delays and raises the
 * event, and they keep no state of their own.
 */
using belneVik.Header.Enum;
using belneVik.Header.Interface;
using belneVik.Header.Struct;
using belneVik.SDK.Model;

namespace Account;

internal class AccountService : NotifyPropertyChangedBase, ILoginService
{
    #region Accounts
    private bool isLogined;
    public bool IsLogined
    {
        get => this.isLogined;
        // Goes through SetProperty from the base class, while CurrentAccount's setter just assigns
        // the field directly.
        set => SetProperty(ref isLogined, value);
    }

    public event EventHandler<AccountEventArgs>? AccountStateChanged;

    private string currentAccount = string.Empty;
    public string CurrentAccount
    {
        get => this.currentAccount;
        private set
        {
            this.currentAccount = value;
        }
    }

    /// <summary>
    /// Fixed at 5, and nothing in this class changes it, so VerificationCodeCount always reports 5.
    /// </summary>
    private readonly int authRetryCount = 5;
    public int VerificationCodeCount => this.authRetryCount;

    public async Task Login(string account, string password)
    {
        await Task.Delay(500);
        // State is set before the event is raised, so handlers that read IsLogined or
        // CurrentAccount see the logged-in values.
        this.IsLogined = true;
        this.CurrentAccount = account;
        // With no subscribers the event is skipped. Otherwise handlers run synchronously, and the
        // returned task does not complete until they return.
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(IsLogined, account, AccountActionEnum.Login));
        }
    }

    public async Task Logout()
    {
        // A logout with no current account does nothing at all: there is no delay and no event.
        if (!string.IsNullOrEmpty(this.CurrentAccount))
        {
            await Task.Delay(500);
            // The event fires before state is cleared, so it carries IsLogined as it stood (true
            // after a Login), and handlers can still read CurrentAccount.
            if (AccountStateChanged != null)
            {
                AccountStateChanged(this, new(IsLogined, this.CurrentAccount, AccountActionEnum.Logout));
            }
            // Once this clears the account, a second Logout call falls into the empty-account case
            // above and does nothing.
            this.CurrentAccount = string.Empty;
            this.IsLogined = false;
        }
    }
    #endregion

    #region Reset Password
    public async Task ResetPassword(string account)
        => await ResetPasswordProcess(account);

    public async Task VerificationResetPasswordCode(string account, string code, string password)
        => await VerificationResetPasswordCodeProcess(account);

    public async Task ResendResetPasswordCode(string account)
        => await ResendResetPasswordCodeProcess(account);
    #endregion

    #region Forget Password
    public async Task ForgetPassword(string account)
        => await ForgetPasswordProcess(account);

    public async Task VerificationForgetPasswordCode(string account, string code, string password)
        => await VerificationForgetPasswordCodeProcess(account);

    public async Task ResendForgetPasswordCode(string account)
        => await ResendForgetPasswordCodeProcess(account);
    #endregion

    #region Process
    /// <summary>
    /// Each process method hard-codes a true status, so after the 500 ms delay subscribers always
    /// receive a success report tagged with that method's action value.
    /// </summary>
    private async Task ResetPasswordProcess(string account)
    {
        await Task.Delay(500);
        bool responseStatus = true;
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(responseStatus, account, AccountActionEnum.ResetPassword));
        }
    }

    private async Task VerificationResetPasswordCodeProcess(string account)
    {
        await Task.Delay(500);
        bool responseStatus = true;
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(responseStatus, account, AccountActionEnum.VerificationResetPasswordCode));
        }
    }

    private async Task ResendResetPasswordCodeProcess(string account)
    {
        await Task.Delay(500);
        bool responseStatus = true;
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(responseStatus, account, AccountActionEnum.ResendResetPasswordCode));
        }
    }

    private async Task ForgetPasswordProcess(string account)
    {
        await Task.Delay(500);
        bool responseStatus = true;
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(responseStatus, account, AccountActionEnum.ForgetPassword));
        }
    }

    private async Task VerificationForgetPasswordCodeProcess(string account)
    {
        await Task.Delay(500);
        bool responseStatus = true;
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(responseStatus, account, AccountActionEnum.VerificationForgetPasswordCode));
        }
    }

    private async Task ResendForgetPasswordCodeProcess(string account)
    {
        await Task.Delay(500);
        bool responseStatus = true;
        if (AccountStateChanged != null)
        {
            AccountStateChanged(this, new(responseStatus, account, AccountActionEnum.ResendForgetPasswordCode));
        }
    }
    #endregion
}

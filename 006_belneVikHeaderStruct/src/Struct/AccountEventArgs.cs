/*
 * Event data for an account operation: which action ran, for which account, and whether it
 * succeeded.
 */
using belneVik.Header.Enum;

namespace belneVik.Header.Struct
{
    public class AccountEventArgs(bool isSuccess, string account, AccountActionEnum action) : EventArgs
    {
        public bool IsSuccess { get; } = isSuccess;
        public string Account { get; } = account;
        public AccountActionEnum Action { get; } = action;
    }
}

/*
 * Names the account operation an AccountEventArgs reports: login, logout, password reset,
 * forgotten password and sign-up steps.
 */
namespace belneVik.Header.Enum
{
    public enum AccountActionEnum
    {
        Login,
        Logout,
        ResetPassword,
        VerificationResetPasswordCode,
        ResendResetPasswordCode,
        ForgetPassword,
        VerificationForgetPasswordCode,
        ResendForgetPasswordCode,
        SendVerificationCode,
        SignUpAccount,
        ResendVerificationCode
    }
}

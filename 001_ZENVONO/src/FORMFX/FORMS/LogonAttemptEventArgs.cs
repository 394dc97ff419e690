/*
 * Packages one logon attempt's count, typed user name and password, and the remember and
 * auto-login choices as read-only fields that handlers receive as EventArgs.
 */
using System;

namespace ZENVONO.FORMFX.FORMS
{
    /// <summary>
    /// Carries what the user entered in the login dialog for one logon attempt.
    /// </summary>
    public class LogonAttemptEventArgs : EventArgs
    {
        public readonly int NumberOfAttempts;
        public readonly string UserName;
        public readonly string Password;
        public readonly bool RememberLogin;
        public readonly bool AutoLogin;

        /// <summary>
        /// Copies each argument into its field unchanged; nothing is checked, so null strings pass
        /// through as given.
        /// </summary>
        public LogonAttemptEventArgs(int NumberOfAttemptsVal, string UserNameVal, string PasswordVal, bool RememberLoginVal, bool AutoLoginVal)
        {
            this.NumberOfAttempts = NumberOfAttemptsVal;
            this.UserName = UserNameVal;
            this.Password = PasswordVal;
            this.RememberLogin = RememberLoginVal;
            this.AutoLogin = AutoLoginVal;
        }
    }
}

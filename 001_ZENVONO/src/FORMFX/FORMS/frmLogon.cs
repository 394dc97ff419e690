/*
 * Declares LogonAttemptHandler, a handler signature taking a sender and LogonAttemptEventArgs.
 */
namespace ZENVONO.FORMFX.FORMS
{
    public delegate void LogonAttemptHandler(object o, LogonAttemptEventArgs e);
}

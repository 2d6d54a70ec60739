using System;

namespace __n4d7b3ef7300acf70c892d832
{
    /// <summary>
    /// The store's log: where the store and its downloads report what went wrong.
    /// </summary>
    internal abstract class BillingService
    {
        public abstract void LogException(Exception exception);

        public abstract void LogInfo(string message);

        internal void __n42dd5ec2e9d65c7d4827d498(Exception exception)
        {
            LogException(exception);
        }

        internal void __naad0f95b9227077d032836cc(string message)
        {
            LogInfo(message);
        }
    }

    /// <summary>
    /// Checks the form of an e-mail address: one '@' with text before it and a dotted domain
    /// after it, and no spaces.
    /// </summary>
    internal static class EmailValidator
    {
        internal static bool IsValid(string email)
        {
            if (string.IsNullOrEmpty(email) || email.IndexOf(' ') >= 0)
                return false;
            int at = email.IndexOf('@');
            int dot = email.LastIndexOf('.');
            return at > 0 && at == email.LastIndexOf('@') && dot > at + 1 && dot < email.Length - 1;
        }
    }
}

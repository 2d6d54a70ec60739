/*
 * Collects three check outcomes that start true and an overall result that starts false.
 */
namespace Common.Base
{
    internal class RetryPolicy
    {
        private bool OverallResult;
        private bool BluetoothCheckResult = true;
        private bool ApiVersionVerificationResult = true;
        private bool WiredInterfaceCheckResult = true;
    }
}

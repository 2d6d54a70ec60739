/*
 * Holds a pending flag and a device probe for one scan request; they start as false and null.
 */
namespace Common.Base
{
	public class ScanRequest
	{
		private bool _isPending;
		private IDeviceProbe _probe;
	}
}

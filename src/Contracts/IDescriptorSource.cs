/*
 * Declares a getter and a setter for one bz value.
 */
namespace Contracts
{
	public interface IDescriptorSource
	{
		bz GetDescriptor();

		void SetDescriptor(bz descriptor);
	}
}

namespace Resources
{
	/// <summary>
	/// An XML node paired with the value read from it. Only named by the reading collections'
	/// filter fields so far.
	/// </summary>
	internal sealed class NodeMapping<TNode, TValue>
	{
	}
}

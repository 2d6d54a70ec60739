namespace Descriptions
{
	/// <summary>
	/// Keys of the texts in <see cref="DescriptionResources"/>; no caller names one yet.
	/// </summary>
	public enum DescriptionKey
	{
	}
}

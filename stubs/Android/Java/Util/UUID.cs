// Stand-in for Java.Util.UUID (Mono.Android): a 128-bit identifier.
namespace Java.Util
{
	public sealed class UUID : Java.Lang.Object
	{
		readonly System.Guid value;
		UUID(System.Guid value) { this.value = value; }
		/// <summary>
		/// Also takes undashed forms, unlike Java.
		/// </summary>
		public static UUID FromString(string name) => new UUID(System.Guid.Parse(name));
		public static UUID RandomUUID() => new UUID(System.Guid.NewGuid());
		public override string ToString() => value.ToString();
		public override bool Equals(object obj) => obj is UUID u && u.value == value;
		public override int GetHashCode() => value.GetHashCode();
	}
}

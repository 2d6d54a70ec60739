// Stand-in for Android.Runtime.ResourceDesignerAttribute (Mono.Android): names the app's Resource class.
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
		public string FullName { get; }
		public bool IsApplication { get; set; }
	}
}

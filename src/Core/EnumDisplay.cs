using System;
using System.ComponentModel;
using System.Reflection;

namespace Core
{
	/// <summary>
	/// The text an enum value is shown with: the description its member carries (a resource
	/// attribute reads it from its table), else its display name, else its name.
	/// </summary>
	public static class EnumDisplay
	{
		public static string GetDisplayName(object value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
			if (field == null)
			{
				return value.ToString();
			}
			DescriptionAttribute description = field.GetCustomAttribute<DescriptionAttribute>();
			if (description != null)
			{
				return description.Description;
			}
			DisplayNameAttribute displayName = field.GetCustomAttribute<DisplayNameAttribute>();
			return displayName != null ? displayName.DisplayName : value.ToString();
		}
	}
}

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

	public partial class LocalizedEnumConverter
	{
		/// <summary>
		/// The value of the enum type whose display name is the text; a text that is no display
		/// name is read as a member name.
		/// </summary>
		private static object FromDisplayName(Type type, string text)
		{
			foreach (object value in Enum.GetValues(type))
			{
				if (EnumDisplay.GetDisplayName(value) == text)
				{
					return value;
				}
			}
			return Enum.Parse(type, text);
		}
	}
}

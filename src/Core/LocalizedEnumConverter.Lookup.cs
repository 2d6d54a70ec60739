using System;

namespace Core
{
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

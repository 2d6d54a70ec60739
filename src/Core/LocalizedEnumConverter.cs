/*
 * Enum converter that works through display names. Converting an enum to a string yields its
 * display name, and converting a string looks the value up by display name for the converter's
 * enum type; all other cases go to EnumConverter.
 */
using System;
using System.ComponentModel;

namespace Core
{
	/// <summary>
	/// TypeConverter descendent for types that have display names.
	/// </summary>
	public partial class LocalizedEnumConverter : EnumConverter
	{
		protected Type enumType;

		public LocalizedEnumConverter(Type type) : base(type)
		{
			enumType = type;
		}

		public override object ConvertTo(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType
		)
		{
			if ( value is Enum && destinationType == typeof( string ) )
			{
				return EnumDisplay.GetDisplayName( value );
			}
			return base.ConvertTo( context, culture, value, destinationType );
		}

		// Overrides the ConvertFrom method of TypeConverter.

		public override object ConvertFrom(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value
		)
		{
			// A null value matches neither check and goes to the base converter.
			if ( value is string stringValue )
			{
				return FromDisplayName( enumType, stringValue );
			}
			// An Enum passed in comes back as its display-name string, not as an enum value.
			if ( value is Enum )
			{
				return EnumDisplay.GetDisplayName( value );
			}
			return base.ConvertFrom( context, culture, value );
		}
	}
}

using Com.Ftdi.J2xx;
using Xunit;

namespace App.Tests
{
	public class LibraryPartsTests
	{
		[Fact]
		public void An_eeprom_keeps_each_field_it_is_written_apart_from_the_others()
		{
			var written = new FT_EEPROM_X_Series { CBus0 = -128, ADSlowSlew = true, ADeviceTypeValue = 0x1234 };
			var other = new FT_EEPROM_X_Series { CBus0 = 5 };

			Assert.Equal(-128, written.CBus0);
			Assert.True(written.ADSlowSlew);
			Assert.False(written.ACSlowSlew);
			Assert.Equal(0x1234, written.ADeviceTypeValue);
			Assert.Equal(5, other.CBus0);
			Assert.Equal(0, other.ADeviceTypeValue);
		}
	}
}

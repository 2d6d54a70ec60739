// Stand-in for the registration server's client library (namespace Registration): each registration it accepts is
// kept as one line of a file in the folder the app names, on this machine.
using System.IO;
using System.Text.Json;

namespace Registration
{
	/// <summary>The phone or tablet the app runs on.</summary>
	public class DeviceDescriptor
	{
		public string DeviceId { get; private set; }
		public string Brand { get; private set; }
		public string Manufacturer { get; private set; }
		public string Model { get; private set; }

		public void SetDeviceId(string value) => DeviceId = value;
		public void SetBrand(string value) => Brand = value;
		public void SetManufacturer(string value) => Manufacturer = value;
		public void SetModel(string value) => Model = value;
	}

	/// <summary>A registration: the adapter's serial number and description, or the user's report on it.</summary>
	public class RegistrationRequest
	{
		public DeviceDescriptor Device { get; private set; }
		public string SerialNumber { get; private set; }
		public string Description { get; private set; }
		public string Report { get; private set; }

		public void SetDevice(DeviceDescriptor value) => Device = value;
		public void SetSerialNumber(string value) => SerialNumber = value;
		public void SetDescription(string value) => Description = value;
		public void SetReport(string value) => Report = value;
	}

	public class RegistrationClient
	{
		const string FileName = "registrations.jsonl";
		readonly string folder;

		public RegistrationClient(string folder)
		{
			this.folder = folder;
		}

		/// <summary>Sends the registration; the server refuses one without a serial number.</summary>
		public bool Register(RegistrationRequest request)
		{
			if (string.IsNullOrEmpty(request.SerialNumber))
				return false;
			Directory.CreateDirectory(folder);
			File.AppendAllText(Path.Combine(folder, FileName), JsonSerializer.Serialize(request) + "\n");
			return true;
		}
	}
}

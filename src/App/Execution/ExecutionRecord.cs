/*
 * Records one execution together with its profile, adapter, protocol, device, firmware,
 * application, region and unit settings. The public detailed constructor stamps the current local
 * time and hands off to a private one that takes the timestamp. The parameterless constructor
 * leaves all details unset and marks HasDetails false. The default name is loaded once from the
 * embedded resource holder.
 */
using System;
using Core;
using Resources.Embedded;

namespace App.Execution
{
	public partial class ExecutionRecord
	{
		static readonly string defaultName;
		DateTime completedAt;
		bool isSaved;
		bool isShared;

		public ExecutionRecord(ProfileNode profile, AdapterInfo adapter, ProtocolInfo protocol, DeviceInfo device, FirmwareInfo firmware, ApplicationInfo application, RegionSettings region, UnitSettings units)
			: this(DateTime.Now, profile, adapter, protocol, device, firmware, application, region, units)
		{
		}

		/// <summary>
		/// Private, so outside code cannot choose the timestamp; HasDetails becomes true because
		/// every detail argument was passed, even if some of them are null.
		/// </summary>
		ExecutionRecord(DateTime timestamp, ProfileNode profile, AdapterInfo adapter, ProtocolInfo protocol, DeviceInfo device, FirmwareInfo firmware, ApplicationInfo application, RegionSettings region, UnitSettings units)
		{
			Timestamp   = timestamp;
			Profile     = profile;
			Adapter     = adapter;
			Protocol    = protocol;
			Device      = device;
			Firmware    = firmware;
			Application = application;
			Region      = region;
			Units       = units;
			HasDetails  = true;
		}

		public ExecutionRecord()
		{
			Timestamp  = DateTime.Now;
			HasDetails = false;
		}

		static ExecutionRecord()
		{
			defaultName = EncodedPayloadHolder.GetDefaultNameText();
		}
	}
}

/*
 * Keeps the hub's record of active sensor types and sensor readers, and defines a reader whose
 * required sensors are a fixed array given at construction and returned as is.
 */
#pragma warning disable CS1591
#pragma warning disable CA1506
#pragma warning disable CA1806
#pragma warning disable CA1822
#pragma warning disable IDE0022
#pragma warning disable IDE0034
#pragma warning disable IDE0046
#pragma warning disable IDE0060

using System;
using Android.Content;
using Android.Hardware;
using Sensors;

namespace Dialogs
{
	internal partial class SensorHub
		: Java.Lang.Object, ISensorEventListener
	{
		// The sensors registered with the platform, and the readers that want them.
		private readonly System.Collections.Generic.HashSet<SensorType2> activeSensors;
		private readonly System.Collections.Generic.List<SensorRequirements> sensorReaders;

		private class RequiredSensorsSource
			: SensorRequirements
		{
			private SensorType2[] requiredSensors;

			public RequiredSensorsSource(SensorType2[] requiredSensors)
			{
				this.requiredSensors = requiredSensors;
			}

			public SensorType2[] RequiredSensors => requiredSensors;

			public event EventHandler RequiredSensorsChanged;

			/// <summary>
			/// Copying the delegate to a local first means the null check and the call use the same
			/// handler list, even if a subscriber leaves in between.
			/// </summary>
			protected void OnRequiredSensorsChanged(EventArgs e)
			{
				EventHandler handler = RequiredSensorsChanged;
				if (handler != null)
					handler(this, e);
			}
		}
	}
}

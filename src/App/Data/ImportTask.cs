/*
 * Ties an import task to the device connection, recorder and report host passed to its
 * constructor. The default table name is loaded once from the embedded resource holder when the
 * class is first used, and stays fixed afterwards.
 */
using System;
using App.Reporting;
using App.Sampling;
using Core;
using ConnectionTypes;
using Resources.Embedded;

namespace App.Data
{
	public partial class ImportTask : DataCollector, DataSourceBase
	{
		readonly Recorder recorder;
		readonly IReportHost host;
		public static readonly string DefaultTableName;
		EventHandler completed;

		internal ImportTask(DeviceConnection connection, Recorder recorder, IReportHost host)
		{
			this.connection = connection;
			this.recorder   = recorder;
			this.host       = host;
		}

		static ImportTask()
		{
			DefaultTableName = EncodedPayloadHolder.GetImportTableText();
		}
	}
}

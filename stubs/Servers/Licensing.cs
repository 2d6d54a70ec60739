// Stand-in for the licence server's client library (namespaces d and Features): the server refuses every request,
// so no licence is ever granted, none is listed and no key or licence file is made.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Features;

namespace d
{
	/// <summary>Where the client writes what the server answered.</summary>
	public interface b
	{
		void LogMessage(string message);
	}

	/// <summary>Where the client gets the serial numbers of the adapters it asks licences for.</summary>
	public interface B
	{
		string[] GetEligibleAddOnSerialNumbers();
	}

	public enum AddOnError
	{
		None,
		Refused,
		NoRemainingAddOnsAvailable
	}

	/// <summary>The server's answer to a licence request.</summary>
	public class C
	{
		public C(bool success, AddOnError error, string message)
		{
			Success = success;
			Error = error;
			Message = message;
		}

		public bool Success { get; }

		public AddOnError Error { get; }

		public string Message { get; }
	}

	/// <summary>The licence client: every request to the server is refused.</summary>
	public class c
	{
		const string RefusedMessage = "The licence server refused the request.";

		readonly b log;
		readonly B adapters;

		public c(string licenseFile, b log, B adapters)
		{
			this.log = log;
			this.adapters = adapters;
		}

		/// <summary>The licence record (file reference and transaction id) of a feature: none.</summary>
		public (string, Guid) AO(string featureIdentifier) => (null, Guid.Empty);

		/// <summary>The features licensed to an adapter: none.</summary>
		public IList<AdapterFeature> Ao(string serialNumber) => new List<AdapterFeature>();

		/// <summary>The adapters a feature is licensed to: none.</summary>
		public IList<string> AP(string featureIdentifier) => new List<string>();

		/// <summary>Restores the licences of the given adapters: refused.</summary>
		public Task<bool> As(string[] serialNumbers)
		{
			log.LogMessage(RefusedMessage);
			return Task.FromResult(false);
		}

		/// <summary>Asks a licence of a feature for an adapter: refused.</summary>
		public Task<C> AS(string serialNumber, string featureIdentifier)
		{
			log.LogMessage(RefusedMessage);
			return Task.FromResult(new C(false, AddOnError.Refused, RefusedMessage));
		}

		/// <summary>Asks the server for the licences of the eligible adapters: refused.</summary>
		public void Refresh()
		{
			As(adapters.GetEligibleAddOnSerialNumbers()).Wait();
		}
	}
}

namespace Features
{
	/// <summary>A feature licensed to an adapter.</summary>
	public class AdapterFeature
	{
		public string Identifier { get; set; }
	}
}

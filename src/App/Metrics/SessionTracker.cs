/*
 * Session model that the source constructor fills from a probe source. It reads the profile name,
 * the parent's name when a parent exists, the current local time and a freshly created identifier.
 * The parameterless constructor leaves all of these unset. A lock object and a static name loaded
 * from the embedded resource holder are kept alongside.
 */
using System;
using App.Sampling;
using Core;
using Resources.Embedded;
using Runtime;

namespace App.Metrics
{
	[Model(ModelRegistry.ModelKind.Session)]
	public partial class SessionTracker
	{
		static readonly string defaultName;
		static string lastName;
		DateTime createdAt;
		DateTime updatedAt;
		double distance;
		string notes;
		bool isActive;
		MetricState state;
		string title;
		string comment;
		static bool initialized;
		readonly object syncRoot = new object();
		int id = -1;

		public SessionTracker()
		{
		}

		public SessionTracker(ProbeSource source)
		{
			// Checked before anything else, so a null source throws ArgumentNullException instead
			// of failing on the first property read.
			if (source == null)
			{
				throw new ArgumentNullException(EncodedPayloadHolder.GetTextAt1754x14());
			}

			ProfileNode profile = source.Profile;
			ProfileName = profile.GetName();
			// A profile without a parent leaves ParentProfileName unset.
			if (profile.GetParent() != null)
			{
				ParentProfileName = profile.GetParent().GetName();
			}

			StartTime  = DateTime.Now;
			Identifier = CreateIdentifier();
		}

		static SessionTracker()
		{
			defaultName = EncodedPayloadHolder.GetTextAt1714x28();
			initialized = false;
		}
	}
}

using System;

namespace App.Metrics
{
	/// <summary>
	/// A stored model: a probe result, a probe sample or a session.
	/// </summary>
	public abstract class EntityBase
	{
	}

	/// <summary>
	/// Names the kind of model a class stores.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ModelAttribute : Attribute
	{
		public ModelAttribute(ModelRegistry.ModelKind kind)
		{
			Kind = kind;
		}

		public ModelRegistry.ModelKind Kind { get; }
	}

	public static class ModelRegistry
	{
		public enum ModelKind
		{
			Session,
			ProbeResult,
			ProbeSample
		}
	}

	public static class SharedDefaults
	{
		/// <summary>
		/// A value not known (yet).
		/// </summary>
		public const double NotAvailable = double.NaN;
	}

	/// <summary>
	/// The unit a probe sample is in.
	/// </summary>
	public enum SampleUnit
	{
	}
}

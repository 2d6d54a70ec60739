/*
 * Declares small enums and interfaces for the sampling layer: unit choices, time windows,
 * capability flags, read progress, logging, naming and display options. Several enums attach
 * display text, either through GeneralResourcefulDescription with a StringsKeys value or through a
 * literal DescriptionAttribute string. No type here holds state or logic.
 */
using System;
using System.Collections.Generic;
using WelmeBex.Resources.General;
using System.ComponentModel;

namespace App.Sampling {
	public enum UnitSystem : int
	{
		[GeneralResourcefulDescription((StringsKeys)468)]
		Metric = 0,
		[GeneralResourcefulDescription((StringsKeys)438)]
		English = 1
	}

	public interface IGroupProvider
	{
		IList<LoginInfo> GetGroups();
	}

	public interface IProgressReporter
	{
		void ReportProgress(int progress);
	}

	/// <summary>
	/// Values run 0 to 4 in member order, from Day up to All.
	/// </summary>
	public enum MetricKey : int
	{
		Day = 0,
		Week = 1,
		Month = 2,
		Year = 3,
		All = 4
	}

	/// <summary>
	/// Members are powers of two so they combine: Basic | Diagnostics is 5. HasFlag(None) is true
	/// for every value, so None has to be tested with equality.
	/// </summary>
	[Flags]
	public enum MetricState : int
	{
		None = 0,
		Basic = 1,
		Extended = 2,
		Diagnostics = 4,
		Advanced = 8
	}

	public enum ReadState : int
	{
		Pending = 0,
		Active = 1,
		Done = 2
	}

	public enum ModeKind : int
	{
		Standard = 0
	}

	public interface DataSourceBase
	{
		event EventHandler ValueChanged;
	}

	public interface ViewSettings
	{
		void LogException(Exception exception);

		void LogMessage(string message);

		void LogWarning(string message);
	}

	public enum DisplayMode : int
	{
		Compact = 0,
		Normal = 1,
		Detailed = 2,
		Expanded = 3,
		Custom = 4
	}

	public enum LogLevel : int
	{
		Trace = 0,
		Debug = 1,
		Info = 2,
		Error = 3
	}

	public interface INamed
	{
		string Name { get; set; }
	}

	/// <summary>
	/// The numbers are positions, not distances; the Description text carries the distance shown to
	/// users.
	/// </summary>
	public enum DistanceOption : int
	{
		[Description("1/4 mi")]
		QuarterMile = 0,
		[Description("1000 ft")]
		ThousandFeet = 1,
		[Description("1/8 mi")]
		EighthMile = 2,
		[Description("330 ft")]
		ThreeThirtyFeet = 3,
		[Description("60 ft")]
		SixtyFeet = 4
	}

	/// <summary>
	/// Each value is the upper end of its range, e.g. Range060 is 60 and described "0-60". There is
	/// no zero member.
	/// </summary>
	public enum SpeedRange : int
	{
		[Description("0-10")]
		Range010 = 10,
		[Description("0-20")]
		Range020 = 20,
		[Description("0-30")]
		Range030 = 30,
		[Description("0-40")]
		Range040 = 40,
		[Description("0-50")]
		Range050 = 50,
		[Description("0-60")]
		Range060 = 60,
		[Description("0-70")]
		Range070 = 70,
		[Description("0-80")]
		Range080 = 80,
		[Description("0-90")]
		Range090 = 90,

		[Description("0-100")]
		Range100 = 100,

		[Description("0-110")]
		Range110 = 110,

		[Description("0-120")]
		Range120 = 120,

		[Description("0-130")]
		Range130 = 130,

		[Description("0-140")]
		Range140 = 140,

		[Description("0-150")]
		Range150 = 150,

		[Description("0-160")]
		Range160 = 160,

		[Description("0-170")]
		Range170 = 170,

		[Description("0-180")]
		Range180 = 180,

		[Description("0-190")]
		Range190 = 190,

		[Description("0-200")]
		Range200 = 200
	}

	public enum StatusMetric : int
	{
		[Description("Update time")]
		UpdateTime = 0,

		[Description("PIDs/sec")]
		PIDsPerSecond = 1
	}

	/// <summary>
	/// Internal, with implicit values Csv 0, Json 1 and Xml 2.
	/// </summary>
	internal enum ExportFormat : int
	{
		Csv,
		Json,
		Xml
	}
}

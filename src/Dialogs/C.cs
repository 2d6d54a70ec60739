/*
 * Small data holders for charting and a helper for value ranges. DataPoint2 is an immutable x/y
 * pair, DataSeries is a named list of floats that tracks its running minimum and maximum as values
 * are added, and SessionInfo carries a title, file name and creation time. Bounds derives a sensor
 * item's display range from the database's range and unit settings.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using ConnectionTypes;
using Mapping;
using Sensors;

namespace Dialogs
{
  internal class DataPoint2
  {
    #region Private Fields
    private readonly float x;
    private readonly float y;
    #endregion Private Fields

    #region Internal Constructors

    internal DataPoint2(float X, float Y)
    {
      x = X;
      y = Y;
    }

    #endregion Internal Constructors

    #region Internal Properties

    internal float X
    {
      get { return x; }
    }

    internal float Y
    {
      get { return y; }
    }

    #endregion Internal Properties
  }

  internal class DataSeries : IEnumerable<float>
  {
    #region Private Fields

    private readonly string name;
    private readonly List<float> items = new List<float>();

    /// <summary>
    /// Start at the opposite extremes so the first Add sets both bounds. An empty series therefore
    /// reports Minimum float.MaxValue and Maximum float.MinValue.
    /// </summary>
    private float minLVL = float.MaxValue;
    private float maxLVL = float.MinValue;

    #endregion Private Fields

    #region Public Constructors

    public DataSeries(string name)
    {
      this.name = name;
    }

    #endregion Public Constructors

    #region Internal Properties

    internal string Name
    {
      get { return name; }
    }

    /// <summary>
    /// Exposes the live list: removing items through it does not update Minimum or Maximum, which
    /// only grow as values are added.
    /// </summary>
    internal IList<float> Items
    {
      get { return items; }
    }

    internal float Minimum
    {
      get { return minLVL; }
    }

    internal float Maximum
    {
      get { return maxLVL; }
    }

    #endregion Internal Properties

    #region Internal Methods
    internal void Add(float value)
    {
      if (value < minLVL)
      {
        minLVL = value;
      }

      if (value > maxLVL)
      {
        maxLVL = value;
      }

      items.Add(value);
    }
    #endregion Internal Methods

    #region Public Methods
    public IEnumerator<float> GetEnumerator()
    {
      return items.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return items.GetEnumerator();
    }
    #endregion Public Methods
  }

  internal class SessionInfo
  {
    #region Internal Properties
    internal string Title { get; set; }

    internal string FileName { get; set; }

    internal DateTime Created { get; set; }
    #endregion Internal Properties
  }

  internal static class Bounds
  {
    #region Internal Methods

    /// <summary>
    /// Non-sensor items get a fixed 0 to 100 range. For sensors, the database range is applied to
    /// the item's details and then converted to the current unit system.
    /// </summary>
    internal static ValueRange GetBounds(ListItem item, bool scaled = true)
    {
      SensorItem sensor = item as SensorItem;

      if (sensor != null)
      {
        ItemDetails details = sensor.GetDetails();
        ValueRange range = AppBootstrap.Database.GetRanges()
                                                .Apply(details)
                                                .Apply(AppBootstrap.Database.GetUnitSettings().GetUnitSystem());

        // Percent, ratio and position ranges are kept as they are, and so is any range when scaled
        // is false. Any other range is halved at both ends, for example 0 to 200 becomes 0 to 100.
        if (!scaled || details is PercentDetails || details is RatioDetails || details is PositionDetails)
        {
          return range;
        }
        else
        {
          return new ValueRange(0.5 * range.GetMinimum(), 0.5 * range.GetMaximum());
        }
      }

      return new ValueRange(0d, 100d);
    }

    #endregion Internal Methods
  }
}

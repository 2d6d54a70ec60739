/*
 * Loads a comma-separated log file into per-column value series plus a list of x/y points,
 * tracking the x and y bounds of the points. Load reads the header to create one DataSeries per
 * column, then parses each row by column position. X-axis and Y-axis columns feed the point list
 * instead of a series, and two named columns are ignored. When a row gives no usable point, the
 * values just appended for it are trimmed from the series, so series counts stay tied to the point
 * count. SeriesNames then lists only the plain data columns for selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using App;
using ConnectionTypes;
using Location2;

namespace Dialogs
{
  internal class CsvChart
  {
    #region Private Fields

    private static readonly string SKIPPED_COLUMN_NAME = StringTable.DecodeText264();
    private static readonly string SECOND_SKIPPED_COLUMN_NAME = StringTable.SkippedColumnText();
    private static readonly string Y_COLUMN_PREFIX = StringTable.YColumnPrefixText();
    private static readonly string X_COLUMN_PREFIX = StringTable.XColumnPrefixText();

    private readonly string filename;
    private DataSeries selected;
    private readonly Dictionary<string, DataSeries> dict = new Dictionary<string, DataSeries>();
    private readonly List<DataPoint2> points = new List<DataPoint2>();

    /// <summary>
    /// Start at opposite extremes, so until a nonzero coordinate is read the bounds hold these
    /// values and the ranges below are not meaningful.
    /// </summary>
    private float min_xLVL = float.MaxValue;
    private float max_xLVL = float.MinValue;
    private float min_yLVL = float.MaxValue;
    private float max_yLVL = float.MinValue;

    #endregion Private Fields

    #region Constructors

    private CsvChart(string Filename)
    {
      filename = Filename;
    }

    #endregion Constructors

    #region Internal Properties

    internal string FilePath
    {
      get { return filename; }
    }

    internal Dictionary<string, DataSeries> SeriesByName
    {
      get { return dict; }
    }

    internal DataSeries Selected
    {
      get { return selected; }
    }

    /// <summary>
    /// Excludes both ignored columns and every column that feeds the x or y axis, leaving the
    /// series that can be selected.
    /// </summary>
    internal string[] SeriesNames
    {
      get
      {
        return dict.Keys.Where(s => s != SKIPPED_COLUMN_NAME && s != SECOND_SKIPPED_COLUMN_NAME
                                    && !IsXAxisColumn(s) && !IsYAxisColumn(s)).ToArray();
      }
    }

    internal IList<DataPoint2> Points
    {
      get { return points; }
    }

    /// <summary>
    /// Left means the x-axis bounds and Right the y-axis bounds.
    /// </summary>
    internal float MinLeft
    {
      get { return this.min_xLVL; }
    }

    internal float MaxLeft
    {
      get { return this.max_xLVL; }
    }

    internal float MinRight
    {
      get { return this.min_yLVL; }
    }

    internal float MaxRight
    {
      get { return max_yLVL; }
    }

    internal float RangeLeft
    {
      get { return this.max_xLVL - this.min_xLVL; }
    }

    internal float RangeRight
    {
      get { return this.max_yLVL - this.min_yLVL; }
    }

    /// <summary>
    /// Midpoint of the bounds, for example x from 10 to 30 gives 20.
    /// </summary>
    internal DataPoint2 Center
    {
      get { return new DataPoint2(this.min_xLVL + 0.5f * this.RangeLeft, this.min_yLVL + 0.5f * this.RangeRight); }
    }

    #endregion Internal Properties

    #region Internal Methods
    /// <summary>
    /// On a missing name, TryGetValue sets selected to null before the exception is thrown, so a
    /// failed call also clears the previous selection.
    /// </summary>
    internal DataSeries SelectSeries(string Name)
    {
      if (!this.dict.TryGetValue(Name, out selected))
      {
        throw new Exception(StringTable.MissingSeriesText());
      }

      return selected;
    }

    internal static CsvChart Load(string path)
    {
      using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
      {
        using (StreamReader streamReader = new StreamReader(stream))
        {
          CsvChart chart = new CsvChart(path);

          string line;
          // Skips leading comment lines; a file that holds only comments, or nothing, is rejected
          // below.
          do
          {
            line = streamReader.ReadLine();
          } while (line != null && line.StartsWith(StringTable.CommentPrefixText()));

          if (line == null)
          {
            throw new Exception(StringTable.EmptyFileText());
          }

          var s = line.Split(',', StringSplitOptions.None);
          for (int i = 0; i < s.Length; i++)
          {
            string column = s[i].Trim();


            // Header names are trimmed and made unique. A repeated name is re-formatted with a
            // counter starting at 1 until it is not taken, so a second Speed column gets a
            // distinct key.
            string lbl = column;
            int index = 1;
            while (chart.dict.ContainsKey(lbl))
            {
              lbl = string.Format(StringTable.DuplicateColumnFormat(), column, index);
              index++;
            }

            chart.dict.Add(lbl, new DataSeries(lbl));
          }

          while (!streamReader.EndOfStream && (line = streamReader.ReadLine()) != null)
          {
            string[] fields = line.Split(',', StringSplitOptions.None);
            float xDim = 0.0f;
            float yDim = 0.0f;

            for (int i = 0; i < fields.Length; i++)
            {
              // Fields are matched to series by position in the dictionary's enumeration, which
              // here follows header order.
              var series = chart.dict.ElementAt(i).Value;

              if (series.Name != SKIPPED_COLUMN_NAME && series.Name != SECOND_SKIPPED_COLUMN_NAME)
              {
                // Parsed with the invariant culture, so the decimal point is always a dot whatever
                // the device locale.
                float value = float.Parse(fields[i].Trim(), CultureInfo.InvariantCulture);
                if(IsXAxisColumn(series.Name))
                {
                  // Zero counts as no coordinate, so it never widens the bounds. It is still
                  // stored as the row's value, though, and a zero on either axis rejects the row
                  // below.
                  if(value != 0.0f)
                  {
                    chart.min_xLVL = Math.Min(chart.min_xLVL, value);
                    chart.max_xLVL = Math.Max(chart.max_xLVL, value);
                  }

                  xDim = value;
                }
                else if(IsYAxisColumn(series.Name))
                {
                  if(value != 0.0f)
                  {
                    chart.min_yLVL = Math.Min(chart.min_yLVL, value);
                    chart.max_yLVL = Math.Max(chart.max_yLVL, value);
                  }

                  yDim = value;
                }
                else
                {
                  series.Add(value);
                }
              }
            }

            int lastTraceIndex = chart.points.Count - 1;
            double lastTraceXDim = 0.0d;
            double lastTraceYDim = 0.0d;

            if(lastTraceIndex >= 0)
            {
              lastTraceXDim = chart.points[lastTraceIndex].X;
              lastTraceYDim = chart.points[lastTraceIndex].Y;
            }

            // A row is kept only when both coordinates are nonzero, differ from the last kept
            // point, and the row has at least as many fields as the header.
            bool isPreviousTraceDuplicate = lastTraceIndex >= 0
                                            && lastTraceXDim == xDim
                                            && lastTraceYDim == yDim;
            if(xDim != 0.0f && yDim != 0.0f && !isPreviousTraceDuplicate && fields.Length >= chart.dict.Count)
            {
              chart.points.Add(new DataPoint2(xDim, yDim));
            }
            else
            {
              // Rejected row: any series that grew past the point count drops its last value. For
              // example, with 2 points kept and a series at 3 items, it goes back to 2.
              foreach(var col in chart.dict)
              {
                if(col.Value.Items.Count > chart.points.Count)
                  col.Value.Items.RemoveAt(col.Value.Items.Count - 1);
              }
            }
          }

          return chart;
        }
      }
    }
    #endregion Internal Methods

    #region Private Methods

    /// <summary>
    /// Matches case-insensitively on the x prefix or on the longitude name of a default position
    /// source. IsYAxisColumn does the same with the y prefix and the latitude name.
    /// </summary>
    private static bool IsXAxisColumn(string column)
    {
      return column.StartsWith(X_COLUMN_PREFIX, StringComparison.OrdinalIgnoreCase)
             || column.StartsWith(PositionSource.Create(ItemDetails.GetDefault()).GetLongitude().GetName(), StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsYAxisColumn(string column)
    {
      return column.StartsWith(Y_COLUMN_PREFIX, StringComparison.OrdinalIgnoreCase)
             || column.StartsWith(PositionSource.Create(ItemDetails.GetDefault()).GetLatitude().GetName(), StringComparison.OrdinalIgnoreCase);
    }

    #endregion Private Methods
  }
}

/*
 * Shows live readings as rolling OxyPlot line charts inside an Android fragment. LoadGraphs reads
 * the saved display settings and graph configuration from the data folder, or builds defaults.
 * ApplyConfiguration then rebuilds a grid of plot views on the UI thread, with one plot model per
 * layout cell and one Y axis and line series per enabled item. Once the collection leaves the
 * stopped state, session value events append points to RollingDataSeries queues, which drop points
 * older than the time window and keep their Y axis range current, and the views are redrawn on the
 * UI thread. The configuration is static and shared by all instances, and the settings dialog
 * edits it, reapplies it and saves it in the background.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using App.Location;
using ColorUtilities;
using Dialogs;
using Logging;
using Sensors;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Adapters;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using Strings = WelmeBex.Resources.General.Strings;

namespace App.Views
{
  [global::UiComponents.ComponentName("gcf")]
  internal class GraphFragment : BaseFragment, PidRequirements, SensorRequirements
  {
    #region Internal Classes

    /// <summary>
    /// Collection whose series factory returns RollingDataSeries. AddGraphItem casts the series it
    /// gets from GetSeries to RollingDataSeries, which holds as long as the base collection creates
    /// its series through this override.
    /// </summary>
    private class PlotGraphCollection : GraphCollection
    {
      public PlotGraphCollection(GraphConfiguration graphConfiguration) : base(graphConfiguration)
      {
      }

      public PlotGraphCollection(GraphConfiguration graphConfiguration, Core.UnitSystem unitSystem) : base(graphConfiguration, unitSystem)
      {
      }

      protected override GraphDataSeries CreateSeries()
      {
        return new RollingDataSeries();
      }
    }

    /// <summary>
    /// Keeps points in arrival order in a queue, so the oldest point is always at the head and
    /// trimming by time only ever dequeues. It tracks a running Y minimum and maximum and writes
    /// them to its axis. It is enumerable so a LineSeries can use it directly as ItemsSource.
    /// </summary>
    private class RollingDataSeries : GraphDataSeries, IEnumerable<DataPoint>
    {
      public RollingDataSeries()
      {
        _dataPoints = new Queue<DataPoint>();
        // Starting with the flag set makes the first added value seed the minimum and maximum from
        // itself alone, because the queue is still empty.
        _isYAxisRecalculationRequired = true;
      }

      public override Double FirstTime
      {
        get
        {
          // Reports the oldest retained point's time, or 0 when the queue is empty.
          if (ItemCount() > 0)
          {
            return _dataPoints.Peek().X;
          }

          return 0d;
        }
      }

      public override Double StartTime => ReferenceTime();

      public override Double LastTime => _lastTimeValue;

      public override Int32 Count => _dataPoints.Count;

      public Axis YAxis
      {
        get => _yAxis;
        set => _yAxis = value;
      }

      /// <summary>
      /// Records the time, optionally filters the value, updates the Y range, pushes the range to
      /// the axis, then enqueues the point and trims expired points. The axis is set before
      /// trimming, so a point removed in this call still counts toward the range shown until the
      /// next add rescans.
      /// </summary>
      protected override void AddItemToCollection(Double newTimeValue, Double newYValue)
      {
        _lastTimeValue = newTimeValue;

        if (IsFilteringEnabled())
        {
          // The filter is created lazily on the first filtered value. Values pass through it as
          // Single, so they lose double precision when filtering is on.
          _yAxisTickFilter ??= new ValueFilter(5);
          newYValue = _yAxisTickFilter.Filter((Single) newYValue);
        }

        // A full rescan rebuilds the range from the new value and every queued point. For example,
        // queued Y values {3, 7} and a new value of 5 give a minimum of 3 and a maximum of 7.
        if (_isYAxisRecalculationRequired)
        {
          _yMinimum = newYValue;
          _yMaximum = newYValue;
          foreach (var dataPoint in _dataPoints)
          {
            _yMinimum = Math.Min(_yMinimum, dataPoint.Y);
            _yMaximum = Math.Max(_yMaximum, dataPoint.Y);
          }

          _isYAxisRecalculationRequired = false;
        }
        else
        {
          // When no rescan is pending, the stored extremes stay valid, so only the new value needs
          // comparing.
          _yMinimum = Math.Min(_yMinimum, newYValue);
          _yMaximum = Math.Max(_yMaximum, newYValue);
        }

        if (YAxis != null)
        {
          SetYAxisMinMax();
        }

        _dataPoints.Enqueue(new DataPoint(newTimeValue, newYValue));
        //  Clear out old data
        while (_dataPoints.Count > 0)
        {
          // A point expires only when it is strictly older than the window. With a window of 30
          // and a newest time of 100, a point at 69 is removed (31 > 30) and a point at 70 is kept
          // (30 is not greater than 30).
          var topDataPoint = _dataPoints.Peek();

          //  If this point is still inside the display window
          if (!(newTimeValue - topDataPoint.X > TimeWindow()))
          {
            //  There are no more old points to delete, just exit
            break;
          }

          //  Delete this point since it is outside the display window
          var deletedDataPoint = _dataPoints.Dequeue();
          // Removing a point that held the current extreme makes the stored range stale. Rather
          // than rescanning now, the next add rebuilds the range from all remaining points. The
          // test uses exact equality on doubles.
          if ((_yMaximum == deletedDataPoint.Y) || (_yMinimum == deletedDataPoint.Y))
          {
            _isYAxisRecalculationRequired = true;
          }
        }
      }

      /// <summary>
      /// Pads the range by 1% of its span. When the span is zero, the padding is 1 for a value of
      /// zero and 1% of the absolute value otherwise. Examples: 10..20 becomes 9.9..20.1, a flat 50
      /// becomes 49.5..50.5, a flat 0 becomes -1..1, and a flat -50 becomes -50.5..-49.5.
      /// </summary>
      public void SetYAxisMinMax()
      {
        var yAxis = YAxis;
        if (yAxis != null)
        {
          var min = _yMinimum;
          var max = _yMaximum;
          var dy = max - min;

          if (dy > 0)
          {
            dy *= 0.01;
          }
          else
          {
            if (max == 0)
            {
              dy = 1.0;
            }
            else
            {
              dy = 0.01 * Math.Abs(max);
            }
          }

          min -= dy;
          max += dy;
          yAxis.Minimum = min;
          yAxis.Maximum = max;
        }
      }

      /// <summary>
      /// The queue is emptied under SyncRoot, which AddGraphItem sets to the plot model's lock, so
      /// clearing does not race with the plot's own locked work. The range is then zeroed and
      /// flagged so the next value reseeds it.
      /// </summary>
      public override void ClearData()
      {
        lock (SyncRoot())
        {
          _dataPoints.Clear();
        }

        _yMinimum = 0;
        _yMaximum = 0;
        _isYAxisRecalculationRequired = true;
      }

      /// <summary>
      /// The plot enumerates the queue directly through this when it renders the series.
      /// </summary>
      public IEnumerator<DataPoint> GetEnumerator() => _dataPoints.GetEnumerator();

      IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

      private readonly Queue<DataPoint> _dataPoints;
      private ValueFilter _yAxisTickFilter;
      private Double _yMaximum;
      private Double _yMinimum;
      private Boolean _isYAxisRecalculationRequired;
      private Double _lastTimeValue;
      private Axis _yAxis;
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Lock that serializes loading of the static configuration, because LoadGraphs runs on a
    /// background thread and the field is shared by every instance.
    /// </summary>
    private static readonly Object _syncRoot = new Object();

    /// <summary>
    /// Static, so it outlives fragment instances and is reachable from the static Engine_Reset
    /// handler.
    /// </summary>
    internal static GraphConfiguration _graphConfiguration;

    private GraphSettings _graphSettings;
    private PlotGraphCollection _graphCollection;

    /// <summary>
    /// Guards LoadGraphs against re-entry while it is already running.
    /// </summary>
    private Boolean _isInitializing;
    /// <summary>
    /// Set before ApplyConfiguration posts its work and cleared inside the posted action, so calls
    /// made in between are dropped.
    /// </summary>
    private Boolean _isApplyingConfiguration;
    /// <summary>
    /// Keeps a second settings dialog from opening; it is reset by either button or by dismissal.
    /// </summary>
    private Boolean _isSettingsDialogShowing;

    private LinearLayout _graphView;

    /// <summary>
    /// Views owned by this fragment. OnDestroyView detaches them without disposing them, so OnStart
    /// can re-add them while graphs are running or paused.
    /// </summary>
    private readonly List<GraphPlotView> _graphViews = new List<GraphPlotView>();

    #endregion

    /// <summary>
    /// Subscribes once, when the type is first used, because the handler works on the static
    /// configuration rather than on an instance.
    /// </summary>
    static GraphFragment()
    {
      AppBootstrap.Engine.Reset += Engine_Reset;
    }

    #region Properties

    /// <summary>
    /// When set, the next LoadGraphs discards the in-memory configuration and settings and reads
    /// them from disk again.
    /// </summary>
    internal static Boolean IsLoading { get; set; }

    internal static String GraphCollectionPath => Path.Combine(AppBootstrap.DataFolder, String.Concat(StringTable.DecodeText171(), GraphConfiguration.FileExtension()));

    internal static String GraphSettingsPath => Path.Combine(AppBootstrap.DataFolder, String.Concat(StringTable.DecodeText170(), GraphSettings.FileExtension));

    private Activity HostActivity => Activity;

    /// <summary>
    /// True only while the collection exists and is running; a paused or stopped collection gives
    /// false.
    /// </summary>
    internal Boolean HasGraphCollection => _graphCollection != null && _graphCollection.IsRunning();

    /// <summary>
    /// Scaled density, used to scale legend fonts, axis fonts and line thickness to the screen.
    /// </summary>
    internal float FontScale => Resources.DisplayMetrics.ScaledDensity;

    /// <summary>
    /// Returns null while the collection is stopped, so nothing is requested on the fragment's
    /// behalf; otherwise it returns the configuration's PID list.
    /// </summary>
    public ConnectionTypes.ItemDetails[] RequiredPids
    {
      get
      {
        if (_graphCollection.State() == GraphState.Stopped)
        {
          return null;
        }

        return _graphConfiguration.RequiredPids();
      }
    }

    public SensorType2[] RequiredSensors
    {
      get
      {
        if (_graphCollection.State() == GraphState.Stopped)
        {
          return null;
        }

        // Each enabled item whose source is a SensorLoggable contributes its sensor type, and
        // duplicates are removed, so two items on one sensor register it once.
        return _graphConfiguration
          .Where(graphItem => graphItem.IsEnabled())
          .Select(graphItem => new { graphItem, sensorLoggableItem = graphItem.Item() as SensorLoggable })
          .Where(entry => entry.sensorLoggableItem != null)
          .Select(entry => ((SensorDefinition) ((SensorItem) entry.sensorLoggableItem).Definition()).SensorType())
          .Distinct()
          .ToArray();
      }
    }

    public event EventHandler RequiredPIDsChanged;

    public event EventHandler RequiredSensorsChanged;

    #endregion

    #region Methods

    #region Internal

    /// <summary>
    /// OnStart may re-add views that are still attached, so a view that is already a child is
    /// skipped rather than added twice. Added views fill the container in both directions.
    /// </summary>
    internal void AddGraphView(View graphView)
    {
      if (_graphView.IndexOfChild(graphView) < 0)
      {
        graphView.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
        _graphView.AddView(graphView);
      }
    }

    internal void Refresh()
    {
      StopGraphs();
    }

    /// <summary>
    /// Pass false to detach a view but keep it usable for re-adding, as OnDestroyView does.
    /// </summary>
    internal void RemoveGraphView(View graphView, Boolean shouldDestroyAfterRemoval = true)
    {
      _graphView.RemoveView(graphView);
      if (shouldDestroyAfterRemoval)
      {
        graphView.Dispose();
      }
    }

    /// <summary>
    /// Splits the color into its alpha, red, green and blue bytes and rebuilds it as an OxyColor
    /// with the same channels.
    /// </summary>
    internal static OxyColor ToOxyColor(System.Drawing.Color color)
    {
      ColorCodec.Split(color, out byte alpha, out byte red, out byte green, out byte blue);
      return OxyColor.FromArgb(alpha, red, green, blue);
    }

    #endregion

    #region Protected

    /// <summary>
    /// Runs in the background from OnStart. Settings load first, and a missing or unreadable file
    /// falls back to defaults. The shared configuration is then loaded under the lock only if no
    /// instance has loaded it yet. The configuration is completed with default items and applied to
    /// build the views.
    /// </summary>
    protected void LoadGraphs()
    {
      if (_isInitializing)
      {
        return;
      }

      _isInitializing = true;
      try
      {
        if (IsLoading)
        {
          IsLoading = false;
          _graphConfiguration = null;
          _graphSettings = null;
        }

        // Load failures are swallowed on purpose, and the defaults below are used instead.
        try
        {
          var graphSettingsFile = GraphSettingsPath;
          if (File.Exists(graphSettingsFile))
          {
            _graphSettings = GraphSettings.Load(graphSettingsFile);
          }
        }
        catch
        {
        }

        if (_graphSettings == null)
        {
          _graphSettings = new GraphSettings();
        }

        lock (_syncRoot)
        {
          // Checked inside the lock because another instance may have loaded the shared
          // configuration first.
          if (_graphConfiguration == null)
          {
            try
            {
              var graphConfigurationFile = GraphCollectionPath;
              if (File.Exists(graphConfigurationFile))
              {
                _graphConfiguration = GraphConfiguration.Load(graphConfigurationFile);
              }
            }
            catch
            {
            }
          }
        }

        // Four default items are built: two from the default PIDs, and two phone sensors from the
        // sensor group, which start disabled. Their colors come from slots 0 to 3.
        var firstItem = new GraphItem(new SensorItem(ConnectionTypes.ItemDetails.Defaults().PrimaryPid), GetDefaultColor(0));
        firstItem.SetSecondary(true);

        var secondItem = new GraphItem(new SensorItem(ConnectionTypes.ItemDetails.Defaults().SecondaryPid), GetDefaultColor(1));
        secondItem.SetSecondary(false);

        var thirdItem = new GraphItem(new SensorLoggable(SensorCatalog.For(ConnectionTypes.ItemDetails.SensorGroup()).PrimarySensor()), GetDefaultColor(2));
        thirdItem.SetSecondary(false);
        thirdItem.SetEnabled(false);

        var fourthItem = new GraphItem(new SensorLoggable(SensorCatalog.For(ConnectionTypes.ItemDetails.SensorGroup()).SecondarySensor()), GetDefaultColor(3));
        fourthItem.SetSecondary(false);
        fourthItem.SetEnabled(false);

        var defaultItems = new[] { firstItem, secondItem, thirdItem, fourthItem };

        //  Create a default graph configuration
        if (_graphConfiguration == null)
        {
          var graphConfiguration = new GraphConfiguration();
          graphConfiguration.SetTimeWindow(30f);
          graphConfiguration.SetSampling(SamplingRate.Normal);
          _graphConfiguration = graphConfiguration;

          foreach (var item in defaultItems)
          {
            _graphConfiguration.Add(item);
          }
        }
        //  Fill up the configuration with default items
        else if (_graphConfiguration.Count() < 4)
        {
          // Appends defaults from the front of the list until the configuration holds four items.
          // For example, two stored items get defaults 0 and 1 appended. The break stops after all
          // four defaults even if the count is still short.
          var itemIndex = 0x0;
          while (_graphConfiguration.Count() < 4)
          {
            var item = defaultItems[itemIndex];
            _graphConfiguration.Add(item);

            itemIndex++;
            if (itemIndex >= defaultItems.Length)
            {
              break;
            }
          }
        }

        ApplyConfiguration(_graphConfiguration, null);
      }
      finally
      {
        _isInitializing = false;
      }
    }

    protected void OnRequiredPidsChanged(EventArgs e)
    {
      RequiredPIDsChanged?.Invoke(this, e);
    }

    protected void OnRequiredSensorsChanged(EventArgs e)
    {
      RequiredSensorsChanged?.Invoke(this, e);
    }

    #endregion

    #region Private

    /// <summary>
    /// Slot 1 is red, slot 2 is yellow, slot 3 is RGB (123, 104, 238), and slot 0 or any other
    /// index is RGB (57, 229, 23).
    /// </summary>
    private static System.Drawing.Color GetDefaultColor(Int32 index)
    {
      switch (index)
      {
        case 1:
          return System.Drawing.Color.Red;

        case 2:
          return System.Drawing.Color.Yellow;

        case 3:
          return ColorCodec.FromRgb(123, 104, 238);

        default:
          return ColorCodec.FromRgb(57, 229, 23);
      }
    }

    /// <summary>
    /// Rebuilds every view from a configuration. It throws while the collection is running and
    /// ignores calls while a rebuild is pending. The real work runs on the UI thread because it
    /// creates and removes views.
    /// </summary>
    private void ApplyConfiguration(GraphConfiguration newGraphConfiguration, PlotGraphCollection newGraphCollection = null)
    {
      if (_graphCollection != null && _graphCollection.IsRunning())
      {
        throw new InvalidOperationException(StringTable.DecodeText169());
      }

      if (_isApplyingConfiguration)
      {
        return;
      }

      _isApplyingConfiguration = true;
      BackgroundRunner.RunOnUiThread(HostActivity, () =>
      {
        try
        {
          // The fragment may have been detached before the posted action ran, and touching views
          // then would fail.
          if (IsDetached)
          {
            return;
          }

          // Handlers are detached before disposal so disposed views do not keep references to this
          // fragment.
          foreach (var graphView in _graphViews)
          {
            graphView.PlotTapped -= GraphView_PlotTapped;
            graphView.PlotHeld -= GraphView_PlotHeld;
            RemoveGraphView(graphView, true);
          }

          _graphViews.Clear();

          if (_graphCollection != null)
          {
            _graphCollection.StateChanged -= GraphCollection_StateChanged;
          }

          // Without a supplied collection, a new one is built with the current unit system.
          // StateChanged moves to the new collection so only one collection drives reading.
          _graphCollection = newGraphCollection ?? new PlotGraphCollection(newGraphConfiguration, AppBootstrap.Platform2.Settings().UnitSystem());
          _graphCollection.StateChanged += GraphCollection_StateChanged;

          // The plot count equals rows × columns; for example, 2 rows by 1 column gives plot
          // indexes 0 and 1.
          var plotModels = new GraphPlotModel[_graphSettings.Layout.Rows * _graphSettings.Layout.Columns];
          for (var plotIndex = 0; plotIndex < plotModels.Length; plotIndex++)
          {
            plotModels[plotIndex] = CreatePlotModel(plotIndex);
            var graphView = CreateGraphView(plotModels[plotIndex]);
            graphView.BackgroundTint = ThemeColors.Palette.DarkBackground;
            graphView.PlotTapped += GraphView_PlotTapped;
            graphView.PlotHeld += GraphView_PlotHeld;
            _graphViews.Add(graphView);
            AddGraphView(graphView);
          }

          //  Count the enabled items of each plot
          var itemCounts = new Dictionary<Int32, Int32>();
          // The enabled item count of each plot decides the Y axis layout in AddGraphItem, which
          // arranges axes differently once a plot holds more than two items.
          foreach (var graphItem in newGraphConfiguration)
          {
            if (graphItem.IsEnabled())
            {
              if (itemCounts.ContainsKey(graphItem.GraphIndex()))
              {
                itemCounts[graphItem.GraphIndex()]++;
              }
              else
              {
                itemCounts.Add(graphItem.GraphIndex(), 1);
              }
            }
          }

          foreach (var graphItem in newGraphConfiguration)
          {
            // Items whose plot index has no plot in the current layout are not drawn but stay in
            // the configuration.
            if (graphItem.IsEnabled() && graphItem.GraphIndex() < plotModels.Length)
            {
              AddGraphItem(graphItem, plotModels[graphItem.GraphIndex()], itemCounts[graphItem.GraphIndex()]);
            }
          }

          // Stored last so the field matches what is actually shown.
          _graphConfiguration = newGraphConfiguration;
        }
        finally
        {
          _isApplyingConfiguration = false;
        }
      });
    }

    /// <summary>
    /// Builds one plot with legend, background and border styling from the settings, plus a bottom
    /// time axis. Y axes are added later, one per item, by AddGraphItem.
    /// </summary>
    private GraphPlotModel CreatePlotModel(Int32 index)
    {
      var plotModel = new GraphPlotModel(index)
      {
        Padding = new OxyThickness(8d),
        LegendTextColor = ToOxyColor(ThemeColors.Palette.TextColor),
        LegendPadding = 2d,
        LegendPosition = LegendPosition.TopLeft,
        LegendPlacement = LegendPlacement.Inside,
        Background = OxyColors.Transparent,
        PlotAreaBackground = ToOxyColor(ThemeColors.Palette.DarkSurface),
        PlotAreaBorderThickness = new OxyThickness(2d)
      };

      // For example, a scaled density of 3 gives a legend font size of 14.25.
      plotModel.LegendFontSize = 4.75 * FontScale;
      plotModel.IsLegendVisible = _graphSettings.ShowLegend;
      if (_graphSettings.ShowBorders)
      {
        plotModel.PlotAreaBorderColor = ToOxyColor(ThemeColors.Palette.Gray);
      }
      else
      {
        plotModel.PlotAreaBorderColor = OxyColors.Transparent;
      }

      var timeAxis = new LinearAxis
      {
        Position = AxisPosition.Bottom
      };

      StyleAxis(timeAxis, plotModel);
      if (_graphSettings.ShowXAxisTitle)
      {
        // Reads the collection, so ApplyConfiguration has to assign the collection before it
        // creates plot models.
        timeAxis.Title = _graphCollection.TimeAxis().Title();
      }

      timeAxis.MajorGridlineStyle = LineStyle.Solid;
      timeAxis.MinorGridlineStyle = LineStyle.Solid;
      plotModel.Axes.Add(timeAxis);
      return plotModel;
    }

    /// <summary>
    /// Gives each item its own Y axis and line series. Axes alternate by the number of series
    /// already on the plot: the first goes left, the second right, the third left, and so on.
    /// </summary>
    private void AddGraphItem(GraphItem graphItem, GraphPlotModel plotModel, Int32 itemCount)
    {
      var series = _graphCollection.GetSeries(graphItem);
      var position = (plotModel.Series.Count & 1) == 0 ? AxisPosition.Left : AxisPosition.Right;

      var yAxis = new LinearAxis
      {
        Position = position,
        TickStyle = TickStyle.Inside
      };

      if (_graphSettings.ShowYAxisTitles)
      {
        yAxis.Title = series.Source().Name();
      }

      // The initial range is half of the item's bounds; for example, bounds 0..100 give 0..50. It
      // is replaced by SetYAxisMinMax once data arrives.
      var bounds = Bounds.GetBounds(graphItem.Item(), true);
      yAxis.Minimum = 0.5 * bounds.Minimum();
      yAxis.Maximum = 0.5 * bounds.Maximum();
      // StyleAxis runs after the tick style is set above, so the tick style it chooses is the one
      // that applies.
      StyleAxis(yAxis, plotModel);
      plotModel.Axes.Add(yAxis);

      var color = ToOxyColor(graphItem.LineColor());
      yAxis.TitleColor = color;
      // Only left axes draw gridlines, which keeps the grids of paired axes from overlapping.
      if (position == AxisPosition.Left)
      {
        yAxis.MajorGridlineStyle = LineStyle.Solid;
        yAxis.MinorGridlineStyle = LineStyle.Solid;
      }

      var lineSeries = new LineSeries
      {
        Color = color,
        Title = series.Source().Name()
      };

      lineSeries.StrokeThickness = 0.855 * FontScale;

      // Sharing the plot model's lock lets ClearData lock the same object the plot uses. Assigning
      // YAxis makes every added value update this axis's range.
      var dataSeries = (RollingDataSeries) series;
      dataSeries.SetSyncRoot(plotModel.SyncRoot);
      dataSeries.YAxis = yAxis;
      lineSeries.ItemsSource = dataSeries;
      plotModel.Series.Add(lineSeries);

      // OxyPlot binds a series to the axis whose Key equals its YAxisKey. The series hash code
      // gives each series a key of its own.
      yAxis.Key = lineSeries.GetHashCode().ToString();
      lineSeries.YAxisKey = yAxis.Key;

      // Layout changes only when more than two items share a plot. The tier is counted after
      // adding the series: series 1 and 2 give tier 0, series 3 and 4 give tier 1, and series 5
      // gives tier 2.
      if (itemCount > 2)
      {
        var tier = Math.Floor((plotModel.Series.Count - 1d) / 2d);
        // In stacked mode, outer tiers are pushed outward beside the plot and lose their gridlines
        // and inner ticks. The method returns early so the band logic below is skipped.
        if (_graphSettings.AxisLayout == YAxisLayout.Stacked)
        {
          yAxis.PositionTier = (Int32) tier;
          if (yAxis.PositionTier > 0)
          {
            yAxis.MajorGridlineStyle = LineStyle.None;
            yAxis.MinorGridlineStyle = LineStyle.None;
            yAxis.TickStyle = TickStyle.Outside;
            return;
          }
        }
        else
        {
          // Otherwise the plot height is split into bands of 1/n each. For example, 3 items give n
          // = 2, 4 items give n = floor(2.75) = 2, and 5 items give n = 3. Tier 0 takes the top
          // band, so with n = 2 tier 0 spans 0.5..1.0 and tier 1 spans 0.0..0.5.
          var sectionCount = Math.Floor((itemCount + 1.5) / 2d);
          yAxis.EndPosition = 1d - tier / sectionCount;
          yAxis.StartPosition = yAxis.EndPosition - 1d / sectionCount;

          // Every band except the lowest has its bottom raised by 0.015. An invisible axis fills
          // the gap and draws one extra gridline at value 0 as a separator line.
          if ((Int32) tier != (Int32) (sectionCount - 1d))
          {
            yAxis.StartPosition += 0.015;

            var separatorAxis = new LinearAxis
            {
              TextColor = OxyColors.Transparent,
              TickStyle = TickStyle.None,
              MinorTickSize = 0d,
              MinorGridlineStyle = LineStyle.None,
              MajorGridlineStyle = LineStyle.None,
              StartPosition = yAxis.StartPosition - 0.015,
              EndPosition = yAxis.StartPosition,
              ExtraGridlineColor = ToOxyColor(ThemeColors.Palette.Gray),
              ExtraGridlineStyle = LineStyle.Solid,
              ExtraGridlineThickness = 1.5,
              ExtraGridlines = new Double[1],
              IsPanEnabled = false,
              IsZoomEnabled = false
            };

            plotModel.Axes.Add(separatorAxis);
          }

          // Bands below the top one lower their top by 0.015. With n = 2 this gives tier 0 at
          // 0.515..1.0 and tier 1 at 0.0..0.485.
          if (tier != 0d)
          {
            yAxis.EndPosition -= 0.015;
          }
        }
      }
    }

    /// <summary>
    /// Applies theme colors and fonts and turns off pan and zoom. With borders off, axis lines
    /// become transparent and ticks are hidden, which overrides any tick style set before this
    /// call.
    /// </summary>
    private void StyleAxis(Axis axis, PlotModel plotModel)
    {
      axis.TextColor = ToOxyColor(ThemeColors.Palette.TitleColor);
      axis.TitleColor = axis.TextColor;
      axis.TicklineColor = ToOxyColor(ThemeColors.Palette.HintColor);
      axis.AxislineStyle = LineStyle.Solid;
      axis.MinorGridlineColor = ToOxyColor(ThemeColors.Palette.Overlay);
      axis.MajorGridlineColor = axis.MinorGridlineColor;
      axis.IsPanEnabled = false;
      axis.IsZoomEnabled = false;

      if (_graphSettings.ShowBorders)
      {
        axis.AxislineColor = axis.TicklineColor;
        axis.TickStyle = TickStyle.Inside;
      }
      else
      {
        axis.AxislineColor = OxyColors.Transparent;
        axis.TickStyle = TickStyle.None;
      }

      axis.Font = plotModel.DefaultFont;
      axis.TitleFont = axis.Font;
      axis.FontSize = 4.75 * FontScale;
      axis.TitleFontSize = axis.FontSize;
    }

    private GraphPlotView CreateGraphView(GraphPlotModel plotModel)
    {
      return new GraphPlotView(Activity, null, plotModel);
    }

    private void ShowConnectionRequiredMessage()
    {
      Toast.MakeText(Activity, Strings.ConnectionRequiredToReadDataMessage, ToastLength.Long).Show();
    }

    private void UpdateMenuState(Boolean canStart, Boolean canStop)
    {
    }

    /// <summary>
    /// Edits only the items of the first plot, in up to four rows, so it needs at least one view to
    /// exist. Empty rows map to null slots and become new items when confirmed.
    /// </summary>
    private void ShowSettingsDialog()
    {
      if (_isSettingsDialogShowing)
      {
        return;
      }

      _isSettingsDialogShowing = true;

      var plotModel = (GraphPlotModel) _graphViews[0].Model;
      // Only the first four items of the plot get rows; any further items are left untouched.
      var graphItems = new GraphItem[4];
      var plotItems = _graphConfiguration.Where(graphItem => graphItem.GraphIndex() == plotModel.GraphIndex).ToArray();
      for (var itemIndex = 0; itemIndex < Math.Min(plotItems.Length, graphItems.Length); itemIndex++)
      {
        graphItems[itemIndex] = plotItems[itemIndex];
      }

      var dialogView = ((LayoutInflater) Activity.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.dialog_graph_settings, null);
      var graphItemsLayout = dialogView.FindViewById<LinearLayout>(2131230832);

      var graphItemViews = new FrameSelectorRow[graphItems.Length];
      for (var itemIndex = 0; itemIndex < graphItems.Length; itemIndex++)
      {
        graphItemViews[itemIndex] = new FrameSelectorRow(Activity, null);
        // The second argument is false only for the first row.
        graphItemViews[itemIndex].BindItem(graphItems[itemIndex], itemIndex != 0, itemIndex);
        graphItemsLayout.AddView(graphItemViews[itemIndex]);
      }

      var timeWindowView = dialogView.FindViewById<EditText>(2131230836);
      // The window is shown rounded to two decimals.
      timeWindowView.Text = Math.Round((Double) _graphConfiguration.TimeWindow(), 2).ToString();

      var showLegendView = dialogView.FindViewById<CheckBox>(2131230833);
      showLegendView.Checked = _graphSettings.ShowLegend;

      var showXLabelsView = dialogView.FindViewById<CheckBox>(2131230837);
      showXLabelsView.Checked = _graphSettings.ShowXAxisTitle;

      var showYLabelsView = dialogView.FindViewById<CheckBox>(2131230838);
      showYLabelsView.Checked = _graphSettings.ShowYAxisTitles;

      var samplingSelector = dialogView.FindViewById<Spinner>(2131230834);
      var samplingAdapter = new EnumArrayAdapter<SamplingRate>(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem)
      {
        TextSize = 15f
      };
      samplingAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
      samplingSelector.Adapter = samplingAdapter;
      samplingSelector.SetSelection(samplingAdapter.GetPosition(_graphConfiguration.Sampling()));

      var yAxisPositionSelector = dialogView.FindViewById<Spinner>(2131230839);
      var yAxisPositionAdapter = new EnumArrayAdapter<YAxisLayout>(Activity, Android.Resource.Layout.SimpleSpinnerItem);
      yAxisPositionAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
      yAxisPositionSelector.Adapter = yAxisPositionAdapter;
      yAxisPositionSelector.SetSelection(yAxisPositionAdapter.GetPosition(_graphSettings.AxisLayout));

      var builder = new AlertDialog.Builder(Activity);
      builder.SetView(dialogView);
      // Compares each control with its current value and tracks configuration changes and settings
      // changes separately, so only the file that actually changed is rewritten.
      builder.SetPositiveButton(Strings.OKText, (sender, e) =>
      {
        try
        {
          var graphSettingsChanged = false;
          var graphConfigurationChanged = false;

          if (_graphSettings.ShowLegend != showLegendView.Checked)
          {
            _graphSettings.ShowLegend = showLegendView.Checked;
            graphSettingsChanged = true;
          }

          if (_graphSettings.ShowXAxisTitle != showXLabelsView.Checked)
          {
            _graphSettings.ShowXAxisTitle = showXLabelsView.Checked;
            graphSettingsChanged = true;
          }

          if (_graphSettings.ShowYAxisTitles != showYLabelsView.Checked)
          {
            _graphSettings.ShowYAxisTitles = showYLabelsView.Checked;
            graphSettingsChanged = true;
          }

          var sampling = samplingAdapter.GetItem(samplingSelector.SelectedItemPosition);
          if (sampling != _graphConfiguration.Sampling())
          {
            _graphConfiguration.SetSampling(sampling);
            graphConfigurationChanged = true;
          }

          var axisLayout = yAxisPositionAdapter.GetItem(yAxisPositionSelector.SelectedItemPosition);
          if (axisLayout != _graphSettings.AxisLayout)
          {
            _graphSettings.AxisLayout = axisLayout;
            graphSettingsChanged = true;
          }

          // The new window is accepted only if it parses, is positive and finite, and differs from
          // the current one. Any other input is silently ignored and the old window is kept.
          if (Single.TryParse(timeWindowView.Text, out var timeWindow) && timeWindow > 0f && !Single.IsNaN(timeWindow) && !Single.IsInfinity(timeWindow) && _graphConfiguration.TimeWindow() != timeWindow)
          {
            _graphConfiguration.SetTimeWindow(timeWindow);
            graphConfigurationChanged = true;
          }

          for (var itemIndex = 0; itemIndex < graphItems.Length; itemIndex++)
          {
            var selectedItem = graphItemViews[itemIndex].SelectedItem;
            // A row with no selection is skipped entirely, so its color, secondary flag and
            // enabled state are not applied.
            if (selectedItem == null)
            {
              continue;
            }

            if (graphItems[itemIndex] != null)
            {
              if (!graphItems[itemIndex].Item().IsSameItem(selectedItem))
              {
                graphItems[itemIndex].SetItem(selectedItem);
                graphConfigurationChanged = true;
              }
            }
            else
            {
              // A new item gets the default color for its row and the first plot's index, and is
              // appended to the shared configuration.
              graphItems[itemIndex] = new GraphItem(selectedItem, GetDefaultColor(itemIndex));
              graphItems[itemIndex].SetGraphIndex(plotModel.GraphIndex);
              _graphConfiguration.Add(graphItems[itemIndex]);
              graphConfigurationChanged = true;
            }

            if (graphItems[itemIndex].IsSecondary() != graphItemViews[itemIndex].IsSecondaryChecked)
            {
              graphItems[itemIndex].SetSecondary(graphItemViews[itemIndex].IsSecondaryChecked);
              graphConfigurationChanged = true;
            }

            if (!ColorCodec.AreEqual(graphItems[itemIndex].LineColor(), graphItemViews[itemIndex].RowColor))
            {
              graphItems[itemIndex].SetLineColor(graphItemViews[itemIndex].RowColor);
              graphConfigurationChanged = true;
            }

            if (graphItems[itemIndex].IsEnabled() != graphItemViews[itemIndex].IsMainChecked)
            {
              graphItems[itemIndex].SetEnabled(graphItemViews[itemIndex].IsMainChecked);
              graphConfigurationChanged = true;
            }
          }

          // Views are rebuilt right away, while the saves run in the background afterwards.
          // ApplyConfiguration throws if graphs are running, and the menu prevents opening this
          // dialog while they run.
          if (graphConfigurationChanged | graphSettingsChanged)
          {
            ApplyConfiguration(_graphConfiguration, null);
            BackgroundRunner.RunInBackground(() =>
            {
              if (graphConfigurationChanged)
              {
                _graphConfiguration.Save(GraphCollectionPath);
              }

              if (graphSettingsChanged)
              {
                _graphSettings.Save(GraphSettingsPath);
              }
            });
          }
        }
        catch (Exception ex)
        {
          AppBootstrap.ErrorReporter.Report(Activity, ex);
        }
        finally
        {
          _isSettingsDialogShowing = false;
        }
      });
      builder.SetNegativeButton(Strings.CancelText, (sender, e) =>
      {
        try
        {
          // The dialog is dismissed and then disposed; any error is logged rather than reported.
          var dialog = (AlertDialog) sender;
          dialog.Dismiss();
          dialog.Dispose();
        }
        catch (Exception ex)
        {
          AppBootstrap.ErrorReporter.Log(ex);
        }
        finally
        {
          _isSettingsDialogShowing = false;
        }
      });
      // Not cancelable, so the buttons are the normal way to close it. The dismiss handler still
      // clears the flag in case it closes another way.
      builder.SetCancelable(false);

      var settingsDialog = builder.Show();
      settingsDialog.DismissEvent += (sender, e) => _isSettingsDialogShowing = false;
      // Sets the full-screen window flag on the shown dialog.
      settingsDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
    }

    #endregion

    #endregion

    #region Overrides

    /// <summary>
    /// Inflates the layout, registers the graph menu and keeps the container that views are added
    /// to. If any step fails, the error is logged and null is returned.
    /// </summary>
    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      try
      {
        var rootView = inflater.Inflate(Resource.Layout.fragment_graph, container, false);

        RegisterMenuProvider(new MenuProviderAdapter(Resource.Menu.graph, OnMenuItemSelected));

        _graphView = rootView.FindViewById<LinearLayout>(Resource.Id.graph_container);
        return rootView;
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }

      return null;
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      HasOptionsMenu = true;
    }

    /// <summary>
    /// Handles three cases. Views that exist while graphs are running or paused are re-attached and
    /// redrawn after 100 ms, once they are laid out. Views that exist while graphs are stopped are
    /// rebuilt. With no views yet, the configuration is loaded in the background. The connection
    /// subscription is paired with the unsubscribe in OnStop.
    /// </summary>
    public override void OnStart()
    {
      base.OnStart();
      try
      {
        //  If the graph views already exist
        if (_graphViews.Count > 0)
        {
          //  If the graphs are already active
          if (_graphCollection.IsRunning() || _graphCollection.IsPaused())
          {
            //  Add the views to make them visible
            foreach (var graphView in _graphViews)
            {
              AddGraphView(graphView);
            }

            new Handler(Looper.MainLooper).PostDelayed(() =>
            {
              try
              {
                //  Let the views draw themselves
                foreach (var graphView in _graphViews)
                {
                  graphView.Redraw();
                }
              }
              catch
              {
              }
            }, 100L);
          }
          else
          {
            ApplyConfiguration(_graphConfiguration, null);
          }
        }
        //  The configuration must be loaded
        else
        {
          BackgroundRunner.RunInBackground(Activity, LoadGraphs);
        }

        AppBootstrap.Platform2.Connection().ConnectionChanged += Connection_ConnectionChanged;
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Report(Activity, ex);
      }
    }

    public override void OnStop()
    {
      base.OnStop();

      AppBootstrap.Platform2.Connection().ConnectionChanged -= Connection_ConnectionChanged;
    }

    public override void OnDestroyView()
    {
      foreach (var graphView in _graphViews)
      {
        // Views are detached but not disposed, so OnStart can re-attach them while graphs keep
        // running.
        RemoveGraphView(graphView, false);
      }

      base.OnDestroyView();
    }

    public override void OnDestroy()
    {
      try
      {
        // Stops reading before disposing the views. Errors are ignored so base.OnDestroy still
        // runs.
        StopReading();
        _graphViews.ForEach(graphView => RemoveGraphView(graphView, true));
        _graphViews.Clear();
      }
      catch
      {
      }

      base.OnDestroy();
    }

    #endregion

    #region Events

    /// <summary>
    /// Until both settings and configuration are loaded, any selection only shows a wait message
    /// and returns false. Opening settings while graphs run throws, and the error is reported to
    /// the user.
    /// </summary>
    private Boolean OnMenuItemSelected(Int32 itemId)
    {
      try
      {
        if (_graphSettings == null || _graphConfiguration == null)
        {
          Toast.MakeText(Activity, Strings.ConfigurationLoadingPleaseWaitText, ToastLength.Long).Show();
        }
        else
        {
          switch (itemId)
          {
            case Resource.Id.graph_start:
              StartGraphs();
              return true;

            case Resource.Id.graph_stop:
              StopGraphs();
              return true;

            case Resource.Id.graph_settings:
              if (_graphCollection.IsRunning())
              {
                throw new InvalidOperationException(StringTable.DecodeText168());
              }

              ShowSettingsDialog();
              return true;
          }
        }
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Report(Activity, ex);
      }

      return false;
    }

    /// <summary>
    /// Starts only when a collection exists, is not running and a connection is up. Plots are
    /// cleared first so old points are not shown with new ones.
    /// </summary>
    private void StartGraphs()
    {
      if (_graphCollection != null && !_graphCollection.IsRunning())
      {
        if (!AppBootstrap.Platform2.Connection().IsConnected())
        {
          ShowConnectionRequiredMessage();
          return;
        }

        foreach (var graphView in _graphViews)
        {
          graphView.ClearPlot();
        }

        _graphCollection.Start(GraphState.Running, AppBootstrap.Platform2.Settings().UnitSystem(), AppBootstrap.Session.CurrentProfile());
      }
    }

    private void StopGraphs()
    {
      if (_graphCollection != null)
      {
        _graphCollection.Stop();
      }
    }

    private void GraphView_PlotTapped(Object sender, GraphTouchEventArgs e)
    {
    }

    private void GraphView_PlotHeld(Object sender, GraphTouchEventArgs e)
    {
    }

    /// <summary>
    /// A stopped state releases readers. Any other state removes the session handlers before adding
    /// them, so repeated non-stopped changes never subscribe twice, and registers this fragment as
    /// a PID requester and sensor reader. The menu update runs on the UI thread.
    /// </summary>
    private void GraphCollection_StateChanged(Object sender, EventArgs e)
    {
      try
      {
        if (_graphCollection.State() == GraphState.Stopped)
        {
          StopReading();
        }
        else
        {
          AppBootstrap.Session.LoggingStatusChanged -= Session_LoggingStatusChanged;
          AppBootstrap.Session.ValuesChanged -= Session_ValuesChanged;
          AppBootstrap.Session.AddPidRequester(this);
          AppBootstrap.Session.LoggingStatusChanged += Session_LoggingStatusChanged;
          AppBootstrap.Session.ValuesChanged += Session_ValuesChanged;
          SensorHub.Instance.RegisterSensorReader(this);
        }

        BackgroundRunner.RunOnUiThread(HostActivity, () =>
        {
          if (_graphCollection.State() == GraphState.Stopped)
          {
            UpdateMenuState(true, false);
            return;
          }

          UpdateMenuState(false, true);
        });
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
    }

    /// <summary>
    /// Leaves the session's readings and the phone's sensors, so nothing is read for this
    /// fragment any more.
    /// </summary>
    private void StopReading()
    {
      AppBootstrap.Session.RemovePidRequester(this);
      AppBootstrap.Session.LoggingStatusChanged -= Session_LoggingStatusChanged;
      AppBootstrap.Session.ValuesChanged -= Session_ValuesChanged;
      SensorHub.Instance.UnRegisterSensorReader(this);
    }

    private void Connection_ConnectionChanged(Object sender, ConnectionTypes.ConnectionChangedEventArgs e)
    {
      try
      {
        // Losing the connection stops the collection, since no new values can arrive.
        if (!AppBootstrap.Platform2.Connection().IsConnected())
        {
          _graphCollection.Stop();
        }
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
    }

    private void Session_ValuesChanged(Object sender, ChangeEventArgs e)
    {
      try
      {
        // Values are stamped with the current clock. Views are redrawn only when AddValues reports
        // that it took them.
        if (_graphCollection.IsRunning() && _graphCollection.AddValues(Core.Clock.Now(), e.Values()))
        {
          BackgroundRunner.RunOnUiThread(HostActivity, () =>
          {
            foreach (var graphView in _graphViews)
            {
              graphView.Redraw();
            }
          });
        }
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
    }

    private void Session_LoggingStatusChanged(Object sender, LoggingStatusEventArgs e)
    {
      try
      {
        // The logging status is passed on to the collection; errors are reported to the user.
        _graphCollection.SetLoggingStatus(e.Status());
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Report(HostActivity, ex);
      }
    }

    private static void Engine_Reset(Object sender, EventArgs e)
    {
      try
      {
        // Static, so it clears the data of every item in the shared configuration no matter which
        // instance is showing it.
        if (_graphConfiguration != null)
        {
          foreach (var graphItem in _graphConfiguration)
          {
            graphItem.Item().ClearData();
          }
        }
      }
      catch (Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
    }

    #endregion
  }
}

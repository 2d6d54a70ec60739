using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Logging;
using Newtonsoft.Json;
using OxyPlot;
using OxyPlot.Series;

namespace App.Views
{
    internal enum GraphState
    {
        Stopped,
        Running,
        Paused
    }

    /// <summary>Whether each value is plotted as read or through a moving average.</summary>
    internal enum SamplingRate
    {
        Normal,
        Smoothed
    }

    /// <summary>How the axes of more than two items on a panel are placed.</summary>
    internal enum YAxisLayout
    {
        Stacked,
        Split
    }

    /// <summary>A moving average over the last values.</summary>
    internal class ValueFilter
    {
        private readonly Queue<float> values = new Queue<float>();
        private readonly int length;

        internal ValueFilter(int length)
        {
            this.length = length;
        }

        /// <summary>
        /// Adds the value, drops the oldest once more than length are kept, and returns their mean.
        /// With length 3, inputs 1, 2, 3, 6 give 1, 1.5, 2, then (2 + 3 + 6) / 3 = 3.67. Length
        /// must be 1 or more: with 0 the new value is dropped at once, and Average of an empty
        /// queue throws.
        /// </summary>
        internal float Filter(float value)
        {
            values.Enqueue(value);
            // Only one value is dropped per call, so the queue never holds more than length
            // values.
            if (values.Count > length)
                values.Dequeue();
            return values.Average();
        }
    }

    internal partial class ValueRange
    {
        private readonly double minimum;
        private readonly double maximum;

        internal ValueRange(double minimum, double maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        internal double Minimum() => minimum;

        internal double Maximum() => maximum;
    }

    /// <summary>The display range of an item: its parameter's range, else 0 to 100.</summary>
    internal static class Bounds
    {
        internal static ValueRange GetBounds(ListItem item, bool forGraph)
        {
            // The null-conditional chain lets a non-sensor item, or one without details,
            // definition or range, fall through to the 0 to 100 default.
            Core.PercentScale range = (item as SensorItem)?.Details?.Definition?.Range;
            return range == null ? new ValueRange(0, 100) : new ValueRange(range.Range.Min, range.Range.Max);
        }
    }

    /// <summary>An item of a graph: what it plots, in which colour, on which panel and axis.</summary>
    internal class GraphItem : Graphs.GraphItemConfiguration
    {
        private ListItem item;
        private System.Drawing.Color lineColor;
        private bool enabled = true;
        private bool secondary;
        private int graphIndex;

        internal GraphItem(ListItem item, System.Drawing.Color lineColor)
        {
            this.item = item;
            this.lineColor = lineColor;
        }

        internal ListItem Item() => item;

        internal void SetItem(ListItem value) => item = value;

        internal System.Drawing.Color LineColor() => lineColor;

        internal void SetLineColor(System.Drawing.Color value) => lineColor = value;

        /// <summary>
        /// Public because it implements GraphItemConfiguration, as do the three members at the end.
        /// </summary>
        public bool IsEnabled() => enabled;

        internal void SetEnabled(bool value) => enabled = value;

        internal bool IsSecondary() => secondary;

        internal void SetSecondary(bool value) => secondary = value;

        internal int GraphIndex() => graphIndex;

        internal void SetGraphIndex(int value) => graphIndex = value;

        internal string Name() => item.GetName();

        /// <summary>
        /// These return the same fields as IsSecondary, LineColor and Item, in the form
        /// GraphItemConfiguration asks for.
        /// </summary>
        public bool IsSecondaryEnabled() => secondary;

        public System.Drawing.Color GetColor() => lineColor;

        public ListItem GetItem() => item;
    }

    /// <summary>The items of the graphs, their time window and sampling, kept as XML in the app's folder.</summary>
    internal class GraphConfiguration : IEnumerable<GraphItem>
    {
        private readonly List<GraphItem> items = new List<GraphItem>();
        /// <summary>
        /// Seconds, the unit of the series times; 30 until set or loaded.
        /// </summary>
        private float timeWindow = 30f;
        private SamplingRate sampling;

        internal static string FileExtension() => ".xml";

        internal void Add(GraphItem item) => items.Add(item);

        internal float TimeWindow() => timeWindow;

        internal void SetTimeWindow(float value) => timeWindow = value;

        internal SamplingRate Sampling() => sampling;

        internal void SetSampling(SamplingRate value) => sampling = value;

        /// <summary>The parameters of the enabled items (the phone's sensors are not read from the vehicle).</summary>
        internal ConnectionTypes.ItemDetails[] RequiredPids() => items
            .Where(item => item.IsEnabled()).SelectMany(item => item.Item().GetRequiredPids() ?? new ConnectionTypes.ItemDetails[0]).Distinct().ToArray();

        public IEnumerator<GraphItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Numbers are written with the invariant culture so Load parses them alike in any locale.
        /// The attribute names here must match the ones Load reads.
        /// </summary>
        internal void Save(string path)
        {
            using (XmlWriter writer = XmlWriter.Create(path))
            {
                writer.WriteStartElement(nameof(GraphConfiguration));
                writer.WriteAttributeString(nameof(timeWindow), timeWindow.ToString(CultureInfo.InvariantCulture));
                // Written as the member name, so renaming a SamplingRate member makes older files
                // fail to load.
                writer.WriteAttributeString(nameof(sampling), sampling.ToString());
                foreach (GraphItem item in items)
                {
                    writer.WriteStartElement(nameof(GraphItem));
                    // The colour is written as a signed ARGB int; opaque red, for example, is
                    // written as -65536.
                    writer.WriteAttributeString("color", item.LineColor().ToArgb().ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("enabled", item.IsEnabled().ToString());
                    writer.WriteAttributeString("secondary", item.IsSecondary().ToString());
                    writer.WriteAttributeString("graph", item.GraphIndex().ToString(CultureInfo.InvariantCulture));
                    // The item is written after the attributes, as its only child, because Load
                    // reads it from FirstChild.
                    ListItem.WriteXml(item.Item(), writer, CultureInfo.InvariantCulture);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>Reads a saved configuration; an item no factory knows is left out.</summary>
        internal static GraphConfiguration Load(string path)
        {
            var document = new XmlDocument();
            document.Load(path);
            XmlElement root = document.DocumentElement;
            // A missing or malformed timeWindow or sampling attribute throws, so such a file fails
            // to load as a whole.
            var configuration = new GraphConfiguration
            {
                timeWindow = float.Parse(root.GetAttribute(nameof(timeWindow)), CultureInfo.InvariantCulture),
                sampling = Enum.Parse<SamplingRate>(root.GetAttribute(nameof(sampling)))
            };
            // Only element children are taken, so whitespace between items is skipped; the element
            // names are not checked.
            foreach (XmlElement element in root.ChildNodes.OfType<XmlElement>())
            {
                // An element with no child is skipped like an unknown item, and its attributes are
                // then not read.
                ListItem listItem = element.FirstChild == null ? null : ListItem.FromXml(element.FirstChild, CultureInfo.InvariantCulture);
                if (listItem == null)
                    continue;
                var item = new GraphItem(listItem, System.Drawing.Color.FromArgb(int.Parse(element.GetAttribute("color"), CultureInfo.InvariantCulture)));
                item.SetEnabled(bool.Parse(element.GetAttribute("enabled")));
                item.SetSecondary(bool.Parse(element.GetAttribute("secondary")));
                item.SetGraphIndex(int.Parse(element.GetAttribute("graph"), CultureInfo.InvariantCulture));
                configuration.Add(item);
            }
            return configuration;
        }
    }

    internal class GraphLayout
    {
        public int Rows { get; set; } = 1;

        public int Columns { get; set; } = 1;
    }

    /// <summary>How the graphs look, kept as JSON in the app's folder.</summary>
    internal class GraphSettings
    {
        /// <summary>
        /// Static, so Json.NET leaves it out of the saved settings.
        /// </summary>
        internal static readonly string FileExtension = ".json";

        public bool ShowLegend { get; set; } = true;

        public bool ShowXAxisTitle { get; set; } = true;

        public bool ShowYAxisTitles { get; set; } = true;

        public bool ShowBorders { get; set; } = true;

        public YAxisLayout AxisLayout { get; set; }

        public GraphLayout Layout { get; set; } = new GraphLayout();

        /// <summary>
        /// Properties absent from the file keep the defaults set by the initialisers. A file
        /// holding just null makes this return null.
        /// </summary>
        internal static GraphSettings Load(string path) => JsonConvert.DeserializeObject<GraphSettings>(File.ReadAllText(path));

        internal void Save(string path) => File.WriteAllText(path, JsonConvert.SerializeObject(this));
    }

    internal class AxisTitle
    {
        private readonly string title;

        internal AxisTitle(string title)
        {
            this.title = title;
        }

        internal string Title() => title;
    }

    /// <summary>The points of one item, by seconds since the graphs started.</summary>
    internal abstract class GraphDataSeries
    {
        private GraphItem source;
        private GraphConfiguration configuration;
        private object syncRoot = new object();

        public abstract double FirstTime { get; }

        public abstract double StartTime { get; }

        public abstract double LastTime { get; }

        public abstract int Count { get; }

        /// <summary>
        /// Must be called before TimeWindow or IsFilteringEnabled, which read the bound
        /// configuration; GetSeries binds each series as it creates it.
        /// </summary>
        internal void Bind(GraphItem item, GraphConfiguration graphConfiguration)
        {
            source = item;
            configuration = graphConfiguration;
        }

        internal GraphItem Source() => source;

        internal int ItemCount() => Count;

        /// <summary>The first time the window shows: the last time less the window.</summary>
        internal double ReferenceTime() => Math.Max(0, LastTime - TimeWindow());

        /// <summary>
        /// ReferenceTime never goes below 0: LastTime 45 with a 30 s window gives 15, and LastTime
        /// 10 gives 0.
        /// </summary>
        internal double TimeWindow() => configuration.TimeWindow();

        internal bool IsFilteringEnabled() => configuration.Sampling() == SamplingRate.Smoothed;

        internal object SyncRoot() => syncRoot;

        /// <summary>
        /// OnDraw reads points under the plot model's SyncRoot while Add locks this object. Reading
        /// and adding only exclude each other when this is set to that same object.
        /// </summary>
        internal void SetSyncRoot(object value) => syncRoot = value;

        internal void Add(double time, double value)
        {
            lock (syncRoot)
                AddItemToCollection(time, value);
        }

        protected abstract void AddItemToCollection(double newTimeValue, double newYValue);

        public abstract void ClearData();
    }

    /// <summary>
    /// The series of the enabled items of a configuration; while running, the values the session
    /// raises are added to the series of their items.
    /// </summary>
    internal abstract class GraphCollection
    {
        private readonly GraphConfiguration configuration;
        /// <summary>
        /// GraphItem does not override Equals, so series are keyed by instance: changing an item's
        /// fields keeps its series, while an equal-looking new GraphItem gets a new one.
        /// </summary>
        private readonly Dictionary<GraphItem, GraphDataSeries> series = new Dictionary<GraphItem, GraphDataSeries>();
        private GraphState state = GraphState.Stopped;
        private DateTime started;
        private bool logging;

        protected GraphCollection(GraphConfiguration graphConfiguration) : this(graphConfiguration, Core.UnitSystem.Primary)
        {
        }

        protected GraphCollection(GraphConfiguration graphConfiguration, Core.UnitSystem unitSystem)
        {
            configuration = graphConfiguration;
        }

        internal event EventHandler StateChanged;

        protected abstract GraphDataSeries CreateSeries();

        internal GraphState State() => state;

        internal bool IsRunning() => state == GraphState.Running;

        internal bool IsPaused() => state == GraphState.Paused;

        internal bool IsLogging() => logging;

        internal void SetLoggingStatus(bool value) => logging = value;

        internal AxisTitle TimeAxis() => new AxisTitle(WelmeBex.Resources.General.Strings.TimeText);

        /// <summary>
        /// Creates and binds a series on first request, so each item has exactly one. The lock
        /// keeps two threads from creating two series for one item.
        /// </summary>
        internal GraphDataSeries GetSeries(GraphItem item)
        {
            lock (series)
            {
                if (!series.TryGetValue(item, out GraphDataSeries found))
                {
                    series[item] = found = CreateSeries();
                    found.Bind(item, configuration);
                }
                return found;
            }
        }

        internal void Start(GraphState value, Core.UnitSystem unitSystem, object profile)
        {
            // Every call moves the zero of the time axis, even one that only switches between
            // Running and Paused.
            started = DateTime.Now;
            SetState(value);
        }

        internal void Stop() => SetState(GraphState.Stopped);

        private void SetState(GraphState value)
        {
            // No event is raised when the state is unchanged, though started has already been
            // reset.
            if (state == value)
                return;
            state = value;
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Adds the values of the graphed items; false when none was theirs.</summary>
        internal bool AddValues(DateTime now, IList<ConnectionTypes.SensorValueItem> values)
        {
            bool added = false;
            GraphDataSeries[] all;
            // A snapshot, so the series lock is not held while adding and GetSeries can add series
            // meanwhile.
            lock (series)
                all = series.Values.ToArray();
            foreach (GraphDataSeries data in all)
            {
                ConnectionTypes.ItemDetails details = (data.Source().Item() as SensorItem)?.Details;
                foreach (ConnectionTypes.SensorValueItem value in values.Where(v => v.GetId() == details))
                {
                    // Values are added whatever the state. The time is taken from the value's own
                    // timestamp relative to Start; a value stamped 2.5 s after Start is placed at
                    // 2.5.
                    data.Add((value.GetTime() - started).TotalSeconds, value.GetValue());
                    added = true;
                }
            }
            return added;
        }
    }

    internal class GraphPlotModel : PlotModel
    {
        internal GraphPlotModel(int graphIndex)
        {
            GraphIndex = graphIndex;
        }

        internal int GraphIndex { get; }
    }

    internal class GraphTouchEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows a panel's plot. Drawing the plot itself is OxyPlot's renderer's part; the view
    /// draws each line's title with its latest value.
    /// </summary>
    internal class GraphPlotView : View
    {
        internal GraphPlotView(Context context, IAttributeSet attrs, GraphPlotModel model) : base(context, attrs)
        {
            Model = model;
        }

        internal PlotModel Model { get; }

        internal System.Drawing.Color BackgroundTint { get; set; }

        internal event EventHandler<GraphTouchEventArgs> PlotTapped;

        internal event EventHandler<GraphTouchEventArgs> PlotHeld;

        internal void Redraw() => Invalidate();

        internal void ClearPlot()
        {
            // Only lines whose source is a GraphDataSeries are cleared; any others keep their
            // points.
            foreach (LineSeries line in Model.Series.OfType<LineSeries>())
                (line.ItemsSource as GraphDataSeries)?.ClearData();
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            var paint = new Paint();
            // y is advanced before each draw, so the first baseline is at 20 and the next at 40; a
            // line at 0 would fall above the view.
            float y = 0;
            foreach (LineSeries line in Model.Series.OfType<LineSeries>())
            {
                DataPoint[] points;
                lock (Model.SyncRoot)
                    points = ((IEnumerable<DataPoint>)line.ItemsSource).ToArray();
                // An empty line shows "-". Otherwise the culture of the phone is used, with at
                // most two decimals: 3.14159 shows "3.14" and 2 shows "2".
                string value = points.Length == 0 ? "-" : points[^1].Y.ToString("0.##", CultureInfo.CurrentCulture);
                canvas.DrawText(line.Title + ": " + value, 0, y += 20, paint);
            }
        }
    }
}

namespace Graphs
{
    /// <summary>What a row of the graph settings shows of an item.</summary>
    internal interface GraphItemConfiguration
    {
        bool IsEnabled();

        bool IsSecondaryEnabled();

        System.Drawing.Color GetColor();

        Logging.ListItem GetItem();
    }
}

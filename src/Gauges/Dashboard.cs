using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Android.OS;
using Android.Views;
using Android.Widget;
using Core;
using Dialogs;

namespace Gauges
{
    /// <summary>
    /// One gauge of the dashboard: the kind of its view (the view's component name), the
    /// parameter it shows (a standard parameter's number and position; none for the compass,
    /// which shows the heading) and its model.
    /// </summary>
    internal class DashboardGauge
    {
        private static readonly Dictionary<string, Type> views = new[] { typeof(GaugeView), typeof(RadialGauge), typeof(cgv), typeof(dgv), typeof(ggv) }
            .ToDictionary(type => type.GetCustomAttribute<global::UiComponents.ComponentNameAttribute>().Name);

        internal DashboardGauge(string kind, int pid, int position)
        {
            Kind = kind;
            Pid = pid;
            Position = position;
            Model = kind == "agv" ? new GaugeModel() : kind == "rgv" ? new DialGaugeModel() : kind == "cgv" ? new CompassGaugeModel() : kind == "dgv" ? new DigitalGaugeModel() : (GaugeText)new GraphGaugeModel();
        }

        internal string Kind { get; }

        internal int Pid { get; }

        internal int Position { get; }

        internal GaugeText Model { get; }

        internal ParameterDefinition Parameter => Pid < 0 ? null : ParameterTable.Find(PID.Standard, Pid, Position);

        /// <summary>Title, unit and range from the parameter's entry, in the unit system shown.</summary>
        internal void Bind(UnitSystem units)
        {
            ParameterDefinition parameter = Parameter;
            if (parameter == null)
                return;
            Model.Title = parameter.Name;
            Model.Unit = new ScaledReading(parameter, 0d, units).UnitText;
            if (parameter.Range == null)
                return;
            double min = Convert(parameter.Range.Range.Min, units), max = Convert(parameter.Range.Range.Max, units);
            if (Model is GaugeModel ranged)
            {
                ranged.Minimum = min;
                ranged.Maximum = max;
            }
            else if (Model is GraphGaugeModel series)
            {
                series.Minimum = min;
                series.Maximum = max;
            }
        }

        /// <summary>A value of the parameter in the unit system shown.</summary>
        internal double Convert(double value, UnitSystem units) => new ScaledReading(Parameter, value, units).DisplayValue;

        internal GaugeBaseView CreateView(ContextHolder context)
        {
            return (GaugeBaseView)Activator.CreateInstance(views[Kind], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { context, Model, null }, null);
        }

        /// <summary>The rules that colour the gauge, for the kinds that have them.</summary>
        private RuleSet Rules => Model is DialGaugeModel dial ? dial.Style.Rules : Model is DigitalGaugeModel digital ? digital.Style.Rules : null;

        /// <summary>The colour bands of its scale, for the kinds that have them.</summary>
        private List<ColorStop> Bands => Model is DialGaugeModel dial ? dial.Style.Bands.ColorStops : Model is GaugeModel arc ? arc.Style.Bands.ColorStops : null;

        internal void WriteXml(XmlWriter writer, CultureInfo culture)
        {
            writer.WriteStartElement("gauge");
            writer.WriteAttributeString("kind", Kind);
            writer.WriteAttributeString("pid", Pid.ToString(culture));
            writer.WriteAttributeString("position", Position.ToString(culture));
            writer.WriteElementString("format", Model.NumberFormat);
            writer.WriteElementString("digits", Model.DecimalPlaces.ToString(culture));
            if (Model is GaugeModel ranged)
                writer.WriteElementString("factor", ((int)ranged.LabelFactor).ToString(culture));
            if (Model is GraphGaugeModel series)
            {
                writer.WriteElementString("samples", series.SampleCount.ToString(culture));
                writer.WriteElementString("autoscale", series.IsAutoScaled.ToString(culture));
                writer.WriteElementString("bars", (series.DrawMode == GraphDrawMode.Bars).ToString(culture));
            }
            if (Bands != null)
            {
                writer.WriteStartElement("bands");
                foreach (ColorStop stop in Bands)
                {
                    writer.WriteStartElement("band");
                    stop.WriteXml(writer, culture);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            Rules?.WriteXml(writer, culture);
            writer.WriteEndElement();
        }

        internal static DashboardGauge ReadXml(XmlNode node, CultureInfo culture)
        {
            var gauge = new DashboardGauge(node.Attributes["kind"].Value, int.Parse(node.Attributes["pid"].Value, culture), int.Parse(node.Attributes["position"].Value, culture));
            gauge.Model.NumberFormat = node["format"].InnerText;
            gauge.Model.DecimalPlaces = int.Parse(node["digits"].InnerText, culture);
            if (gauge.Model is GaugeModel ranged)
                ranged.LabelFactor = (ValueFormat)int.Parse(node["factor"].InnerText, culture);
            if (gauge.Model is GraphGaugeModel series)
            {
                series.SampleCount = int.Parse(node["samples"].InnerText, culture);
                series.IsAutoScaled = bool.Parse(node["autoscale"].InnerText);
                series.DrawMode = bool.Parse(node["bars"].InnerText) ? GraphDrawMode.Bars : GraphDrawMode.Line;
            }
            if (gauge.Bands != null && node["bands"] != null)
                gauge.Bands.AddRange(node["bands"].ChildNodes.Cast<XmlNode>().Select(band => ColorStop.ReadXml(band, culture)));
            gauge.Rules?.ReadXml(node, culture);
            return gauge;
        }
    }

    /// <summary>The dashboard's gauges, kept as XML in the app's folder.</summary>
    internal class Dashboard
    {
        /// <summary>The element that holds the gauges, in the file and in a settings export.</summary>
        internal const string ElementName = "dashboard";

        internal List<DashboardGauge> Gauges { get; } = new List<DashboardGauge>();

        internal static string FilePath => Path.Combine(AppBootstrap.DataFolder, "dashboard.xml");

        /// <summary>
        /// The plainest dashboard: a gauge of each kind, on the engine speed, the vehicle speed,
        /// the coolant temperature, the engine load and the heading.
        /// </summary>
        internal static Dashboard CreateDefault()
        {
            var dashboard = new Dashboard();
            dashboard.Gauges.Add(new DashboardGauge("rgv", 0x0C, 0));
            dashboard.Gauges.Add(new DashboardGauge("agv", 0x0D, 0));
            dashboard.Gauges.Add(new DashboardGauge("dgv", 0x05, 0));
            dashboard.Gauges.Add(new DashboardGauge("ggv", 0x04, 0));
            dashboard.Gauges.Add(new DashboardGauge("cgv", -1, 0));
            return dashboard;
        }

        /// <summary>The dashboard kept at the path; where there is none, the plainest, which is then kept there.</summary>
        internal static Dashboard Load(string path)
        {
            if (!File.Exists(path))
            {
                Dashboard created = CreateDefault();
                created.Save(path);
                return created;
            }
            var document = new XmlDocument();
            document.Load(path);
            return ReadXml(document.DocumentElement);
        }

        /// <summary>The dashboard an element written by <see cref="WriteXml"/> holds.</summary>
        internal static Dashboard ReadXml(XmlNode element)
        {
            var dashboard = new Dashboard();
            foreach (XmlNode node in element.SelectNodes("gauge"))
                dashboard.Gauges.Add(DashboardGauge.ReadXml(node, CultureInfo.InvariantCulture));
            return dashboard;
        }

        internal void Save(string path)
        {
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
                WriteXml(writer);
        }

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ElementName);
            foreach (DashboardGauge gauge in Gauges)
                gauge.WriteXml(writer, CultureInfo.InvariantCulture);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Takes the gauges of another dashboard: in place of its own where cleared; else each is
        /// added, unless a gauge of the same kind on the same parameter stands, which it replaces
        /// only where overwritten.
        /// </summary>
        internal void Merge(Dashboard imported, bool clear, bool overwrite)
        {
            if (clear)
                Gauges.Clear();
            foreach (DashboardGauge gauge in imported.Gauges)
            {
                int existing = clear ? -1 : Gauges.FindIndex(g => g.Kind == gauge.Kind && g.Pid == gauge.Pid && g.Position == gauge.Position);
                if (existing < 0)
                    Gauges.Add(gauge);
                else if (overwrite)
                    Gauges[existing] = gauge;
            }
        }
    }

    /// <summary>
    /// The dashboard's page: its gauges, each bound to its parameter. New values come in through
    /// <see cref="OnParameterValue"/> and <see cref="OnHeading"/>; each gauge then steps its shown
    /// value towards the new one.
    /// </summary>
    internal class DashboardFragment : AndroidX.Fragment.App.Fragment, Logging.PidRequirements
    {
        private const int StepMillis = 40;
        private const int MaxSteps = 50;
        private readonly List<KeyValuePair<DashboardGauge, GaugeBaseView>> gauges = new List<KeyValuePair<DashboardGauge, GaugeBaseView>>();
        private readonly Dictionary<GaugeBaseView, int> animating = new Dictionary<GaugeBaseView, int>();

        private static UnitSystem Units => AppBootstrap.Platform2.GetDisplaySettings().GetUnitSystem();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var panel = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            try
            {
                var context = new ContextHolder(Activity);
                foreach (DashboardGauge gauge in Dashboard.Load(Dashboard.FilePath).Gauges)
                {
                    gauge.Bind(Units);
                    GaugeBaseView view = gauge.CreateView(context);
                    gauges.Add(new KeyValuePair<DashboardGauge, GaugeBaseView>(gauge, view));
                    panel.AddView(view);
                }
                AppBootstrap.Notifier.ShowDashboardTips(Activity);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
            return panel;
        }

        /// <summary>The gauges' parameters, which the session reads while the dashboard is shown.</summary>
        public ConnectionTypes.ItemDetails[] RequiredPids =>
            gauges.Select(g => g.Key.Parameter).Where(p => p != null).Distinct().Select(p => (ConnectionTypes.ItemDetails)ConnectionTypes.ItemDetails.GetCatalog().Get(p)).ToArray();

        /// <summary>The gauges do not change while the dashboard is shown.</summary>
        public event EventHandler RequiredPIDsChanged { add { } remove { } }

        public override void OnStart()
        {
            base.OnStart();
            AppBootstrap.Session.ValuesChanged += Session_ValuesChanged;
            AppBootstrap.Tracker.LocationChanged += Tracker_LocationChanged;
            AppBootstrap.Session.AddPidRequester(this);
        }

        public override void OnStop()
        {
            AppBootstrap.Session.RemovePidRequester(this);
            AppBootstrap.Session.ValuesChanged -= Session_ValuesChanged;
            AppBootstrap.Tracker.LocationChanged -= Tracker_LocationChanged;
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            foreach (var gauge in gauges)
                gauge.Value.Detach();
            gauges.Clear();
            base.OnDestroyView();
        }

        /// <summary>A parameter's new value, in the unit of its ParameterTable entry: each gauge bound to it shows it.</summary>
        internal void OnParameterValue(SensorParameter parameter, double value)
        {
            foreach (var gauge in gauges.Where(g => g.Key.Parameter == parameter))
                Show(gauge.Value, gauge.Key.Convert(value, Units));
        }

        /// <summary>The heading in degrees: the compass shows it.</summary>
        internal void OnHeading(double degrees)
        {
            foreach (var gauge in gauges.Where(g => g.Key.Pid < 0))
                Show(gauge.Value, degrees);
        }

        private void Show(GaugeBaseView view, double value)
        {
            view.Value = value;
            if (view is cgv compass)
                compass.SnapToValue();
            bool started = animating.ContainsKey(view);
            animating[view] = 0;
            if (!started)
                Step(view);
        }

        /// <summary>Steps the gauge's shown value and draws it, until it has arrived.</summary>
        private void Step(GaugeBaseView view)
        {
            bool moving = view.AdvanceAnimation();
            view.Invalidate();
            if (moving && ++animating[view] < MaxSteps)
                view.PostDelayed(() => Step(view), StepMillis);
            else
                animating.Remove(view);
        }

        /// <summary>The values the session read (on its thread), shown on the UI thread.</summary>
        private void Session_ValuesChanged(object sender, Logging.ChangeEventArgs e) => BackgroundRunner.PostToMainThread(() =>
        {
            foreach (ConnectionTypes.SensorValueItem value in e.Values())
                OnParameterValue(value.GetId().Definition, value.GetValue());
        });

        /// <summary>The heading is the bearing of the location the tracker read.</summary>
        private void Tracker_LocationChanged(object sender, Location2.LocationEventArgs e) => BackgroundRunner.PostToMainThread(() => OnHeading(e.Location.Bearing));
    }
}

using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;

namespace Gauges
{
    /// <summary>Which side of its circle an arc gauge's arc lies on.</summary>
    internal enum GaugeOrientation
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>The factor a gauge's scale labels divide the values by (x10, x100, x1000).</summary>
    internal enum ValueFormat
    {
        Times1 = 1,
        Times10 = 10,
        Times100 = 100,
        Times1000 = 1000
    }

    /// <summary>How a graph gauge draws its samples: as a line or as bars.</summary>
    internal enum GraphDrawMode
    {
        Line,
        Bars
    }

    /// <summary>Where a gauge stands on the dashboard's panel.</summary>
    internal class PanelLayoutLocation
    {
    }

    /// <summary>The texts of a gauge: title, unit, decimals and number format; raised on a change.</summary>
    internal class GaugeText
    {
        internal string Title = string.Empty;
        internal string Unit = string.Empty;
        internal int DecimalPlaces;
        internal string NumberFormat = "F0";

        internal event EventHandler Changed;
    }

    /// <summary>An arc gauge: its range, the factor of its scale labels and its style.</summary>
    internal class GaugeModel : GaugeText
    {
        internal new double Minimum;
        internal new double Maximum = 100d;
        internal new ValueFormat LabelFactor = ValueFormat.Times1;
        internal ArcGaugeStyle Style = new ArcGaugeStyle();
    }

    /// <summary>A dial gauge.</summary>
    internal class DialGaugeModel : GaugeModel
    {
        internal new DialGaugeStyle Style = new DialGaugeStyle();
    }

    /// <summary>A compass: a dial over 0 to 360 degrees with its star.</summary>
    internal class CompassGaugeModel : DialGaugeModel
    {
        internal new CompassStyle Compass = new CompassStyle();

        internal CompassGaugeModel()
        {
            base.Maximum = 360d;
        }
    }

    /// <summary>A digital gauge.</summary>
    internal class DigitalGaugeModel : GaugeText
    {
        internal DigitalGaugeStyle Style = new DigitalGaugeStyle();
    }

    /// <summary>A graph gauge: how many samples it keeps, its fixed range or a range from the samples, line or bars.</summary>
    internal class GraphGaugeModel : DigitalGaugeModel
    {
        internal new GraphStyle Graph = new GraphStyle();
        internal new int SampleCount = 60;
        internal new double Minimum;
        internal double Maximum = 100d;
        internal new bool IsAutoScaled;
        internal GraphDrawMode DrawMode = GraphDrawMode.Line;
    }

    /// <summary>The unit, value and title texts of a gauge: colours, sizes and places (shares of the gauge's width and height).</summary>
    internal class LabelStyle
    {
        internal Color UnitColor = Color.LightGray;
        internal float UnitTextSize = 0.06f;
        internal float UnitY = 0.6f;
        internal float UnitX = 0.5f;
        internal Color ValueColor = Color.White;
        internal float ValueTextSize = 0.12f;
        internal float ValueY = 0.68f;
        internal Color TitleColor = Color.White;
        internal float TitleTextSize = 0.06f;
        internal float TitleY = 0.25f;
        internal float TitleX = 0.5f;
        internal bool ValueVisible = true;
    }

    /// <summary>A gauge's face: its centre and edge colours and the gradient's radius.</summary>
    internal class GradientStyle : LabelStyle
    {
        internal new Color CenterColor = Color.DimGray;
        internal new Color EdgeColor = Color.Black;
        internal new float GradientRadius = 0.5f;
    }

    /// <summary>An arc gauge's face: orientation, bezel, and the offsets of its texts.</summary>
    internal class GaugeElementStyle : GradientStyle
    {
        internal new GaugeOrientation ArcOrientation = GaugeOrientation.Left;
        internal new float BezelExtension = 0.05f;
        internal new float UnitOffsetY;
        internal float ValueOffsetX;
        internal float BezelWidth = 0.03f;
        internal float InnerBezelShare = 0.5f;
        internal Color BezelStartColor = Color.Silver;
        internal Color BezelEndColor = Color.DimGray;

        internal GaugeElementStyle()
        {
            UnitX = 0f;
            ValueY = 0f;
            TitleY = 0f;
            TitleX = 0f;
        }
    }

    /// <summary>A dial's face: the angles of its scale and the min and max markers.</summary>
    internal class DialStyle : GradientStyle
    {
        internal new float StartAngle = -135f;
        internal new float EndAngle = 135f;
        internal new bool ShowsMinMaxMarkers = true;
        internal new Color MinMarkerColor = Color.DodgerBlue;
        internal new Color MaxMarkerColor = Color.OrangeRed;
    }

    /// <summary>A line of the scale (its arc or its ticks): colour, width and length.</summary>
    internal class TickStyle
    {
        internal Color LineColor = Color.White;
        internal float cZA;
        internal float cZb;
    }

    /// <summary>The scale's labels: shown, colour, size, turned along the scale, distance.</summary>
    internal class ScaleLabelStyle
    {
        internal bool IsVisible = true;
        internal Color TextColor = Color.White;
        internal float TextSize = 0.05f;
        internal bool IsRotatedAlongScale;
        internal float InwardOffset = 0.02f;
    }

    /// <summary>A scale: the arc (its cZA the share of the face it spans), the labels, minor and major ticks.</summary>
    internal class ScaleStyle
    {
        internal TickStyle Arc = new TickStyle { cZA = 0.9f, cZb = 2f };
        internal ScaleLabelStyle TickLabels = new ScaleLabelStyle();
        internal TickStyle MinorTicks = new TickStyle { LineColor = Color.LightGray, cZA = 1f, cZb = 8f };
        internal TickStyle MajorTicks = new TickStyle { cZA = 3f, cZb = 16f };
    }

    /// <summary>The colour bands of a scale and the bar that fills up to the value.</summary>
    internal class BandStyle
    {
        internal List<ColorStop> ColorStops = new List<ColorStop>();
        internal float BandOuterRadius = 1f;
        internal float BandInnerRadius = 0.9f;
        internal float BandOutlineWidth;
        internal Color BandOutlineColor = Color.Black;
        internal bool ShowsValueBar = true;
        internal float BarOuterRadius = 0.85f;
        internal float BarInnerRadius = 0.75f;
        internal Color BarColor = Color.FromArgb(160, 0, 160, 255);
        internal float BarOutlineWidth;
        internal Color BarOutlineColor = Color.Black;
    }

    /// <summary>A needle: shown, its gap to the scale, tail and thickness.</summary>
    internal class NeedleShapeStyle
    {
        internal bool IsVisible = true;
        internal float ScaleGap = 0.12f;
        internal float TailLength = 0.2f;
        internal float Thickness = 0.03f;
    }

    /// <summary>A dial's needle, the counter needle and the hub.</summary>
    internal class NeedleStyle : NeedleShapeStyle
    {
        internal new float HubSize = 0.05f;
        internal new Color HubColor = Color.DimGray;
        internal new Color HubOutlineColor = Color.Silver;
        internal new float HubOutlineWidth = 2f;
        internal Color NeedleColor = Color.OrangeRed;
        internal bool HasCounterNeedle;
        internal Color CounterNeedleColor = Color.Gray;
        internal Color NeedleOutlineColor = Color.DarkRed;
        internal float NeedleOutlineWidth = 1f;
    }

    /// <summary>An arc gauge's style.</summary>
    internal class ArcGaugeStyle
    {
        internal GaugeElementStyle Face = new GaugeElementStyle();
        internal ScaleStyle Scale = new ScaleStyle();
        internal BandStyle Bands = new BandStyle();
    }

    /// <summary>A dial's style, with the threshold rules that colour its face.</summary>
    internal class DialGaugeStyle
    {
        internal ScaleStyle Scale = new ScaleStyle();
        internal DialStyle Face = new DialStyle();
        internal BandStyle Bands = new BandStyle { ShowsValueBar = false };
        internal NeedleStyle Needle = new NeedleStyle();
        internal RuleSet Rules = new RuleSet();
    }

    /// <summary>A compass's star: shown, the widths of its main and side points, its size, colour.</summary>
    internal class StarStyle
    {
        internal bool IsVisible = true;
        internal float CardinalPointWidth = 0.06f;
        internal float DiagonalPointWidth = 0.03f;
        internal float Diameter = 0.5f;
        internal Color PointColor = Color.Gray;
    }

    /// <summary>A compass's own style.</summary>
    internal class CompassStyle
    {
        internal StarStyle Star = new StarStyle();
    }

    /// <summary>A digital gauge's style: its texts and the threshold rules that colour it.</summary>
    internal class DigitalGaugeStyle
    {
        internal LabelStyle Texts = new LabelStyle { UnitTextSize = 0.08f, UnitY = 0.85f, ValueTextSize = 0.25f, ValueY = 0.4f, TitleTextSize = 0.08f, TitleY = 0.05f };
        internal RuleSet Rules = new RuleSet();
    }

    /// <summary>A graph's plot: label count and colour, sizes and widths, the data's colour and line width.</summary>
    internal class PlotStyle
    {
        internal int YLabelCount = 3;
        internal Color AxisColor = Color.LightGray;
        internal float LabelTextSize = 0.05f;
        internal Color GridColor = Color.DimGray;
        internal float GridLineWidth = 0.003f;
        internal float AxisLineWidth = 0.005f;
        internal Color DataColor = Color.DodgerBlue;
        internal float DataLineWidth = 0.008f;
    }

    /// <summary>A graph gauge's own style.</summary>
    internal class GraphStyle
    {
        internal PlotStyle Plot = new PlotStyle();
    }

    /// <summary>The samples of a graph gauge as drawn: the values and the range they are drawn in.</summary>
    internal class PlotData
    {
        internal double[] Values = new double[0];
        internal double Minimum;
        internal double Maximum;

        /// <summary>Whether the range holds zero, so bars stand on the zero line.</summary>
        internal bool ContainsZero => Minimum <= 0d && Maximum >= 0d;

        /// <summary>The height between bottom and top of the sample at the index; NaN for a missing one.</summary>
        internal double MapToY(int index, float bottom, float top) => MapToY(Values[index], bottom, top);

        internal double MapToY(double value, float bottom, float top)
        {
            if (double.IsNaN(value))
            {
                return double.NaN;
            }
            if (Maximum == Minimum)
            {
                return 0.5 * (bottom + top);
            }
            return bottom + (value - Minimum) * (top - bottom) / (Maximum - Minimum);
        }
    }

    /// <summary>The latest samples of a graph gauge, at most as many as it keeps.</summary>
    internal class SampleHistory
    {
        private readonly List<double> samples = new List<double>();
        private int capacity = 60;

        /// <summary>The latest sample, or null when there is none.</summary>
        internal double? Latest => samples.Count == 0 ? (double?)null : samples[samples.Count - 1];

        internal void Add(double value)
        {
            samples.Add(value);
            Trim();
        }

        internal void SetCapacity(int count)
        {
            capacity = Math.Max(1, count);
            Trim();
        }

        internal void Clear() => samples.Clear();

        /// <summary>The samples, in the range from their least to their greatest.</summary>
        internal PlotData ToPlotData()
        {
            var data = new PlotData { Values = samples.ToArray() };
            bool any = false;
            foreach (double value in data.Values)
            {
                if (double.IsNaN(value))
                    continue;
                data.Minimum = any ? Math.Min(data.Minimum, value) : value;
                data.Maximum = any ? Math.Max(data.Maximum, value) : value;
                any = true;
            }
            return data;
        }

        private void Trim()
        {
            if (samples.Count > capacity)
                samples.RemoveRange(0, samples.Count - capacity);
        }
    }
}

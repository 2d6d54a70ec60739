using System;
using System.Collections.Generic;
using Color = System.Drawing.Color;

namespace Gauges
{
    /// <summary>Which side of its circle an arc gauge's arc lies on.</summary>
    internal enum GaugeOrientation
    {
        BZa,
        BZA,
        BZb,
        BZB
    }

    /// <summary>The factor a gauge's scale labels divide the values by (x10, x100, x1000).</summary>
    internal enum ValueFormat
    {
        BZa = 1,
        BZA = 10,
        BZb = 100,
        BZB = 1000
    }

    /// <summary>How a graph gauge draws its samples: as a line or as bars.</summary>
    internal enum e
    {
        BZa,
        BZA
    }

    /// <summary>Where a gauge stands on the dashboard's panel.</summary>
    internal class PanelLayoutLocation
    {
    }

    /// <summary>The texts of a gauge: title, unit, decimals and number format; raised on a change.</summary>
    internal class GaugeText
    {
        internal string cZa = string.Empty;
        internal string cZA = string.Empty;
        internal int cZb;
        internal string cZB = "F0";

        internal event EventHandler bZa;
    }

    /// <summary>An arc gauge: its range, the factor of its scale labels and its style.</summary>
    internal class GaugeModel : GaugeText
    {
        internal new double cZA;
        internal new double cZb = 100d;
        internal new ValueFormat cZa = ValueFormat.BZa;
        internal ArcGaugeStyle Style = new ArcGaugeStyle();
    }

    /// <summary>A dial gauge.</summary>
    internal class c : GaugeModel
    {
        internal new DialGaugeStyle Style = new DialGaugeStyle();
    }

    /// <summary>A compass: a dial over 0 to 360 degrees with its star.</summary>
    internal class A : c
    {
        internal new q cZa = new q();

        internal A()
        {
            base.cZb = 360d;
        }
    }

    /// <summary>A digital gauge.</summary>
    internal class B : GaugeText
    {
        internal Q Style = new Q();
    }

    /// <summary>A graph gauge: how many samples it keeps, its fixed range or a range from the samples, line or bars.</summary>
    internal class D : B
    {
        internal new r cZa = new r();
        internal new int cZA = 60;
        internal new double cZB;
        internal double cZc = 100d;
        internal new bool cZb;
        internal e cZC = e.BZa;
    }

    /// <summary>The unit, value and title texts of a gauge: colours, sizes and places (shares of the gauge's width and height).</summary>
    internal class LabelStyle
    {
        internal Color cZa = Color.LightGray;
        internal float cZA = 0.06f;
        internal float cZb = 0.6f;
        internal float cZB = 0.5f;
        internal Color cZc = Color.White;
        internal float cZC = 0.12f;
        internal float cZd = 0.68f;
        internal Color cZg = Color.White;
        internal float cZG = 0.06f;
        internal float cZh = 0.25f;
        internal float cZH = 0.5f;
        internal bool ValueVisible = true;
    }

    /// <summary>A gauge's face: its centre and edge colours and the gradient's radius.</summary>
    internal class GradientStyle : LabelStyle
    {
        internal new Color cZa = Color.DimGray;
        internal new Color cZA = Color.Black;
        internal new float cZb = 0.5f;
    }

    /// <summary>An arc gauge's face: orientation, bezel, and the offsets of its texts.</summary>
    internal class GaugeElementStyle : GradientStyle
    {
        internal new GaugeOrientation cZA = GaugeOrientation.BZa;
        internal new float cZa = 0.05f;
        internal new float cZb;
        internal float cZD;
        internal float cZe = 0.03f;
        internal float cZE = 0.5f;
        internal Color cZf = Color.Silver;
        internal Color cZF = Color.DimGray;

        internal GaugeElementStyle()
        {
            cZB = 0f;
            cZd = 0f;
            cZh = 0f;
            cZH = 0f;
        }
    }

    /// <summary>A dial's face: the angles of its scale and the min and max markers.</summary>
    internal class DialStyle : GradientStyle
    {
        internal new float cZa = -135f;
        internal new float cZA = 135f;
        internal new bool cZb = true;
        internal new Color cZB = Color.DodgerBlue;
        internal new Color cZc = Color.OrangeRed;
    }

    /// <summary>A line of the scale (its arc or its ticks): colour, width and length.</summary>
    internal class TickStyle
    {
        internal Color cZa = Color.White;
        internal float cZA;
        internal float cZb;
    }

    /// <summary>The scale's labels: shown, colour, size, turned along the scale, distance.</summary>
    internal class ScaleLabelStyle
    {
        internal bool cZa = true;
        internal Color cZA = Color.White;
        internal float cZB = 0.05f;
        internal bool cZb;
        internal float cZc = 0.02f;
    }

    /// <summary>A scale: the arc (its cZA the share of the face it spans), the labels, minor and major ticks.</summary>
    internal class ScaleStyle
    {
        internal TickStyle cZB = new TickStyle { cZA = 0.9f, cZb = 2f };
        internal ScaleLabelStyle cZb = new ScaleLabelStyle();
        internal TickStyle cZa = new TickStyle { cZa = Color.LightGray, cZA = 1f, cZb = 8f };
        internal TickStyle cZA = new TickStyle { cZA = 3f, cZb = 16f };
    }

    /// <summary>The colour bands of a scale and the bar that fills up to the value.</summary>
    internal class BandStyle
    {
        internal List<ColorStop> cZa = new List<ColorStop>();
        internal float cZA = 1f;
        internal float cZb = 0.9f;
        internal float cZB;
        internal Color cZc = Color.Black;
        internal bool cZC = true;
        internal float cZd = 0.85f;
        internal float cZD = 0.75f;
        internal Color cZe = Color.FromArgb(160, 0, 160, 255);
        internal float cZE;
        internal Color cZf = Color.Black;
    }

    /// <summary>A needle: shown, its gap to the scale, tail and thickness.</summary>
    internal class J
    {
        internal bool cZa = true;
        internal float cZA = 0.12f;
        internal float cZb = 0.2f;
        internal float cZB = 0.03f;
    }

    /// <summary>A dial's needle, the counter needle and the hub.</summary>
    internal class NeedleStyle : J
    {
        internal new float cZa = 0.05f;
        internal new Color cZb = Color.DimGray;
        internal new Color cZB = Color.Silver;
        internal new float cZA = 2f;
        internal Color cZc = Color.OrangeRed;
        internal bool cZD;
        internal Color cZe = Color.Gray;
        internal Color cZd = Color.DarkRed;
        internal float cZC = 1f;
    }

    /// <summary>An arc gauge's style.</summary>
    internal class ArcGaugeStyle
    {
        internal GaugeElementStyle cZb = new GaugeElementStyle();
        internal ScaleStyle cZA = new ScaleStyle();
        internal BandStyle cZB = new BandStyle();
    }

    /// <summary>A dial's style, with the threshold rules that colour its face.</summary>
    internal class DialGaugeStyle
    {
        internal ScaleStyle cZA = new ScaleStyle();
        internal DialStyle cZB = new DialStyle();
        internal BandStyle cZc = new BandStyle { cZC = false };
        internal NeedleStyle cZb = new NeedleStyle();
        internal RuleSet cZC = new RuleSet();
    }

    /// <summary>A compass's star: shown, the widths of its main and side points, its size, colour.</summary>
    internal class StarStyle
    {
        internal bool cZa = true;
        internal float cZB = 0.06f;
        internal float cZc = 0.03f;
        internal float cZb = 0.5f;
        internal Color cZA = Color.Gray;
    }

    /// <summary>A compass's own style.</summary>
    internal class q
    {
        internal StarStyle cZa = new StarStyle();
    }

    /// <summary>A digital gauge's style: its texts and the threshold rules that colour it.</summary>
    internal class Q
    {
        internal LabelStyle cZA = new LabelStyle { cZA = 0.08f, cZb = 0.85f, cZC = 0.25f, cZd = 0.4f, cZG = 0.08f, cZh = 0.05f };
        internal RuleSet cZb = new RuleSet();
    }

    /// <summary>A graph's plot: label count and colour, sizes and widths, the data's colour and line width.</summary>
    internal class PlotStyle
    {
        internal int cZc = 3;
        internal Color cZC = Color.LightGray;
        internal float cZB = 0.05f;
        internal Color cZD = Color.DimGray;
        internal float cZd = 0.003f;
        internal float cZb = 0.005f;
        internal Color cZA = Color.DodgerBlue;
        internal float cZa = 0.008f;
    }

    /// <summary>A graph gauge's own style.</summary>
    internal class r
    {
        internal PlotStyle cZa = new PlotStyle();
    }

    /// <summary>The samples of a graph gauge as drawn: the values and the range they are drawn in.</summary>
    internal class f
    {
        internal double[] cZa = new double[0];
        internal double cZA;
        internal double cZb;

        /// <summary>Whether the range holds zero, so bars stand on the zero line.</summary>
        internal bool cZB => cZA <= 0d && cZb >= 0d;

        /// <summary>The height between bottom and top of the sample at the index; NaN for a missing one.</summary>
        internal double tr(int index, float bottom, float top) => tr(cZa[index], bottom, top);

        internal double tr(double value, float bottom, float top)
        {
            if (double.IsNaN(value))
            {
                return double.NaN;
            }
            if (cZb == cZA)
            {
                return 0.5 * (bottom + top);
            }
            return bottom + (value - cZA) * (top - bottom) / (cZb - cZA);
        }
    }

    /// <summary>The latest samples of a graph gauge, at most as many as it keeps.</summary>
    internal class SampleHistory
    {
        private readonly List<double> samples = new List<double>();
        private int capacity = 60;

        /// <summary>The latest sample, or null when there is none.</summary>
        internal double? cZb => samples.Count == 0 ? (double?)null : samples[samples.Count - 1];

        internal void Gq(double value)
        {
            samples.Add(value);
            Trim();
        }

        internal void tO(int count)
        {
            capacity = Math.Max(1, count);
            Trim();
        }

        internal void to() => samples.Clear();

        /// <summary>The samples, in the range from their least to their greatest.</summary>
        internal f tN()
        {
            var data = new f { cZa = samples.ToArray() };
            bool any = false;
            foreach (double value in data.cZa)
            {
                if (double.IsNaN(value))
                    continue;
                data.cZA = any ? Math.Min(data.cZA, value) : value;
                data.cZb = any ? Math.Max(data.cZb, value) : value;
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

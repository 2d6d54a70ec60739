/*
 * Models scanning with an abstract Acquisition, an enumerable TraceCollection and an abstract
 * Plot. Acquisition holds a TraceCollection and a dictionary from each Trace to its Plot, and it
 * leaves plot construction to subclasses through CreatePlot. Plot subclasses supply the bounds,
 * step, decimal places and refresh behaviour. Each Plot keeps its own Y and X axis labels and its
 * own CaptureSettings. All Acquisition instances share one static time axis label.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace App.Scanning
{
    public abstract partial class Acquisition
    {
        private DateTime? v;
        private readonly TraceCollection w;
        /// <summary>
        /// Keys are matched using Trace's own equality, so two equal traces share one Plot entry.
        /// </summary>
        private readonly Dictionary<Trace, Plot> x = new Dictionary<Trace, Plot>();
        private int y;
        private ScanMode z = ScanMode.None;
        private bool ab = false;
        private bool ac = false;
        private TraceCollection ad;
        private EventHandler ae;
        
        public Acquisition(TraceCollection _traceCollection)
        {
            w = _traceCollection;
        }

        /// <summary>
        /// The units are stored before en is called; the single-argument constructor does neither
        /// of these.
        /// </summary>
        public Acquisition(TraceCollection _traceCollection, WelmeBex.Resources.Units.KnownUnits paramUnits)
        {
            x = new Dictionary<Trace, Plot>();
            w = _traceCollection;
            cr = paramUnits;
            en();
        }

        protected abstract Plot CreatePlot();
        /// <summary>
        /// This is a static readonly field, so it is built once from the resource strings when the
        /// type is first used.
        /// </summary>
        private static readonly AxisLabel u = new AxisLabel(WelmeBex.Resources.General.Strings.TimeText, WelmeBex.Resources.Units.Strings.SecondsShort);
    }

    public partial class TraceCollection : System.Collections.Generic.IEnumerable<Trace>
    {
        private readonly System.Collections.Generic.List<Trace> al;
        private ExecutionMode an;

        /// <summary>
        /// Starts with a new empty list, so a fresh collection yields no traces.
        /// </summary>
        public TraceCollection() : this(new System.Collections.Generic.List<Trace>())
        {
            
        }

        private float am = 10f;
        /// <summary>
        /// Keeps the list reference itself, not a copy, so the collection sees any later change
        /// made through that list.
        /// </summary>
        private TraceCollection(System.Collections.Generic.List<Trace> _traces) 
        {
            al = _traces;
            da = ExecutionMode.Asynchronous;
        }

        public System.Collections.Generic.IEnumerator<Trace> GetEnumerator()
        {
            // Enumeration goes straight to the list, and a List<T> enumerator throws if the list
            // is changed during iteration.
            return ((System.Collections.Generic.IEnumerable<Trace>)al).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)al).GetEnumerator();
        }

        private static readonly string aj = "1.00";
        private static readonly string ak = "gcfg";
    }
    

    public abstract class Plot
    {
        
        private DateTime? aq;
        private AxisLabel at;
        private AxisLabel au;
        private object ar = new object();
        private Color av = Color.Red;
        private float aw = 60.0f;
        private bool ax = true;
        private double ay = 1.0;
        private double az;
        private readonly CaptureSettings ba = new CaptureSettings();
        private bool bb;
        private double bc;
        
        public abstract double Minimum {get;}

        public abstract double Maximum {get;}

        public abstract double Step {get;}

        public abstract int DecimalPlaces {get;}

        public abstract void Refresh();

        protected abstract void ApplyBounds(double lower, double upper);

        /// <summary>
        /// Passing null for both arguments leaves the Y and X axis labels unset.
        /// </summary>
        public Plot() : this(null, null)
        {
            
        }

        public Plot(AxisLabel _axisUnitY, AxisLabel _axisUnitX)
        {
            at = _axisUnitY;
            au = _axisUnitX;
        }
    }
    
}

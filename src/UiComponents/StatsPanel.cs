using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace UiComponents
{
    /// <summary>The plot of a statistics panel.</summary>
    internal class StatsPlotModel : PlotModel
    {
        internal StatsPlotModel(int kind)
        {
        }
    }

    /// <summary>Where a swipe on the statistics panel asks to go.</summary>
    internal enum SwipeDirection
    {
        /// <summary>To the newer range.</summary>
        Newer,
        /// <summary>To the older range.</summary>
        Older,
        /// <summary>To the previous grouping.</summary>
        PreviousGrouping,
        /// <summary>To the next grouping.</summary>
        NextGrouping
    }

    internal class SwipeEventArgs : EventArgs
    {
        internal SwipeEventArgs(SwipeDirection direction)
        {
            Direction = direction;
        }

        internal SwipeDirection Direction { get; }
    }

    /// <summary>
    /// The statistics panel: draws its plot (title, value axis title, each bar's label and value)
    /// and turns a tap into bZa (next measure) and a swipe into bZA (range or grouping).
    /// </summary>
    internal class StatsPanelView : View
    {
        private const float SwipeDistance = 100f;
        private readonly StatsPlotModel model;
        private float downX;
        private float downY;

        internal StatsPanelView(Context context, IAttributeSet attrs, StatsPlotModel model) : base(context, attrs)
        {
            this.model = model;
        }

        internal event EventHandler Tapped;

        internal event EventHandler<SwipeEventArgs> Swiped;

        /// <summary>The panel's background.</summary>
        internal System.Drawing.Color BackgroundColor
        {
            set { SetBackgroundColor(Color.Argb(value.A, value.R, value.G, value.B)); }
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                downX = ev.GetX();
                downY = ev.GetY();
                return true;
            }
            if (ev.Action != MotionEventActions.Up)
                return base.OnTouchEvent(ev);
            float dx = ev.GetX() - downX, dy = ev.GetY() - downY;
            if (Math.Abs(dx) < SwipeDistance && Math.Abs(dy) < SwipeDistance)
                Tapped?.Invoke(this, EventArgs.Empty);
            else if (Math.Abs(dx) >= Math.Abs(dy))
                Swiped?.Invoke(this, new SwipeEventArgs(dx > 0 ? SwipeDirection.Older : SwipeDirection.Newer));
            else
                Swiped?.Invoke(this, new SwipeEventArgs(dy > 0 ? SwipeDirection.PreviousGrouping : SwipeDirection.NextGrouping));
            return true;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            var paint = new Paint();
            canvas.DrawText(model.Title ?? string.Empty, 0, 0, paint);
            var valueAxis = model.Axes.FirstOrDefault(x => x is LinearAxis && !(x is CategoryAxis));
            canvas.DrawText(valueAxis?.Title ?? string.Empty, 0, 0, paint);
            var series = model.Series.OfType<LinearBarSeries>().FirstOrDefault();
            var labels = (model.Axes.OfType<CategoryAxis>().FirstOrDefault()?.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>()).ToList();
            var points = (series?.ItemsSource?.Cast<DataPoint>() ?? Enumerable.Empty<DataPoint>()).ToList();
            for (int i = 0; i < points.Count; i++)
                canvas.DrawText((i < labels.Count ? labels[i] + ": " : string.Empty) + points[i].Y, 0, 0, paint);
        }
    }
}

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace App.Colors
{
    /// <summary>
    /// The colour bar of the map: the palette from the lowest to the highest value of the chosen
    /// item, labelled with both.
    /// </summary>
    internal class ColorBarView : View
    {
        public ColorBarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The highest value.</summary>
        internal float MaximumValue { get; set; }

        /// <summary>The lowest value.</summary>
        internal float MinimumValue { get; set; }

        /// <summary>Whether the bar is drawn (not over a satellite map).</summary>
        internal bool IsBarShown { get; set; } = true;

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (!IsBarShown)
                return;
            var paint = new Paint();
            float step = Width / (float)ColorRamp.Palette.Length;
            for (int i = 0; i < ColorRamp.Palette.Length; i++)
            {
                paint.Color = ColorRamp.Palette[i];
                canvas.DrawRect(i * step, 0, (i + 1) * step, Height, paint);
            }
            paint.Color = Color.White;
            canvas.DrawText(MinimumValue.ToString("0.#"), 0, Height, paint);
            canvas.DrawText(MaximumValue.ToString("0.#"), Width, Height, paint);
        }
    }
}

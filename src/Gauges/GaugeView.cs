/*
 * Draws a quarter-circle dial gauge on an Android canvas, placed on one of four sides according to
 * the model's arc orientation, and animates a shown value toward the current one. OnDraw first
 * paints the static layers (face, bezel, colour bands, scale with ticks and labels, then title and
 * unit) and then paints the value text and value bar on top. Every layer takes its geometry from a
 * Circle built by GetCircle and from angles in degrees measured clockwise from straight up.
 * HorizontalScale and VerticalScale turn the model's fractional sizes into pixels. The constructor
 * subscribes to the model's Changed event and Detach removes it, while AdvanceAnimation moves
 * displayValue toward the clamped value stored through Value.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Graphics;
using Android.Util;

using PointF = System.Drawing.PointF;
using RectF = Android.Graphics.RectF;
using WelmeBex.Mobile.Applications;

namespace Gauges
{
	[global::UiComponents.ComponentName("agv")]
	sealed class GaugeView : GaugeBaseView
	{
		/// <summary>
		/// Moves displayValue one step toward currentValue through the smoother and reports whether
		/// animation should go on. It returns false only once the gap is below 0.0001. A gap below
		/// 0.01 snaps displayValue to the target but still returns true for this call, so the
		/// caller draws one more frame.
		/// </summary>
		internal override bool AdvanceAnimation()
		{
			bool animating = true;

			this.displayValue = smoother.StepTowards(currentValue);
            double delta = Math.Abs(currentValue - this.displayValue);
            if (delta < 0.0001)
			{
				animating = false;
			}
			else if (delta < 0.01)
			{
				// Example: current 50 and a stepped value of 49.995 give a gap of 0.005, so the
				// shown value jumps to exactly 50.
				this.displayValue = currentValue;
			}

			return animating;
		}

        /// <summary>
        /// Angles here use 0 as straight up and grow clockwise, which is why drawing code subtracts
        /// 90 before handing them to Android arcs (Android measures from the positive X axis). Left
        /// runs from -135 (lower left) to -45 (upper left). Right runs from 135 to 45, Top from -45
        /// to 45, and Bottom from 225 to 135. Each is a 90 degree arc.
        /// </summary>
        private float GetStartAngle(GaugeOrientation orientation)
		{
			switch (orientation)
			{
				case GaugeOrientation.Right:
					return 135f;

				case GaugeOrientation.Top:
					return -45f;

				case GaugeOrientation.Bottom:
					return 225f;

			}

			// Left and any value not listed above share this start angle.
			return -135f;
		}

		/// <summary>
		/// Pairs with GetStartAngle. End minus start is +90 for Left and Top and -90 for Right and
		/// Bottom, so the sweep's sign gives the direction the scale runs.
		/// </summary>
		private float GetEndAngle(GaugeOrientation orientation)
		{
			switch (orientation)
			{
				case GaugeOrientation.Right:
					return 45f;

				case GaugeOrientation.Top:
					return 45f;

				case GaugeOrientation.Bottom:
					return 135f;

			}

			// Left and any unlisted orientation end at -45.
			return -45f;
		}

        /// <summary>
        /// Chooses how many major intervals to split the value range into. It picks a power-of-ten
        /// step about one tenth of the range, counts whole steps, then folds the count into a
        /// readable size. For any positive range, range/step falls between about 3.16 and 31.6, so
        /// the result ends between 4 and 9. Examples: range 100 gives step 10 and count 10, halved
        /// to 5. Range 30 gives step 1 and count 30, divided by 5 to 6. Range 4 gives count 4,
        /// doubled to 8.
        /// </summary>
        private int GetMajorTickCount()
        {
            double range = model.Maximum - model.Minimum;
			int count;
			// Rounding the exponent to the nearest integer keeps the step a whole power of ten,
			// such as 0.1, 1, 10 or 100.
			double exponent = Math.Log10(range) - 1d;
            double step = Math.Pow(10d, Math.Round(exponent));
            // The cast truncates, so 31.6 counts as 31.
            count = (int) (range / step);
			if (count >= 50)
			{
				count /= 10;
			}
			else if (count >= 20)
			{
				count /= 5;
			}
			else if (count >= 10)
			{
				count /= 2;
			}
			else if (count <= 4)
			{
				count *= 2;
			}

			return count;
		}

        /// <summary>
        /// Linear interpolation between Minimum and Maximum. Index 0 gives Minimum and index equal
        /// to count gives Maximum. Example: range 0..100 with count 5 and index 2 gives 40.
        /// </summary>
        private double GetTickValue(int index, int count)
		{
			return (model.Maximum - model.Minimum) * index / count + model.Minimum;
		}

        /// <summary>
        /// Maps a value onto the arc angle in the same clockwise-from-up degrees as StartAngle.
        /// Values outside the range are not clamped here, so they land beyond the arc ends.
        /// </summary>
        private double ValueToAngle(double val)
		{
            // A range narrower than 0.001 would make the division below blow up, so every value is
            // placed at the start of the arc instead.
            if (Math.Abs(model.Maximum - model.Minimum) < 0.001)
			{
				return StartAngle;
			}

            float sweep = EndAngle - StartAngle;
			// Example: range 0..100 on a Top gauge has sweep 90, so 50 maps to 50 * 90 / 100 - 45
			// = 0, pointing straight up.
			return (val - model.Minimum) * sweep / (model.Maximum - model.Minimum) + StartAngle;
		}

        /// <summary>
        /// Default anchor of the value text, as fractions that DrawValue multiplies by the scale
        /// properties. An orientation not listed leaves the point at (0, 0).
        /// </summary>
        private PointF GetDefaultValuePosition()
		{
			var position = PointF.Empty;
			switch (model.Style.Face.ArcOrientation)
			{
				case GaugeOrientation.Left:
					position.X = 0.38000003f;
					position.Y = 0.5f;
					break;

				case GaugeOrientation.Right:
					position.X = 0.04f;
					position.Y = 0.5f;
					break;

				case GaugeOrientation.Top:
					position.X = 0.5f;
                    position.Y = 0.35000002f;
					break;

				case GaugeOrientation.Bottom:
					position.X = 0.5f;
					position.Y = 0.04f;
					break;
			}

			return position;
		}

		private PointF GetValuePosition()
		{
			// The face style's offsets are added on top of the orientation default, so a zero
			// offset keeps the default spot.
			PointF position = GetDefaultValuePosition();

            position.X += model.Style.Face.ValueOffsetX;
            position.Y += model.Style.Face.ValueY;

			return position;
		}

		/// <summary>
		/// Unit text anchor in the same fractional units as the value position, chosen by
		/// orientation and then moved by the face style's unit offsets.
		/// </summary>
		private PointF GetUnitPosition()
		{
			PointF position = PointF.Empty;
			switch (model.Style.Face.ArcOrientation)
			{
				case GaugeOrientation.Left:
					position.X = 0.30100003f;
					position.Y = 0.88000005f;
					break;

				case GaugeOrientation.Right:
					position.X = 0.12f;
					position.Y = 0.88000005f;
					break;

				case GaugeOrientation.Top:
					position.X = 0.098f;
					position.Y = 0.34899998f;
					break;

				case GaugeOrientation.Bottom:
					position.X = 0.098f;
					position.Y = 0.052f;
					break;
			}

            position.X += model.Style.Face.UnitX;
            position.Y += model.Style.Face.UnitOffsetY;

			return position;
		}

        /// <summary>
        /// Shrinks one of the suggested sizes so the box fits the gauge's proportions and the other
        /// side is kept. For Left and Right the ratio is width per unit of height; for Top and
        /// Bottom it is height per unit of width. The side is reduced when the scaled size is
        /// smaller, and otherwise the other side is reduced.
        /// </summary>
        public override void FinalizeLayoutSize(ref float suggestedWidth, ref float suggestedHeight)
        {
			GaugeOrientation orientation = model.Style.Face.ArcOrientation;
			switch (orientation)
			{
				case GaugeOrientation.Left:
				case GaugeOrientation.Right:
                    {
                        // Example: a ratio of 0.384 with 1000 by 1000 suggested gives 384, which
                        // is under 1000, so the width becomes 384 and the height stays 1000.
                        float ratio = GetHorizontalExtent();
                        float scaled = ratio * suggestedHeight;
                        if (scaled < suggestedWidth)
                        {
                            suggestedWidth = scaled;
                        }
                        else
                        {
                            // Here the height-derived width would not fit, so the height is cut
                            // back to match the full width.
                            suggestedHeight = suggestedWidth / ratio;
                        }
                        break;
                    }

                case GaugeOrientation.Top:
                case GaugeOrientation.Bottom:
                    {
                        float ratio = GetVerticalExtent();
                        float scaled = ratio * suggestedWidth;
                        if (scaled < suggestedHeight)
                        {
                            suggestedHeight = scaled;
                        }
                        else
                        {
                            suggestedWidth = suggestedHeight / ratio;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A null model or layout location is replaced by a new default one, so the rest of the
        /// class can use both without null checks.
        /// </summary>
        public GaugeView(global::Dialogs.ContextHolder context, GaugeModel configuration, PanelLayoutLocation panelLayoutLocation) : base(
			context.Context
		)
        {
			if (configuration == null)
			{
				configuration = new GaugeModel();
			}

			this.model = configuration;
			if (panelLayoutLocation == null)
			{
				panelLayoutLocation = new PanelLayoutLocation();
			}
			this.layoutLocation = panelLayoutLocation;

			// This subscription keeps the view reachable from the model until Detach removes it.
			this.model.Changed += OnModelChanged;

			// The smoother's share is read from the dashboard smoothing preference once, when the
			// view is built.
			smoother = new GaugeAnimation.ValueSmoother(GetSmoothingShare(global::Dialogs.AppBootstrap.Preferences2.ConnectionSection.DashboardGaugeSmoothing));
		}

        /// <summary>
        /// Undoes the constructor's event subscription and releases the cached bitmap. It must run
        /// when the view is taken down, or model changes would keep calling OnModelChanged on it.
        /// </summary>
        internal override void Detach()
        {
			this.model.Changed -= OnModelChanged;

			ReleaseBitmap();
		}

		/// <summary>
		/// Disposes the bitmap and clears the field, so calling it again does nothing.
		/// </summary>
		private void ReleaseBitmap()
		{
			if (this.cachedBitmap != null)
			{
				this.cachedBitmap.Dispose();
				this.cachedBitmap = null;
			}
		}

        /// <summary>
        /// Pixel size used to scale fractional horizontal sizes, taken as the larger of Width and
        /// Height. OnMeasure asks for a square, so both usually match the side length.
        /// </summary>
        private int HorizontalScale
        {
            get
            {
				return Math.Max(Width, Height);
			}
		}

        /// <summary>
        /// Same value as HorizontalScale. It is used for vertical fractions.
        /// </summary>
        private int VerticalScale
        {
            get
            {
				return Math.Max(Width, Height);
			}
        }

		/// <summary>
		/// Multiplied by the bounds' width or height in GetCircle to get the arc radius.
		/// </summary>
		private const float RadiusFactor = 0.707f;
		private readonly GaugeModel model;
		/// <summary>
		/// Value currently drawn. AdvanceAnimation moves it toward currentValue.
		/// </summary>
		private double displayValue;
        /// <summary>
        /// Latest value set through Value, always clamped into the model's range.
        /// </summary>
        private double currentValue;
		private Bitmap cachedBitmap;
		/// <summary>
		/// Minor ticks between each pair of major ticks, so every major interval is split into five
		/// equal steps.
		/// </summary>
		private const int MinorTickCount = 4;
		/// <summary>
		/// Path for the value text, kept across draws and reset in DrawValue.
		/// </summary>
		private Android.Graphics.Path valueTextPath;
		/// <summary>
		/// Path for the value bar, handed back into CreateBandPath on each draw so the same object
		/// can be reused.
		/// </summary>
		private Android.Graphics.Path barPath;

        internal GaugeModel Model
        {
			get
			{
				return this.model;
			}
		}

		/// <summary>
		/// Sets the smoother to the middle of the range. Example: range 20..220 gives 0.5 * 200 +
		/// 20 = 120.
		/// </summary>
		internal void SetMidValue()
		{
			smoother.SetValue(0.5 * (model.Maximum - model.Minimum) + model.Minimum);
		}

        /// <summary>
        /// The setter clamps into [Minimum, Maximum] and ignores a value equal to the stored one.
        /// Example: with range 0..100, setting 130 stores 100.
        /// </summary>
        internal override double Value
        {
            get
            {
				return currentValue;
			}
            set
            {
				if (this.currentValue != value)
				{
                    if (value < model.Minimum)
					{
						value = model.Minimum;
					}

                    else if (value > model.Maximum)
					{
						value = model.Maximum;
					}

					this.currentValue = value;
				}
			}
        }

        /// <summary>
        /// Write-only. It passes the target straight to the smoother, which AdvanceAnimation then
        /// steps through.
        /// </summary>
        internal override double TargetValue
        {
            set
            {
				smoother.SetTarget(value);
			}
		}

        /// <summary>
        /// Both angle properties are read afresh from the model's orientation on each call, so an
        /// orientation change takes effect on the next draw.
        /// </summary>
        internal float StartAngle
        {
            get
            {
				return GetStartAngle(model.Style.Face.ArcOrientation);
			}
		}

        internal float EndAngle
        {
            get
            {
				return GetEndAngle(model.Style.Face.ArcOrientation);
			}
		}

        internal void Redraw()
		{
			Invalidate();
		}

		/// <summary>
		/// Makes the shown value jump to currentValue without animation.
		/// </summary>
		internal void SyncDisplayValue()
		{
			this.displayValue = currentValue;
		}

		/// <summary>
		/// Paints the bezel as an outer band with a start-to-end gradient. When InnerBezelShare is
		/// positive, it paints an inner band over it with the colours swapped.
		/// </summary>
		private void DrawBezel(Canvas canvas, RectF bounds)
		{
			using (var paint = new Paint(PaintFlags.AntiAlias))
			{
				var startColor = ToAndroidColor(model.Style.Face.BezelStartColor);
				var endColor = ToAndroidColor(model.Style.Face.BezelEndColor);

				using (Path outerPath = CreateBezelPath(bounds, false))
				{
					// The gradient runs from (0.4, 0) to (0.6, 1) times the scale, so the colour
					// changes mainly top to bottom with a slight slant.
					using (var outerGradient = new LinearGradient(0.4f * HorizontalScale, 0f, 0.6f * HorizontalScale, VerticalScale, startColor, endColor, Shader.TileMode.Clamp))
					{
						paint.SetShader(outerGradient);
                        canvas.DrawPath(outerPath, paint);
					}
				}

                if (model.Style.Face.InnerBezelShare > 0f)
				{
					using (Path innerPath = CreateBezelPath(bounds, true))
					{
						using (var innerGradient = new LinearGradient(0.4f * HorizontalScale, 0f, 0.6f * HorizontalScale, VerticalScale, endColor, startColor, Shader.TileMode.Clamp))
						{
							paint.SetShader(innerGradient);
                            canvas.DrawPath(innerPath, paint);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the closed outline of one bezel band: the outer arc, a straight flange of length
		/// extension at the far end, the inner arc traced back, and a matching flange at the start.
		/// With inner false, the band spans the full bezel width from the outer radius inward.
		/// </summary>
		private Path CreateBezelPath(RectF bounds, bool inner)
		{
            float arcStart = StartAngle - 90f;
            float arcEnd = EndAngle - 90f;
            // Converting the clockwise-from-up angle θ as 90 degrees minus θ makes X = centre + r
            // cos and Y = centre - r sin land on the same points as the other drawing methods.
            double startRadians = -StartAngle * Math.PI / 180d + Math.PI / 2d;
            double endRadians = -EndAngle * Math.PI / 180d + Math.PI / 2d;
			var circle = GetCircle(bounds);
            float radius = circle.Radius;
            double startSin = Math.Sin(startRadians);
            double startCos = Math.Cos(startRadians);
            double endSin = Math.Sin(endRadians);
            double endCos = Math.Cos(endRadians);
            // Example: an InnerBezelShare of 0.3 gives an inset of 0.7, so the inner band starts
            // 70% of the bezel width in and covers the innermost 30%.
            float insetFactor = inner ? 1f - model.Style.Face.InnerBezelShare : 0f;
            float bezelWidth = model.Style.Face.BezelWidth * HorizontalScale;
            float outerRadius = radius - insetFactor * bezelWidth;
            float outerStartX = circle.CenterX + (float)(outerRadius * startCos);
            float outerStartY = circle.CenterY - (float)(outerRadius * startSin);
            float outerEndX = circle.CenterX + (float)(radius * endCos);
            float outerEndY = circle.CenterY - (float)(outerRadius * endSin);
            var outerRect = new RectF(circle.CenterX - outerRadius, circle.CenterY - outerRadius, circle.CenterX + outerRadius, circle.CenterY + outerRadius);
            float extension = model.Style.Face.BezelExtension * HorizontalScale;
            float innerRadius = radius - bezelWidth;
            var innerRect = new RectF(circle.CenterX - innerRadius, circle.CenterY - innerRadius, circle.CenterX + innerRadius, circle.CenterY + innerRadius);
            float endOffsetX = (float)(endCos * bezelWidth);
            float endOffsetY = (float)(endSin * bezelWidth);
            float innerStartX = circle.CenterX + (float)(innerRadius * startCos);
            float innerStartY = circle.CenterY - (float)(innerRadius * startSin);
            float innerEndX = circle.CenterX + (float)(innerRadius * endCos);
            float innerEndY = circle.CenterY - (float)(innerRadius * endSin);
            // Positive for Left and Top and negative for Right and Bottom, so the forward arc
            // follows the scale's direction and the inner arc is drawn with -sweep to come back.
            float sweep = arcEnd - arcStart;
            var path = new Path();
            switch (model.Style.Face.ArcOrientation)
            {
                case GaugeOrientation.Left:
                    // Left flanges run rightward by extension; the Right case below mirrors them
                    // leftward.
                    path.AddArc(outerRect, arcStart, sweep);
                    path.LineTo(outerEndX - endOffsetX + extension, outerEndY);
                    path.LineTo(outerEndX - endOffsetX + extension, innerEndY);
                    path.LineTo(outerEndX - endOffsetX, innerEndY);
                    path.AddArc(innerRect, arcEnd, -sweep);
                    path.LineTo(outerEndX - endOffsetX + extension, innerStartY);
                    path.LineTo(outerEndX - endOffsetX + extension, outerStartY);
                    path.LineTo(outerStartX, outerStartY);
                    path.Close();
                    break;
                case GaugeOrientation.Right:
                    path.AddArc(outerRect, arcStart, sweep);
                    path.LineTo(outerEndX - endOffsetX - extension, outerEndY);
                    path.LineTo(outerEndX - endOffsetX - extension, innerEndY);
                    path.LineTo(outerEndX - endOffsetX, innerEndY);
                    path.AddArc(innerRect, arcEnd, -sweep);
                    path.LineTo(outerEndX - endOffsetX - extension, innerStartY);
                    path.LineTo(outerEndX - endOffsetX - extension, outerStartY);
                    path.LineTo(outerStartX, outerStartY);
                    path.Close();
                    break;
                case GaugeOrientation.Top:
                    // Top and Bottom rebuild the end point with the radii swapped between X and Y,
                    // and their flanges run vertically: down for Top and up for Bottom.
                    outerEndX = circle.CenterX + (float)(outerRadius * endCos);
                    outerEndY = circle.CenterY - (float)(radius * endSin);
                    path.AddArc(outerRect, arcStart, sweep);
                    path.LineTo(outerEndX, outerEndY + endOffsetY + extension);
                    path.LineTo(innerEndX, outerEndY + endOffsetY + extension);
                    path.LineTo(innerEndX, outerEndY + endOffsetY);
                    path.AddArc(innerRect, arcEnd, -sweep);
                    path.LineTo(innerStartX, outerEndY + endOffsetY + extension);
                    path.LineTo(outerStartX, outerEndY + endOffsetY + extension);
                    path.LineTo(outerStartX, outerStartY);
                    path.Close();
                    break;
                case GaugeOrientation.Bottom:
                    outerEndX = circle.CenterX + (float)(outerRadius * endCos);
                    outerEndY = circle.CenterY - (float)(radius * endSin);
                    path.AddArc(outerRect, arcStart, sweep);
                    path.LineTo(outerEndX, outerEndY + endOffsetY - extension);
                    path.LineTo(innerEndX, outerEndY + endOffsetY - extension);
                    path.LineTo(innerEndX, outerEndY + endOffsetY);
                    path.AddArc(innerRect, arcEnd, -sweep);
                    path.LineTo(innerStartX, outerEndY + endOffsetY - extension);
                    path.LineTo(outerStartX, outerEndY + endOffsetY - extension);
                    path.LineTo(outerStartX, outerStartY);
                    path.Close();
                    break;
            }

            return path;
        }

        /// <summary>
        /// Gauge width as a multiple of height, worked out on the unit bounds (0.01 to 0.99) with
        /// scale 1. Right is measured with the Left geometry and Bottom with the Top geometry, so
        /// mirrored orientations get the same ratio. It takes the rightmost arc end and adds the
        /// bezel offset.
        /// </summary>
        internal float GetHorizontalExtent()
		{
            RectF bounds = GetBounds(false);
			GaugeOrientation orientation;
			if (model.Style.Face.ArcOrientation == GaugeOrientation.Right || model.Style.Face.ArcOrientation == GaugeOrientation.Left)
			{
				orientation = GaugeOrientation.Left;
			}
			else
			{
				orientation = GaugeOrientation.Top;
			}

			var scale = 1f;
			var circle = GetCircle(bounds, orientation, scale);
			float startAngle = GetStartAngle(orientation);
			float endAngle = GetEndAngle(orientation);
            // 0.017453292519943295 is π/180. Subtracting 90 turns the clockwise-from-up angle into
            // Android's convention.
            double startRadians = 0.017453292519943295 * (startAngle - 90d);
            double endRadians = 0.017453292519943295 * (endAngle - 90d);
            float startX = (float)(circle.CenterX + circle.Radius * Math.Cos(startRadians));
            float endX = (float)(circle.CenterX + circle.Radius * Math.Cos(endRadians));
            // Example for Left: radius 0.707 * 0.98 ≈ 0.693 and centre X ≈ 0.703. Both arc ends
            // sit at about 0.213, and a bezel offset of 0.1707 gives about 0.384.
            return Math.Max(startX, endX) + GetBezelOffset(scale);
        }

        /// <summary>
        /// Vertical counterpart of GetHorizontalExtent: the lowest arc end on unit bounds plus the
        /// bezel offset. For Top it gives the same 0.384 in the default case.
        /// </summary>
        internal float GetVerticalExtent()
		{
            RectF bounds = GetBounds(false);
			GaugeOrientation orientation;
			if (model.Style.Face.ArcOrientation == GaugeOrientation.Top || model.Style.Face.ArcOrientation == GaugeOrientation.Bottom)
			{
				orientation = GaugeOrientation.Top;
			}
			else
			{
				orientation = GaugeOrientation.Left;
			}

			var scale = 1f;
			var circle = GetCircle(bounds, orientation, scale);
			float startAngle = GetStartAngle(orientation);
			float endAngle = GetEndAngle(orientation);
            double startRadians = 0.017453292519943295 * (startAngle - 90d);
            double endRadians = 0.017453292519943295 * (endAngle - 90d);
            float startY = (float)(circle.CenterY + circle.Radius * Math.Sin(startRadians));
            float endY = (float)(circle.CenterY + circle.Radius * Math.Sin(endRadians));
            return Math.Max(startY, endY) + GetBezelOffset(scale);
        }

		/// <summary>
		/// Square that bounds the circle, as used by Android arc calls.
		/// </summary>
		private static RectF ToRect(Circle circle)
		{
			return new RectF(circle.CenterX - circle.Radius, circle.CenterY - circle.Radius, circle.CenterX + circle.Radius, circle.CenterY + circle.Radius);
		}

		/// <summary>
		/// Draws the scale arc, then majorCount + 1 major ticks with minor ticks between them, then
		/// labels. The circle keeps the centre computed from the full bounds but takes its radius
		/// from the scale bounds, so the scale sits on a smaller concentric arc. Paints and the
		/// typeface are created only for visible parts and disposed in the finally block.
		/// </summary>
		private void DrawScale(Canvas canvas, RectF bounds)
		{
			Paint labelPaint = null;
			Paint minorPaint = null;
			Paint majorPaint = null;
			Typeface typeface = null;

			RectF scaleBounds = GetScaleBounds(bounds);
			Circle circle = GetCircle(bounds);
			float scaleRadius = GetCircle(scaleBounds).Radius;
            circle = new Circle(circle.CenterX, circle.CenterY, scaleRadius);
            RectF scaleRect = ToRect(circle);

			// Arc.cZb is used as the arc's stroke width. A zero or negative value skips the arc.
			if (model.Style.Scale.Arc.cZb > 0f)
			{
				using (Paint arcPaint = new Paint(PaintFlags.AntiAlias))
				{
					arcPaint.SetStyle(Paint.Style.Stroke);
                    arcPaint.Color = ToAndroidColor(model.Style.Scale.Arc.LineColor);
                    arcPaint.StrokeWidth = model.Style.Scale.Arc.cZb;
                    float sweep = EndAngle - StartAngle;

                    canvas.DrawArc(
                        scaleRect,
                        StartAngle - 90f,
                        sweep,
                        false,
                        arcPaint
                    );
				}
			}

            bool showLabels = model.Style.Scale.TickLabels.IsVisible;
            // A tick kind is drawn only when both its cZA (the stroke width) and its cZb (part of
            // its length) are positive.
            bool showMinor = model.Style.Scale.MinorTicks.cZA > 0f && model.Style.Scale.MinorTicks.cZb > 0f;
            bool showMajor = model.Style.Scale.MajorTicks.cZA > 0f && model.Style.Scale.MajorTicks.cZb > 0f;

            // Nothing more to draw, so the method leaves before creating any paint.
            if (showLabels == false && showMinor == false && showMajor == false)
            {
                return;
            }

            try
			{
				if (showLabels == true)
				{
					labelPaint = new Paint(PaintFlags.AntiAlias);
                    labelPaint.Color = ToAndroidColor(model.Style.Scale.TickLabels.TextColor);
					labelPaint.TextAlign = Paint.Align.Center;
                    labelPaint.TextSize = model.Style.Scale.TickLabels.TextSize * HorizontalScale;
					typeface = CreateNormalTypeface();
                    labelPaint.SetTypeface(typeface);
				}

                if (showMinor == true)
				{
					minorPaint = new Paint(PaintFlags.AntiAlias);
					minorPaint.SetStyle(Paint.Style.Stroke);
                    minorPaint.Color = ToAndroidColor(model.Style.Scale.MinorTicks.LineColor);
                    minorPaint.StrokeWidth = model.Style.Scale.MinorTicks.cZA;
				}

                if (showMajor == true)
				{
					majorPaint = new Paint(PaintFlags.AntiAlias);
					majorPaint.SetStyle(Paint.Style.Stroke);
                    majorPaint.Color = ToAndroidColor(model.Style.Scale.MajorTicks.LineColor);
                    majorPaint.StrokeWidth = model.Style.Scale.MajorTicks.cZA;
				}

				// Sweep and step keep the sweep's sign, so ticks move clockwise or
				// counter-clockwise to match the orientation.
				int majorCount = GetMajorTickCount();
                float angle = StartAngle;
                float totalSweep = EndAngle - StartAngle;
				float majorStep = totalSweep / majorCount;
				// Example: a sweep of 90 with 5 major intervals gives 18 degrees per major step
				// and 3.6 per minor step.
				float minorStep = majorStep / (MinorTickCount + 1);
				// The loop runs one past the last interval so the final major tick sits on the
				// arc's end.
				for (int i = 0; i <= majorCount; angle += majorStep, i++)
				{
					// Minor ticks are drawn only inside an interval, so none are drawn after the
					// last major tick.
					if (showMinor == true && i < majorCount)
					{
						for (int j = 0; j < MinorTickCount; j++)
						{
							float minorLength = GetMinorTickLength();
                            float minorAngle = angle + minorStep * (j + 1);
                            GetTickPoints(circle, scaleRect, minorAngle, minorLength, 0f, out Android.Graphics.PointF minorOuter, out Android.Graphics.PointF minorInner, out Android.Graphics.PointF minorLabelPoint);
							canvas.DrawLine(
                                minorOuter.X, minorOuter.Y,
                                minorInner.X, minorInner.Y,
                                minorPaint
                            );
						}
					}

                    float majorLength = GetMajorTickLength();
                    // Labels move inward by 0.75 of InwardOffset times the bounds width, less half
                    // the text size when labels are shown.
                    float labelOffset = -0.75f * model.Style.Scale.TickLabels.InwardOffset * bounds.Width();
					if (labelPaint != null)
					{
						labelOffset += 0.5f * labelPaint.TextSize;
					}

                    GetTickPoints(circle, scaleRect, angle, majorLength, labelOffset, out Android.Graphics.PointF majorOuter, out Android.Graphics.PointF majorInner, out Android.Graphics.PointF labelPoint);
					if (showMajor == true)
					{
						canvas.DrawLine(
                            majorOuter.X, majorOuter.Y,
							majorInner.X, majorInner.Y,
							majorPaint
						);
					}

                    if (showLabels == true)
					{
						double tickValue = GetTickValue(i, majorCount);
						// Guards against ticks that fall outside the range through rounding.
						if (tickValue >= model.Minimum && tickValue <= model.Maximum)
						{
							// On a full 360-degree sweep the last tick sits on top of the first,
							// so its label is skipped.
							if (Math.Abs(totalSweep) != 360f || i != majorCount)
							{
                                string label;
                                // The tick value is divided by the integer value of LabelFactor
                                // and rounded to DecimalPlaces. Example: a factor whose integer
                                // value is 10 turns 250 into 25.
                                label = Math.Round(tickValue / (int) model.LabelFactor, ((GaugeText) model).DecimalPlaces).ToString();
                                using (Path labelPath = new Path())
								{
                                    // The label sits on a horizontal path centred on labelPoint,
                                    // as long as the text is wide.
                                    float halfWidth = 0.5f * labelPaint.MeasureText(label);
									labelPath.MoveTo(labelPoint.X - halfWidth, labelPoint.Y);
									labelPath.LineTo(labelPoint.X + halfWidth, labelPoint.Y);

                                    canvas.Save();
									try
									{
                                        // Rotation turns the text to follow the tick angle around
                                        // a pivot raised by half the ascent, which is negative, so
                                        // the pivot is near the text's middle height.
                                        if (model.Style.Scale.TickLabels.IsRotatedAlongScale)
										{
											float rotation = 0f;
											switch(model.Style.Face.ArcOrientation)
											{
												case GaugeOrientation.Bottom:
													// Bottom ticks lie near 180 degrees, so adding 180
													// brings the text close to upright.
													rotation = 180f;
													break;

                                                default:
													break;
											}

											canvas.Rotate(
												angle + rotation, 
												labelPoint.X, 
												labelPoint.Y + 0.5f * labelPaint.Ascent()
											);
										}

										canvas.DrawTextOnPath(
											label,
											labelPath,
											0f,
											0f,
											labelPaint
										);
									}
									finally
									{
										// Restoring here undoes the rotation before the next label
										// even if drawing throws.
										canvas.Restore();
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				if (labelPaint != null)
				{
					labelPaint.Dispose();
				}

				if (typeface != null)
				{
					typeface.Dispose();
				}

				if (minorPaint != null)
				{
					minorPaint.Dispose();
				}

				if (majorPaint != null)
				{
					majorPaint.Dispose();
				}

				// The scale rectangles are disposed here as well, since this method created both.
				scaleBounds.Dispose();
                scaleRect.Dispose();
			}
		}

		/// <summary>
		/// Both tick lengths include Arc.cZb as well as the tick's own cZb.
		/// </summary>
		private float GetMajorTickLength()
		{
            return model.Style.Scale.MajorTicks.cZb + model.Style.Scale.Arc.cZb;
        }

		private float GetMinorTickLength()
		{
            return model.Style.Scale.MinorTicks.cZb + model.Style.Scale.Arc.cZb;
        }

		/// <summary>
		/// Works out three points along one ray from the circle centre at the given angle: the
		/// outer tick end on the circle, the inner end tickLength further in, and the label point
		/// labelOffset further in. The label point is then pushed down by half the label text size
		/// times the rectangle's height.
		/// </summary>
		private void GetTickPoints(Circle circle, RectF bounds, float angle, float tickLength, float labelOffset, out Android.Graphics.PointF outer, out Android.Graphics.PointF inner, out Android.Graphics.PointF labelPoint)
		{
            float centerX = circle.CenterX;
            float centerY = circle.CenterY;
            float radiusX = circle.Radius;
            float radiusY = circle.Radius;
            // The -90 conversion makes cos give sin θ and sin give -cos θ, so angle 0 points
            // straight up.
            double radians = 0.017453292519943295 * (angle - 90d);
            float sin = (float)Math.Sin(radians);
            float cos = (float)Math.Cos(radians);
            outer = new Android.Graphics.PointF(centerX + radiusX * cos, centerY + radiusY * sin);
            radiusX -= tickLength;
            radiusY -= tickLength;
            inner = new Android.Graphics.PointF(centerX + radiusX * cos, centerY + radiusY * sin);
            radiusX -= labelOffset;
            radiusY -= labelOffset;
            labelPoint = new Android.Graphics.PointF(centerX + radiusX * cos, centerY + radiusY * sin + 0.5f * model.Style.Scale.TickLabels.TextSize * bounds.Height());
		}

		/// <summary>
		/// Uses the current orientation and the pixel scale, which only affects the Right and
		/// Bottom centres through GetBezelOffset.
		/// </summary>
		private Circle GetCircle(RectF bounds)
		{
			return GetCircle(bounds, model.Style.Face.ArcOrientation, HorizontalScale);
		}

        /// <summary>
        /// Places the circle whose 90-degree arc forms the gauge. The radius is RadiusFactor times
        /// the bounds width for Left and Right, or times the height for Top and Bottom.
        /// </summary>
        private Circle GetCircle(RectF bounds, GaugeOrientation orientation, float scale)
        {
            Circle circle;
            float radius;
            float half;
            switch (orientation)
            {
                case GaugeOrientation.Left:
                    radius = RadiusFactor * bounds.Width();
                    half = bounds.Height() / 2f;
                    // Left: the circle's leftmost point touches the bounds' left edge and its
                    // centre is vertically centred.
                    circle = new Circle(bounds.Left + radius, bounds.Top + half, radius);
                    break;

                case GaugeOrientation.Right:
                    radius = RadiusFactor * bounds.Width();
                    half = bounds.Height() / 2f;
                    // Right: the centre sits left of the bounds, so the arc ends, which lie
                    // RadiusFactor * radius right of centre, land at the left edge plus the bezel
                    // offset.
                    circle = new Circle(bounds.Left - RadiusFactor * radius + GetBezelOffset(scale), bounds.Top + half, radius);
                    break;

                case GaugeOrientation.Bottom:
                    radius = RadiusFactor * bounds.Height();
                    half = bounds.Width() / 2f;
                    // Bottom mirrors Right vertically, so the arc ends land at the top edge plus
                    // the bezel offset.
                    circle = new Circle(bounds.Left + half, bounds.Top - RadiusFactor * radius + GetBezelOffset(scale), radius);
                    break;

                default:
                    radius = RadiusFactor * bounds.Height();
                    half = bounds.Width() / 2f;
                    // Top and any unlisted orientation: the circle's top touches the bounds' top
                    // edge and its centre is horizontally centred.
                    circle = new Circle(bounds.Left + half, bounds.Top + radius, radius);
                    break;
            }

            return circle;
        }

        /// <summary>
        /// Room left for the bezel flange: 1.707 times BezelExtension, floored at 0.1, times the
        /// scale. Example: an extension of 0.05 is raised to 0.1, and with scale 500 the offset is
        /// 85.35.
        /// </summary>
        private float GetBezelOffset(float scale)
		{
			float width = model.Style.Face.BezelExtension;
            width = Math.Max(width, 0.1f);

            return 1.707f * width * scale;
		}

        /// <summary>
        /// Draws the title along an arc concentric with the scale, then the unit text at its fixed
        /// anchor. Each part is skipped when its text is null or empty.
        /// </summary>
        private void DrawLabels(Canvas canvas, RectF bounds)
        {
            if (string.IsNullOrEmpty(((GaugeText)model).Title) == false)
            {
                RectF scaleBounds = GetScaleBounds(bounds);
                Circle circle = GetCircle(bounds);
                float radius = GetCircle(scaleBounds).Radius;
                circle = new Circle(circle.CenterX, circle.CenterY, radius);
                RectF labelRect = ToRect(circle);

                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = ToAndroidColor(model.Style.Face.TitleColor);
                    paint.TextAlign = Paint.Align.Center;
                    paint.TextSize = model.Style.Face.TitleTextSize * HorizontalScale;
                    using (Typeface typeface = CreateNormalTypeface())
                    {
                        paint.SetTypeface(typeface);
                        float offsetY = model.Style.Face.TitleY * VerticalScale;
                        float offsetX = model.Style.Face.TitleX * HorizontalScale;
                        // Pushes the title beyond the tick labels: the major tick length, less the
                        // labels' inward offset, plus one label text size.
                        float tickOffset = GetMajorTickLength() - 0.75f * model.Style.Scale.TickLabels.InwardOffset * bounds.Width();
                        tickOffset += model.Style.Scale.TickLabels.TextSize * HorizontalScale;
                        switch (model.Style.Face.ArcOrientation)
                        {
                            case GaugeOrientation.Left:
                                // Left and Top move the title away from the centre by the text
                                // height and tickOffset; Right and Bottom move it the other way.
                                offsetX += paint.Descent() - paint.Ascent() + tickOffset;
                                break;

                            case GaugeOrientation.Right:
                                offsetX += -paint.Descent() + paint.Ascent() - tickOffset;
                                break;

                            case GaugeOrientation.Top:
                                offsetY += paint.Descent() - paint.Ascent() + tickOffset;
                                break;

                            case GaugeOrientation.Bottom:
                                offsetY += paint.Descent() + paint.Ascent() - tickOffset;
                                break;

                            default:
                                break;
                        }

                        // Offsetting the square moves the whole arc, so the title follows the
                        // scale's curve at a shifted position.
                        labelRect.Offset(offsetX, offsetY);
                        using (Path path = new Path())
                        {
                            float sweep = EndAngle - StartAngle;
                            float start = StartAngle;
                            // Right's sweep is negative, so the path is rebuilt from the end angle
                            // with a positive sweep.
                            if (model.Style.Face.ArcOrientation == GaugeOrientation.Right)
                            {
                                start = EndAngle;
                                sweep = -sweep;
                            }

                            path.AddArc(labelRect, start - 90f, sweep);
                            canvas.DrawTextOnPath(((GaugeText)model).Title, path, 0f, 0f, paint);
                        }
                    }
                }

                // These two rectangles were made here, so they are disposed before moving on to
                // the unit.
                scaleBounds.Dispose();
                labelRect.Dispose();
            }

            if (string.IsNullOrEmpty(((GaugeText)model).Unit) == false)
            {
                PointF position = GetUnitPosition();
                using (Paint unitPaint = new Paint(PaintFlags.AntiAlias))
                {
                    unitPaint.TextAlign = Paint.Align.Center;
                    unitPaint.Color = ToAndroidColor(((LabelStyle)model.Style.Face).UnitColor);
                    unitPaint.TextSize = ((LabelStyle)model.Style.Face).UnitTextSize * HorizontalScale;
                    using (Typeface typeface = CreateNormalTypeface())
                    {
                        unitPaint.SetTypeface(typeface);
                        // Ascent is negative, so drawing at y - ascent puts the top of the text at
                        // y.
                        float ascent = unitPaint.Ascent();
                        float y = position.Y * VerticalScale;
                        float x = position.X * HorizontalScale;
                        string unitText = ((GaugeText)this.model).Unit;
                        // Any factor other than Times1 combines the unit and the factor's integer
                        // value through a format string from the string table.
                        if (this.model.LabelFactor != ValueFormat.Times1)
                        {
                            unitText = string.Format(
                                global::App.StringTable.DecodeText142(),
                                unitText,
                                ((int)this.model.LabelFactor)
                            );
                        }

                        // This overrides the Center alignment set above: Right gauges align the
                        // unit's right edge on the anchor and all others its left edge.
                        switch (model.Style.Face.ArcOrientation)
                        {
                            case GaugeOrientation.Right:
                                unitPaint.TextAlign = Paint.Align.Right;
                                break;

                            default:
                                unitPaint.TextAlign = Paint.Align.Left;
                                break;
                        }

                        canvas.DrawText(
                            unitText,
                            x,
                            y - ascent,
                            unitPaint
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Draws the value text when ValueVisible is set, then the value bar when ShowsValueBar is
        /// set. The text shows the unclamped displayValue, while the bar uses it clamped into the
        /// range.
        /// </summary>
        private void DrawValue(global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            double clamped;
            if (model.Style.Face.ValueVisible == true)
            {
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = ToAndroidColor(model.Style.Face.ValueColor);
                    paint.TextSize = model.Style.Face.ValueTextSize * HorizontalScale;
                    PointF position = GetValuePosition();
                    // The shared path is reset and rebuilt on each draw.
                    CreateOrResetPath(ref valueTextPath);
                    float x = position.X * HorizontalScale;
                    float y = position.Y * VerticalScale;
                    float offset = 0f;
                    GaugeOrientation orientation = model.Style.Face.ArcOrientation;
                    // Left and Right run the text along a vertical line (bottom-to-top for Left,
                    // top-to-bottom for Right), so the value reads turned sideways, and x moves
                    // half a text height to keep it off the arc. Top and Bottom use a horizontal
                    // line at y.
                    switch (orientation)
                    {
                        case GaugeOrientation.Left:
                            paint.TextAlign = Paint.Align.Center;
                            x += 0.5f * (paint.Descent() - paint.Ascent());
                            valueTextPath.MoveTo(x, Height);
                            valueTextPath.LineTo(x, 0f);
                            // Moves the centred text along the upward path; a y at mid-height
                            // gives an offset of 0.
                            offset = -y + 0.5f * Height;
                            break;

                        case GaugeOrientation.Right:
                            paint.TextAlign = Paint.Align.Center;
                            x -= 0.5f * (paint.Descent() - paint.Ascent());
                            valueTextPath.MoveTo(x, 0f);
                            valueTextPath.LineTo(x, Height);
                            offset = y - 0.5f * Height;
                            break;

                        case GaugeOrientation.Top:
                        case GaugeOrientation.Bottom:
                            paint.TextAlign = Paint.Align.Center;
                            if (model.Style.Face.ArcOrientation == GaugeOrientation.Bottom)
                            {
                                y += paint.Descent();
                            }
                            else if (model.Style.Face.ArcOrientation == GaugeOrientation.Top)
                            {
                                // Top moves the baseline down an extra 4% of the scale.
                                y += paint.Descent() + 0.04f * VerticalScale;
                            }
                            valueTextPath.MoveTo(0f, y);
                            valueTextPath.LineTo(Width, y);
                            offset = x - 0.5f * Width;
                            break;

                        default:
                            break;
                    }

                    using (Typeface typeface = CreateNormalTypeface())
                    {
                        paint.SetTypeface(typeface);
                        // Formatted with the model's NumberFormat.
                        string text = displayValue.ToString(model.NumberFormat);
                        canvas.DrawTextOnPath(
                            text,
                            valueTextPath,
                            offset,
                            0f,
                            paint
                        );
                    }
                }
            }

            // Clamped so the bar never reaches past the arc ends, even while the shown value
            // overshoots.
            clamped = this.displayValue;
            if (this.displayValue < model.Minimum)
            {
                clamped = model.Minimum;
            }
            else if (this.displayValue > model.Maximum)
            {
                clamped = model.Maximum;
            }

            if (model.Style.Bands.ShowsValueBar == true)
            {
                // The bar always starts at Minimum, so it grows from the start of the arc to the
                // shown value.
                barPath = CreateBandPath(bounds, model.Style.Bands.BarOuterRadius, model.Style.Bands.BarInnerRadius, model.Minimum, clamped, barPath);
                using (Paint barPaint = new Paint(PaintFlags.AntiAlias))
                {
                    barPaint.SetStyle(Paint.Style.Fill);
                    barPaint.Color = ToAndroidColor(model.Style.Bands.BarColor);
                    canvas.DrawPath(
                        barPath,
                        barPaint
                    );

                    // The outline reuses the fill paint, switched to stroke after the fill is
                    // drawn.
                    if (model.Style.Bands.BarOutlineWidth > 0f)
                    {
                        barPaint.SetStyle(Paint.Style.Stroke);
                        barPaint.Color = ToAndroidColor(model.Style.Bands.BarOutlineColor);
                        barPaint.StrokeWidth = model.Style.Bands.BarOutlineWidth;
                        canvas.DrawPath(
                            barPath,
                            barPaint
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Draws one filled band per colour stop between the band inner and outer radii, with an
        /// optional outline. Bands are drawn in list order, so later stops cover earlier ones where
        /// they overlap.
        /// </summary>
        private void DrawColorStops(global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            if (model.Style.Bands != null && model.Style.Bands.ColorStops.Count > 0)
            {
                using (new Paint(PaintFlags.AntiAlias))
                {
                    foreach (ColorStop stop in model.Style.Bands.ColorStops)
                    {
                        // Position and Spread are passed as the band's start and end values, so
                        // both are in the model's value units.
                        using (Path path = CreateBandPath(bounds, model.Style.Bands.BandOuterRadius, model.Style.Bands.BandInnerRadius, stop.Position, stop.Spread))
                        {
                            using (Paint paint = new Paint(PaintFlags.AntiAlias))
                            {
                                paint.SetStyle(Paint.Style.Fill);
                                paint.Color = ToAndroidColor(stop.Tint);
                                canvas.DrawPath(
                                    path,
                                    paint
                                );

                                if (model.Style.Bands.BandOutlineWidth > 0f)
                                {
                                    paint.SetStyle(Paint.Style.Stroke);
                                    paint.Color = ToAndroidColor(model.Style.Bands.BandOutlineColor);
                                    paint.StrokeWidth = model.Style.Bands.BandOutlineWidth;
                                    canvas.DrawPath(
                                        path,
                                        paint
                                    );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a ring segment between two values. Its radii are fractions of the gauge circle's
        /// radius: endRadiusFactor gives the outer arc and startRadiusFactor the inner arc in the
        /// calls shown. When a path is passed in, it is reset and reused; otherwise a new one is
        /// made, and the path is returned either way.
        /// </summary>
        private Path CreateBandPath(
            RectF bounds,
            float endRadiusFactor,
            float startRadiusFactor,
            double fromValue,
            double toValue,
            Path path = null
        )
        {
            Circle circle = GetCircle(bounds);
            // Example: range 0..100 on Top, from 0 to 50, gives -45 and 0 degrees, so the Android
            // arcs start at -135 with a sweep of 45.
            double startAngle = ValueToAngle(fromValue);
            double startRadians = startAngle * Math.PI / 180d;
            double startCos = Math.Cos(startRadians);
            double startSin = Math.Sin(startRadians);
            double endAngle = ValueToAngle(toValue);
            double endRadians = endAngle * Math.PI / 180d;
            double endCos = Math.Cos(endRadians);
            double endSin = Math.Sin(endRadians);
            // A zero-width range makes both angles StartAngle, so the sweep is 0 and the band is
            // empty.
            float arcStart = (float)startAngle - 90f;
            float arcEnd = (float)endAngle - 90f;
            float sweep = arcEnd - arcStart;
            float startRadius = circle.Radius * startRadiusFactor;
            float endRadius = circle.Radius * endRadiusFactor;
            var endCircle = new Circle(circle.CenterX, circle.CenterY, endRadius);
            var startCircle = new Circle(circle.CenterX, circle.CenterY, startRadius);
            RectF endRect = ToRect(endCircle);
            RectF startRect = ToRect(startCircle);
            // X uses sin and Y uses -cos because the angle is measured clockwise from straight up.
            float startX = circle.CenterX + (float)(startRadius * startSin);
            float startY = circle.CenterY - (float)(startRadius * startCos);

            CreateOrResetPath(ref path);
            path.MoveTo(startX, startY);
            // The inner arc runs forward, a line goes out to the outer radius at the end angle,
            // the outer arc comes back with -sweep, and a line closes the ring at the start.
            path.AddArc(startRect, arcStart, sweep);
            path.LineTo(circle.CenterX + (float)(endRadius * endSin), circle.CenterY - (float)(endRadius * endCos));
            path.AddArc(endRect, arcEnd, -sweep);
            path.LineTo(startX, startY);

            // The arc squares are no longer needed once their arcs are in the path.
            startRect.Dispose();
            endRect.Dispose();

            return path;
        }

        /// <summary>
        /// Layer order matters: the face goes first, the bezel covers its edge, and colour bands,
        /// scale and labels are painted over both. The bezel is drawn on the outer bounds; the
        /// other layers use the face bounds.
        /// </summary>
        private void DrawStaticParts(Canvas canvas)
        {
            RectF bounds = GetBounds();
            RectF faceBounds = GetFaceBounds(bounds);

            DrawFace(canvas, faceBounds, bounds);

            DrawBezel(canvas, bounds);
            DrawColorStops(canvas, faceBounds);
            DrawScale(canvas, faceBounds);
            DrawLabels(canvas, faceBounds);
        }

        /// <summary>
        /// Fills the face with a radial gradient clipped to the region between the bezel's inner
        /// arc and a smaller face arc. The clip is closed at each end with the same kind of flange
        /// as the bezel.
        /// </summary>
        private void DrawFace(Canvas canvas, RectF faceBounds, RectF bounds)
        {
            Circle circle = GetCircle(bounds);
            float extension = model.Style.Face.BezelExtension * HorizontalScale;
            float bezelWidth = model.Style.Face.BezelWidth * HorizontalScale;
            // The face radius leaves out 1.707 times the bezel extension, the same multiplier used
            // by GetBezelOffset.
            float faceRadius = circle.Radius - 1.707f * extension;
            int scale = HorizontalScale;
            var faceRect = new RectF(bounds);
            // Insetting by d on each side leaves a half width of faceRadius - bezelWidth - 0.01 *
            // scale, since the bounds are 0.98 of the scale wide.
            faceRect.Inset(0.5f * scale - faceRadius + bezelWidth, 0.5f * scale - faceRadius + bezelWidth);

            float startAngle = StartAngle;
            float endAngle = EndAngle;
            double startRadians = -startAngle * Math.PI / 180d + Math.PI / 2d;
            double endRadians = -endAngle * Math.PI / 180d + Math.PI / 2d;
            startAngle -= 90f;
            endAngle -= 90f;
            float sweep = endAngle - startAngle;
            double startSin = Math.Sin(startRadians);
            double startCos = Math.Cos(startRadians);
            double endSin = Math.Sin(endRadians);
            double endCos = Math.Cos(endRadians);
            float endOffsetX = (float)(endCos * bezelWidth);
            float endOffsetY = (float)(endSin * bezelWidth);
            float innerRadius = circle.Radius - bezelWidth;
            var innerRect = new RectF(circle.CenterX - innerRadius, circle.CenterY - innerRadius, circle.CenterX + innerRadius, circle.CenterY + innerRadius);
            float faceHalfWidth = 0.5f * faceRect.Width();
            var faceArcRect = new RectF(circle.CenterX - faceHalfWidth, circle.CenterY - faceHalfWidth, circle.CenterX + faceHalfWidth, circle.CenterY + faceHalfWidth);
            float innerStartX = circle.CenterX + (float)(innerRadius * startCos);
            float innerStartY = circle.CenterY - (float)(innerRadius * startSin);
            float edgeX = circle.CenterX + (float)(circle.Radius * endCos);
            float edgeY = circle.CenterY - (float)(innerRadius * endSin);
            float faceEndX = circle.CenterX + (float)(faceHalfWidth * endCos);
            float faceEndY = circle.CenterY - (float)(faceHalfWidth * endSin);
            // The clip is scoped by Save and Restore so the bezel and scale drawn later are not
            // clipped.
            canvas.Save();
            try
            {
                using (Path clipPath = new Path())
                {
                    switch (model.Style.Face.ArcOrientation)
                    {
                        // Left and Right use horizontal flanges at the end point; Top and Bottom
                        // rebuild the end point and use vertical ones, matching CreateBezelPath.
                        case GaugeOrientation.Left:
                            clipPath.AddArc(innerRect, startAngle, sweep);
                            clipPath.LineTo(edgeX - endOffsetX + extension, edgeY);
                            clipPath.LineTo(faceEndX, faceEndY);
                            clipPath.AddArc(faceArcRect, endAngle, -sweep);
                            clipPath.LineTo(edgeX - endOffsetX + extension, innerStartY);
                            clipPath.LineTo(innerStartX, innerStartY);
                            clipPath.Close();
                            break;

                        case GaugeOrientation.Right:
                            clipPath.AddArc(innerRect, startAngle, sweep);
                            clipPath.LineTo(edgeX - endOffsetX - extension, edgeY);
                            clipPath.LineTo(faceEndX, faceEndY);
                            clipPath.AddArc(faceArcRect, endAngle, -sweep);
                            clipPath.LineTo(edgeX - endOffsetX - extension, innerStartY);
                            clipPath.LineTo(innerStartX, innerStartY);
                            clipPath.Close();
                            break;

                        case GaugeOrientation.Top:
                            edgeX = circle.CenterX + (float)(innerRadius * endCos);
                            edgeY = circle.CenterY - (float)(circle.Radius * endSin);

                            clipPath.AddArc(innerRect, startAngle, sweep);
                            clipPath.LineTo(edgeX, edgeY + endOffsetY + extension);
                            clipPath.LineTo(faceEndX, faceEndY);
                            clipPath.AddArc(faceArcRect, endAngle, -sweep);
                            clipPath.LineTo(innerStartX, edgeY + endOffsetY + extension);
                            clipPath.LineTo(innerStartX, innerStartY);
                            clipPath.Close();
                            break;

                        case GaugeOrientation.Bottom:
                            edgeX = circle.CenterX + (float)(innerRadius * endCos);
                            edgeY = circle.CenterY - (float)(circle.Radius * endSin);

                            clipPath.AddArc(innerRect, startAngle, sweep);
                            clipPath.LineTo(edgeX, edgeY + endOffsetY - extension);
                            clipPath.LineTo(faceEndX, faceEndY);
                            clipPath.AddArc(faceArcRect, endAngle, -sweep);
                            clipPath.LineTo(innerStartX, edgeY + endOffsetY - extension);
                            clipPath.LineTo(innerStartX, innerStartY);
                            clipPath.Close();
                            break;

                        default:
                            break;
                    }

                    // No orientation matched leaves the path empty, and clipping to it hides the
                    // whole face.
                    canvas.ClipPath(clipPath);

                    var style = model.Style.Face;
                    var centerColor = ToAndroidColor(((GradientStyle)style).CenterColor);
                    var edgeColor = ToAndroidColor(((GradientStyle)style).EdgeColor);
                    using (Paint paint = new Paint(PaintFlags.AntiAlias | PaintFlags.FilterBitmap))
                    {
                        paint.SetStyle(Paint.Style.Fill);
                        // The gradient is centred on the face bounds with a radius that is
                        // GradientRadius times their width, and the circle is filled to that same
                        // radius.
                        float gradientRadius = ((GradientStyle)style).GradientRadius * faceBounds.Width();
                        using (
                            var gradient = new RadialGradient(
                                faceBounds.CenterX(),
                                faceBounds.CenterY(),
                                ((GradientStyle)style).GradientRadius * faceBounds.Width(),
                                centerColor,
                                edgeColor,
                                Shader.TileMode.Clamp
                            )
                        )
                        {
                            paint.SetShader(gradient);

                            canvas.DrawCircle(
                                faceBounds.CenterX(),
                                faceBounds.CenterY(),
                                gradientRadius,
                                paint
                            );
                        }
                    }
                }
            }
            finally
            {
                // The face and inner squares are disposed whether or not drawing succeeded.
                canvas.Restore();
                faceArcRect.Dispose();
                innerRect.Dispose();
            }
        }

        /// <summary>
        /// Leaves a 1% margin on each side. The scaled form is in pixels; the unscaled form is in
        /// unit coordinates for the extent ratios.
        /// </summary>
        private RectF GetBounds(bool scaled = true)
		{
            if (scaled)
			{
				return new RectF(0.01f * HorizontalScale, 0.01f * VerticalScale, 0.99f * HorizontalScale, 0.99f * VerticalScale);
			}

            return new RectF(0.01f, 0.01f, 0.99f, 0.99f);
        }

        /// <summary>
        /// Insets the bounds by the bezel width. Right and Bottom move the box toward the flange
        /// side: the inset grows to 2.5 times the width on one side and becomes -0.5 times on the
        /// other. Example: a 10 px bezel on Right gives left -5 and right 25.
        /// </summary>
        private RectF GetFaceBounds(RectF bounds)
		{
            GaugeElementStyle style = model.Style.Face;
            float right = style.BezelWidth * HorizontalScale;
            float bottom = style.BezelWidth * VerticalScale;
            float left = right;
            float top = bottom;

            switch (model.Style.Face.ArcOrientation)
            {
                case GaugeOrientation.Right:
                    right += 1.5f * left;
                    left = -0.5f * left;
                    break;

                case GaugeOrientation.Bottom:
                    bottom += 1.5f * top;
                    top -= 1.5f * top;
                    break;

                default:
                    break;
            }

            return new RectF(bounds.Left + left, bounds.Top + top, bounds.Right - right, bounds.Bottom - bottom);
		}

        /// <summary>
        /// Scales the bounds about their centre by Arc.cZA. Example: 0.8 insets 10% of the width
        /// and height on each side. The caller owns and disposes the result.
        /// </summary>
        private RectF GetScaleBounds(RectF bounds)
		{
			float factor = model.Style.Scale.Arc.cZA;
            float insetX = 0.5f * (1f - factor) * bounds.Width();
            float insetY = 0.5f * (1f - factor) * bounds.Height();

            RectF scaleBounds = new RectF(bounds);
			scaleBounds.Inset(insetX, insetY);

			return scaleBounds;
        }

        /// <summary>
        /// Uses the given size for Exactly and AtMost, and 1000 for an unspecified mode.
        /// </summary>
        private int MeasureExtent(MeasureSpecMode mode, int size)
		{
			if (mode == MeasureSpecMode.Exactly || mode == MeasureSpecMode.AtMost)
			{
				return size;
			}

            return 1000;
        }

        /// <summary>
        /// A model change drops the cached bitmap and asks for a redraw. Exceptions are logged, not
        /// thrown back into the model's event call.
        /// </summary>
        private void OnModelChanged(object sender, EventArgs e)
        {
            try
            {
                ReleaseBitmap();
                this.Invalidate();
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// Static layers and then the value are drawn on each pass, and any exception is logged so
        /// a bad style does not crash the UI thread.
        /// </summary>
        protected override void OnDraw(global::Android.Graphics.Canvas canvas)
        {
            try
            {
                DrawStaticParts(canvas);
                using (RectF bounds = GetBounds())
                {
                    using (RectF faceBounds = GetFaceBounds(bounds))
                    {
                        // The value is drawn inside the face bounds, the same area as the scale,
                        // so the bar lines up with the ticks.
                        DrawValue(canvas, faceBounds);
                    }
                }

                base.OnDraw(canvas);
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// Always requests a square. Example: AtMost 720 wide with an unspecified height gives
        /// min(720, 1000), so the view asks for 720 by 720.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                MeasureSpecMode widthMode = MeasureSpec.GetMode(widthMeasureSpec);
                int widthSize = MeasureSpec.GetSize(widthMeasureSpec);
                MeasureSpecMode heightMode = MeasureSpec.GetMode(heightMeasureSpec);
                int heightSize = MeasureSpec.GetSize(heightMeasureSpec);

                var width = MeasureExtent(widthMode, widthSize);
                var height = MeasureExtent(heightMode, heightSize);
                var size = Math.Min(width, height);

                base.SetMeasuredDimension(size, size);
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// Immutable centre and radius shared by the drawing methods. Callers build a new Circle to
        /// change the radius, as DrawScale does.
        /// </summary>
        private class Circle
        {
            private readonly float centerX;
            private readonly float centerY;
            private readonly float radius;

            public Circle(float centerX, float centerY, float radius)
            {
                this.centerX = centerX;
                this.centerY = centerY;
                this.radius = radius;
            }

            public float CenterX
            {
                get
                {
                    return this.centerX;
                }
            }

            public float CenterY
            {
                get
                {
                    return this.centerY;
                }
            }

            public float Radius
            {
                get
                {
                    return this.radius;
                }
            }

            /// <summary>
            /// Formats the centre and radius through a format string from the string table.
            /// </summary>
            public override string ToString()
            {
                return string.Format(
                    global::App.StringTable.ReadText11238Len30(),
                    CenterX, CenterY, Radius
                );
            }
        }
    }
}

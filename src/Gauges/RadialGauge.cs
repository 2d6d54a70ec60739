/*
 * Draws a radial dial gauge on an Android canvas and eases its needle and min/max markers toward
 * the latest reading. Setting Value clamps the reading into the model's range and widens the
 * recorded min/max. Animate is then called repeatedly to step three smoothers and report whether
 * another frame is needed. Drawing is split in two. DrawContent paints the colored bands, the
 * scale arc, the ticks and the text labels. DrawOverlay paints the value text, the value bar, the
 * needle and the min/max markers. All angles are in degrees, with 0 at twelve o'clock and
 * increasing clockwise, and ValueToAngle maps readings onto that arc.
 */
using Android.Graphics;
using App;
using UiComponents;
using WelmeBex.Mobile.Applications;
using System;
using System.Globalization;
using Dialogs;
using Color = System.Drawing.Color;
using PointF = Android.Graphics.PointF;
namespace Gauges
{
    [ComponentName("rgv")]
    internal partial class RadialGauge : GaugeViewBase
    {
        /// <summary>
        /// Number of minor ticks drawn between two neighboring major ticks, so each major interval
        /// is split into tickSubdivisions + 1 equal steps.
        /// </summary>
        private static int tickSubdivisions = 4;
        internal DialGaugeModel Gauge
        {
            get
            {
                return model;
            }
        }
        internal override GradientStyle Scale
        {
            get
            {
                return model.Style.Face;
            }
        }
        internal override double Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                // The clamping and min/max update run only when the reading changes, but a pending
                // reset below is handled even when the same value is set again.
                if (currentValue != value)
                {
                    // Clamp into the model range. For example, with range 0..100, setting 120
                    // stores 100 and setting -5 stores 0.
                    if (value < model.Minimum)
                    {
                        value = model.Minimum;
                    }
                    else if (value > model.Maximum)
                    {
                        value = model.Maximum;
                    }
                    currentValue = value;
                    // Update trace min and max.
                    DisplayMin = Math.Min (DisplayMin, currentValue);
                    DisplayMax = Math.Max (DisplayMax, currentValue);
                    // Limit min/max to needle range min/max.
                    DisplayMin = Math.Max (DisplayMin, model.Minimum);
                    DisplayMax = Math.Min (DisplayMax, model.Maximum);
                }
                // Set by ResetRange, so the first Value assignment after a reset collapses both
                // markers onto that reading, even if the reading did not change.
                if (resetPending)
                {
                    resetPending = false;
                    DisplayMin = currentValue;
                    DisplayMax = currentValue;
                }
            }
        }
        /// <summary>
        /// All three smoothers get the same target, so the needle and both markers head toward one
        /// value.
        /// </summary>
        internal override double Target
        {
            set
            {
                needleAnimator.SetTarget(value);
                minAnimator.SetTarget(value);
                maxAnimator.SetTarget(value);
            }
        }
        /// <summary>
        /// Collapses the recorded range at once and also arms resetPending, so the next Value
        /// assignment collapses it again onto the newer reading.
        /// </summary>
        internal void ResetRange()
        {
            DisplayMin = currentValue;
            DisplayMax = currentValue;
            resetPending = true;
        }
        internal void CenterNeedle()
        {
            // This is a gauge value, not an angle: the midpoint of the range. For example, range
            // 20..220 gives 0.5 * 200 + 20 = 120, which the needle smoother jumps to directly.
            double newZeroAngle = 0.5 * (model.Maximum - model.Minimum) + model.Minimum;
            needleAnimator.SetValue(newZeroAngle);
        }
        /// <summary>
        /// Skips smoothing: the displayed value becomes the true value at once, and the band
        /// highlight is re-evaluated for it.
        /// </summary>
        internal void SnapToValue()
        {
            DisplayValue = currentValue;
            UpdateActiveBand(DisplayValue);
        }
        internal override bool Animate()
        {
            bool redraw = true;
            // The needle steps toward the stored reading, not toward the value passed through
            // Target.
            DisplayValue = needleAnimator.StepTowards(currentValue);
            // Snap value to true value if it is within the following tolerances:
            double diff = Math.Abs(currentValue - DisplayValue);
            // Below 0.0001 the needle is considered settled, so this step alone asks for no frame.
            if (diff < 0.0001) // If the value is close enough, don't render.
            {
                redraw = false;
            }
            else if (diff < 0.01) // If the value needs to be snapped, snap it and then render.
            {
                // Between 0.0001 and 0.01 the remainder is closed in one jump. For example, a
                // reading of 50 with 49.995 displayed gives a difference of 0.005, so 50 is shown
                // and a frame is drawn.
                DisplayValue = currentValue;
            }

            UpdateActiveBand(DisplayValue);

            // The markers ease toward the recorded extremes, which are separate from the needle
            // target.
            AnimatedMin = minAnimator.StepTowards(DisplayMin);
            AnimatedMax = maxAnimator.StepTowards(DisplayMax);

            if (!redraw) // If we haven't decided to render, check if we need to render traces.
            {
                // The check is against the current reading, not the marker targets. So while the
                // recorded min or max lies more than 0.001 from the reading, this returns true on
                // every call.
                if (Math.Abs(currentValue - AnimatedMin) > 0.001 || Math.Abs(currentValue - AnimatedMax) > 0.001)
                {
                    redraw = true;
                }
            }

            return redraw;
        }

        /// <summary>
        /// Returns an "estimate" for how many subdivisions the dial should have
        /// based on the range. For example, if the range was 0 to 10, the
        /// result would be 5.
        /// </summary>
        protected virtual int ComputeTickCount()
        {
            double range = model.Maximum - model.Minimum;
            int result;

            // Calculate order of magnitude for the range.
            double ooMag = Math.Log10(range) - 1;
            // Scale the range so the quotient usually lands between about 2 and 60. For range
            // 0..10: Log10(10) - 1 = 0, the scale is 1, and the quotient is 10, halved below to 5.
            // For range 0..300: 1.477 rounds to 1, the scale is 10, the quotient is 30, and 30 / 5
            // gives 6.
            double ooMSf = Math.Pow(10, Math.Round(ooMag));
            // Get the normalized result (1.0 - 10.0).
            result = (int)(range / ooMSf);

            // Check for magic numbers that don't work.
            if (result >= 50)
            {
                // Reduce large quotients to a handful of intervals and double small ones. For
                // range 0..40 the quotient is 4, which becomes 8. For range 0..60 the quotient is
                // 6, which stays 6.
                result /= 10;
            }
            else if (result >= 20)
            {
                result /= 5;
            }
            else if (result >= 10)
            {
                result /= 2;
            }
            else if (result <= 4)
            {
                result *= 2;
            }

            return result;
        }
        private double GetTickValue (int i, int tickCount)
        {
            // Linear split of the range. The double-typed range keeps i / tickCount from doing
            // integer division, so for range 0..100 with 5 ticks, i = 2 gives 40.
            return (model.Maximum - model.Minimum) * i / tickCount + model.Minimum;
        }
        private double ValueToAngle (double value)
        {
            // A range narrower than 0.001 would divide by almost zero, so every value is placed at
            // the start of the arc.
            if (Math.Abs(model.Maximum - model.Minimum) < .001)
            {
                return model.Style.Face.StartAngle;
            }
            float gaugeArcAngle = model.Style.Face.EndAngle - model.Style.Face.StartAngle;
            // Linear map from value to arc angle. For example, with range 0..100 and an arc from
            // -135 to 135 (270 degrees), a value of 50 maps to 50 * 270 / 100 - 135 = 0, which is
            // straight up.
            return (value - model.Minimum) * gaugeArcAngle / (model.Maximum - model.Minimum) + model.Style.Face.StartAngle;
        }
        /// <summary>
        /// Re-evaluates the highlight band for the shown value and queues a full redraw.
        /// </summary>
        internal void RefreshState()
        {
            UpdateActiveBand(DisplayValue);
            Invalidate();
        }
        private void UpdateActiveBand(double val)
        {
            // With no rule set the current band and bandChanged are left untouched. An empty rule
            // list clears the band.
            RuleSet region = model.Style.Rules;
            if (region == null)
            {
                return;
            }

            if (region.Rules.Count == 0)
            {
                if (activeBand != null)
                {
                    bandChanged = true;
                    activeBand = null;
                }
            }
            else
            {
                // Rules are tried in list order, so when ranges overlap the first matching rule
                // wins.
                foreach (ThresholdRule area in region.Rules)
                {
                    if (area.Matches(val))
                    {
                        // bandChanged is raised only when a different rule object becomes active,
                        // so staying inside the same band does not set it.
                        if (!ReferenceEquals(activeBand, area))
                        {
                            activeBand = area;
                            bandChanged = true;
                        }
                        return;
                    }
                }
                // No rule matched, so the band is cleared. The flag is raised only if a band had
                // been active; an earlier raise is kept by the |=.
                bandChanged |= activeBand != null;
                activeBand = null;
            }
        }
        /// <summary>
        /// Null when no band is active, which GetBackgroundColor passes straight through.
        /// </summary>
        private Color? GetActiveHighlight()
        {
            return activeBand?.Highlight;
        }
        internal RadialGauge(ContextHolder context, DialGaugeModel gauge, PanelLayoutLocation location)
            : base(context.Context)
        {
            // Null arguments are replaced with default model and layout objects, so later code can
            // dereference model and layout without checks.
            if (gauge == null)
            {
                gauge = new DialGaugeModel();
            }
            model = gauge;

            if (location == null)
            {
                location = new PanelLayoutLocation();
            }

            layout = location;

            // Attach the appropriate event handlers.
            model.Changed += new EventHandler(OnModelChanged);

            // Set up smoothing.
            needleAnimator = new GaugeAnimation.ValueSmoother(GetSmoothingShare(AppBootstrap.Preferences2.ConnectionSection.DashboardGaugeSmoothing));
            // The needle and both markers are built from the same smoothing preference, so they
            // ease at one rate.
            minAnimator = new GaugeAnimation.ValueSmoother(GetSmoothingShare(AppBootstrap.Preferences2.ConnectionSection.DashboardGaugeSmoothing));
            maxAnimator = new GaugeAnimation.ValueSmoother(GetSmoothingShare(AppBootstrap.Preferences2.ConnectionSection.DashboardGaugeSmoothing));
        }
        internal override void ReleaseNativeObjects()
        {
            base.ReleaseNativeObjects();

            // Removal with a new delegate works because delegates compare by target and method.
            // This undoes the subscription made in the constructor.
            model.Changed -= new EventHandler(OnModelChanged);

            // Dispose of Paths.
            if (markerPath != null)
            {
                // The cached paths wrap native Android objects. They are disposed and nulled so
                // that a later CreateOrResetPath or CreateArcPath call starts over instead of
                // reusing a released object.
                markerPath.Dispose();
                markerPath = null;
            }
            if (needlePath != null)
            {
                needlePath.Dispose();
                needlePath = null;
            }
            if (textPath != null)
            {
                textPath.Dispose();
                textPath = null;
            }
            if (sectionPath != null)
            {
                sectionPath.Dispose();
                sectionPath = null;
            }
        }

        private void DrawScale (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            // Make sure gauge style is available.
            if (model.Style.Scale == null)
            {
                return;
            }

            // Initialize local paint-related objects.
            Paint minorTickPaint = null;
            // These stay null unless their element is visible. The finally block at the end
            // disposes only the non-null ones.
            Paint labelPaint = null;
            Paint majorTickPaint = null;
            Typeface tickTypeface = null;

            // Calculate the gauge radius range.
            RectF arcBounds = GetInnerBounds(bounds);

            // Draw the range arc (dial).
            if (model.Style.Scale.Arc.cZb > 0)
            {
                // Arc.cZb serves as the arc's stroke width here. It is also added to each tick
                // length below, so ticks start outside the arc stroke.
                using (Paint rangePaint = new Paint(PaintFlags.AntiAlias))
                {
                    rangePaint.SetStyle(Paint.Style.Stroke);
                    rangePaint.Color = GaugeBaseView.ToAndroidColor(model.Style.Scale.Arc.LineColor);
                    rangePaint.StrokeWidth = model.Style.Scale.Arc.cZb;
                    float gaugeArcAngle = model.Style.Face.EndAngle - model.Style.Face.StartAngle;
                    // Android measures arc angles from three o'clock, while the face measures from
                    // twelve, hence the -90.
                    canvas.DrawArc(arcBounds, model.Style.Face.StartAngle - 90, gaugeArcAngle, false, rangePaint);
                }
            }

            bool labelsVisible = model.Style.Scale.TickLabels.IsVisible;
            // A tick kind is drawn only when both its stroke width (cZA) and its length (cZb) are
            // positive.
            bool minorTicksVisible = model.Style.Scale.MinorTicks.cZA > 0 && model.Style.Scale.MinorTicks.cZb > 0;
            bool majorTicksVisible = model.Style.Scale.MajorTicks.cZA > 0 && model.Style.Scale.MajorTicks.cZb > 0;

            // Nothing beyond the arc is visible, so the paints and typeface are never created.
            if (!labelsVisible && !minorTicksVisible && !majorTicksVisible)
            {
                return;
            }

            try
            {
                // Initialize the local paint-related objects.
                if (labelsVisible)
                {
                    labelPaint = new Paint(PaintFlags.AntiAlias);
                    labelPaint.Color = GaugeBaseView.ToAndroidColor(model.Style.Scale.TickLabels.TextColor);
                    labelPaint.TextAlign = Paint.Align.Center;
                    // Text sizes in the style are fractions of the view width. For example, 0.05
                    // on a 400 px wide view gives 20 px text.
                    labelPaint.TextSize = model.Style.Scale.TickLabels.TextSize * Width;
                    tickTypeface = CreateNormalTypeface();
                    labelPaint.SetTypeface(tickTypeface);
                }
                if (minorTicksVisible)
                {
                    minorTickPaint = new Paint(PaintFlags.AntiAlias);
                    minorTickPaint.SetStyle(Paint.Style.Stroke);
                    minorTickPaint.Color = GaugeBaseView.ToAndroidColor(model.Style.Scale.MinorTicks.LineColor);
                    minorTickPaint.StrokeWidth = model.Style.Scale.MinorTicks.cZA;
                }
                if (majorTicksVisible)
                {
                    majorTickPaint = new Paint(PaintFlags.AntiAlias);
                    majorTickPaint.SetStyle(Paint.Style.Stroke);
                    majorTickPaint.Color = GaugeBaseView.ToAndroidColor(model.Style.Scale.MajorTicks.LineColor);
                    majorTickPaint.StrokeWidth = model.Style.Scale.MajorTicks.cZA;
                }

                // For range 0..10 this gives 5 intervals, so the loop below visits 6 major
                // positions (i = 0..5).
                int subdivisionCount = ComputeTickCount();
                float angle = model.Style.Face.StartAngle;
                float gaugeArcAngle = model.Style.Face.EndAngle - model.Style.Face.StartAngle;
                float gaugeTickAngle = gaugeArcAngle / subdivisionCount;
                // With 4 subdivisions each minor step is a fifth of a major step, and the four
                // minor ticks sit at 1/5 through 4/5 of the interval.
                float minorTickAngle = gaugeTickAngle / (tickSubdivisions + 1);

                // Draw the tick marks and labels.
                for (int i = 0; i <= subdivisionCount; angle += gaugeTickAngle, i++)
                {
                    PointF outerp, innerp, textp;

                    // No minor ticks are drawn after the last major tick, since there is no next
                    // interval.
                    if (minorTicksVisible && i < subdivisionCount)
                    {
                        // Draw the minor tick marks.
                        for (int j = 0; j < tickSubdivisions; j++)
                        {
                            // Minor tick length is the minor length plus the arc width.
                            // ComputePoints starts the line on the arc ellipse and ends it that
                            // many pixels toward the center.
                            float minorTickInnerRadius = model.Style.Scale.MinorTicks.cZb + model.Style.Scale.Arc.cZb;
                            float minorTickAngle1 = angle + minorTickAngle * (j + 1);
                            ComputePoints(arcBounds, minorTickAngle1, minorTickInnerRadius, 0.0f, out innerp, out outerp, out textp);
                            canvas.DrawLine(innerp.X, innerp.Y, outerp.X, outerp.Y, minorTickPaint);
                        }
                    }

                    // Draw the major tick marks.
                    float majorTickInnerRadius = model.Style.Scale.MajorTicks.cZb + model.Style.Scale.Arc.cZb;
                    // ComputePoints subtracts this offset from the radius, so a positive
                    // InwardOffset makes the offset negative and moves the label point away from
                    // the center. Half the text height is then added back.
                    float offset = -0.75f * model.Style.Scale.TickLabels.InwardOffset * bounds.Width();
                    if (labelPaint != null)
                    {
                        offset += 0.5f * labelPaint.TextSize;
                    }
                    // One call yields both ends of the major tick and the label anchor, all at the
                    // same angle.
                    ComputePoints(arcBounds, angle, majorTickInnerRadius, offset, out innerp, out outerp, out textp);
                    if (majorTicksVisible)
                    {
                        canvas.DrawLine(innerp.X, innerp.Y, outerp.X, outerp.Y, majorTickPaint);
                    }

                    // Draw the tick mark labels.
                    if (labelsVisible)
                    {
                        double val = GetTickValue(i, subdivisionCount);
                        // On a full 360-degree dial the last tick falls on the first one, so its
                        // label is skipped to avoid printing two labels on top of each other.
                        if (val >= model.Minimum && val <= model.Maximum &&
                            (!(Math.Abs(gaugeArcAngle) == 360 && i == subdivisionCount)))
                        {
                            // The tick value is divided by the integer value of LabelFactor before
                            // it is rounded to the model's decimal places and formatted with the
                            // current culture.
                            string label = Math.Round(val / (int)model.LabelFactor, ((GaugeText)model).DecimalPlaces).ToString();
                            using (Android.Graphics.Path path = new Android.Graphics.Path())
                            {
                                // A horizontal path as wide as the text and centered on the
                                // anchor. With center alignment the label is centered on textp.
                                float len = 0.5f * labelPaint.MeasureText(label);
                                path.MoveTo(textp.X - len, textp.Y);
                                path.LineTo(textp.X + len, textp.Y);
                                // Save and Restore keep the optional rotation from carrying over
                                // to later ticks and drawing passes.
                                canvas.Save();
                                try
                                {
                                    if (model.Style.Scale.TickLabels.IsRotatedAlongScale) // Rotate tick mark labels.
                                    {
                                        canvas.Rotate(angle, textp.X, textp.Y);
                                    }
                                    canvas.DrawTextOnPath(label, path, 0.0f, 0.0f, labelPaint);
                                }
                                finally
                                {
                                    canvas.Restore();
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Paints and the typeface hold native resources. Releasing them here also covers
                // an exception thrown partway through the loop.
                if (labelPaint != null)
                {
                    labelPaint.Dispose();
                }
                if (tickTypeface != null)
                {
                    tickTypeface.Dispose();
                }
                if (minorTickPaint != null)
                {
                    minorTickPaint.Dispose();
                }
                if (majorTickPaint != null)
                {
                    majorTickPaint.Dispose();
                }
            }
        }
        private void DrawBands (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            // Sanity-check style object.
            if (model.Style.Bands == null || model.Style.Bands.ColorStops.Count == 0)
            {
                // No band list, or an empty one, means nothing to draw.
                return;
            }

            // Set up local gauge arc objects.
            using (Paint arcPaint = new Paint (PaintFlags.AntiAlias))
            {
                // Loop through the gauge arcs defined by style.
                foreach (ColorStop arc in model.Style.Bands.ColorStops)
                {
                    // Calculate the gauge arc bounds.
                    using (Android.Graphics.Path path = CreateArcPath(bounds, model.Style.Bands.BandOuterRadius, model.Style.Bands.BandInnerRadius, arc.Position, arc.Spread))
                    {
                        // Draw the gauge arc.
                        arcPaint.SetStyle(Paint.Style.Fill);
                        // Each stop fills the ring section between its Position and Spread values,
                        // which CreateArcPath turns into angles. The radii are fractions of the
                        // bounds width.
                        arcPaint.Color = GaugeBaseView.ToAndroidColor(arc.Tint);
                        canvas.DrawPath(path, arcPaint);
                        // One paint is reused for fill and then stroke. An outline is drawn only
                        // for a positive width.
                        if (model.Style.Bands.BandOutlineWidth > 0)
                        {
                            arcPaint.SetStyle(Paint.Style.Stroke);
                            arcPaint.Color = GaugeBaseView.ToAndroidColor(model.Style.Bands.BandOutlineColor);
                            arcPaint.StrokeWidth = model.Style.Bands.BandOutlineWidth;
                            canvas.DrawPath(path, arcPaint);
                        }
                    }
                }
            }
        }
        /// <returns>Outer point, inner point, text point.</returns>
        protected void ComputePoints(RectF rectF, float angle, float outerDelta, float innerDelta, out PointF innerP, out PointF outerP, out PointF textp)
        {
            // The ellipse inscribed in rectF is used, so on a non-square rect the x and y radii
            // differ.
            float cx = rectF.CenterX();
            float cy = rectF.CenterY();
            float radiusX = 0.5f * rectF.Width();
            float radiusY = 0.5f * rectF.Height();
            // The constant converts degrees to radians. Subtracting 90 puts angle 0 at twelve
            // o'clock to match the face.
            double radians = 0.017453292519943295 * (angle - 90);
            float sinA = (float)Math.Sin(radians);
            float cosA = (float)Math.Cos(radians);

            // innerP lies on the ellipse itself. Each later point is moved toward the center by
            // the given delta.
            innerP = new PointF(cx + radiusX * cosA, cy + radiusY * sinA);
            radiusX -= outerDelta;
            radiusY -= outerDelta;
            // outerP is outerDelta pixels closer to the center than innerP, so the tick runs
            // inward from the arc.
            outerP = new PointF(cx + radiusX * cosA, cy + radiusY * sinA);
            radiusX -= innerDelta;
            radiusY -= innerDelta;
            // The text point is pushed down by half the label height, computed from rectF's
            // height, so the text sits centered on the anchor.
            textp = new PointF(cx + radiusX * cosA, cy + radiusY * sinA + 0.5f * model.Style.Scale.TickLabels.TextSize * rectF.Height());
        }
        /// <summary>
        /// Same ellipse math as ComputePoints, with no radial offset. DrawMarker uses it to find
        /// the point on the scale arc.
        /// </summary>
        private PointF GetArcPoint (global::Android.Graphics.RectF bounds, float angle)
        {
            float cx = bounds.CenterX();
            float cy = bounds.CenterY();
            float radiusX = 0.5f * bounds.Width();
            float radiusY = 0.5f * bounds.Height();
            double radians = 0.017453292519943295 * (angle - 90);
            float sinA = (float)Math.Sin(radians);
            float cosA = (float)Math.Cos(radians);

            return new PointF(cx + radiusX * cosA, cy + radiusY * sinA);
        }
        private void DrawLabels (global::Android.Graphics.Canvas canvas)
        {
            // Draw info-text.
            if (!string.IsNullOrEmpty(((GaugeText)model).Title))
            {
                // Title position and size are fractions of the view. Subtracting the negative
                // ascent puts the top of the text at TitleY rather than its baseline.
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Face.TitleColor);
                    paint.TextAlign = Paint.Align.Center;
                    paint.TextSize = model.Style.Face.TitleTextSize * Width;
                    using (Typeface typeface = CreateNormalTypeface())
                    {
                        paint.SetTypeface(typeface);
                        float y = model.Style.Face.TitleY * Height;
                        float x = model.Style.Face.TitleX * Width;
                        canvas.DrawText(((GaugeText)model).Title, x, y - paint.Ascent(), paint);
                    }
                }
            }

            // Draw units-text and value-text.
            if (!string.IsNullOrEmpty(((GaugeText)model).Unit))
            {
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.TextAlign = Paint.Align.Center;
                    paint.Color = GaugeBaseView.ToAndroidColor(((LabelStyle)model.Style.Face).UnitColor);
                    paint.TextSize = ((LabelStyle)model.Style.Face).UnitTextSize * Width;
                    using (Typeface typeface = CreateNormalTypeface())
                    {
                        paint.SetTypeface(typeface);
                        // The ascent is kept so that both the unit line and the factor line below
                        // use the same top-aligned placement.
                        float ascent = paint.Ascent();
                        float y = ((LabelStyle)model.Style.Face).UnitY * Height;
                        float x = ((LabelStyle)model.Style.Face).UnitX * Width;
                        canvas.DrawText(((GaugeText)model).Unit, x, y - ascent, paint);
                        // A second line is shown only when labels are scaled, so readers know tick
                        // labels were divided by the factor.
                        if (model.LabelFactor != ValueFormat.Times1)
                        {
                            // The second baseline is the first line's height (descent minus
                            // ascent) below the first line's top. The call below subtracts the
                            // ascent again to place the text from its top.
                            float y2 = y + paint.Descent() - ascent;
                            canvas.DrawText(string.Format(CultureInfo.CurrentCulture, StringTable.DecodeText112(), (int)model.LabelFactor), x, y2 - ascent, paint);
                        }
                    }
                }
            }
        }
        private void DrawValueAndNeedle (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            double value;

            // Draw value.
            if (model.Style.Face.ValueVisible)
            {
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(((LabelStyle)model.Style.Face).ValueColor);
                    paint.TextAlign = Paint.Align.Center;
                    using (Typeface typeface = CreateNormalTypeface())
                    {
                        paint.SetTypeface(typeface);
                        paint.TextSize = model.Style.Face.ValueTextSize * Width;
                        // The smoothed value is shown, formatted with the model's number format.
                        // It is not clamped, unlike the bar and needle below.
                        string text = DisplayValue.ToString(model.NumberFormat);
                        GaugeBaseView.CreateOrResetPath(ref textPath);
                        // The cached textPath is reset and reused each frame. The path spans 5% to
                        // 95% of the width, and center alignment places the text in the middle of
                        // the view.
                        float ty = model.Style.Face.ValueY * Height;
                        textPath.MoveTo(0.05f * Width, ty);
                        textPath.LineTo(0.95f * Width, ty);
                        canvas.DrawTextOnPath(text, textPath, 0.0f, -paint.Ascent(), paint);
                    }
                }
            }

            // Draw indicator arc.
            value = DisplayValue;
            // The bar and needle use a clamped copy, so an overshooting smoothed value cannot
            // swing past the ends of the scale.
            if (DisplayValue < model.Minimum)
            {
                value = model.Minimum;
            }
            else if (DisplayValue > model.Maximum)
            {
                value = model.Maximum;
            }
            if (model.Style.Bands != null && model.Style.Bands.ShowsValueBar)
            {
                // The bar runs from the range minimum to the clamped value. Passing sectionPath
                // lets CreateArcPath reset and reuse it instead of allocating each frame.
                sectionPath = CreateArcPath(bounds, model.Style.Bands.BarOuterRadius, model.Style.Bands.BarInnerRadius, model.Minimum, value, sectionPath);
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.SetStyle(Paint.Style.Fill);
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Bands.BarColor);
                    canvas.DrawPath(sectionPath, paint);
                    if (model.Style.Bands.BarOutlineWidth > 0)
                    {
                        paint.SetStyle(Paint.Style.Stroke);
                        paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Bands.BarOutlineColor);
                        paint.StrokeWidth = model.Style.Bands.BarOutlineWidth;
                        canvas.DrawPath(sectionPath, paint);
                    }
                }
            }

            // Draw the needle.
            if (model.Style.Needle != null && ((NeedleShapeStyle)model.Style.Needle).IsVisible)
            {
                // Computed once and shared, so the counter-needle stays exactly opposite the
                // needle.
                double gaugeAngle = ValueToAngle(value);
                DrawNeedle(canvas, bounds, gaugeAngle, model.Style.Needle.NeedleColor);

                // Draw counter-needle.
                if (model.Style.Needle.HasCounterNeedle)
                {
                    // The counter-needle is drawn 180 degrees from the main needle.
                    double counterGaugeAngle = gaugeAngle - 180.0;
                    DrawNeedle(canvas, bounds, counterGaugeAngle, model.Style.Needle.CounterNeedleColor);
                }

                // Draw needle center circle.
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    float halfWidth = 0.5f * Width;
                    float halfHeight = 0.5f * Height;
                    // HubSize times Width is passed to DrawCircle as the radius. The hub is drawn
                    // at the view center, not the bounds center.
                    float diameter = model.Style.Needle.HubSize * Width;
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Needle.HubColor);
                    paint.SetStyle(Paint.Style.Fill);
                    canvas.DrawCircle(halfWidth, halfHeight, diameter, paint);
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Needle.HubOutlineColor);
                    paint.SetStyle(Paint.Style.Stroke);
                    paint.StrokeWidth = model.Style.Needle.HubOutlineWidth;
                    canvas.DrawCircle(halfWidth, halfHeight, diameter, paint);
                }
            }
        }
        private void DrawNeedle (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds, double angle, Color color)
        {
            canvas.Save();
            try
            {
                // The needle is built pointing straight up and then rotated about the view center.
                // Positive angles turn it clockwise.
                canvas.Rotate((float)angle, 0.5f * Width, 0.5f * Height);

                // Set up the needle path.
                GaugeBaseView.CreateOrResetPath(ref needlePath);
                float centerX = 0.5f * Width;
                float centerY = 0.5f * Height;
                // The y of the needle's wide end is 0.5 * ScaleGap * Height above the center. For
                // example, Height 400 and ScaleGap 0.1 give 200 - 20 = 180.
                float radiusSize = centerY - 0.5f * ((NeedleShapeStyle)model.Style.Needle).ScaleGap * Height;
                // The tail length is scaled by the bounds height rather than the view height.
                float tailLength = ((NeedleShapeStyle)model.Style.Needle).TailLength * bounds.Height();
                float needleThickness = ((NeedleShapeStyle)model.Style.Needle).Thickness * Width;
                // The closed outline is a triangle. Its wide edge of Thickness * Width is at
                // radiusSize, and its point is 0.5 * tailLength above the center. For example, a
                // tail length of 320 puts the point at 200 - 160 = 40.
                needlePath.MoveTo(centerX, radiusSize);
                needlePath.LineTo(centerX + 0.5f * needleThickness, radiusSize);
                needlePath.LineTo(centerX, centerY - 0.5f * tailLength);
                needlePath.LineTo(centerX - 0.5f * needleThickness, radiusSize);
                needlePath.LineTo(centerX, radiusSize);
               
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(color);
                    paint.SetStyle(Paint.Style.Fill);
                    canvas.DrawPath(needlePath, paint);
                    // The outline is stroked over the fill using the same path.
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Needle.NeedleOutlineColor);
                    paint.SetStyle(Paint.Style.Stroke);
                    paint.StrokeWidth = model.Style.Needle.NeedleOutlineWidth;
                    canvas.DrawPath(needlePath, paint);
                }
            }
            finally
            {
                canvas.Restore();
            }
        }
        private void DrawMarkers (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            if (model.Style.Face.ShowsMinMaxMarkers)
            {
                using (RectF enclosingRect = GetInnerBounds(bounds))
                {
                    // Both markers use the same inset rect as the scale arc, so they sit on that
                    // arc at the animated extremes.
                    DrawMarker(canvas, enclosingRect, AnimatedMin, model.Style.Face.MinMarkerColor);
                    DrawMarker(canvas, enclosingRect, AnimatedMax, model.Style.Face.MaxMarkerColor);
                }
            }
        }
        private void DrawMarker (global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds, double value, Color color)
        {
            // Unlike the needle, the value is not clamped here. DisplayMin and DisplayMax are kept
            // within range by the Value setter.
            float angle = (float)ValueToAngle(value);

            canvas.Save();
            try
            {
                // Ellipse width and height
                float width = 0.04f * Width;
                // The marker size scales with the view, while the stroke thickness is a fixed
                // pixel value.
                float height = 0.09f * Height;
                float thickness = 4.5f;

                // Ellipse rotation point
                PointF rotation = GetArcPoint(bounds, angle);

                // Rotate around that point
                canvas.Rotate(angle, rotation.X, rotation.Y);

                // Draw the polyline
                GaugeBaseView.CreateOrResetPath(ref markerPath);
                // In the rotated frame, +y points toward the center. The two arms reach inward
                // from the arc, forming a V whose tip is half a stroke inside the arc point.
                markerPath.MoveTo(rotation.X + 0.5f * width, rotation.Y + 0.5f * height);
                markerPath.LineTo(rotation.X, rotation.Y + 0.5f * thickness);
                markerPath.LineTo(rotation.X - 0.5f * width, rotation.Y + 0.5f * height);

                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(color);
                    paint.SetStyle(Paint.Style.Stroke);
                    paint.StrokeWidth = thickness;
                    paint.StrokeJoin = Paint.Join.Round;
                    canvas.DrawPath(markerPath, paint);
                }
            }
            finally
            {
                canvas.Restore();
            }
        }

        /// <summary>
        /// Produces a path for the ring section between two gauge values.
        /// </summary>
        /// <param name="angle">Gauge value where the section starts.</param>
        /// <param name="counterAngle">Gauge value where the section ends.</param>
        private Android.Graphics.Path CreateArcPath(RectF rectF, float outerEdgeRelativeToRectF, float innerEdgeThicknessRelativeToOuterEdge, double angle, double counterAngle, Android.Graphics.Path pathArg = null)
        {
            // Only the width is used, both for the radii and for both inset amounts, so rectF is
            // expected to be square.
            float side = rectF.Width();
            Android.Graphics.Path path = pathArg;
            if (path == null)
            {
                path = new Android.Graphics.Path();
            }
            else
            {
                // A supplied path is cleared and reused, and the same object is returned. The
                // caller owns and disposes it.
                path.Reset();
            }
            // The radii are fractions of the full side. For example, a 400 px side with factors
            // 0.9 and 0.7 gives an outer radius of 180 and an inner radius of 140.
            float innerRadius = 0.5f * innerEdgeThicknessRelativeToOuterEdge * side;
            float outerRadius = 0.5f * outerEdgeRelativeToRectF * side;
            Android.Graphics.RectF innerCircle = new RectF(rectF);
            // Insetting by half the side minus the radius leaves a square whose half-width equals
            // that radius, centered on rectF.
            innerCircle.Inset(0.5f * side - innerRadius, 0.5f * side - innerRadius);
            Android.Graphics.RectF outerCircle = new RectF(rectF);
            outerCircle.Inset(0.5f * side - outerRadius, 0.5f * side - outerRadius);

            // The parameter values go through ValueToAngle, so callers pass gauge values, not
            // degrees.
            double martianMeasuementStartAngle = ValueToAngle(angle);
            double rad = martianMeasuementStartAngle * Math.PI / 180.0;
            double cosStart = Math.Cos(rad);
            double sinStart = Math.Sin(rad);
            double martianMeasurementEndAngle = ValueToAngle(counterAngle);
            double rad2 = martianMeasurementEndAngle * Math.PI / 180.0;
            double cosEnd = Math.Cos(rad2);
            double sinEnd = Math.Sin(rad2);
            // Points use sin for x and minus cos for y, which is the twelve o'clock, clockwise
            // convention. They are computed around the view center, so they meet the arcs only
            // when rectF is centered in the view.
            float innerStartX = 0.5f * Width + (float)(innerRadius * sinStart);
            float innerStartY = 0.5f * Height - (float)(innerRadius * cosStart);
            // Despite the name, this point is on the outer circle at the end angle, where the
            // outer arc begins.
            float outerStartX = 0.5f * Width + (float)(outerRadius * sinEnd);
            float outerStartY = 0.5f * Height - (float)(outerRadius * cosEnd);

            path.MoveTo(innerStartX, innerStartY);
            // The inner arc is traced from start to end. The -90 converts to Android's three
            // o'clock origin.
            path.AddArc(innerCircle, (float)martianMeasuementStartAngle - 90, (float)(martianMeasurementEndAngle - martianMeasuementStartAngle));
            path.LineTo(outerStartX, outerStartY);
            // The outer arc is traced back from end to start with a negated sweep. Closing to the
            // inner start point completes the ring section.
            path.ArcTo(outerCircle, (float)martianMeasurementEndAngle - 90, (float)(martianMeasuementStartAngle - martianMeasurementEndAngle));
            path.LineTo(innerStartX, innerStartY);

            return path;
        }
        protected override void DrawContent(global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds, global::Android.Graphics.RectF contentBounds)
        {
            // The static parts are drawn here in order: bands first, then the scale over them,
            // then title and unit text on top.
            DrawBands(canvas, contentBounds);
            DrawScale(canvas, contentBounds);
            DrawLabels(canvas);
        }
        protected RectF GetInnerBounds(RectF rectF)
        {
            // Arc.cZA is the fraction of the bounds kept for the scale arc. Without a scale style
            // the bounds are used unchanged.
            float relativeTickInset = model.Style.Scale == null ? 1f : model.Style.Scale.Arc.cZA;
            // For example, a fraction of 0.8 on a 500 px wide rect insets 50 px per side, leaving
            // 400 px.
            float left = 0.5f * (1.0f - relativeTickInset) * rectF.Width();
            float top = 0.5f * (1.0f - relativeTickInset) * rectF.Height();
            RectF r = new RectF(rectF);
            r.Inset(left, top);
            return r;
        }
        protected override void DrawOverlay(global::Android.Graphics.Canvas canvas, global::Android.Graphics.RectF bounds)
        {
            // The moving parts are drawn after the value text, and the markers last so they stay
            // above the needle and bar.
            DrawValueAndNeedle(canvas, bounds);
            DrawMarkers(canvas, bounds);
        }
        protected override Color? GetBackgroundColor()
        {
            // The active band's highlight becomes the background color, and no band means no
            // override.
            return GetActiveHighlight();
        }
        private void OnModelChanged (object sender, System.EventArgs e)
        {
            try
            {
                // A model change re-centers the needle at mid-range and redraws the view.
                CenterNeedle();
                base.Invalidate(true);
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than thrown back into whoever raised the Changed
                // event.
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }
    }
}

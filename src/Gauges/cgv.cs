/*
 * Draws a radial gauge face with an optional eight-pointed star and eight text labels spaced 45
 * degrees apart. DrawContent draws the star as four filled diamonds, each rotated about the view
 * centre, and then draws the labels on top of it. Sizes come from style fractions multiplied by
 * the view or interior dimensions, so the face scales with the view. Animate compares the gauge
 * value with the last one it saw, and copies two pairs of fields on every call. The star path is
 * kept in a field, reused across draws and disposed in ReleaseNativeObjects.
 */
using Android.Graphics;

using WelmeBex.Mobile.Applications;

namespace Gauges
{
    [global::UiComponents.ComponentName("cgv")]
    internal partial class cgv : RadialGauge
    {
        internal override bool Animate()
        {
            // The result is true unless NearlyEquals, with tolerance 0.001, treats the current
            // value and the previously recorded one as equal.
            bool result = !NumericUtilities.DoubleExtensions.NearlyEquals(((GaugeBaseView)this).Value, lastHeading, 0.001);
            // The value is recorded only after the comparison, so the next call compares against
            // it; recording it first would make the result always false.
            lastHeading = ((GaugeBaseView)this).Value;
            // These copies run on every call, whether or not the value changed.
            BZB = BZA;
            BZc = BZb;
            return result;
        }

        protected override int ComputeTickCount()
        {
            // A constant count, whatever the configuration holds.
            return 8;
        }

        /// <summary>
        /// A null configuration is replaced with a new default CompassGaugeModel, so the base class
        /// never receives null.
        /// </summary>
        public cgv(global::Dialogs.ContextHolder context, CompassGaugeModel configuration, PanelLayoutLocation panelLayoutLocation) : base(context, configuration != null ? configuration : new CompassGaugeModel(), panelLayoutLocation)
        {
        }

        protected override void DrawContent(Canvas canvas, RectF rawInterior, RectF interior)
        {
            // The cast relies on Gauge holding a CompassGaugeModel; any other model type throws
            // InvalidCastException here.
            CompassStyle style = ((CompassGaugeModel)(object)Gauge).Compass;
            if (style.Star.IsVisible)
            {
                float lineWidth1 = style.Star.CardinalPointWidth;
                float lineWidth2 = style.Star.DiagonalPointWidth;
                float diameter = style.Star.Diameter;
                System.Drawing.Color lineColor = style.Star.PointColor;
                // Each diamond passes through the centre and reaches out on both sides, so four
                // calls give eight points: 0 and 90 degrees use the cardinal width, and 45 and 135
                // degrees use the diagonal width.
                DrawStarPoint(canvas, interior, 0f, lineWidth1, diameter, lineColor);
                DrawStarPoint(canvas, interior, 90f, lineWidth1, diameter, lineColor);
                DrawStarPoint(canvas, interior, 45f, lineWidth2, diameter, lineColor);
                DrawStarPoint(canvas, interior, 135f, lineWidth2, diameter, lineColor);
            }

            // The labels are drawn after the star so they appear on top of it.
            DrawDirectionLabels(canvas, interior);
        }

        /// <summary>
        /// Draws one diamond centred on the view centre, not the interior centre. The tip-to-tip
        /// length is diameter times Width: with diameter 0.8 and Width 400, each tip is 160 px from
        /// the centre. The thickness is lineWidth times the interior height.
        /// </summary>
        private void DrawStarPoint(Canvas canvas, RectF interior, float angle, float lineWidth, float diameter, System.Drawing.Color color)
        {
            // The rotation applies only until Restore in finally, so later drawing is unaffected
            // even if drawing throws.
            canvas.Save();
            try
            {
                float centerX = 0.5f * Width;
                float centerY = 0.5f * Height;
                canvas.Rotate(angle, centerX, centerY);
                GaugeBaseView.CreateOrResetPath(ref starPointPath);
                float actualLineWidth = lineWidth * interior.Height();
                float actualDiameter = diameter * Width;
                // The path is built unrotated (top, right tip, bottom, left tip, back to top)
                // because the canvas rotation turns it into place.
                starPointPath.MoveTo(centerX, -0.5f * actualLineWidth + centerY);
                starPointPath.LineTo(0.5f * actualDiameter + centerX, centerY);
                starPointPath.LineTo(centerX, 0.5f * actualLineWidth + centerY);
                starPointPath.LineTo(-0.5f * actualDiameter + centerX, centerY);
                starPointPath.LineTo(centerX, -0.5f * actualLineWidth + centerY);
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(color);
                    paint.SetStyle(Paint.Style.Fill);
                    canvas.DrawPath(starPointPath, paint);
                }
            }
            finally
            {
                canvas.Restore();
            }
        }

        /// <summary>
        /// Draws eight strings at 0, 45, …, 315 degrees. When ParityHelper.IsEven(i) is true the
        /// label uses the bold paint at 1.25 times the text size, otherwise the normal paint at the
        /// base size. With TextSize 0.05 and Width 400, that gives 25 px and 20 px.
        /// </summary>
        private void DrawDirectionLabels(Canvas canvas, RectF interior)
        {
            RectF textArea = GetInnerBounds(interior);
            using (Paint textPaint = new Paint(PaintFlags.AntiAlias))
            using (Paint minorTextPaint = new Paint(PaintFlags.AntiAlias))
            {
                textPaint.Color = GaugeBaseView.ToAndroidColor(Gauge.Style.Scale.TickLabels.TextColor);
                textPaint.TextAlign = Paint.Align.Center;
                textPaint.TextSize = 1.25f * Gauge.Style.Scale.TickLabels.TextSize * Width;
                textPaint.SetTypeface(CreateBoldTypeface());

                minorTextPaint.Color = GaugeBaseView.ToAndroidColor(Gauge.Style.Scale.TickLabels.TextColor);
                minorTextPaint.TextAlign = Paint.Align.Center;
                minorTextPaint.TextSize = Gauge.Style.Scale.TickLabels.TextSize * Width;
                minorTextPaint.SetTypeface(CreateNormalTypeface());

                string[] labels = new string[] { global::App.StringTable.DecodeText133(), global::App.StringTable.DecodeText134(), global::App.StringTable.DecodeText135(), global::App.StringTable.DecodeText136(), global::App.StringTable.DecodeText137(), global::App.StringTable.DecodeText138(), global::App.StringTable.DecodeText139(), global::App.StringTable.DecodeText140() };
                int angle = 0;
                for (int i = 0; i < labels.Length; ++i)
                {
                    Paint paint;
                    if (__n4d7b3ef7300acf70c892d832.ParityHelper.IsEven(i))
                    paint = textPaint;
                    else paint = minorTextPaint;
                    float innerRadius = Gauge.Style.Scale.MajorTicks.cZb + Gauge.Style.Scale.Arc.cZb;
                    // The offset is pulled inward by 0.75 times InwardOffset of the interior width
                    // and pushed back out by half the text size. With InwardOffset 0.1, interior
                    // width 300 and a 25 px bold label, that is -22.5 + 12.5 = -10.
                    float offset = -0.75f * Gauge.Style.Scale.TickLabels.InwardOffset * interior.Width();
                    offset += 0.5f * paint.TextSize;
                    PointF center;
                    PointF middle;
                    PointF bottom;
                    // Of the three points ComputePoints returns, only bottom is used below.
                    ComputePoints(textArea, angle, innerRadius, offset, out center, out middle, out bottom);

                    string tickText = labels[i];
                    using (Path path = new Path())
                    {
                        // The path is centred on bottom.X and is exactly as long as the text, so
                        // the centred text fills it. The path is always horizontal, so each label
                        // stays upright whatever its angle.
                        float hdltw = 0.5f * paint.MeasureText(tickText);
                        path.MoveTo(bottom.X - hdltw, bottom.Y);
                        path.LineTo(bottom.X + hdltw, bottom.Y);
                        canvas.DrawTextOnPath(tickText, path, 0f, 0f, paint);
                    }

                    // Eight steps of 45 degrees cover the full circle.
                    angle += 45;
                }
            }
        }

        // releases unmanaged resources
        internal override void ReleaseNativeObjects()
        {
            // Setting the field to null after Dispose makes a repeated call skip it.
            base.ReleaseNativeObjects();
            if ((starPointPath != null))
            {
                starPointPath.Dispose();
                starPointPath = null;
            }
        }
    }
}

using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using App.Location;

namespace Gauges
{
    /// <summary>
    /// The base of the dashboard's gauges: the value fed to them, the step of their animation,
    /// and what they share to draw (colours, type faces, paths, the smoothing the setting asks for).
    /// </summary>
    internal abstract class GaugeBaseView : View
    {
        protected GaugeAnimation.ValueSmoother smoother;

        protected PanelLayoutLocation layoutLocation;

        protected GaugeBaseView(Context context) : base(context)
        {
        }

        internal static Android.Graphics.Color ToAndroidColor(System.Drawing.Color color)
        {
            return new Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }

        protected Typeface CreateNormalTypeface()
        {
            return Typeface.Create(Typeface.Default, TypefaceStyle.Normal);
        }

        protected Typeface CreateBoldTypeface()
        {
            return Typeface.Create(Typeface.Default, TypefaceStyle.Bold);
        }

        /// <summary>Makes the path or empties the one there is.</summary>
        internal static void CreateOrResetPath(ref Path path)
        {
            if (path == null)
            {
                path = new Path();
            }
            else
            {
                path.Reset();
            }
        }

        /// <summary>The share of the way to a new value each animation step goes.</summary>
        internal static double GetSmoothingShare(GaugeSmoothing smoothing)
        {
            switch (smoothing)
            {
                case GaugeSmoothing.None:
                    return 1d;
                case GaugeSmoothing.Low:
                    return 0.5;
                case GaugeSmoothing.Medium:
                    return 0.25;
                default:
                    return 0.1;
            }
        }

        /// <summary>One step of the shown value towards the value; false when nothing moved.</summary>
        internal abstract bool AdvanceAnimation();

        public virtual void FinalizeLayoutSize(ref float suggestedWidth, ref float suggestedHeight)
        {
        }

        /// <summary>Lets go of the model and what the gauge holds for drawing.</summary>
        internal virtual void Detach()
        {
        }

        internal abstract double Value { get; set; }

        internal abstract double TargetValue { set; }

        /// <summary>Square, as wide as it may be.</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int size = MeasureSpec.GetSize(widthMeasureSpec);
            SetMeasuredDimension(size, size);
        }
    }

    /// <summary>The base of the dial gauges: their face, filled with the colour of the rule the value meets.</summary>
    internal abstract class GaugeViewBase : GaugeBaseView
    {
        protected GaugeViewBase(Context context) : base(context)
        {
        }

        internal abstract GradientStyle Scale { get; }

        internal abstract double Target { set; }

        internal abstract bool Animate();

        internal override bool AdvanceAnimation() => Animate();

        internal override double TargetValue
        {
            set { Target = value; }
        }

        internal virtual void ReleaseNativeObjects()
        {
        }

        internal override void Detach() => ReleaseNativeObjects();

        protected abstract void DrawContent(Canvas canvas, RectF bounds, RectF contentBounds);

        protected abstract void DrawOverlay(Canvas canvas, RectF bounds);

        protected virtual System.Drawing.Color? GetBackgroundColor() => null;

        /// <summary>Draws the gauge again; the face is drawn anew each time, so there is no cache to drop.</summary>
        protected void Invalidate(bool invalidateCache) => Invalidate();

        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                using (RectF bounds = new RectF(0f, 0f, Width, Height))
                using (RectF contentBounds = new RectF(bounds))
                {
                    GradientStyle face = Scale;
                    contentBounds.Inset(0.02f * Width, 0.02f * Height);
                    using (Paint paint = new Paint(PaintFlags.AntiAlias))
                    {
                        System.Drawing.Color? highlight = GetBackgroundColor();
                        if (highlight.HasValue)
                            paint.Color = ToAndroidColor(highlight.Value);
                        else
                            paint.SetShader(new RadialGradient(bounds.CenterX(), bounds.CenterY(), Math.Max(1f, face.GradientRadius * Width), ToAndroidColor(face.CenterColor), ToAndroidColor(face.EdgeColor), Shader.TileMode.Clamp));
                        canvas.DrawCircle(bounds.CenterX(), bounds.CenterY(), 0.5f * Math.Min(Width, Height), paint);
                    }
                    DrawContent(canvas, bounds, contentBounds);
                    DrawOverlay(canvas, bounds);
                }
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
            }
        }
    }

    /// <summary>The base of the digital gauges: a panel filled with the colour of the rule the value meets.</summary>
    internal abstract class DigitalGaugeViewBase : GaugeBaseView
    {
        protected DigitalGaugeViewBase(Context context) : base(context)
        {
        }

        internal abstract DigitalGaugeStyle Style { get; }

        internal virtual bool ApplySmoothing() => false;

        internal override bool AdvanceAnimation() => ApplySmoothing();

        internal virtual double GetValueAtLevel(GaugeSmoothing smoothing) => GetSmoothingShare(smoothing);

        internal virtual void ReleaseResources()
        {
        }

        internal override void Detach() => ReleaseResources();

        /// <summary>No value any more: the gauge shows none.</summary>
        internal virtual void ClearValue()
        {
            Value = double.NaN;
            Invalidate();
        }

        internal virtual void ResetSeries()
        {
            Invalidate();
        }

        protected abstract void Render(Canvas canvas);

        protected virtual System.Drawing.Color? GetBackgroundColor() => null;

        /// <summary>The panel's inside.</summary>
        protected RectF GetPanelInterior()
        {
            RectF interior = new RectF(0f, 0f, Width, Height);
            interior.Inset(0.02f * Width, 0.02f * Height);
            return interior;
        }

        /// <summary>Where the texts stand inside the panel.</summary>
        protected RectF GetTextArea(RectF interior)
        {
            RectF textArea = new RectF(interior);
            textArea.Inset(0.03f * interior.Width(), 0.03f * interior.Height());
            return textArea;
        }

        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                using (RectF interior = GetPanelInterior())
                using (Paint paint = new Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = ToAndroidColor(GetBackgroundColor() ?? System.Drawing.Color.Black);
                    canvas.DrawRoundRect(interior, 0.04f * Width, 0.04f * Width, paint);
                }
                Render(canvas);
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
            }
        }
    }
}

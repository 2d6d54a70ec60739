/*
 * Shows one number as a digital readout with a title and unit text, and takes its background
 * colour from the first threshold rule that matches. Incoming values are stored in currentValue,
 * and TargetValue passes targets to valueSmoother. ApplySmoothing steps displayValue toward
 * currentValue and re-evaluates the rules at each step, so the text and background follow the
 * smoothed number. Render wraps DrawGauge, which draws the value and then the texts; subclasses
 * can override DrawGauge, SubtitleText and OnValueChanged. The model's Changed event is subscribed
 * in the constructor and removed in ReleaseResources, and exceptions from its handler are logged
 * instead of propagated.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

using WelmeBex.Mobile.Applications;

namespace Gauges
{
    [global::UiComponents.ComponentName("dgv")]
    internal partial class dgv : DigitalGaugeViewBase
    {
        internal DigitalGaugeModel Model
        {
            get
            {
                return model;
            }
        }

        /// <summary>
        /// The setter only stores the value. It neither redraws nor re-evaluates rules; the display
        /// follows only through ApplySmoothing or ResetValue.
        /// </summary>
        internal override double Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
            }
        }

        private string FormattedValue
        {
            get
            {
                // Formats displayValue, not currentValue, so the text shows the smoothed number.
                return displayValue.ToString(model.NumberFormat);
            }
        }

        internal override double TargetValue
        {
            set
            {
                valueSmoother.SetTarget(value);
            }
        }

        /// <summary>
        /// Jumps the display straight to currentValue without smoothing and updates the active rule
        /// to match.
        /// </summary>
        internal void ResetValue()
        {
            displayValue = currentValue;
            ApplyRule(displayValue);
        }

        /// <summary>
        /// Returns false once the smoothed value equals currentValue, and true while it is still
        /// moving. Within 0.01 it snaps: with current 10.0 and a step to 9.995, the display becomes
        /// 10.0, yet this call still returns true.
        /// </summary>
        internal override bool ApplySmoothing()
        {
            bool result = true;
            displayValue = valueSmoother.StepTowards(currentValue);
            if ((displayValue == currentValue))
            {
                result = false;
            }
            else if ((Math.Abs((currentValue - displayValue)) < 0.01))
            {
                displayValue = currentValue;
            }

            ApplyRule(displayValue);
            return result;
        }

        /// <summary>
        /// Every level other than None is treated as Low.
        /// </summary>
        internal override double GetValueAtLevel(global::App.Location.GaugeSmoothing smoothingPasses)
        {
            switch (smoothingPasses)
            {
                case global::App.Location.GaugeSmoothing.None:
                    return base.GetValueAtLevel(global::App.Location.GaugeSmoothing.None);
                default:
                    return base.GetValueAtLevel(global::App.Location.GaugeSmoothing.Low);
            }
        }

        internal void RefreshDisplay()
        {
            ApplyRule(displayValue);
            Invalidate();
        }

        /// <summary>
        /// The first rule in list order whose Matches returns true becomes active. ruleChanged is
        /// only ever set here, never cleared. A null RuleSet leaves both the active rule and the
        /// flag untouched. An empty list or no match clears the active rule, raising the flag only
        /// if a rule had been active.
        /// </summary>
        private void ApplyRule(double value)
        {
            RuleSet bands = model.Style.Rules;
            if (bands == null) return;

            if (bands.Rules.Count == 0)
            {
                if ((activeRule != null))
                {
                    ruleChanged = true;
                    activeRule = null;
                }
                return;
            }

            foreach (ThresholdRule band in bands.Rules)
            {
                if (band.Matches(value))
                {
                    // This is a reference comparison, so matching the same band again does not
                    // raise the flag.
                    if (!((activeRule == band)))
                    {
                        activeRule = band;
                        ruleChanged = true;
                    }
                    return;
                }
            }

            // Using |= keeps an earlier true that has not been consumed yet.
            ruleChanged |= (activeRule != null);
            activeRule = null;
        }

        /// <summary>
        /// Returns null when no rule is active, so GetBackgroundColor then yields no colour.
        /// </summary>
        private System.Drawing.Color? GetRuleColor()
        {
            if ((activeRule != null))
            {
                return activeRule.Highlight;
            }

            return default(System.Drawing.Color?);
        }

        /// <summary>
        /// The base class receives only the Android context. A null model or layout location is
        /// replaced with a default. The smoother level comes from the dashboard preference passed
        /// through GetValueAtLevel, so a level other than None becomes Low.
        /// </summary>
        internal dgv(global::Dialogs.ContextHolder context, DigitalGaugeModel instrument, PanelLayoutLocation panelLayoutLocation) : base(context.Context)
        {
            if ((instrument == null))
            {
                instrument = new DigitalGaugeModel();
            }

            model = instrument;
            if ((panelLayoutLocation == null))
            {
                panelLayoutLocation = new PanelLayoutLocation();
            }

            layoutLocation = panelLayoutLocation;
            // This subscription is removed in ReleaseResources; while it stays attached, the model
            // holds a reference to this view.
            model.Changed += OnModelChanged;
            valueSmoother = new GaugeAnimation.ValueSmoother(GetValueAtLevel(global::Dialogs.AppBootstrap.Preferences2.ConnectionSection.DashboardGaugeSmoothing));
        }

        internal override DigitalGaugeStyle Style
        {
            get
            {
                return model.Style;
            }
        }

        /// <summary>
        /// Shifts the left end of the title and subtitle baselines to the right; ggv sets it to the
        /// y-axis position so the texts centre over the plot.
        /// </summary>
        protected float LabelOffset
        {
            get
            {
                return labelOffset;
            }
            set
            {
                labelOffset = value;
            }
        }

        /// <summary>
        /// Unsubscribes first, then frees its own path, then lets the base class release the rest.
        /// </summary>
        internal override void ReleaseResources()
        {
            model.Changed -= OnModelChanged;
            if ((valueTextPath != null))
            {
                valueTextPath.Dispose();
                valueTextPath = null;
            }

            base.ReleaseResources();
        }

        /// <summary>
        /// Loaded from the asset once and cached for every later draw.
        /// </summary>
        private Android.Graphics.Typeface GetValueTypeface()
        {
            if ((valueTypeface == null))
            {
                valueTypeface = Android.Graphics.Typeface.CreateFromAsset(Context.Assets, global::App.StringTable.DecodeText132());
            }

            return valueTypeface;
        }

        protected override void Render(Android.Graphics.Canvas canvas)
        {
            // Both rectangles are disposed after drawing, and Save/Restore keeps any canvas
            // changes made in DrawGauge from reaching later drawing.
            using (Android.Graphics.RectF interior = GetPanelInterior())
            using (Android.Graphics.RectF textArea = GetTextArea(interior))
            {
                canvas.Save();
                try
                {
                    DrawGauge(canvas, interior, textArea);
                }
                finally
                {
                    canvas.Restore();
                }
            }
        }

        protected virtual void DrawGauge(Android.Graphics.Canvas canvas, Android.Graphics.RectF interior, Android.Graphics.RectF textArea)
        {
            DrawValueText(canvas);
            DrawTexts(canvas, textArea);
        }

        protected void DrawTexts(Android.Graphics.Canvas canvas, Android.Graphics.RectF textArea)
        {
            // One typeface is shared by the title and subtitle and disposed after both are drawn.
            using (Android.Graphics.Typeface typeface = CreateNormalTypeface())
            {
                DrawTitle(canvas, typeface, textArea);
                DrawSubtitle(canvas, typeface, textArea);
            }
        }

        private void DrawValueText(Android.Graphics.Canvas canvas)
        {
            using (Android.Graphics.Paint paint = new Android.Graphics.Paint(PaintFlags.AntiAlias))
            {
                paint.TextAlign = Android.Graphics.Paint.Align.Center;
                paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Texts.ValueColor);
                Android.Graphics.Typeface typeface = GetValueTypeface();
                paint.SetTypeface(typeface);
                paint.TextSize = model.Style.Texts.ValueTextSize * Width;
                GaugeBaseView.CreateOrResetPath(ref valueTextPath);
                // The baseline runs from 5% to 95% of the width, and centred alignment places the
                // text in its middle. Ascent is negative, so the vOffset moves the text down: with
                // ValueY 0.5, Height 200 and Ascent -40, y is 100 and the text sits at 130.
                float y = model.Style.Texts.ValueY * Height;
                valueTextPath.MoveTo(0.05f * Width, y);
                valueTextPath.LineTo(0.95f * Width, y);
                canvas.DrawTextOnPath(FormattedValue, valueTextPath, 0f, -0.75f * paint.Ascent(), paint);
            }
        }

        /// <summary>
        /// Inset below modifies the rectangle passed in, so DrawSubtitle, called next with the same
        /// rectangle, receives it already narrowed.
        /// </summary>
        private void DrawTitle(Android.Graphics.Canvas canvas, Android.Graphics.Typeface typeface, Android.Graphics.RectF interior)
        {
            string text = model.Title;
            if ((!string.IsNullOrEmpty(text)))
            {
                using (Android.Graphics.Paint paint = new Android.Graphics.Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Texts.TitleColor);
                    paint.SetTypeface(typeface);
                    paint.TextAlign = Android.Graphics.Paint.Align.Center;
                    paint.TextSize = model.Style.Texts.TitleTextSize * Width;
                    using (Android.Graphics.RectF bounds = new Android.Graphics.RectF())
                    using (Android.Graphics.Path path = new Android.Graphics.Path())
                    {
                        float y = model.Style.Texts.TitleY * Height;
                        // With an interior width of 400, this trims 10 px from each side.
                        float smallValueWidth = 0.025f * interior.Width();
                        interior.Inset(smallValueWidth, 0f);
                        path.MoveTo(interior.Left + LabelOffset, y);
                        path.LineTo(interior.Right, y);
                        float ascent = paint.Ascent();
                        path.ComputeBounds(bounds, true);
                        // The title is split in two only when it is wider than the path and
                        // contains the separator string somewhere other than at its end. The split
                        // happens at the last occurrence, and one character after the index is
                        // skipped.
                        if ((paint.MeasureText(text) > bounds.Width() && (text.Contains(global::App.StringTable.DecodeText113())) && !(text.EndsWith(global::App.StringTable.DecodeText113()))))
                        {
                            int index = text.LastIndexOf(global::App.StringTable.DecodeText113());
                            string upperText = text.Substring(0, index);
                            string lowerText = text.Substring(index + 1, text.Length - (index + 1));
                            // The two lines sit one ascent apart, one on each side of the
                            // single-line position at -0.75 ascent.
                            canvas.DrawTextOnPath(upperText, path, 0f, -0.5f * ascent, paint);
                            canvas.DrawTextOnPath(lowerText, path, 0f, -1.5f * ascent, paint);
                        }
                        else
                        {
                            // The text is not clipped; a title that is too long without a usable
                            // separator is drawn on one line anyway.
                            canvas.DrawTextOnPath(text, path, 0f, -0.75f * ascent, paint);
                        }
                    }
                }
            }
        }

        private void DrawSubtitle(Android.Graphics.Canvas canvas, Android.Graphics.Typeface typeface, Android.Graphics.RectF interior)
        {
            string text = SubtitleText;
            // The subtitle is drawn at UnitY with no vertical offset and no wrapping.
            if ((!string.IsNullOrEmpty(text)))
            {
                using (Android.Graphics.Paint paint = new Android.Graphics.Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.ToAndroidColor(model.Style.Texts.UnitColor);
                    paint.SetTypeface(typeface);
                    paint.TextAlign = Android.Graphics.Paint.Align.Center;
                    paint.TextSize = model.Style.Texts.UnitTextSize * Width;
                    using (Android.Graphics.Path path = new Android.Graphics.Path())
                    {
                        float y = model.Style.Texts.UnitY * Height;
                        path.MoveTo(interior.Left + LabelOffset, y);
                        path.LineTo(interior.Right, y);
                        canvas.DrawTextOnPath(text, path, 0f, 0f, paint);
                    }
                }
            }
        }

        /// <summary>
        /// The default is the model's unit; ggv overrides this to prefix the current value.
        /// </summary>
        protected virtual string SubtitleText
        {
            get
            {
                return model.Unit;
            }
        }

        /// <summary>
        /// Runs on each model Changed event; the default only requests a redraw.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            Invalidate();
        }

        protected override System.Drawing.Color? GetBackgroundColor()
        {
            return GetRuleColor();
        }

        private void OnModelChanged(object sender, EventArgs e)
        {
            // Any exception is logged, so the code raising Changed is not interrupted by a failure
            // here.
            try
            {
                OnValueChanged();
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.LogException(ex);
            }
        }
    }
}

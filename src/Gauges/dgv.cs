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
    [global::c.ComponentName("dgv")]
    internal partial class dgv : sqv
    {
        internal B Model
        {
            get
            {
                return bgk;
            }
        }

        internal override double Value
        {
            get
            {
                return BZa;
            }
            set
            {
                // Setting the value here does not apply the rules or redraw; ApplySmoothing or
                // ResetValue do that.
                BZa = value;
            }
        }

        private string FormattedValue
        {
            get
            {
                return a.ToString(bgk.cZB);
            }
        }

        internal override double TargetValue
        {
            set
            {
                bgi.SetTarget(value);
            }
        }

        internal void ResetValue()
        {
            // Jumps the displayed value straight to the target and skips smoothing.
            a = BZa;
            ApplyRule(a);
        }

        internal override bool ApplySmoothing()
        {
            bool result = true;
            // The smoother moves the displayed value toward the stored value; returning false once
            // they match stops further animation frames.
            a = bgi.StepTowards(BZa);
            if ((a == BZa))
            {
                result = false;
            }
            else if ((Math.Abs((BZa - a)) < 0.01))
            {
                a = BZa;
            }

            ApplyRule(a);
            return result;
        }

        internal override double GetValueAtLevel(global::App.Location.GaugeSmoothing smoothingPasses)
        {
            // Any smoothing level other than None is treated as Low for this gauge.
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
            ApplyRule(a);
            Invalidate();
        }

        private void ApplyRule(double value)
        {
            RuleSet bands = bgk.Style.cZb;
            // With no rule set, the current rule and redraw flag are left unchanged.
            if (bands == null) return;

            if (bands.Rules.Count == 0)
            {
                // An empty rule list clears a previous match and flags a redraw only if one was
                // set.
                if ((bgj != null))
                {
                    bln = true;
                    bgj = null;
                }
                return;
            }

            // The first matching rule wins, so rule order sets priority where ranges overlap.
            foreach (ThresholdRule band in bands.Rules)
            {
                if (band.Matches(value))
                {
                    if (!((bgj == band)))
                    {
                        bgj = band;
                        bln = true;
                    }
                    return;
                }
            }

            // When no rule matches, a redraw is flagged only if a rule was matched before.
            bln |= (bgj != null);
            bgj = null;
        }

        private System.Drawing.Color? GetRuleColor()
        {
            if ((bgj != null))
            {
                return bgj.Highlight;
            }

            // Null means no highlight, so the default background is used.
            return default(System.Drawing.Color?);
        }

        internal dgv(global::Dialogs.ContextHolder context, B instrument, PanelLayoutLocation panelLayoutLocation) : base(context.Context)
        {
            if ((instrument == null))
            {
                instrument = new B();
            }

            bgk = instrument;
            if ((panelLayoutLocation == null))
            {
                panelLayoutLocation = new PanelLayoutLocation();
            }

            bgz = panelLayoutLocation;
            // This subscription is removed in ReleaseResources; without that, the model would keep
            // the view alive.
            bgk.bZa += OnModelChanged;
            // The smoothing level is read once at construction, so a later preference change does
            // not affect gauges that already exist.
            bgi = new GaugeAnimation.ValueSmoother(GetValueAtLevel(global::Dialogs.AppBootstrap.Preferences2.cZA.DashboardGaugeSmoothing));
        }

        internal override Q Style
        {
            get
            {
                return bgk.Style;
            }
        }

        protected float LabelOffset
        {
            get
            {
                return bgm;
            }
            set
            {
                bgm = value;
            }
        }

        internal override void ReleaseResources()
        {
            bgk.bZa -= OnModelChanged;
            if ((bgl != null))
            {
                bgl.Dispose();
                bgl = null;
            }

            base.ReleaseResources();
        }

        private Android.Graphics.Typeface GetValueTypeface()
        {
            if ((bgn == null))
            {
                // The typeface is loaded from assets once and cached on first use.
                bgn = Android.Graphics.Typeface.CreateFromAsset(Context.Assets, global::App.StringTable.DecodeText132());
            }

            return bgn;
        }

        protected override void Render(Android.Graphics.Canvas canvas)
        {
            using (Android.Graphics.RectF interior = Sh())
            using (Android.Graphics.RectF textArea = SH(interior))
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
            using (Android.Graphics.Typeface typeface = tE())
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
                paint.Color = GaugeBaseView.te(bgk.Style.cZA.cZc);
                Android.Graphics.Typeface typeface = GetValueTypeface();
                paint.SetTypeface(typeface);
                paint.TextSize = bgk.Style.cZA.cZC * Width;
                GaugeBaseView.tF(ref bgl);
                float y = bgk.Style.cZA.cZd * Height;
                bgl.MoveTo(0.05f * Width, y);
                bgl.LineTo(0.95f * Width, y);
                // Shifting by -0.75 of the ascent, which is negative, moves the text down so the
                // value's top sits near the configured y position.
                canvas.DrawTextOnPath(FormattedValue, bgl, 0f, -0.75f * paint.Ascent(), paint);
            }
        }

        private void DrawTitle(Android.Graphics.Canvas canvas, Android.Graphics.Typeface typeface, Android.Graphics.RectF interior)
        {
            string text = bgk.cZa;
            if ((!string.IsNullOrEmpty(text)))
            {
                using (Android.Graphics.Paint paint = new Android.Graphics.Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.te(bgk.Style.cZA.cZg);
                    paint.SetTypeface(typeface);
                    paint.TextAlign = Android.Graphics.Paint.Align.Center;
                    paint.TextSize = bgk.Style.cZA.cZG * Width;
                    using (Android.Graphics.RectF bounds = new Android.Graphics.RectF())
                    using (Android.Graphics.Path path = new Android.Graphics.Path())
                    {
                        float y = bgk.Style.cZA.cZh * Height;
                        float smallValueWidth = 0.025f * interior.Width();
                        // This insets the caller's rectangle in place, so textArea is changed for
                        // the rest of this draw.
                        interior.Inset(smallValueWidth, 0f);
                        path.MoveTo(interior.Left + LabelOffset, y);
                        path.LineTo(interior.Right, y);
                        float ascent = paint.Ascent();
                        path.ComputeBounds(bounds, true);
                        // A title too wide for its line is split at the last separator into two
                        // lines, but only when the separator exists and is not the last character,
                        // so neither line is empty.
                        if ((paint.MeasureText(text) > bounds.Width() && (text.Contains(global::App.StringTable.DecodeText113())) && !(text.EndsWith(global::App.StringTable.DecodeText113()))))
                        {
                            int index = text.LastIndexOf(global::App.StringTable.DecodeText113());
                            string upperText = text.Substring(0, index);
                            string lowerText = text.Substring(index + 1, text.Length - (index + 1));
                            // The two lines use offsets of 0.5 and 1.5 ascents, one line height
                            // apart, and stay centred on the single-line position at 0.75.
                            canvas.DrawTextOnPath(upperText, path, 0f, -0.5f * ascent, paint);
                            canvas.DrawTextOnPath(lowerText, path, 0f, -1.5f * ascent, paint);
                        }
                        else
                        {
                            canvas.DrawTextOnPath(text, path, 0f, -0.75f * ascent, paint);
                        }
                    }
                }
            }
        }

        private void DrawSubtitle(Android.Graphics.Canvas canvas, Android.Graphics.Typeface typeface, Android.Graphics.RectF interior)
        {
            string text = SubtitleText;
            if ((!string.IsNullOrEmpty(text)))
            {
                using (Android.Graphics.Paint paint = new Android.Graphics.Paint(PaintFlags.AntiAlias))
                {
                    paint.Color = GaugeBaseView.te(bgk.Style.cZA.cZa);
                    paint.SetTypeface(typeface);
                    paint.TextAlign = Android.Graphics.Paint.Align.Center;
                    paint.TextSize = bgk.Style.cZA.cZA * Width;
                    using (Android.Graphics.Path path = new Android.Graphics.Path())
                    {
                        float y = bgk.Style.cZA.cZb * Height;
                        path.MoveTo(interior.Left + LabelOffset, y);
                        path.LineTo(interior.Right, y);
                        canvas.DrawTextOnPath(text, path, 0f, 0f, paint);
                    }
                }
            }
        }

        protected virtual string SubtitleText
        {
            get
            {
                return bgk.cZA;
            }
        }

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
            // The model event may fire from outside the draw cycle; exceptions are reported here
            // rather than passed back to the sender.
            try
            {
                OnValueChanged();
            }
            catch (Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.__n42dd5ec2e9d65c7d4827d498(ex);
            }
        }
    }
}

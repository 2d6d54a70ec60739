/*
 * Plots a history of samples as a line or as bars, with a labelled y-axis and horizontal grid,
 * then draws the title and a subtitle joining the current value and unit. Each Value set appends
 * to the history and sets isDirty, and ApplySmoothing returns that flag until DrawGauge clears it.
 * ClearValue appends NaN as a gap; each NaN is drawn as a thin full-height stale line and breaks
 * the line plot. graphModel supplies the range, sample capacity, draw mode and style, and the
 * paths live in fields that DisposePaths frees.
 */
using System;
using System.Linq;
using Android.Graphics;

namespace Gauges
{
    [global::UiComponents.ComponentName("ggv")]
    internal partial class ggv : dgv
    {
        internal override double Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                // Each set appends, even when the value repeats the previous one.
                history.Add(value);
                isDirty = true;
            }
        }

        protected override string SubtitleText
        {
            get
            {
                // Uses Value, the unsmoothed current value, joined to the unit with the same
                // separator string the title split uses.
                return Value.ToString(Model.NumberFormat) + global::App.StringTable.DecodeText113() + Model.Unit;
            }
        }

        /// <summary>
        /// Appends ten random samples spread over [Minimum, Maximum). Equal bounds are widened by
        /// one to give a nonzero width, so with both at 5 the samples fall in [5, 6). The seed is
        /// the current millisecond.
        /// </summary>
        internal void FillRandomSamples()
        {
            double leftBound = graphModel.Minimum;
            double rightBound = graphModel.Maximum;
            if ((leftBound == rightBound))
            {
                ++rightBound;
            }

            Random rnd = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i <= 9; i++)
            {
                double temp = rnd.NextDouble();
                temp *= (rightBound - leftBound);
                temp += leftBound;
                Value = temp;
            }

            isDirty = true;
        }

        private void SetSeries(GraphGaugeModel series)
        {
            graphModel = series;
            RefreshSeries();
        }

        private void RefreshSeries()
        {
            // Called on every model change, so the history capacity tracks SampleCount.
            history.SetCapacity(graphModel.SampleCount);
            isDirty = true;
        }

        internal override void ClearValue()
        {
            base.ClearValue();
            // A gap is added only when the latest sample exists and is not already NaN, so
            // repeated clears add one gap and an empty history gets none.
            double? tmp = history.Latest;
            if ((tmp.HasValue && !double.IsNaN(tmp.Value)))
            {
                history.Add(double.NaN);
                isDirty = true;
            }
        }

        // releases unmanaged resources
        internal override void ReleaseResources()
        {
            // The base release unsubscribes from the model; the history and paths are then dropped
            // and the flag is reset.
            base.ReleaseResources();
            history.Clear();
            DisposePaths();
            isDirty = false;
        }

        internal override void ResetSeries()
        {
            base.ResetSeries();
            history.Clear();
            isDirty = true;
        }

        protected override void OnValueChanged()
        {
            RefreshSeries();
            base.OnValueChanged();
            isDirty = true;
        }

        internal override bool ApplySmoothing()
        {
            // The base result is ignored, but the call still updates displayValue and the active
            // rule; redraw depends only on isDirty.
            base.ApplySmoothing();
            return isDirty;
        }

        public override void Invalidate()
        {
            isDirty = true;
            base.Invalidate();
        }

        protected override void DrawGauge(Android.Graphics.Canvas canvas, Android.Graphics.RectF interior, Android.Graphics.RectF textArea)
        {
            // Cleared first, so any Value set after this point marks the gauge dirty again.
            isDirty = false;

            PlotData data = history.ToPlotData();
            // The configured range is used when auto-scaling is off or there are no samples;
            // otherwise the range from ToPlotData stands.
            if ((!graphModel.IsAutoScaled || data.Values.Length == 0))
            {
                data.Minimum = graphModel.Minimum;
                data.Maximum = graphModel.Maximum;
            }

            // Text and line sizes scale with the smaller side so they fit in either orientation.
            float adjust = System.Math.Min(Width, Height);
            float spacing = 0.025f * adjust;
            RectF axisArea = new RectF(textArea);
            axisArea.Inset(spacing, spacing);
            GraphStyle plotterStyle = graphModel.Graph;
            int yLabelCount = plotterStyle.Plot.YLabelCount;
            // At least two labels are needed, because both spacings divide by yLabelCount - 1.
            if ((yLabelCount < 2))
            {
                yLabelCount = 2;
            }

            float yAxisX, hdlth;
            using (Typeface typeface = CreateNormalTypeface())
            using (Paint paint = new Paint(PaintFlags.AntiAlias))
            {
                paint.Color = GaugeBaseView.ToAndroidColor(plotterStyle.Plot.AxisColor);
                paint.SetTypeface(typeface);
                paint.TextAlign = Paint.Align.Right;
                paint.TextSize = plotterStyle.Plot.LabelTextSize * adjust;
                // With Minimum 0, Maximum 100 and five labels, the spacing is 25, giving 0, 25,
                // 50, 75 and 100.
                double yLabelSpacingData = (data.Maximum - data.Minimum) / (yLabelCount - 1);
                double yLabelValue = data.Minimum;
                string[] yLabelText = new string[yLabelCount];
                float[] ylabelTextWidths = new float[yLabelCount];
                float yLabelMaxTextX = 0f;
                float yLabelMaxTextY = 0f;
                for (int i = 0; i < yLabelCount; ++i)
                {
                    // do the calculations for the Y labels.
                    yLabelText[i] = System.Math.Round(yLabelValue, ((GaugeText)graphModel).DecimalPlaces).ToString();
                    yLabelValue += yLabelSpacingData;

                    float textWidth = paint.MeasureText(yLabelText[i]);
                    float textHeight = -paint.Ascent() + paint.Descent();
                    yLabelMaxTextY = System.Math.Max(yLabelMaxTextY, textHeight);
                    yLabelMaxTextX = System.Math.Max(yLabelMaxTextX, textWidth);
                    ylabelTextWidths[i] = textWidth;
                }
                float spacing1 = 0.0175f * Height;
                // The plot starts right of the widest label plus a gap, so no label overlaps the
                // axis.
                yAxisX = axisArea.Left + yLabelMaxTextX + spacing1;
                hdlth = 0.5f * yLabelMaxTextY;

                // draw the Y tick text and the horizontal grid lines.
                GaugeBaseView.CreateOrResetPath(ref gridPath);
                GaugeBaseView.CreateOrResetPath(ref labelPath);
                // Labels run from the bottom upward, and the first and last sit half a label
                // height inside the area. With height 200, half-height 10 and five labels, the
                // step is 45.
                float yAxisYIncrement = (axisArea.Height() - 2 * hdlth) / (yLabelCount - 1);
                float yTickTop = axisArea.Bottom - hdlth;
                for (int i = 0; i < yLabelText.Length; ++i)
                {
                    // Each label path ends at the gap before the axis and is exactly as wide as
                    // its text, so right alignment places the text flush against that gap.
                    float textLeft = yAxisX - spacing1 - ylabelTextWidths[i];
                    float tickTop = yAxisX - spacing1;
                    // Adding the descent places the baseline relative to the tick height.
                    float tickYPos = yTickTop + paint.Descent();
                    labelPath.Reset();
                    labelPath.MoveTo(textLeft, tickYPos);
                    labelPath.LineTo(tickTop, tickYPos);
                    canvas.DrawTextOnPath(yLabelText[i], labelPath, 0f, 0f, paint);
                    // Grid lines accumulate in one path and are stroked together after the loop.
                    gridPath.MoveTo(yAxisX, yTickTop);
                    gridPath.LineTo(axisArea.Right, yTickTop);
                    yTickTop -= yAxisYIncrement;
                }

                using (Paint tickPaint = new Paint(PaintFlags.AntiAlias))
                {
                    tickPaint.Color = GaugeBaseView.ToAndroidColor(plotterStyle.Plot.GridColor);
                    tickPaint.SetStyle(Paint.Style.Stroke);
                    tickPaint.StrokeWidth = (plotterStyle.Plot.GridLineWidth * adjust);
                    canvas.DrawPath(gridPath, tickPaint);
                }

                // draw the Y-axis itself
                GaugeBaseView.CreateOrResetPath(ref gridPath);
                gridPath.MoveTo(yAxisX, axisArea.Top);
                gridPath.LineTo(yAxisX, axisArea.Bottom);
                using (Paint paintAxis = new Paint(PaintFlags.AntiAlias))
                {
                    paintAxis.Color = GaugeBaseView.ToAndroidColor(plotterStyle.Plot.AxisColor);
                    paintAxis.SetStyle(Paint.Style.Stroke);
                    paintAxis.StrokeWidth = plotterStyle.Plot.AxisLineWidth * adjust;
                    canvas.DrawPath(gridPath, paintAxis);
                }
            }

            if ((data.Values.Length != 0))
            {
                // draw the data
                float xDataStep = (axisArea.Right - yAxisX) / data.Values.Length;
                GaugeBaseView.CreateOrResetPath(ref stalePath);
                GaugeBaseView.CreateOrResetPath(ref dataPath);
                // calculate the y data values, then plot them. We set up an array
                // to hold the y data, then plot all at once so that the dashes connect properly.
                float xDataPoint = yAxisX;
                float gvYIntercept = axisArea.Bottom - hdlth;
                float gvYInterceptTop = axisArea.Top + hdlth;
                // compute the scale.
                double yDataScale = data.MapToY(0, gvYIntercept, gvYInterceptTop);
                double xDataDisplayWidth = 0.75 * xDataStep;
                // This is the base line the bars grow from: MapToY(0d, …) when ContainsZero is
                // true, otherwise the top edge when Minimum is negative and the bottom edge when
                // it is not.
                double yLowLineValue = data.ContainsZero ? data.MapToY(0d, gvYIntercept, gvYInterceptTop) : data.Minimum < 0d ? gvYInterceptTop : gvYIntercept;
                float yDataPoint;
                if (double.IsNaN(yDataScale))
                {
                    // A NaN sample adds a full-height stale line and nothing to the data path.
                    stalePath.MoveTo(xDataPoint, axisArea.Bottom);
                    stalePath.LineTo(xDataPoint, axisArea.Top);
                }
                else
                {
                    yDataPoint = (float)yDataScale;
                    // Out-of-range values, possible with a fixed range, are clamped to the top or
                    // bottom edge.
                    if (yDataPoint < gvYInterceptTop)
                    {
                        yDataPoint = gvYInterceptTop;
                    }
                    else if (yDataPoint > gvYIntercept)
                    {
                        yDataPoint = gvYIntercept;
                    }

                    dataPath.MoveTo(xDataPoint, yDataPoint);
                    if ((graphModel.DrawMode == GraphDrawMode.Bars))
                    {
                        AddBar(xDataPoint, yDataPoint, xDataDisplayWidth, yLowLineValue);
                    }
                }

                for (int i = 1; i < data.Values.Length; ++i)
                {
                    xDataPoint += xDataStep;
                    // now, move over and draw the y data line.
                    bool prevYInvalid = double.IsNaN(yDataScale);
                    yDataScale = data.MapToY(i, gvYIntercept, gvYInterceptTop);
                    if (double.IsNaN(yDataScale))
                    {
                        stalePath.MoveTo(xDataPoint, axisArea.Bottom);
                        stalePath.LineTo(xDataPoint, axisArea.Top);
                    }
                    else
                    {
                        yDataPoint = (float)yDataScale;
                        if (yDataPoint < gvYInterceptTop)
                        {
                            yDataPoint = gvYInterceptTop;
                        }
                        else if (yDataPoint > gvYIntercept)
                        {
                            yDataPoint = gvYIntercept;
                        }
                        // After a gap, line mode starts a new subpath so no segment crosses the
                        // gap; bars mode adds a bar either way.
                        if (prevYInvalid && (graphModel.DrawMode != GraphDrawMode.Bars))
                        {
                            dataPath.MoveTo(xDataPoint, yDataPoint);
                        }
                        else
                        {
                            if ((graphModel.DrawMode == GraphDrawMode.Bars))
                            {
                                AddBar(xDataPoint, yDataPoint, xDataDisplayWidth, yLowLineValue);
                            }
                            else
                            {
                                dataPath.LineTo(xDataPoint, yDataPoint);
                            }
                        }
                    }
                }
                using (Paint paintDataLine = new Paint(PaintFlags.AntiAlias))
                {
                    paintDataLine.Color = GaugeBaseView.ToAndroidColor(plotterStyle.Plot.DataColor);
                    // Bars are filled; lines are stroked at DataLineWidth scaled by the smaller
                    // side.
                    if ((graphModel.DrawMode == GraphDrawMode.Bars))
                    {
                        paintDataLine.SetStyle(Paint.Style.Fill);
                    }
                    else
                    {
                        paintDataLine.SetStyle(Paint.Style.Stroke);
                        paintDataLine.StrokeWidth = plotterStyle.Plot.DataLineWidth * adjust;
                    }
                    canvas.DrawPath(dataPath, paintDataLine);
                }
                // draw the stale data if any
                if ((!stalePath.IsEmpty))
                {
                    using (Paint paintStaleLine = new Paint(PaintFlags.AntiAlias))
                    {
                        paintStaleLine.Color = GaugeBaseView.ToAndroidColor(plotterStyle.Plot.AxisColor);
                        paintStaleLine.SetStyle(Paint.Style.Stroke);
                        paintStaleLine.StrokeWidth = 0.5f * plotterStyle.Plot.DataLineWidth * adjust;
                        canvas.DrawPath(stalePath, paintStaleLine);
                    }
                }
            }

            // Set before DrawTexts so the title and subtitle start at the y-axis.
            LabelOffset = yAxisX - textArea.Left;
            DrawTexts(canvas, textArea);
        }

        /// <summary>
        /// Adds one bar, as wide as given, from the low line to the sample.
        /// </summary>
        private void AddBar(float xDataPoint, float yDataPoint, double xDataDisplayWidth, double yLowLineValue)
        {
            float left = (float)(xDataPoint - 0.5 * xDataDisplayWidth);
            float right = (float)(xDataPoint + 0.5 * xDataDisplayWidth);
            float pdy = yDataPoint;
            float low = (float)yLowLineValue;
            // AddRect needs top above bottom: with a sample at 180 below a base line at 150, the
            // swap gives a rectangle from 150 to 180.
            if (low < pdy)
            {
                __n4d7b3ef7300acf70c892d832.SwapHelper.Swap(ref pdy, ref low);
            }
            dataPath.AddRect(left, pdy, right, low, Path.Direction.Ccw);
        }

        private void DisposePaths()
        {
            // Each path is nulled after Dispose, so a repeated release skips it.
            if ((gridPath != null))
            {
                gridPath.Dispose();
                gridPath = null;
            }
            if ((labelPath != null))
            {
                labelPath.Dispose();
                labelPath = null;
            }
            if ((dataPath != null))
            {
                dataPath.Dispose();
                dataPath = null;
            }
            if ((stalePath != null))
            {
                stalePath.Dispose();
                stalePath = null;
            }
        }
    }
}

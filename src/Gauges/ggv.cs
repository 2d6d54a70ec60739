using System;
using System.Linq;
using Android.Graphics;

namespace Gauges
{
    [global::c.ComponentName("ggv")]
    internal partial class ggv : dgv
    {
        internal override double Value
        {
            get
            {
                return BZa;
            }
            set
            {
                BZa = value;
                // Every value set also adds a sample to the history and marks the graph dirty.
                a.Gq(value);
                bhf = true;
            }
        }

        protected override string SubtitleText
        {
            get
            {
                return Value.ToString(Model.cZB) + global::App.StringTable.DecodeText113() + Model.cZA;
            }
        }

        internal void FillRandomSamples()
        {
            double leftBound = bhe.cZB;
            double rightBound = bhe.cZc;
            // Equal bounds would make every random sample the same, so the range is widened by
            // one.
            if ((leftBound == rightBound))
            {
                ++rightBound;
            }

            Random rnd = new Random(DateTime.Now.Millisecond);
            // Adds ten samples. Each goes through the Value setter, so all of them are recorded in
            // the history.
            for (int i = 0; i <= 9; i++)
            {
                double temp = rnd.NextDouble();
                temp *= (rightBound - leftBound);
                temp += leftBound;
                Value = temp;
            }

            bhf = true;
        }

        private void SetSeries(D series)
        {
            bhe = series;
            RefreshSeries();
        }

        private void RefreshSeries()
        {
            a.tO(bhe.cZA);
            bhf = true;
        }

        internal override void ClearValue()
        {
            base.ClearValue();
            double? tmp = a.cZb;
            // A NaN sample is added only if the latest sample is a real number, so repeated clears
            // do not add a run of NaN samples.
            if ((tmp.HasValue && !double.IsNaN(tmp.Value)))
            {
                a.Gq(double.NaN);
                bhf = true;
            }
        }

        // releases unmanaged resources
        internal override void ReleaseResources()
        {
            base.ReleaseResources();
            a.to();
            DisposePaths();
            bhf = false;
        }

        internal override void ResetSeries()
        {
            base.ResetSeries();
            a.to();
            bhf = true;
        }

        protected override void OnValueChanged()
        {
            RefreshSeries();
            base.OnValueChanged();
            bhf = true;
        }

        internal override bool ApplySmoothing()
        {
            // The base smoothing result is ignored; a redraw is requested whenever the graph is
            // dirty.
            base.ApplySmoothing();
            return bhf;
        }

        public override void Invalidate()
        {
            bhf = true;
            base.Invalidate();
        }

        protected override void DrawGauge(Android.Graphics.Canvas canvas, Android.Graphics.RectF interior, Android.Graphics.RectF textArea)
        {
            // The dirty flag is cleared first, so changes made while drawing trigger another
            // frame.
            bhf = false;

            f data = a.tN();
            // When auto-ranging is off or there is no data, the configured range is used as the y
            // range.
            if ((!bhe.cZb || data.cZa.Length == 0))
            {
                data.cZA = bhe.cZB;
                data.cZb = bhe.cZc;
            }

            float adjust = System.Math.Min(Width, Height);
            float spacing = 0.025f * adjust;
            RectF axisArea = new RectF(textArea);
            axisArea.Inset(spacing, spacing);
            r plotterStyle = bhe.cZa;
            int yLabelCount = plotterStyle.cZa.cZc;
            // At least two labels are needed; (count - 1) is used as a divisor below.
            if ((yLabelCount < 2))
            {
                yLabelCount = 2;
            }

            float yAxisX, hdlth;
            using (Typeface typeface = tE())
            using (Paint paint = new Paint(PaintFlags.AntiAlias))
            {
                paint.Color = GaugeBaseView.te(plotterStyle.cZa.cZC);
                paint.SetTypeface(typeface);
                paint.TextAlign = Paint.Align.Right;
                paint.TextSize = plotterStyle.cZa.cZB * adjust;
                // With a range of 0 to 100 and 5 labels, the step is 25, giving labels 0, 25, 50,
                // 75, 100.
                double yLabelSpacingData = (data.cZb - data.cZA) / (yLabelCount - 1);
                double yLabelValue = data.cZA;
                string[] yLabelText = new string[yLabelCount];
                float[] ylabelTextWidths = new float[yLabelCount];
                float yLabelMaxTextX = 0f;
                float yLabelMaxTextY = 0f;
                for (int i = 0; i < yLabelCount; ++i)
                {
                    // do the calculations for the Y labels.
                    yLabelText[i] = System.Math.Round(yLabelValue, (int)((GaugeText)bhe).cZb).ToString();
                    yLabelValue += yLabelSpacingData;

                    float textWidth = paint.MeasureText(yLabelText[i]);
                    float textHeight = -paint.Ascent() + paint.Descent();
                    yLabelMaxTextY = System.Math.Max(yLabelMaxTextY, textHeight);
                    yLabelMaxTextX = System.Math.Max(yLabelMaxTextX, textWidth);
                    ylabelTextWidths[i] = textWidth;
                }
                float spacing1 = 0.0175f * Height;
                // The y axis sits to the right of the widest label plus a gap, so the labels never
                // overlap the plot.
                yAxisX = axisArea.Left + yLabelMaxTextX + spacing1;
                hdlth = 0.5f * yLabelMaxTextY;

                // draw the Y tick text and the horizontal grid lines.
                GaugeBaseView.tF(ref bhg);
                GaugeBaseView.tF(ref bhh);
                // Labels run from bottom to top, with half a text height kept clear at each end so
                // the end labels are not clipped.
                float yAxisYIncrement = (axisArea.Height() - 2 * hdlth) / (yLabelCount - 1);
                float yTickTop = axisArea.Bottom - hdlth;
                for (int i = 0; i < yLabelText.Length; ++i)
                {
                    float textLeft = yAxisX - spacing1 - ylabelTextWidths[i];
                    float tickTop = yAxisX - spacing1;
                    float tickYPos = yTickTop + paint.Descent();
                    bhh.Reset();
                    bhh.MoveTo(textLeft, tickYPos);
                    bhh.LineTo(tickTop, tickYPos);
                    canvas.DrawTextOnPath(yLabelText[i], bhh, 0f, 0f, paint);
                    bhg.MoveTo(yAxisX, yTickTop);
                    bhg.LineTo(axisArea.Right, yTickTop);
                    yTickTop -= yAxisYIncrement;
                }

                using (Paint tickPaint = new Paint(PaintFlags.AntiAlias))
                {
                    tickPaint.Color = GaugeBaseView.te(plotterStyle.cZa.cZD);
                    tickPaint.SetStyle(Paint.Style.Stroke);
                    tickPaint.StrokeWidth = (plotterStyle.cZa.cZd * adjust);
                    canvas.DrawPath(bhg, tickPaint);
                }

                // draw the Y-axis itself
                GaugeBaseView.tF(ref bhg);
                bhg.MoveTo(yAxisX, axisArea.Top);
                bhg.LineTo(yAxisX, axisArea.Bottom);
                using (Paint paintAxis = new Paint(PaintFlags.AntiAlias))
                {
                    paintAxis.Color = GaugeBaseView.te(plotterStyle.cZa.cZC);
                    paintAxis.SetStyle(Paint.Style.Stroke);
                    paintAxis.StrokeWidth = plotterStyle.cZa.cZb * adjust;
                    canvas.DrawPath(bhg, paintAxis);
                }
            }

            if ((data.cZa.Length != 0))
            {
                // draw the data
                float xDataStep = (axisArea.Right - yAxisX) / data.cZa.Length;
                GaugeBaseView.tF(ref bhj);
                GaugeBaseView.tF(ref bhi);
                // calculate the y data values, then plot them. We set up an array
                // to hold the y data, then plot all at once so that the dashes connect properly.
                float xDataPoint = yAxisX;
                float gvYIntercept = axisArea.Bottom - hdlth;
                float gvYInterceptTop = axisArea.Top + hdlth;
                // compute the scale.
                double yDataScale = data.tr(0, gvYIntercept, gvYInterceptTop);
                double xDataDisplayWidth = 0.75 * xDataStep;
                // Bars grow from the zero line when the flag is set; otherwise they grow from the
                // top or bottom edge, depending on whether the minimum is negative.
                double yLowLineValue = data.cZB ? data.tr(0d, gvYIntercept, gvYInterceptTop) : data.cZA < 0d ? gvYInterceptTop : gvYIntercept;
                float yDataPoint;
                // A NaN sample is drawn as a full-height stale marker, and the data line has a gap
                // at that point.
                if (double.IsNaN(yDataScale))
                {
                    bhj.MoveTo(xDataPoint, axisArea.Bottom);
                    bhj.LineTo(xDataPoint, axisArea.Top);
                }
                else
                {
                    yDataPoint = (float)yDataScale;
                    // Points are clamped to the plot area so values outside the range stay visible
                    // at the edges.
                    if (yDataPoint < gvYInterceptTop)
                    {
                        yDataPoint = gvYInterceptTop;
                    }
                    else if (yDataPoint > gvYIntercept)
                    {
                        yDataPoint = gvYIntercept;
                    }

                    bhi.MoveTo(xDataPoint, yDataPoint);
                    if ((bhe.cZC == e.BZA))
                    {
                        bhi.AddRect((float)(xDataPoint - 0.5 * xDataDisplayWidth), System.Math.Min(yDataPoint, (float)yLowLineValue), (float)(xDataPoint + 0.5 * xDataDisplayWidth), System.Math.Max(yDataPoint, (float)yLowLineValue), Path.Direction.Ccw);
                    }
                }

                for (int i = 1; i < data.cZa.Length; ++i)
                {
                    xDataPoint += xDataStep;
                    // now, move over and draw the y data line.
                    bool prevYInvalid = double.IsNaN(yDataScale);
                    yDataScale = data.tr(i, gvYIntercept, gvYInterceptTop);
                    if (double.IsNaN(yDataScale))
                    {
                        bhj.MoveTo(xDataPoint, axisArea.Bottom);
                        bhj.LineTo(xDataPoint, axisArea.Top);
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
                        // After a gap the line starts again with MoveTo, so no segment crosses the
                        // NaN sample.
                        if (prevYInvalid && (bhe.cZC != e.BZA))
                        {
                            bhi.MoveTo(xDataPoint, yDataPoint);
                        }
                        else
                        {
                            if ((bhe.cZC == e.BZA))
                            {
                                float left = (float)(xDataPoint - 0.5 * xDataDisplayWidth);
                                float right = (float)(xDataPoint + 0.5 * xDataDisplayWidth);
                                float pdy = yDataPoint;
                                float low = (float)yLowLineValue;
                                // The top and bottom are swapped when needed, because AddRect
                                // expects top to be at or above bottom.
                                if (low < pdy)
                                {
                                    __n4d7b3ef7300acf70c892d832.SwapHelper.Swap(ref pdy, ref low);
                                }
                                bhi.AddRect(left, pdy, right, low, Path.Direction.Ccw);
                            }
                            else
                            {
                                bhi.LineTo(xDataPoint, yDataPoint);
                            }
                        }
                    }
                }
                using (Paint paintDataLine = new Paint(PaintFlags.AntiAlias))
                {
                    paintDataLine.Color = GaugeBaseView.te(plotterStyle.cZa.cZA);
                    if ((bhe.cZC == e.BZA))
                    {
                        paintDataLine.SetStyle(Paint.Style.Fill);
                    }
                    else
                    {
                        paintDataLine.SetStyle(Paint.Style.Stroke);
                        paintDataLine.StrokeWidth = plotterStyle.cZa.cZa * adjust;
                    }
                    canvas.DrawPath(bhi, paintDataLine);
                }
                // draw the stale data if any
                if ((!bhj.IsEmpty))
                {
                    using (Paint paintStaleLine = new Paint(PaintFlags.AntiAlias))
                    {
                        paintStaleLine.Color = GaugeBaseView.te(plotterStyle.cZa.cZC);
                        paintStaleLine.SetStyle(Paint.Style.Stroke);
                        // Stale markers use half the data line width and the axis colour so they
                        // look different from real data.
                        paintStaleLine.StrokeWidth = 0.5f * plotterStyle.cZa.cZa * adjust;
                        canvas.DrawPath(bhj, paintStaleLine);
                    }
                }
            }

            // The title and subtitle are shifted to start at the y axis, so they sit over the plot
            // rather than the labels.
            LabelOffset = yAxisX - textArea.Left;
            DrawTexts(canvas, textArea);
        }

        private void DisposePaths()
        {
            if ((bhg != null))
            {
                bhg.Dispose();
                bhg = null;
            }
            if ((bhh != null))
            {
                bhh.Dispose();
                bhh = null;
            }
            if ((bhi != null))
            {
                bhi.Dispose();
                bhi = null;
            }
            if ((bhj != null))
            {
                bhj.Dispose();
                bhj = null;
            }
        }
    }
}

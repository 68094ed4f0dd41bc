/*
 * Draws, in WPF, a chart of two piecewise-linear parameter curves, a "stop" set and a "run" set,
 * from the public fields. The horizontal axis is a 0–100 percentage and the vertical axis a value
 * scaled against a per-set maximum. OnRender recomputes every point from RenderSize on each pass,
 * draws the axes, the solid curves and their dashed guides, and places labels through strAxis.
 * When a hysteresis percentage lies strictly between 0 and 50, it also marks the interpolated
 * value at 50%. The last loop lays down pixel-snapped horizontal lines using a pen without a
 * brush.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System;

namespace Prod_FT1128Debugger
{
    #region drawing parameters
    /// <summary>
    /// Sizing values read by OnRender: Rows sets the grid cell height (floor of height / Rows) and
    /// the grid loop bound of Rows × 1.5.
    /// </summary>
    static class DrawingConstants 
    { 
        public static readonly int Rows = 200;
        public static readonly int Columms = 10;
        public static readonly double PenThickness = 1;
        /// <summary>
        /// With the 1-pixel pen this is 0.5, so each guideline pair sits half a pen on either side
        /// of a grid line's y.
        /// </summary>
        public static readonly double HalfOfPenThickness = PenThickness / 2;
    }
    #endregion
    class NormalDrawingElement : FrameworkElement
    {
        #region parameters
        public Pen blackPen = new Pen(Brushes.Black, DrawingConstants.PenThickness);
        public Pen redPen = new Pen(Brushes.Red, DrawingConstants.PenThickness);
        /// <summary>
        /// A pen with a null brush produces line geometry but paints no visible stroke.
        /// </summary>
        public Pen noColorPen = new Pen(null, DrawingConstants.PenThickness);

        public ParamStructureDef m_sMotorParamCfg { get; set; }

        /// <summary>
        /// Endpoints of the two solid stop-curve segments, overwritten on every render: a vertical
        /// jump at the hysteresis percentage, then a rising line to the right end.
        /// </summary>
        public Point stopStartPoint1;
        public Point stopEndPoint1;
        public Point stopStartPoint2;
        public Point stopEndPoint2;

        /// <summary>
        /// Endpoints of the two solid run-curve segments: a flat line at wRunVlow out to the
        /// hysteresis percentage, then a rising line to the right end.
        /// </summary>
        public Point runStartPoint1;
        public Point runEndPoint1;
        public Point runStartPoint2;
        public Point runEndPoint2;

        /// <summary>
        /// Stop set: the curve jumps to wStopVlow at fStopSminDutyHyster percent and rises to
        /// wStopVlowVRange at 100%. fStopVLowVRangeMax maps to the top edge, and wStopVRange is
        /// used only for the 50% interpolation.
        /// </summary>
        public ushort wStopVlow = 400;
        public ushort wStopVRange = 1600;
        public float fStopSminDutyHyster = 12;
        public ushort wStopVlowVRange = 2000;
        public float fStopVLowVRangeMax = 2500;
        /// <summary>
        /// The run set starts at zero, and the label code falls back to the stop values while a run
        /// value is 0.
        /// </summary>
        public ushort wRunVlow = 0;
        public ushort wRunVRange = 0;
        public float fRunSminDutyHyster = 0;
        public ushort wRunVlowVRange = 0;
        public float fRunVLowVRangeMax = 0;
        /// <summary>
        /// Overwritten in OnRender. After a render, xLineWidth holds the floored width minus 10.
        /// </summary>
        public double xLineWidth;
        public double yLineHeight;
        /// <summary>
        /// Chooses the 50% value label: 1 shows the stop result, and any other value shows the run
        /// result.
        /// </summary>
        public byte bySminMode = 1;
        /// <summary>
        /// Left margin in pixels where the vertical axis sits; labels drawn at x = 0 fill the space
        /// to its left.
        /// </summary>
        private byte byXZeroOffset = 60;
        #endregion

        #region drawing function
        /// <summary>
        /// Draws a label at xTextPnt with Verdana and the en-US culture. The text is created at 32
        /// and then resized to 12 across all strText.Length characters, so the whole string renders
        /// at 12.
        /// </summary>
        public void strAxis(DrawingContext dct, string strText, Point xTextPnt)
        {
            int m_linecount;
            m_linecount = strText.Length;

            
            FormattedText m_FormattedText;
            m_FormattedText = new FormattedText(strText, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                                                            FlowDirection.LeftToRight, new Typeface("Verdana"),
                                                              32, Brushes.Black);

            // Text wider than 90 or taller than 80 device-independent pixels wraps or is cut off
            // instead of spilling across the chart.
            m_FormattedText.MaxTextWidth = 90;
            m_FormattedText.MaxTextHeight = 80;
            m_FormattedText.SetFontSize(12.0F, 0, m_linecount);
            dct.DrawText(m_FormattedText, xTextPnt);

        }
        /// <summary>
        /// Draws the axes first, then the stop curve, the run curve, the axis tags, the value
        /// labels, the optional 50% marker and finally the grid lines. All coordinates use the
        /// floored size, with y growing downward, so the bottom edge is yLineHeight.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The pixel width and height of each cell in the diagram.
            //Start=HEIGHT-width(left buttom), 0(up top)
            double width = Math.Floor(RenderSize.Width / DrawingConstants.Columms);
            // Flooring means a height under 200 pixels gives 0, and every grid line then stays at
            // y = 0.
            double height = Math.Floor(RenderSize.Height / DrawingConstants.Rows);

            // Both are floored, so the axes land on whole-pixel coordinates.
            xLineWidth = Math.Floor(RenderSize.Width);
            yLineHeight = Math.Floor(RenderSize.Height);

            //y colomn
            drawingContext.DrawLine(blackPen, new Point(byXZeroOffset, yLineHeight), new Point(xLineWidth, yLineHeight));
            // These two short strokes form the arrowhead at the right end of the horizontal axis.
            drawingContext.DrawLine(blackPen, new Point(xLineWidth, yLineHeight), new Point(xLineWidth - 5, yLineHeight - 3));
            drawingContext.DrawLine(blackPen, new Point(xLineWidth, yLineHeight), new Point(xLineWidth - 5, yLineHeight + 3));

            //x row
            drawingContext.DrawLine(blackPen, new Point(byXZeroOffset, yLineHeight), new Point(byXZeroOffset, 0));
            // The arrowhead at the top of the vertical axis.
            drawingContext.DrawLine(blackPen, new Point(byXZeroOffset, 0), new Point(byXZeroOffset + 3, 5));
            drawingContext.DrawLine(blackPen, new Point(byXZeroOffset, 0), new Point(byXZeroOffset - 3, 5));




            // The curves end 10 pixels short of the arrow tip, and every later x uses this
            // shortened width.
            xLineWidth -= 10;
            float fPercentRange = 100;
            // Percent p maps to x = (xLineWidth − 60) × p / 100 + 60. With a 510-pixel width,
            // xLineWidth is 500, so 12% gives 440 × 0.12 + 60 = 112.8.
            stopStartPoint1 = new Point((xLineWidth - byXZeroOffset) * (this.fStopSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight);
            // Value v maps to y = H − H × v / max. With a 400-pixel height, 400 / 2500 gives 400 −
            // 64 = 336.
            stopEndPoint1 = new Point((xLineWidth - byXZeroOffset) * (this.fStopSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (this.wStopVlow / this.fStopVLowVRangeMax));
            drawingContext.DrawLine(blackPen, stopStartPoint1, stopEndPoint1);

            stopStartPoint2 = new Point((xLineWidth - byXZeroOffset) * (this.fStopSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (this.wStopVlow / this.fStopVLowVRangeMax));
            // With the defaults, 2000 / 2500 at a 400-pixel height gives y = 80 at the right end.
            stopEndPoint2 = new Point(xLineWidth, yLineHeight - yLineHeight * (this.wStopVlowVRange / this.fStopVLowVRangeMax));
            drawingContext.DrawLine(blackPen, stopStartPoint2, stopEndPoint2);

            Pen pen2 = new Pen(Brushes.Black, 1);
            // Dashes of 3 and gaps of 6 pen widths, starting 2 units into the pattern. A fresh pen
            // is built before each guide.
            pen2.DashStyle = new DashStyle(new System.Collections.Generic.List<double>() { 3, 6 }, 2);
            // Dashed horizontal guide from the vertical axis to the top of the stop jump, marking
            // wStopVlow.
            drawingContext.DrawLine(pen2, new Point(byXZeroOffset, yLineHeight - yLineHeight * (this.wStopVlow / this.fStopVLowVRangeMax)), new Point((xLineWidth - byXZeroOffset) * (this.fStopSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (this.wStopVlow / this.fStopVLowVRangeMax)));

            pen2 = new Pen(Brushes.Black, 1);
            pen2.DashStyle = new DashStyle(new System.Collections.Generic.List<double>() { 3, 6 }, 2);
            // Dashed guide across the full width at the stop end value.
            drawingContext.DrawLine(pen2, new Point(byXZeroOffset, yLineHeight - yLineHeight * (this.wStopVlowVRange / this.fStopVLowVRangeMax)), new Point(xLineWidth, yLineHeight - yLineHeight * (this.wStopVlowVRange / this.fStopVLowVRangeMax)));

            pen2 = new Pen(Brushes.Black, 1);
            pen2.DashStyle = new DashStyle(new System.Collections.Generic.List<double>() { 3, 6 }, 2);
            // Dashed drop from the stop end value to the horizontal axis at the right edge.
            drawingContext.DrawLine(pen2, new Point(xLineWidth, yLineHeight - yLineHeight * (this.wStopVlowVRange / this.fStopVLowVRangeMax)), new Point(xLineWidth, yLineHeight));


            // Same x and y mapping as the stop curve, but scaled against fRunVLowVRangeMax.
            runStartPoint1 = new Point(byXZeroOffset, yLineHeight - yLineHeight * (this.wRunVlow / this.fRunVLowVRangeMax));
            runEndPoint1 = new Point((xLineWidth - byXZeroOffset) * (this.fRunSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (this.wRunVlow / this.fRunVLowVRangeMax));
            drawingContext.DrawLine(blackPen, runStartPoint1, runEndPoint1);

            runStartPoint2 = new Point((xLineWidth - byXZeroOffset) * (this.fRunSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (this.wRunVlow / this.fRunVLowVRangeMax));
            runEndPoint2 = new Point(xLineWidth, yLineHeight - yLineHeight * (this.wRunVlowVRange / this.fRunVLowVRangeMax));
            drawingContext.DrawLine(blackPen, runStartPoint2, runEndPoint2);


            pen2 = new Pen(Brushes.Black, 1);
            pen2.DashStyle = new DashStyle(new System.Collections.Generic.List<double>() { 3, 6 }, 2);
            // Dashed drop from the run curve's corner at the hysteresis percentage down to the
            // axis.
            drawingContext.DrawLine(pen2, new Point((xLineWidth - byXZeroOffset) * (this.fRunSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight), new Point((xLineWidth - byXZeroOffset) * (this.fRunSminDutyHyster / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (this.wRunVlow / this.fRunVLowVRangeMax)));

            pen2 = new Pen(Brushes.Black, 1);
            pen2.DashStyle = new DashStyle(new System.Collections.Generic.List<double>() { 3, 6 }, 2);
            drawingContext.DrawLine(pen2, new Point(byXZeroOffset, yLineHeight - yLineHeight * (this.wRunVlowVRange / this.fRunVLowVRangeMax)), new Point(xLineWidth, yLineHeight - yLineHeight * (this.wRunVlowVRange / this.fRunVLowVRangeMax)));

            pen2 = new Pen(Brushes.Black, 1);
            pen2.DashStyle = new DashStyle(new System.Collections.Generic.List<double>() { 3, 6 }, 2);
            drawingContext.DrawLine(pen2, new Point(xLineWidth, yLineHeight - yLineHeight * (this.wRunVlowVRange / this.fRunVLowVRangeMax)), new Point(xLineWidth, yLineHeight));


            // The vertical-axis tag is placed just right of the axis top, and the horizontal-axis
            // tag sits below the right end of the axis.
            string strAxisXtag = "Speed(RPM)";
            FormattedText m_FormattedText;
            m_FormattedText = new FormattedText(strAxisXtag, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                                                            FlowDirection.LeftToRight, new Typeface("Verdana"),
                                                              32, Brushes.Black);

            m_FormattedText.MaxTextWidth = 120;
            m_FormattedText.MaxTextHeight = 120;
            // Resizes characters 0–9, which is the whole 10-character string.
            m_FormattedText.SetFontSize(13.333333333333332, 0, 10);
            Point pnt1 = new Point(byXZeroOffset + 3, 0);
            drawingContext.DrawText(m_FormattedText, pnt1);


            string strAxisYtag = "Duty";
            m_FormattedText = new FormattedText(strAxisYtag, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                                                            FlowDirection.LeftToRight, new Typeface("Verdana"),
                                                              32, Brushes.Black);

            m_FormattedText.MaxTextWidth = 120;
            m_FormattedText.MaxTextHeight = 120;
            m_FormattedText.SetFontSize(13.333333333333332, 0, 4);
            pnt1 = new Point(xLineWidth - 20, yLineHeight);
            drawingContext.DrawText(m_FormattedText, pnt1);

            string strText;
            strText = "100%";
            // The 100% label sits above the horizontal axis, just left of its right end.
            pnt1 = new Point(xLineWidth - 20 - 15, yLineHeight - 15);
            strAxis(drawingContext, strText, pnt1);


            // The hysteresis percentage label uses the run value, or falls back to the stop value
            // while the run value is 0.
            if (this.fRunSminDutyHyster == 0)
            {
                strText = this.fStopSminDutyHyster + "%";
                pnt1 = new Point((xLineWidth - byXZeroOffset) * (this.fStopSminDutyHyster / fPercentRange) + byXZeroOffset - 10, yLineHeight);
                strAxis(drawingContext, strText, pnt1);
            }
            else
            {
                strText = this.fRunSminDutyHyster + "%";
                pnt1 = new Point((xLineWidth - byXZeroOffset) * (this.fRunSminDutyHyster / fPercentRange) + byXZeroOffset - 10, yLineHeight);
                strAxis(drawingContext, strText, pnt1);
            }


            if (this.wRunVlow == 0)
            {
                strText = this.wStopVlow.ToString();
                // Value labels sit at x = 0. The −8 raises the text so it lines up roughly with
                // the guide at that height.
                pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (this.wStopVlow / this.fStopVLowVRangeMax));
                strAxis(drawingContext, strText, pnt1);
            }
            else
            {
                strText = this.wRunVlow.ToString();
                pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (this.wRunVlow / this.fRunVLowVRangeMax));
                strAxis(drawingContext, strText, pnt1);
            }
            // Same fallback for the end-value label: the stop value is shown while wRunVlowVRange
            // is 0.
            if (this.wRunVlowVRange == 0)
            {
                strText = this.wStopVlowVRange.ToString();
                pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (this.wStopVlowVRange / this.fStopVLowVRangeMax));
                strAxis(drawingContext, strText, pnt1);
            }
            else
            {
                strText = this.wRunVlowVRange.ToString();
                pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (this.wRunVlowVRange / this.fRunVLowVRangeMax));
                strAxis(drawingContext, strText, pnt1);
            }
            // The 50% marker is drawn only when a hysteresis percentage is strictly between 0 and
            // 50. The stop set is checked first, and the run set is used only if the stop test
            // fails.
            if (this.fStopSminDutyHyster < 50 && this.fStopSminDutyHyster > 0)
            {
                float fXPercent = 50;
                // Linear interpolation from Vlow at the hysteresis percentage toward Vlow + VRange
                // at 100%. With the defaults, (50 − 12) / 88 × 1600 + 400 ≈ 1090.9, and the ushort
                // cast truncates this to 1090.
                ushort wOutVstart_stop = (ushort)((fXPercent - this.fStopSminDutyHyster) / (fPercentRange - this.fStopSminDutyHyster) * wStopVRange + this.wStopVlow);
                Point startPoint1 = new Point(byXZeroOffset, yLineHeight - yLineHeight * (wOutVstart_stop / this.fStopVLowVRangeMax));
                Point endPoint1 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (wOutVstart_stop / this.fStopVLowVRangeMax));
                // The dashed 50% guides reuse the last dashed pen built above.
                drawingContext.DrawLine(pen2, startPoint1, endPoint1);
                Point startPoint2 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (wOutVstart_stop / this.fStopVLowVRangeMax));
                Point endPoint2 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight);
                drawingContext.DrawLine(pen2, startPoint2, endPoint2);



                // Computed here only so the label can use it when bySminMode is not 1. The guides
                // in this branch follow the stop curve.
                ushort wOutVstart_run = (ushort)((fXPercent - this.fRunSminDutyHyster) / (fPercentRange - this.fRunSminDutyHyster) * wRunVRange + this.wRunVlow);
                string strXpercent = fXPercent + "%";
                pnt1 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight - 15);
                strAxis(drawingContext, strXpercent, pnt1);


                if ((bySminMode == 1))
                {
                    string testStr = wOutVstart_stop.ToString();
                    pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (wOutVstart_stop / this.fStopVLowVRangeMax));
                    strAxis(drawingContext, testStr, pnt1);
                }
                else
                {
                    string testStr = wOutVstart_run.ToString();
                    pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (wOutVstart_run / this.fRunVLowVRangeMax));
                    strAxis(drawingContext, testStr, pnt1);
                }
            }
            else if (this.fRunSminDutyHyster<50 && this.fRunSminDutyHyster > 0)
            {
                float fXPercent = 50;
                ushort wOutVstart_stop = (ushort)((fXPercent - this.fStopSminDutyHyster) / (fPercentRange - this.fStopSminDutyHyster) * wStopVRange + this.wStopVlow);
                // In this branch both values are computed, but the dashed guides follow the run
                // value.
                ushort wOutVstart_run = (ushort)((fXPercent - this.fRunSminDutyHyster) / (fPercentRange - this.fRunSminDutyHyster) * wRunVRange + this.wRunVlow);

                Point startPoint1 = new Point(byXZeroOffset, yLineHeight - yLineHeight * (wOutVstart_run / this.fRunVLowVRangeMax));
                Point endPoint1 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (wOutVstart_run / this.fRunVLowVRangeMax));
                drawingContext.DrawLine(pen2, startPoint1, endPoint1);
                Point startPoint2 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight - yLineHeight * (wOutVstart_run / this.fRunVLowVRangeMax));
                Point endPoint2 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight);
                drawingContext.DrawLine(pen2, startPoint2, endPoint2);

                string strXpercent = fXPercent + "%";
                pnt1 = new Point((xLineWidth - byXZeroOffset) * (fXPercent / fPercentRange) + byXZeroOffset, yLineHeight - 15);
                strAxis(drawingContext, strXpercent, pnt1);


                // The label choice is the same as in the stop branch, so the text can show the
                // stop value while the guides mark the run value.
                if ((bySminMode == 1))
                {
                    string testStr = wOutVstart_stop.ToString();
                    pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (wOutVstart_stop / this.fStopVLowVRangeMax));
                    strAxis(drawingContext, testStr, pnt1);
                }
                else
                {
                    string testStr = wOutVstart_run.ToString();
                    pnt1 = new Point(0, yLineHeight - 8 - yLineHeight * (wOutVstart_run / this.fRunVLowVRangeMax));
                    strAxis(drawingContext, testStr, pnt1);
                }
            }
            //x row
            Point startPoint = new Point(60, 0);
            Point endPoint = new Point(xLineWidth, 0);

            // Rows × 1.5 is 300, and the bound is inclusive, so 301 lines are drawn from y = 0
            // downward, one cell height apart.
            for (int count = 0; count <= (DrawingConstants.Rows*1.5); count++)
            {
                // A horizontal guideline pair half a pen on each side of the line's y snaps it to
                // device pixels. The pair is popped right after drawing so it does not apply to
                // the next line.
                drawingContext.PushGuidelineSet(new System.Windows.Media.GuidelineSet(null, new double[] 
                { endPoint.Y - DrawingConstants.HalfOfPenThickness, endPoint.Y + DrawingConstants.HalfOfPenThickness }));
                drawingContext.DrawLine(noColorPen, startPoint, endPoint);
                drawingContext.Pop();

                // Both ends move down together, so each line stays horizontal. With a cell height
                // of 2, the lines fall at y = 0, 2, 4 and so on.
                startPoint.Offset(0, height);
                endPoint.Offset(0, height);
            }
            
        }
        #endregion
    }
}

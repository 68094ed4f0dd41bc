/*
 * Renders a fixed chart of speed against duty on a WPF element. OnRender draws axes with
 * arrowheads, then plots a "stop" and a "run" reference curve as straight segments computed from
 * the public parameter fields, overlays dashed guide lines and text labels, and finally strokes
 * horizontal grid lines. Duty maps linearly onto x between a 60 px margin and the right end. Speed
 * maps onto y so that zero is the baseline and the chosen full-scale speed is the top edge. The
 * fields are read on every render, and the computed curve corners are stored back into public
 * fields.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Holds no children and does no layout of its own; the parent sets RenderSize, and every
    /// visible line and label comes from OnRender.
    /// </summary>
    class NormalDrawingElement1128ClsLp : FrameworkElement
    {
        /// <summary>
        /// Solid pen for the axes, arrowheads and both curves, with thickness from
        /// DrawingConstants.
        /// </summary>
        public Pen blackPen = new Pen(Brushes.Black, DrawingConstants.PenThickness);
        public Pen redPen = new Pen(Brushes.Black, DrawingConstants.PenThickness);

        /// <summary>
        /// Null brush: the grid lines drawn with it at the end of OnRender carry geometry but no
        /// visible color.
        /// </summary>
        public Pen noColorPen = new Pen(null, DrawingConstants.PenThickness);

        /// <summary>
        /// Reassigned during each render; it finishes as the floored render width minus 10, the x
        /// coordinate of full duty.
        /// </summary>
        public double xLineWidth;
        /// <summary>
        /// Finishes as the floored render height minus 20, which serves both as the baseline y and
        /// as the pixel height of the full speed scale.
        /// </summary>
        public double yLineHeight;

        /// <summary>
        /// Stop-curve corners from the most recent render: baseline at the hysteresis duty, then
        /// wStopVLow straight above it, then wStopVLowVRange at full duty.
        /// </summary>
        public System.Windows.Point stopPoint1;
        public System.Windows.Point stopPoint2;
        public System.Windows.Point stopPoint3;
        
        /// <summary>
        /// Run-curve corners from the most recent render: wRunVLow at zero duty, the same speed at
        /// the run hysteresis duty, then wRunVLowVRange at full duty.
        /// </summary>
        public System.Windows.Point runPoint1;
        public System.Windows.Point runPoint2;
        public System.Windows.Point runPoint3;

        /// <summary>
        /// Stop speed at the hysteresis duty. In a 300 px plot with full scale 2500 it lies 300 *
        /// 360 / 2500 = 43.2 px above the baseline.
        /// </summary>
        public UInt16 wStopVLow = 360;   //레퍼런스 그래프를 그리기 위한 파라미터
        /// <summary>
        /// Only the 50% marker reads this, as the speed span from the hysteresis duty to fDutyMax.
        /// The defaults give 360 + 1440 = 1800, the same as wStopVLowVRange.
        /// </summary>
        public UInt16 wStopVRange = 1440;   //레퍼런스 그래프를 그리기 위한 파라미터
        /// <summary>
        /// Stop speed drawn at full duty and as the dashed ceiling.
        /// </summary>
        public UInt16 wStopVLowVRange = 1800;

        /// <summary>
        /// Duty percent at which the stop curve rises off the baseline; 12 out of fDutyMax 100
        /// places it 12% along the axis.
        /// </summary>
        public float fStopSminDutyHyster = (float)12;   //0-100으로 변경된 값

        /// <summary>
        /// Speed drawn at the top edge (y = 0). Every stop speed is divided by it, and speeds above
        /// it land beyond the top.
        /// </summary>
        public float fStopVLowVRangeMax = (float)2500;   //레퍼런스 그래프를 그리기 위한 파라미터

        /// <summary>
        /// Run speed held flat from zero duty to fRunSminDutyHyster.
        /// </summary>
        public UInt16 wRunVLow = 0;   //레퍼런스 그래프를 그리기 위한 파라미터
        /// <summary>
        /// Run span used only by the run 50% interpolation.
        /// </summary>
        public UInt16 wRunVRange = 0;   //레퍼런스 그래프를 그리기 위한 파라미터
        public UInt16 wRunVLowVRange = 0;

        /// <summary>
        /// Duty percent where the run curve starts sloping; the run 50% marker appears only when it
        /// is strictly between 0 and 50.
        /// </summary>
        public float fRunSminDutyHyster = (float)0;   //0-100으로 변경된 값

        /// <summary>
        /// Full-scale divisor for all run heights, playing the role fStopVLowVRangeMax plays for
        /// stop heights.
        /// </summary>
        public float fRunVLowVRangeMax = (float)(0);

        /// <summary>
        /// Duty at the right end of the axis; duties are divided by it to get their fraction of the
        /// axis length.
        /// </summary>
        public float fDutyMax = (float)100;

        /// <summary>
        /// Only the value 1 selects the stop labels; every other value selects the run labels.
        /// </summary>
        public Byte bySminMode = 1; //0:Run Duty 기준, 1:Stop Duty 기준

        /// <summary>
        /// Draws a single label with its top-left corner at xTextPnt, in Verdana with a fixed en-US
        /// culture. Although it is constructed at size 32, SetFontSize over the whole string sets
        /// it to 12. Text wraps past 90 DIPs of width, and anything beyond 80 DIPs of height is not
        /// shown.
        /// </summary>
        public void strAxis(DrawingContext dct, String strText, System.Windows.Point xTextPnt)
        {
            int k = strText.Length;

            FormattedText FmtTxt = new FormattedText(
                                                        strText,
                                                        System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                                                        FlowDirection.LeftToRight,
                                                        new Typeface("Verdana"),
                                                        32,
                                                        Brushes.Black);
            FmtTxt.MaxTextWidth = 90;
            FmtTxt.MaxTextHeight = 80;

            FmtTxt.SetFontSize(12, 0, k);

            dct.DrawText(FmtTxt, xTextPnt);
        }

        /// <summary>
        /// Redraws everything from the current field values. Setting a plain field does not trigger
        /// this, so changes show up at the next render WPF performs.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Floored to whole pixels; ySegHeight sets the spacing of the grid lines drawn last.
            double xSegWidth = Math.Floor(RenderSize.Width / DrawingConstants.Columms);                  // 생성됭 격자의 폭
            double ySegHeight = Math.Floor(RenderSize.Height / DrawingConstants.Rows);                  // 생성됭 격자의 높이
            // Both fields are reduced below, so after a render they describe the plot area, not
            // the raw element size.
            xLineWidth = Math.Floor(RenderSize.Width);
            yLineHeight = Math.Floor(RenderSize.Height);

            DrawingContext dct = drawingContext;               

            // Left margin holding the vertical axis and zero duty, with room for the speed labels
            // drawn at x = 10.
            Byte SlopeSta = 60;  //시작좌표 X
            // A 20 px strip under the baseline is kept free for the duty labels, which are drawn
            // at y = yLineHeight.
            yLineHeight = yLineHeight - 20;  //끝좌표 Y

            // Duty axis from the margin to the right edge.
            Point ptStart = new Point(SlopeSta, yLineHeight);  // 시작포인트 지정
            Point ptEnd = new Point(xLineWidth, yLineHeight);  // 선 긋기
            dct.DrawLine(blackPen, ptStart, ptEnd);  // 선 그리기

            // Two strokes angled back 5 px from the right end, 3 px to each side, form the
            // duty-axis arrowhead.
            ptStart = new Point(xLineWidth, yLineHeight);  // 시작포인트 지정
            ptEnd = new Point(xLineWidth - 5, yLineHeight - 3);  // 선 긋기
            dct.DrawLine(blackPen, ptStart, ptEnd);  // 선 그리기

            ptStart = new Point(xLineWidth, yLineHeight);  // 시작포인트 지정
            ptEnd = new Point(xLineWidth - 5, yLineHeight + 3);  // 선 긋기
            dct.DrawLine(blackPen, ptStart, ptEnd);  // 선 그리기

            // Vertical axis to the top edge, followed by two strokes that form its arrowhead.
            ptStart = new Point(SlopeSta, yLineHeight);  // 시작포인트 지정
            ptEnd = new Point(SlopeSta, 0);  // 선 긋기
            dct.DrawLine(blackPen, ptStart, ptEnd);  // 선 그리기

            ptStart = new Point(SlopeSta, 0);  // 시작포인트 지정
            ptEnd = new Point(SlopeSta + 3, 5);  // 선 긋기
            dct.DrawLine(blackPen, ptStart, ptEnd);  // 선 그리기

            ptStart = new Point(SlopeSta, 0);  // 시작포인트 지정
            ptEnd = new Point(SlopeSta-3, 5);  // 선 긋기
            dct.DrawLine(blackPen, ptStart, ptEnd);  // 선 그리기

            // Full duty sits 10 px inside the arrow tip. For a 570 px wide element this is 560,
            // leaving a 500 px duty axis from 60 to 560.
            xLineWidth = xLineWidth - 10;

            // Maps duty to x as the fraction of fDutyMax times the axis length, plus the margin:
            // 500 * 0.12 + 60 = 120.
            float xStopPoint1 = (float)((xLineWidth - SlopeSta) * (fStopSminDutyHyster / fDutyMax) + SlopeSta);

            float yStopPoint1 = (float)yLineHeight;
            stopPoint1 = new System.Windows.Point(xStopPoint1, yStopPoint1);

            float xStopPoint2 = (float)((xLineWidth - SlopeSta) * (fStopSminDutyHyster / fDutyMax) + SlopeSta);
            // The ushort numerator is promoted to float, so the division keeps its fraction. The
            // result is subtracted from the baseline since WPF y increases downward. For a 320 px
            // tall element, 300 - 300 * 360 / 2500 = 256.8.
            float yStopPoint2 = (float)(yLineHeight - (yLineHeight * (wStopVLow / fStopVLowVRangeMax)));

            stopPoint2 = new System.Windows.Point(xStopPoint2, yStopPoint2);

            float xStopPoint3 = (float)xLineWidth;
            // In the same example the full-duty height is 300 - 300 * 0.72 = 84.
            float yStopPoint3 = (float)(yLineHeight - (yLineHeight * (wStopVLowVRange / fStopVLowVRangeMax)));
            stopPoint3 = new System.Windows.Point(xStopPoint3, yStopPoint3);
        
            // Draws the stop curve as a vertical segment at the hysteresis duty joined to a single
            // slope reaching full duty.
            dct.DrawLine(blackPen, stopPoint1, stopPoint2);  // 선 그리기
            dct.DrawLine(blackPen, stopPoint2, stopPoint3);  // 선 그리기

            // Thin dashed pen: dashes of 3 and gaps of 6, measured in pen thicknesses, with the
            // pattern offset by 2.
            Pen myPen = new Pen(Brushes.Black, 1);
            myPen.DashStyle = new DashStyle(new double[] { 3, 6 }, 2);

            // Dashed line from the speed axis across to stopPoint2, linking wStopVLow to the axis.
            Point ptdashedStart1 = new Point(SlopeSta, yLineHeight - (yLineHeight * (wStopVLow / fStopVLowVRangeMax)));
            Point ptdashedEnd1 = new Point((xLineWidth - SlopeSta) * (fStopSminDutyHyster / fDutyMax) + SlopeSta, yLineHeight - (yLineHeight * (wStopVLow / fStopVLowVRangeMax)));
            dct.DrawLine(myPen, ptdashedStart1, ptdashedEnd1);  // 점선  그리기

            // Dashed ceiling at wStopVLowVRange over the whole duty range, followed by a dashed
            // drop to the baseline at full duty.
            Point ptdashedStart2 = new Point(SlopeSta, yLineHeight - (yLineHeight * (wStopVLowVRange / fStopVLowVRangeMax)));
            Point ptdashedEnd2 = new Point(xLineWidth, yLineHeight - (yLineHeight * (wStopVLowVRange / fStopVLowVRangeMax)));
            dct.DrawLine(myPen, ptdashedStart2, ptdashedEnd2);  // 점선  그리기

            Point ptdashedStart3 = new Point(xLineWidth, yLineHeight - (yLineHeight * (wStopVLowVRange / fStopVLowVRangeMax)));
            Point ptdashedEnd3 = new Point(xLineWidth, yLineHeight);
            dct.DrawLine(myPen, ptdashedStart3, ptdashedEnd3);  // 점선  그리기

            // The run curve begins at zero duty at height wRunVLow, not on the baseline.
            float xRunPoint1 = (float)SlopeSta;

            float yRunPoint1 = (float)(yLineHeight - (yLineHeight * (wRunVLow / fRunVLowVRangeMax)));
            runPoint1 = new System.Windows.Point(xRunPoint1, yRunPoint1);

            // Flat at wRunVLow until the run hysteresis duty, then a straight slope to
            // wRunVLowVRange at full duty.
            float xRunPoint2 = (float)((xLineWidth - SlopeSta) * (fRunSminDutyHyster / fDutyMax) + SlopeSta);
            float yRunPoint2 = (float)(yLineHeight - (yLineHeight * (wRunVLow / fRunVLowVRangeMax)));

            runPoint2 = new System.Windows.Point(xRunPoint2, yRunPoint2);

            float xRunPoint3 = (float)xLineWidth;
            float yRunPoint3 = (float)(yLineHeight - (yLineHeight * (wRunVLowVRange / fRunVLowVRangeMax)));
            runPoint3 = new System.Windows.Point(xRunPoint3, yRunPoint3);

            dct.DrawLine(blackPen, runPoint1, runPoint2);  // 선 그리기
            dct.DrawLine(blackPen, runPoint2, runPoint3);  // 선 그리기

            // Dashed vertical from the baseline up to runPoint2 marks the run hysteresis duty.
            Point ptdashedRunStart1 = new Point((xLineWidth - SlopeSta) * (fRunSminDutyHyster / fDutyMax) + SlopeSta, yLineHeight);
            Point ptdashedRunEnd1 = new Point((xLineWidth - SlopeSta) * (fRunSminDutyHyster / fDutyMax) + SlopeSta, yLineHeight - (yLineHeight * (wRunVLow / fRunVLowVRangeMax)));
            dct.DrawLine(myPen, ptdashedRunStart1, ptdashedRunEnd1);  // 점선  그리기


            // Run ceiling and full-duty drop, drawn dashed in the same pattern as the stop ones.
            Point ptdashedRunStart2 = new Point(SlopeSta, yLineHeight - (yLineHeight * (wRunVLowVRange / fRunVLowVRangeMax)));
            Point ptdashedRunEnd2 = new Point(xLineWidth, yLineHeight - (yLineHeight * (wRunVLowVRange / fRunVLowVRangeMax)));
            dct.DrawLine(myPen, ptdashedRunStart2, ptdashedRunEnd2);  // 점선  그리기


            Point ptdashedRunStart3 = new Point(xLineWidth, yLineHeight - (yLineHeight * (wRunVLowVRange / fRunVLowVRangeMax)));
            Point ptdashedRunEnd3 = new Point(xLineWidth, yLineHeight);
            dct.DrawLine(myPen, ptdashedRunStart3, ptdashedRunEnd3);  // 점선  그리기

            //Axis Title
            String strText1 = "Speed(RPM)";
            // Titles: the speed title sits beside the vertical arrow, "Duty" sits under the duty
            // arrow, and "100%" sits above the full-duty end.
            Point xTextPnt = new Point(SlopeSta + 3, 0);
            strAxis(dct, strText1, xTextPnt);

            String strText2 = "Duty";
            xTextPnt = new Point(xLineWidth - 20, yLineHeight);
            strAxis(dct, strText2, xTextPnt);

            String strText3 = "100%";
            xTextPnt = new Point(xLineWidth - 35, yLineHeight - 15);
            strAxis(dct, strText3, xTextPnt);

            // Both curves are drawn regardless of mode; the mode selects only which labels and
            // which 50% marker appear.
            if(bySminMode == 1)
            {
                //Duty
                String strText4 = fStopSminDutyHyster + "%";
                // Moved 10 px left so the duty text lies around the hysteresis point.
                xTextPnt = new Point((xLineWidth - SlopeSta) * (fStopSminDutyHyster / fDutyMax) + SlopeSta - 10, yLineHeight);
                strAxis(dct, strText4, xTextPnt);
                // Speed
                String strText5 = wStopVLow.ToString();
                // Speed labels are placed in the left margin, raised 8 px above the height of the
                // speed they show.
                xTextPnt = new Point(10, yLineHeight - 8 - (yLineHeight * (wStopVLow / fStopVLowVRangeMax)));
                strAxis(dct, strText5, xTextPnt);

                // Speed
                String strText6 = wStopVLowVRange.ToString();
                xTextPnt = new Point(10, yLineHeight - 8 - (yLineHeight * (wStopVLowVRange / fStopVLowVRangeMax)));
                strAxis(dct, strText6, xTextPnt);

                // The 50% marker needs the hysteresis duty strictly between 0 and 50, which keeps
                // 50% on the sloped part of the stop curve.
                if (fStopSminDutyHyster < (float)50 && fStopSminDutyHyster > (float)0)
                {
                    float fStarDuty = (float)50;

                    // Linear interpolation from wStopVLow at the hysteresis duty to wStopVLow +
                    // wStopVRange at fDutyMax, truncated by the cast. Defaults: (38 / 88) * 1440 +
                    // 360 = 981.8, so the result is 981.
                    UInt16 wCurVSpeed = (UInt16)(((fStarDuty - fStopSminDutyHyster) / (fDutyMax - fStopSminDutyHyster)) * wStopVRange + wStopVLow);
                    // Dashed line from the speed axis to the 50% x (310 when the axis runs from 60
                    // to 560) at the interpolated height.
                    Point ptdashedRunStart4 = new Point(SlopeSta, yLineHeight - (yLineHeight * (wCurVSpeed / fStopVLowVRangeMax)));
                    Point ptdashedRunEnd4 = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight - (yLineHeight * (wCurVSpeed / fStopVLowVRangeMax)));
                    dct.DrawLine(myPen, ptdashedRunStart4, ptdashedRunEnd4);  // 점선  그리기

                    // Dashed drop from that point down to the baseline.
                    Point ptdashedRunStart5 = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight - (yLineHeight * (wCurVSpeed / fStopVLowVRangeMax)));
                    Point ptdashedRunEnd5 = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight);
                    dct.DrawLine(myPen, ptdashedRunStart5, ptdashedRunEnd5);  // 점선  그리기

                    UInt16 wCurVSpeed1 = (UInt16)(((fStarDuty - fRunSminDutyHyster) / (fDutyMax - fRunSminDutyHyster)) * wRunVRange + wRunVLow);
                    // Writes "50%" near the marker and the interpolated speed in the left margin.
                    String strText14 = fStarDuty + "%";
                    xTextPnt = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight - 15);
                    strAxis(dct, strText14, xTextPnt);


                    String strText15 = wCurVSpeed.ToString();
                    xTextPnt = new Point(10, yLineHeight - 8 - (yLineHeight * (wCurVSpeed / fStopVLowVRangeMax)));
                    strAxis(dct, strText15, xTextPnt);


                }
            }            
            else
            {
                //Duty
                String strText4 = fRunSminDutyHyster + "%";
                // For any mode other than 1, the same label positions are used, computed from the
                // run fields and fRunVLowVRangeMax.
                xTextPnt = new Point((xLineWidth - SlopeSta) * (fRunSminDutyHyster / fDutyMax) + SlopeSta - 10, yLineHeight);
                strAxis(dct, strText4, xTextPnt);
                // Speed
                String strText5 = wRunVLow.ToString();
                xTextPnt = new Point(10, yLineHeight - 8 - (yLineHeight * (wRunVLow / fRunVLowVRangeMax)));
                strAxis(dct, strText5, xTextPnt);

                // Speed
                String strText6 = wRunVLowVRange.ToString();
                xTextPnt = new Point(10, yLineHeight - 8 - (yLineHeight * (wRunVLowVRange / fRunVLowVRangeMax)));
                strAxis(dct, strText6, xTextPnt);

                // The run 50% marker uses the same strictly-between-0-and-50 test, applied to
                // fRunSminDutyHyster.
                if (fRunSminDutyHyster < (float)50 && fRunSminDutyHyster > (float)0)
                {
                    float fStarDuty = (float)50;

                    UInt16 wCurVSpeed = (UInt16)(((fStarDuty - fStopSminDutyHyster) / (fDutyMax - fStopSminDutyHyster)) * wStopVRange + wStopVLow);
                    // Interpolates over the run parameters in the same way as the stop marker;
                    // this value drives the dashed lines and the speed label below.
                    UInt16 wCurVSpeed1 = (UInt16)(((fStarDuty - fRunSminDutyHyster) / (fDutyMax - fRunSminDutyHyster)) * wRunVRange + wRunVLow);

                    Point ptdashedRunStart4 = new Point(SlopeSta, yLineHeight - (yLineHeight * (wCurVSpeed1 / fRunVLowVRangeMax)));
                    Point ptdashedRunEnd4 = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight - (yLineHeight * (wCurVSpeed1 / fRunVLowVRangeMax)));
                    dct.DrawLine(myPen, ptdashedRunStart4, ptdashedRunEnd4);  // 점선  그리기

                    Point ptdashedRunStart5 = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight - (yLineHeight * (wCurVSpeed1 / fRunVLowVRangeMax)));
                    Point ptdashedRunEnd5 = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight);
                    dct.DrawLine(myPen, ptdashedRunStart5, ptdashedRunEnd5);  // 점선  그리기

                    
                    String strText14 = fStarDuty + "%";
                    xTextPnt = new Point((xLineWidth - SlopeSta) * (fStarDuty / fDutyMax) + SlopeSta, yLineHeight - 15);
                    strAxis(dct, strText14, xTextPnt);


                    String strText15 = wCurVSpeed1.ToString();
                    xTextPnt = new Point(10, yLineHeight - 8 - (yLineHeight * (wCurVSpeed1 / fRunVLowVRangeMax)));
                    strAxis(dct, strText15, xTextPnt);


                }
            }

            // Drawing the Grid
            Point p1 = new Point(60, 0);
            // Grid lines start at the top edge and reach from x = 60 to the plot's right end.
            Point p2 = new Point(xLineWidth, 0);

            // Executes floor(Rows * 1.75) + 1 times with a step of ySegHeight, so lines past about
            // Rows steps lie below the element's height.
            for (int k = 0; k <= (DrawingConstants.Rows * 1.75); k++)
            {
                // A guideline pair at y plus and minus half the pen thickness aligns the stroke to
                // device pixels; Pop discards it before the next iteration.
                dct.PushGuidelineSet(new GuidelineSet(null, new double[] { (p2.Y - DrawingConstants.HalfOfPenThickness), (p2.Y + DrawingConstants.HalfOfPenThickness) }));
                dct.DrawLine(noColorPen, p1, p2);
                dct.Pop();

                // Both endpoints shift down by the same amount, so every grid line stays
                // horizontal.
                p1.Offset(0, ySegHeight);
                p2.Offset(0, ySegHeight);
            }
        }
    }
}

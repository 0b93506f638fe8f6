/*
 * Draws the text and grid overlay of the oscilloscope view for the active instrument: a column of
 * settings and waveform measurements in the left margin, then the scope and logic-analyser
 * graticules. DisplayDSOGrid first fixes a sample window p..r. It then derives min, max and
 * threshold levels for each analog channel, and for the memory trace when Disp.DispDSOMem is set.
 * Next it walks down the margin one FontText.Height per row, and rows stop appearing near the
 * scroll bar. Values come from MeasureSetup, CalcTimeFromPosition and
 * CalcVoltageFromRawCursorValue, and colours from Setup.GetBrush. Grid end points are written into
 * the form's pointsGridV and pointsGridH arrays, which are rebuilt on every call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// Paints onto ggg, which belongs to the caller; nothing here disposes or restores it. Left
        /// and Top locate the data area. The text column is drawn Disp.MarginLeft pixels left of
        /// Left. pDivWidth and pDivHeight are rounded to whole pixels before they place any grid
        /// line. ScrollPos is printed as a time beside the scroll bar when that bar is visible.
        /// Pens choose the line style of the scope rows, the scope columns and the logic-analyser
        /// columns, and TextBrush colours the A-B rows.
        /// </summary>
        public void DisplayDSOGrid(Graphics ggg, int Left, int Top, int Width, int Height, double HorzZoom, int ScrollPos, double pDivWidth, double pDivHeight, Pen hGridPen, Pen vGridPen, Pen vGridPenLA, Brush TextBrush)
        {
            // HighQuality smoothing affects every line drawn later in this call. Nothing resets
            // it, so the setting stays on ggg after the method returns.
            ggg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // i stays 0 through the whole text section. There it is passed as the second argument
            // of Setup.GetBrush and used as the DSOD index for the visibility and channel-count
            // checks. The grid loops at the end reuse it as their counter.
            int i = 0;

            int k,
                NumPointsPerLine = Disp.NumDivisionsWide * Hardware.vars.NumDataPointsPerDivision;
            // TimeStg holds each label just before it is drawn. It also receives text from
            // GetPeriodOrCycles, GetPosWidthT and GetNegWidthT through their ref parameter, so its
            // content changes as the rows are produced.
            string TimeStg = "999.999",
                AmplStg = " ";
            // In demo mode the banner is drawn one text line below Top. Its left edge is at the
            // horizontal middle of the data area (k), so the banner starts at the centre rather
            // than being centred on it. SimulateDataStg, when not empty, goes one line lower at
            // the left edge of the data area.
            if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_DEMO_MODE)
            {
                AmplStg = "Demo Mode";
                k = Left + Width / 2;
                ggg.DrawString(AmplStg, Disp.FontText, TextBrush, k, Top + Disp.FontText.Height);
                if (SimulateDataStg != "")
                {
                    ggg.DrawString(SimulateDataStg, Disp.FontText, TextBrush, Left, Top + 2 * Disp.FontText.Height);
                }

            }
            int Tpos = Height / 2;

            //========= TIME MEASUREMENTS ===========
            int X1 = 0, X2 = 0;
            int p, r;

            // p and r bound the sample range that every analog measurement below uses. Case 0 and
            // any unknown value take 0..1000. The other cases use the cursor positions and the
            // trigger position, so the range follows the cursors; a trigger before the record (a
            // Holdoff delay) counts as sample 0.
            switch (Disp.MeasurementDispRange)
            {
                case 0: p = 0; r = 1000; break;
                case 1: p = Disp.CurAPos; r = Disp.CurBPos; break;
                // Only r is clamped. For example, with CurAPos 400 and TrigPosition -50, case 2
                // yields p = 400 and r = 0, and the swap below turns that into the window 0..400.
                case 2: p = Disp.CurAPos; r = Math.Max(0, Hardware.vars.TrigPosition); break;
                case 3: p = Disp.CurBPos; r = Math.Max(0, Hardware.vars.TrigPosition); break;
                default:
                    p = 0; r = 1000; break;
            }

            int temp;
            // The swap makes p no greater than r, whichever cursor lies to the left. For example,
            // cursor A at 700 and B at 200 under case 1 give p = 200, r = 700. Every measurement
            // call below receives p and r in that order.
            if (p > r)
            {
                temp = p;
                p = r;
                r = temp;
            }

            // These levels stay 0 unless the block below fills them. The Ch2 values stay 0 with a
            // single channel, and the Mem values stay 0 when the memory trace is off. Each row
            // that prints them sits behind the same conditions.
            double Ch1Min = 0, Ch1Max = 0, Ch1_80Percent = 0, Ch1_20Percent = 0, Ch1_50Percent = 0;
            double Ch1MemMin = 0, Ch1MemMax = 0, Ch1Mem_80Percent = 0, Ch1Mem_20Percent = 0, Ch1Mem_50Percent = 0;

            double Ch2Min = 0, Ch2Max = 0, Ch2_80Percent = 0, Ch2_20Percent = 0, Ch2_50Percent = 0;
            double Ch2MemMin = 0, Ch2MemMax = 0, Ch2Mem_80Percent = 0, Ch2Mem_20Percent = 0, Ch2Mem_50Percent = 0;
            
            int dsonos = 0;
            for (k = 0; k < 19; k++)
            {
               switch (k)
                {
                    case 0: continue;
                    case 1: continue;
                    case 2: continue;
                }
                dsonos++;
            }
            if (dsonos > 0)
            {
                switch (dsonos)
                {
                    case 1:
                    default:
                        // Min and max are taken over samples p..r of the live channel 0 data, and
                        // the channel's OffsetDbl value is handed to MeasureSetup with the data.
                        // The AC-RMS, Minimum, Maximum, Peak to peak and Median rows later reuse
                        // these stored results instead of scanning the data again.
                        Ch1Min = MeasureSetup.GetMin(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]);

                        Ch1Max = MeasureSetup.GetMax(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]);

                        // Each level is Max minus a share of the span, so the named percentage is
                        // counted down from Max. With Min 0 and Max 100: Ch1_80Percent = (0 - 100)
                        // * 0.8 + 100 = 20, Ch1_20Percent = 80 and Ch1_50Percent = 50.
                        // GetPeriodOrCycles takes them as 50, 80, 20. GetRiseT and GetFallT take
                        // the 80 value first and the 20 value second.
                        Ch1_80Percent = (Ch1Min - Ch1Max) * 0.8 + Ch1Max;
                        Ch1_20Percent = (Ch1Min - Ch1Max) * 0.2 + Ch1Max;
                        Ch1_50Percent = (Ch1Min - Ch1Max) * 0.5 + Ch1Max;

                        // The memory trace is measured over the same window p..r and with the same
                        // OffsetDbl[0] as the live channel 0. No separate memory offset is read
                        // anywhere in this method.
                        if (Disp.DispDSOMem)
                        {
                            Ch1MemMin = MeasureSetup.GetMin(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]);
                            Ch1MemMax = MeasureSetup.GetMax(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]);

                            Ch1Mem_80Percent = (Ch1MemMin - Ch1MemMax) * 0.8 + Ch1MemMax;
                            Ch1Mem_20Percent = (Ch1MemMin - Ch1MemMax) * 0.2 + Ch1MemMax;
                            Ch1Mem_50Percent = (Ch1MemMin - Ch1MemMax) * 0.5 + Ch1MemMax;
                        }

                        // The second channel is measured only on an instrument that reports more
                        // than one analog channel. Otherwise all Ch2 and Ch2Mem levels keep their
                        // initial 0.
                        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        {
                            Ch2Min = MeasureSetup.GetMin(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]);
                            Ch2Max = MeasureSetup.GetMax(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]);

                            Ch2_80Percent = (Ch2Min - Ch2Max) * 0.8 + Ch2Max;
                            Ch2_20Percent = (Ch2Min - Ch2Max) * 0.2 + Ch2Max;
                            Ch2_50Percent = (Ch2Min - Ch2Max) * 0.5 + Ch2Max;
                            if (Disp.DispDSOMem)
                            {
                                Ch2MemMin = MeasureSetup.GetMin(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]);
                                Ch2MemMax = MeasureSetup.GetMax(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]);

                                Ch2Mem_80Percent = (Ch2MemMin - Ch2MemMax) * 0.8 + Ch2MemMax;
                                Ch2Mem_20Percent = (Ch2MemMin - Ch2MemMax) * 0.2 + Ch2MemMax;
                                Ch2Mem_50Percent = (Ch2MemMin - Ch2MemMax) * 0.5 + Ch2MemMax;
                            }
                        }
                        break;
                }
            }

            // ty starts one text height above Top, so the first row that adds a height lands
            // exactly on Top. Every later row adds FontText.Height before drawing. A row is drawn
            // only while ty is below MeasurementBottom, but ty keeps growing for hidden rows, so
            // once one row is cut off every row after it is cut off too.
            int ty = Top - Disp.FontText.Height;
            SizeF MStrSize = new SizeF();
            // The legend tells the colours apart. A1/A2 use GetBrush style 9 and M1/M2 use style
            // 10, the same third arguments the value rows use for live and memory data. A2 and M2
            // sit 1.5 times the measured width of "A1" to the right of the first label. Each label
            // row takes its line even when its channel label is not drawn.
            if (Hardware.vars.DSOD[i].NumDSOCh > 1)
            {
                ty += Disp.FontText.Height;
                TimeStg = "A1";
                MStrSize = ggg.MeasureString(TimeStg, Disp.FontText);
                // A1 is drawn only when channel 0 is displayed. The M1/M2 labels below are drawn
                // without any Display check whenever the memory trace is on.
                if (Hardware.vars.DSOD[ActiveMSO].Display[0])
                {
                    ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(0, i, 9),
                Left - Disp.MarginLeft, ty);
                }
                TimeStg = "A2";
                if (Hardware.vars.DSOD[ActiveMSO].Display[1])
                {
                    ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(1, i, 9),
                    Left - Disp.MarginLeft + (int)(1.5 * MStrSize.Width), ty);
                }
                if (Disp.DispDSOMem)
                {
                    ty += Disp.FontText.Height;
                    TimeStg = "M1";
                    ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(0, i, 10),
                Left - Disp.MarginLeft, ty);
                    TimeStg = "M2";
                    ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(1, i, 10),
                    Left - Disp.MarginLeft + (int)(1.5 * MStrSize.Width), ty);
                }


            }
            else if (Disp.DispDSOMem)
            {
                // With a single channel and a memory trace, the legend becomes "DSO" in style 9
                // and "MEM" in style 10. MEM is placed 1.5 times the width of "DSO" to the right.
                ty += Disp.FontText.Height;
                TimeStg = "DSO";
                MStrSize = ggg.MeasureString(TimeStg, Disp.FontText);
                ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(0, i, 9),
            Left - Disp.MarginLeft, ty);
                TimeStg = "MEM";
                ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(0, i, 10),
                Left - Disp.MarginLeft + (int)(1.5 * MStrSize.Width), ty);
            }

            //------------------------------- MEASUREMENTS ------------------------------
            int MeasurementBottom = hScrollBar1.Top - Disp.FontText.Height;
            // Scope text, used in display modes 1 and 3. MeasurementBottom is one text height
            // above the top of hScrollBar1 and is an exclusive limit. That keeps the line at
            // hScrollBar1.Top free for the scroll position label drawn after the measurement
            // sections.
            if (Disp.DisplayMode == 1 || Disp.DisplayMode == 3)
            {
                //SCOPE VERT MEASUREMENTS
                if (Disp.Measurements[13])
                {
                    // Measurements[13] shows the knob settings, starting with the text of
                    // knobRate's current item. When RisFactor is not 1 a blank line follows it;
                    // that same factor divides the sample interval in the timing rows below.
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString(knobRate.ItemStgList[knobRate.Value], Disp.FontText, Setup.GetBrush(0, i, 0),
                    Left - Disp.MarginLeft, ty);
                    if (Hardware.vars.RisFactor != 1)
                    {
                        ty += Disp.FontText.Height;
                    }
                }

                // Every row from here to the end of the scope section appears only with at most
                // one instrument. With more instruments, only the legend and the rate row above
                // are drawn.
                if (Hardware.vars.TotalMSO <= 1)
                {
                    if (Disp.Measurements[13])
                    {
                        // The volts-per-division rows come from knobVDiv and knobVDiv2, with
                        // "/Div" appended, one per displayed channel. The second channel's row
                        // also needs two analog channels.
                        ty += Disp.FontText.Height;
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString(knobVDiv.ItemStgList[knobVDiv.Value] + "/Div", Disp.FontText, Setup.GetBrush(0, i, 9),
                            Left - Disp.MarginLeft, ty);
                            ty += Disp.FontText.Height;
                        }
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                            if (Hardware.vars.DSOD[i].Display[1])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(knobVDiv2.ItemStgList[knobVDiv2.Value] + "/Div", Disp.FontText, Setup.GetBrush(1, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                        }
                        // The channel 0 offset row is drawn without a further increment. Each
                        // volts-per-division row already moved ty down one line after drawing, so
                        // ty already points at the next free line. The channel 1 offset row then
                        // adds its own line.
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString(knobOffset.ItemStgList[knobOffset.Value], Disp.FontText, Setup.GetBrush(0, i, 9),
                            Left - Disp.MarginLeft, ty);
                        }
                        if ((Hardware.vars.DSOD[i].Display[1] == true) && (Hardware.vars.DSOD[i].NumDSOCh > 1))
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(knobOffset2.ItemStgList[knobOffset2.Value], Disp.FontText, Setup.GetBrush(1, i, 9),
                            Left - Disp.MarginLeft, ty);
                        }
                    }
                    // Cursor A block: an "A" label row, then one voltage row per displayed
                    // channel, then the time of CurAPos. The voltages come from
                    // CalcVoltageFromRawCursorValue, applied to the cursor's vertical position for
                    // each channel index, and are printed with one decimal and "mV". Each voltage
                    // row advances ty after drawing, so the time row takes the next line.
                    if (Disp.Measurements[0])//Ax
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("A", Disp.FontText, Setup.GetBrush(0, i, 1),
                            Left - Disp.MarginLeft, ty);
                        ty += Disp.FontText.Height;
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                            if (Hardware.vars.DSOD[i].Display[0])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, 0, i)).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                            if (Hardware.vars.DSOD[i].Display[1])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, 1, i)).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(1, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }

                        }
                        else
                        {
                            // With one channel the voltage row is drawn whether or not channel 0
                            // is displayed. It uses the cursor's GetBrush style 1 instead of the
                            // channel style 9.
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, 0, i)).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 1),
                            Left - Disp.MarginLeft, ty);
                            ty += Disp.FontText.Height;
                        }
                        // The time follows Disp.TimeOrSamples and Disp.AbsoluteTime, so the cursor
                        // position may be printed as a time or a sample count, as
                        // CalcTimeFromPosition decides.
                        if (ty < MeasurementBottom)
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos, Disp.TimeOrSamples, Disp.AbsoluteTime),
                        Disp.FontText, Setup.GetBrush(0, i, 1),
                        Left - Disp.MarginLeft, ty);

                    }
                    // Measurements[15] reads the stored sample at cursor A's horizontal position,
                    // minus the channel's OffsetDbl, for each displayed channel. This is the
                    // waveform value under the cursor, not the cursor's own voltage level. CurAPos
                    // must be a valid index into AnalogVoltageData for this row to draw.
                    if (Disp.Measurements[15])//Ax Volts
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("V A("+
                            CalcTimeFromPosition(Disp.CurAPos, Disp.TimeOrSamples, Disp.AbsoluteTime)+")", Disp.FontText, Setup.GetBrush(0, i, 1),
                        Left - Disp.MarginLeft, ty);
                        ty += Disp.FontText.Height;
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                            if (Hardware.vars.DSOD[i].Display[0])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)(Hardware.vars.DSOD[i].AnalogVoltageData[0][Disp.CurAPos] - Hardware.vars.DSOD[i].OffsetDbl[0])).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                            if (Hardware.vars.DSOD[i].Display[1])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)(Hardware.vars.DSOD[i].AnalogVoltageData[1][Disp.CurAPos] - Hardware.vars.DSOD[i].OffsetDbl[1])).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(1, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }

                        }
                        else
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)(Hardware.vars.DSOD[i].AnalogVoltageData[0][Disp.CurAPos] - Hardware.vars.DSOD[i].OffsetDbl[0])).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 9),
                            Left - Disp.MarginLeft, ty);
                            ty += Disp.FontText.Height;
                        }
                    }

                    // Cursor B block, built like the A block. It draws a "B" label in GetBrush
                    // style 2, one voltage row per displayed channel from CurBVoltsPosDbl, and the
                    // time of CurBPos.
                    if (Disp.Measurements[1])//Bx
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("B", Disp.FontText, Setup.GetBrush(0, i, 2),
                            Left - Disp.MarginLeft, ty);
                        ty += Disp.FontText.Height;
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                            if (Hardware.vars.DSOD[i].Display[0])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, 0, i)).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                            if (Hardware.vars.DSOD[i].Display[1])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, 1, i)).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(1, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                        }
                        else
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, 0, i)).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 2),
                            Left - Disp.MarginLeft, ty);
                            ty += Disp.FontText.Height;
                        }
                        if (ty < MeasurementBottom)
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurBPos, Disp.TimeOrSamples, Disp.AbsoluteTime), Disp.FontText, Setup.GetBrush(0, i, 2),
                            Left - Disp.MarginLeft, ty);
                    }
                    // Measurements[16] prints the stored samples at CurBPos minus each channel's
                    // OffsetDbl, with CurBPos's time in the header. As with cursor A, CurBPos must
                    // index into the sample arrays.
                    if (Disp.Measurements[16])//Bx Volts
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("V B(" +
                            CalcTimeFromPosition(Disp.CurBPos, Disp.TimeOrSamples, Disp.AbsoluteTime)+")", Disp.FontText, Setup.GetBrush(0, i, 2),
                        Left - Disp.MarginLeft, ty);
                        ty += Disp.FontText.Height;
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                            if (Hardware.vars.DSOD[i].Display[0])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)(Hardware.vars.DSOD[i].AnalogVoltageData[0][Disp.CurBPos] - Hardware.vars.DSOD[i].OffsetDbl[0])).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                            if (Hardware.vars.DSOD[i].Display[1])
                            {
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)(Hardware.vars.DSOD[i].AnalogVoltageData[1][Disp.CurBPos] - Hardware.vars.DSOD[i].OffsetDbl[1])).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(1, i, 9),
                                Left - Disp.MarginLeft, ty);
                                ty += Disp.FontText.Height;
                            }
                        }
                        else
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)(Hardware.vars.DSOD[i].AnalogVoltageData[0][Disp.CurBPos] - Hardware.vars.DSOD[i].OffsetDbl[0])).ToString("F1") + "mV", Disp.FontText, Setup.GetBrush(0, i, 9),
                            Left - Disp.MarginLeft, ty);
                            ty += Disp.FontText.Height;
                        }

                    }

                    // The A-B rows print, per displayed channel, the voltage at cursor A's level
                    // minus the voltage at cursor B's. Then comes the horizontal gap. For the gap,
                    // CurAPos 600 and CurBPos 250 pass 350 to CalcTimeFromPosition, and A left of
                    // B gives a negative value. The third argument is fixed at true instead of
                    // Disp.AbsoluteTime.
                    if (Disp.Measurements[2])//A-B
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("A-B", Disp.FontText, TextBrush,
                            Left - Disp.MarginLeft, ty);
                        ty += Disp.FontText.Height;
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString((((double)CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, 0, i)
                                  - (double)CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, 0, i))).ToString("F1") + "mV", Disp.FontText, TextBrush,
                        Left - Disp.MarginLeft, ty);
                            ty += Disp.FontText.Height;
                        }
                        // The channel 1 difference needs both the Display flag and a second analog
                        // channel; otherwise no line is used for it.
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                        if(Hardware.vars.DSOD[i].NumDSOCh>1)
                        {
                            if (ty < MeasurementBottom)
                            ggg.DrawString((((double)CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, 1, i)
                                  - (double)CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, 1, i))).ToString("F1") + "mV", Disp.FontText, TextBrush,
                        Left - Disp.MarginLeft, ty);

                            ty += Disp.FontText.Height;
                        }
                        }
                        if (ty < MeasurementBottom)
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos - Disp.CurBPos, Disp.TimeOrSamples, true),
                        Disp.FontText, TextBrush, Left - Disp.MarginLeft, ty);
                    }




                    // The two Trigger rows are drawn whenever this scope section runs, limited
                    // only by MeasurementBottom. TrigPosition is passed here without the Math.Max
                    // clamp used when picking the p..r window, so a negative value reaches
                    // CalcTimeFromPosition unchanged.
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString("Trigger", Disp.FontText, Setup.GetBrush(0, i, 8),
                Left - Disp.MarginLeft, ty);
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString(CalcTimeFromPosition(Hardware.vars.TrigPosition, Disp.TimeOrSamples, true),
                        Disp.FontText, Setup.GetBrush(0, i, 8),
                        Left - Disp.MarginLeft, ty);

	                    // In 'F' mode GetPeriodOrCycles writes its formatted result into TimeStg
	                    // through ref, and that string is drawn; its return value is not used. The
	                    // sample interval is divided by RisFactor before the call. The call sits
	                    // inside the ty guard, so a row below MeasurementBottom costs no
	                    // measurement work. X1 and X2 are overwritten by every GetPeriodOrCycles
	                    // call and are not read in this method.
	                    if (Disp.Measurements[3])//FREQUENCY
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Frequency", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            {
                                MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Ch1_50Percent, Ch1_80Percent, Ch1_20Percent, 'F', (double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]);
                                ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(0, i, 9),
                            Left - Disp.MarginLeft, ty);
                            }
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            {
                                // The memory row uses sampleIntervalMem and RisFactorMem, the
                                // memory's own interval and factor, rather than the live ones. It
                                // keeps the channel 0 offset and the memory thresholds computed
                                // above.
                                MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Ch1Mem_50Percent, Ch1Mem_80Percent, Ch1Mem_20Percent, 'F', (double)Hardware.vars.sampleIntervalMem / Hardware.vars.RisFactorMem, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]);


                                ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(0, i, 10),
                                    Left - Disp.MarginLeft, ty);
                            }
                        }
                        // Rows for the second channel's frequency appear only on a two-channel
                        // instrument. Inside this block, the live row also needs Display[1], while
                        // the memory row depends only on DispDSOMem.
                        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            {
                                MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Ch2_50Percent, Ch2_80Percent, Ch2_20Percent, 'F', (double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]);
                                ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(1, i, 9),
                                    Left - Disp.MarginLeft, ty);
                            }
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            {
                                MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Ch2Mem_50Percent, Ch2Mem_80Percent, Ch2Mem_20Percent, 'F', (double)Hardware.vars.sampleIntervalMem / Hardware.vars.RisFactorMem, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]);


                                ggg.DrawString(TimeStg, Disp.FontText, Setup.GetBrush(1, i, 10),
                                    Left - Disp.MarginLeft, ty);
                            }
                        }
                        }
                    }

                    // In 'C' mode the return value of GetPeriodOrCycles is what gets printed,
                    // through its ToString. TimeStg is still passed by ref and may be rewritten by
                    // the call even though it is not drawn here.
                    if (Disp.Measurements[4])//CYCLES
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Cycles", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Ch1_50Percent, Ch1_80Percent, Ch1_20Percent, 'C', Hardware.vars.sampleInterval / Hardware.vars.RisFactor, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]).ToString(), Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem && Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Ch1Mem_50Percent, Ch1Mem_80Percent, Ch1Mem_20Percent, 'C', Hardware.vars.sampleIntervalMem / Hardware.vars.RisFactorMem, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]).ToString(), Disp.FontText, Setup.GetBrush(0, i, 10),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {

                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Ch2_50Percent, Ch2_80Percent, Ch2_20Percent, 'C', Hardware.vars.sampleInterval / Hardware.vars.RisFactor, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]).ToString(), Disp.FontText, Setup.GetBrush(1, i, 9),
                        Left - Disp.MarginLeft, ty);

                        }
                        if (Disp.DispDSOMem && Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Ch2Mem_50Percent, Ch2Mem_80Percent, Ch2Mem_20Percent, 'C', Hardware.vars.sampleIntervalMem / Hardware.vars.RisFactorMem, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]).ToString(), Disp.FontText, Setup.GetBrush(1, i, 10),
                            Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // In 'P' mode the return value is cast to int and passed to
                    // CalcTimeFromPosition as a position. The period is therefore treated as a
                    // count of samples, and any fraction is dropped: 12.7 becomes 12. Then
                    // TimeOrSamples decides whether it shows as time or samples.
                    if (Disp.Measurements[5])//PERIOD
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Period", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition((int)MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Ch1_50Percent, Ch1_80Percent, Ch1_20Percent, 'P', Hardware.vars.sampleInterval / Hardware.vars.RisFactor, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]), Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition((int)MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Ch1Mem_50Percent, Ch1Mem_80Percent, Ch1Mem_20Percent, 'P', Hardware.vars.sampleIntervalMem / Hardware.vars.RisFactorMem, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]), Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(0, i, 10),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {

                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(CalcTimeFromPosition((int)MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Ch2_50Percent, Ch2_80Percent, Ch2_20Percent, 'P', Hardware.vars.sampleInterval / Hardware.vars.RisFactor, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]), Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(1, i, 9),
                        Left - Disp.MarginLeft, ty);

                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition((int)MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Ch2Mem_50Percent, Ch2Mem_80Percent, Ch2Mem_20Percent, 'P', Hardware.vars.sampleIntervalMem / Hardware.vars.RisFactorMem, 1000, ref X1, ref X2, ref TimeStg, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]), Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(1, i, 10),
                            Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Measurements[17], labelled "P-width fall", prints the result of
                    // GetPosWidthT, formatted by CalcTimeFromPosition. GetPosWidthT takes no
                    // offset parameter, so the 50 percent level is shifted by the channel's
                    // OffsetDbl before it is passed. The second channel's rows use GetBrush style
                    // 14.
                    if (Disp.Measurements[17])//+Width
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("P-width fall", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetPosWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r,
                                Ch1_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0],
                                Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                                Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(0, i, 9),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetPosWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r,
                                Ch1Mem_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0], Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                                Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(0, i, 9),
                                Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetPosWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r,
                                    Ch2_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1],
                                    Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                                    Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(1, i, 14),
                                Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetPosWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r,
                                Ch2Mem_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1], Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                                Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(1, i, 14),
                                Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Measurements[18], labelled "P-width rise", mirrors the block above with
                    // GetNegWidthT. It uses the same offset-shifted 50 percent level and the same
                    // window p..r.
                    if (Disp.Measurements[18])//-Width
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("P-width rise", Disp.FontText, Setup.GetBrush(0, i, 0),
                        Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetNegWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0],
                            p, r, Ch1_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0], Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                            Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetNegWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0],
                            p, r, Ch1Mem_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0], Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                            Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(0, i, 9),
                                Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetNegWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1],
                                p, r, Ch2_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1], Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                                Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(1, i, 14),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetNegWidthT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1],
                            p, r, Ch2Mem_50Percent + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1], Hardware.vars.sampleInterval / Hardware.vars.RisFactor, ref TimeStg),
                            Disp.TimeOrSamples, true), Disp.FontText, Setup.GetBrush(1, i, 14),
                                Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Risetime passes the 80 and 20 percent levels together with the offset, and
                    // shows the result as a position through CalcTimeFromPosition. As derived
                    // above, the 80 percent level sits nearer Min: 20 for a 0..100 signal.
                    if (Disp.Measurements[12])//Risetime
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Risetime", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetRiseT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r,
                                Ch1_80Percent, Ch1_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]), Disp.TimeOrSamples, true),
                                Disp.FontText, Setup.GetBrush(0, i, 9), Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetRiseT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r,
                                Ch1Mem_80Percent, Ch1Mem_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]), Disp.TimeOrSamples, true),
                                Disp.FontText,
                                Setup.GetBrush(0, i, 10), Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetRiseT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r,
                                Ch2_80Percent, Ch2_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]), Disp.TimeOrSamples, true),
                                Disp.FontText, Setup.GetBrush(1, i, 9), Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetRiseT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r,
                                Ch2Mem_80Percent, Ch2Mem_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]), Disp.TimeOrSamples, true),
                                Disp.FontText,
                                Setup.GetBrush(1, i, 10), Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Falltime follows the same pattern as Risetime, using GetFallT with the same
                    // two levels and offset on live and memory data.
                    if (Disp.Measurements[11])//Falltime
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Falltime", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetFallT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r,
                                Ch1_80Percent, Ch1_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]), Disp.TimeOrSamples, true),
                                Disp.FontText, Setup.GetBrush(0, i, 9), Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetFallT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r,
                                Ch1Mem_80Percent, Ch1Mem_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]), Disp.TimeOrSamples, true),
                                Disp.FontText,
                                Setup.GetBrush(0, i, 10), Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetFallT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r,
                                Ch2_80Percent, Ch2_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]), Disp.TimeOrSamples, true),
                                Disp.FontText, Setup.GetBrush(1, i, 9), Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(CalcTimeFromPosition(MeasureSetup.GetFallT(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r,
                                Ch2Mem_80Percent, Ch2Mem_20Percent, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]), Disp.TimeOrSamples, true),
                                Disp.FontText,
                                Setup.GetBrush(1, i, 10), Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    //-------------------------- Global Measurements --------------------------------------
                    if (Disp.Measurements[14])//ACRMS
                    {
                        // AC-RMS hands GetACRMS the min and max already found for the same window,
                        // together with the samples and offset. The result is printed with three
                        // decimals and "mv".
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("AC-RMS", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetACRMS(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0], Ch1Min, Ch1Max).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetACRMS(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0], Ch1MemMin, Ch1MemMax).ToString("F3") + "mv", Disp.FontText,
                                Setup.GetBrush(0, i, 10),
                                Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(MeasureSetup.GetACRMS(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1], Ch2Min, Ch2Max).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(1, i, 9),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetACRMS(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1], Ch2MemMin, Ch2MemMax).ToString("F3") + "mv", Disp.FontText,
                                Setup.GetBrush(1, i, 10),
                                Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Minimum prints the stored Ch1Min, Ch1MemMin, Ch2Min or Ch2MemMin directly;
                    // no data is read in this block.
                    if (Disp.Measurements[6])//Min
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Minimum", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)Ch1Min).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)Ch1MemMin).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)Ch2Min).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(1, i, 9),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)Ch2MemMin).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(1, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Maximum prints the stored maxima, grouped the same way as the Minimum rows:
                    // live then memory for channel 0, then the same for channel 1.
                    if (Disp.Measurements[7])//Max
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Maximum", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)Ch1Max).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 9), 
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)Ch1MemMax).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(((double)Ch2Max).ToString("F3") + "mv",
                                Disp.FontText, Setup.GetBrush(1, i, 9),
                            Left - Disp.MarginLeft, ty);
                        
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(((double)Ch2MemMax).ToString("F3") + "mv",
                            Disp.FontText, Setup.GetBrush(1, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Peak to peak is max minus min from the stored values. For example, Min -20
                    // and Max 80 print 100.000mv.
                    if (Disp.Measurements[8])//Pk-Pk
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Peak to peak", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((Ch1Max - Ch1Min).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((Ch1MemMax - Ch1MemMin).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString((Ch2Max - Ch2Min).ToString("F3") + "mv", Disp.FontText,
                                 Setup.GetBrush(1, i, 9),
                                 Left - Disp.MarginLeft, ty);
                            }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((Ch2MemMax - Ch2MemMin).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(1, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Mean is the only statistic in this group that rescans the data: GetMeanV
                    // reads samples p..r with the channel offset for each trace shown.
                    if (Disp.Measurements[9])//Mean
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Mean", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetMeanV(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetMeanV(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0]).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 10),
                                    Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                        if (Hardware.vars.DSOD[i].Display[1])
                        {
                                ty += Disp.FontText.Height;
                                if (ty < MeasurementBottom)
                                ggg.DrawString(MeasureSetup.GetMeanV(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(1, i, 9),
                            Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString(MeasureSetup.GetMeanV(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1], p, r, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1]).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(1, i, 10),
                                    Left - Disp.MarginLeft, ty);
                        }
                        }
                    }

                    // Median here is the midpoint of the stored extremes, |Max - Min| / 2 + Min.
                    // With Min -20 and Max 80 it gives 50 - 20 = 30, the same value as the 50
                    // percent level computed at the top.
                    if (Disp.Measurements[10])//Median
                    {
                        ty += Disp.FontText.Height;
                        if (ty < MeasurementBottom)
                        ggg.DrawString("Median", Disp.FontText, Setup.GetBrush(0, i, 0),
                            Left - Disp.MarginLeft, ty);
                        if (Hardware.vars.DSOD[i].Display[0])
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((((double)Math.Abs(Ch1Max - Ch1Min) / 2 + Ch1Min)).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 9),
                        Left - Disp.MarginLeft, ty);
                        }
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((((double)Math.Abs(Ch1MemMax - Ch1MemMin) / 2 + Ch1MemMin)).ToString("F3") + "mv", Disp.FontText, Setup.GetBrush(0, i, 10),
                        Left - Disp.MarginLeft, ty);
                        }
                    if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((((double)Math.Abs(Ch2Max - Ch2Min) / 2 + Ch2Min)).ToString("F3") + "mv",
                            Disp.FontText, Setup.GetBrush(1, i, 9),
                            Left - Disp.MarginLeft, ty);
                        if (Disp.DispDSOMem)
                        {
                            ty += Disp.FontText.Height;
                            if (ty < MeasurementBottom)
                            ggg.DrawString((((double)Math.Abs(Ch2MemMax - Ch2MemMin) / 2 + Ch2MemMin)).ToString("F3") + "mv",
                            Disp.FontText, Setup.GetBrush(1, i, 15),
                        Left - Disp.MarginLeft, ty);
                        }
                    }
                    }
                }
            }
            else if (Disp.DisplayMode == 4)
            {
                //LA VERT MEASUREMENTS
                if (Disp.Measurements[13])
                {
                    // Logic-analyser text, used in display mode 4. With Measurements[13] set, the
                    // rate, volts-per-division and offset rows come only from the first channel's
                    // knobs and are drawn without any channel Display check. The extra blank line
                    // for a RisFactor other than 1 works as in the scope section.
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString(knobRate.ItemStgList[knobRate.Value], Disp.FontText, Setup.GetBrush(0, i, 0),
                    Left - Disp.MarginLeft, ty);
                    if (Hardware.vars.RisFactor != 1)
                    {
                        ty += Disp.FontText.Height;
                    }
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString(knobVDiv.ItemStgList[knobVDiv.Value] + "/Div", Disp.FontText, Setup.GetBrush(0, i, 9),
                    Left - Disp.MarginLeft, ty);
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString(knobOffset.ItemStgList[knobOffset.Value], Disp.FontText, Setup.GetBrush(0, i, 9),
                    Left - Disp.MarginLeft, ty);
                }

                if (Disp.Measurements[0])//Ax
                {
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString("A", Disp.FontText, Setup.GetBrush(0, i, 1),
                        Left - Disp.MarginLeft, ty);
                    ty += Disp.FontText.Height;
                    // The else pairs with the inner if, so both draws are skipped when the row is
                    // below MeasurementBottom. Inside this section DisplayMode is 4, so the else
                    // branch is the one taken.
                    if (ty < MeasurementBottom)
                    if (Disp.DisplayMode != 4)
                    {
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos, Disp.TimeOrSamples, Disp.AbsoluteTime), Disp.FontText, Setup.GetBrush(0, i, 1),
                           Left - Disp.MarginLeft, ty);
                    }
                    else
                    {
                        // The A time is measured from the trigger: CurAPos - TrigPosition + 4.
                        // With CurAPos 300 and TrigPosition 100, 204 is passed to
                        // CalcTimeFromPosition.
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos - Hardware.vars.TrigPosition + 4, Disp.TimeOrSamples, Disp.AbsoluteTime), Disp.FontText, Setup.GetBrush(0, i, 1),
                           Left - Disp.MarginLeft, ty);
                    }
                }

                if (Disp.Measurements[1])//Bx
                {
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString("B", Disp.FontText, Setup.GetBrush(0, i, 2),
                        Left - Disp.MarginLeft, ty);
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    if (Disp.DisplayMode != 4)
                    {
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurBPos, Disp.TimeOrSamples, Disp.AbsoluteTime),
                            Disp.FontText, Setup.GetBrush(0, i, 2),
                            Left - Disp.MarginLeft, ty);
                    }
                    else
                    {
                        // The B time uses the same trigger-relative shift, CurBPos - TrigPosition
                        // + 4.
                        ggg.DrawString(CalcTimeFromPosition(Disp.CurBPos - Hardware.vars.TrigPosition + 4, Disp.TimeOrSamples, Disp.AbsoluteTime),
                            Disp.FontText, Setup.GetBrush(0, i, 1),
                            Left - Disp.MarginLeft, ty);
                    }
                }

                // Unlike the cursor rows, the A-B gap uses the raw cursor positions. The trigger
                // shift would cancel anyway: (300 - 100 + 4) - (250 - 100 + 4) = 50 = 300 - 250.
                if (Disp.Measurements[2])//A-B
                {
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString("A-B", Disp.FontText, TextBrush,
                        Left - Disp.MarginLeft, ty);
                    ty += Disp.FontText.Height;
                    if (ty < MeasurementBottom)
                    ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos - Disp.CurBPos, Disp.TimeOrSamples, true),
                        Disp.FontText, TextBrush,
                        Left - Disp.MarginLeft, ty);
                }

            }

            // The scroll position label goes on the line at hScrollBar1.Top, which
            // MeasurementBottom keeps free. It is drawn in every display mode whenever the scroll
            // bar is visible, using GetBrush(0, 0, 0).
            if (hScrollBar1.Visible)
                ggg.DrawString(CalcTimeFromPosition(ScrollPos, Disp.TimeOrSamples, Disp.AbsoluteTime),
                    Disp.FontText, Setup.GetBrush(0, 0, 0),
                    Left - Disp.MarginLeft, hScrollBar1.Top);
            //------------------------------- DRAW GRID ------------------------------------

            if (Disp.DisplayMode == 1 || Disp.DisplayMode == 3)
            {
                // Scope horizontal lines: pointsGridV[2i] and [2i+1] are the left and right ends
                // of line i. The loop fills NumDivisionsTall + 1 pairs, so the array needs at
                // least 2 * (NumDivisionsTall + 1) points. Convert.ToInt32 rounds each division to
                // the nearest pixel, with ties going to the even value. A pDivHeight of 49.6
                // becomes 50, so with 8 divisions the lines sit at Top + 0, 50, ..., 400.
                for (i = 0; i <= Disp.NumDivisionsTall; i++)
                {
                    pointsGridV[i * 2].X = Left;
                    pointsGridV[i * 2].Y = Top + i * Convert.ToInt32(pDivHeight);

                    // The right end is NumDivisionsWide times the rounded division width, so the
                    // line may differ from Width by the rounding.
                    pointsGridV[i * 2 + 1].X = Left + Disp.NumDivisionsWide * Convert.ToInt32(pDivWidth);
                    pointsGridV[i * 2 + 1].Y = Top + i * Convert.ToInt32(pDivHeight);
                }
                // Lines are drawn in a separate pass after all end points are stored.
                for (i = 0; i <= Disp.NumDivisionsTall; i++)
                {
                    ggg.DrawLine(hGridPen, pointsGridV[i * 2], pointsGridV[i * 2 + 1]);
                }

                // Scope vertical lines: the fill loop writes NumDivisionsWide + 2 pairs, so
                // pointsGridH must hold at least 2 * (NumDivisionsWide + 2) points. For example,
                // 10 divisions write indices 0 to 23. Each line runs from Top to Top plus
                // NumDivisionsTall rounded division heights.
                for (i = 0; i <= Disp.NumDivisionsWide + 1; i++)
                {
                    pointsGridH[i * 2].X = Left + i * Convert.ToInt32(pDivWidth);
                    pointsGridH[i * 2].Y = Top;

                    pointsGridH[i * 2 + 1].X = Left + i * Convert.ToInt32(pDivWidth);
                    pointsGridH[i * 2 + 1].Y = Top + Convert.ToInt32(pDivHeight) * Disp.NumDivisionsTall;
                }
                // The draw loop uses NumDivisionsWide + 1 pairs; with 10 divisions that is 11
                // lines, at Left + 0 through Left + 10 rounded division widths.
                for (i = 0; i <= Disp.NumDivisionsWide; i++)
                {
                    ggg.DrawLine(vGridPen, pointsGridH[i * 2], pointsGridH[i * 2 + 1]);
                }
            }

            //------------------------------- DRAW GRID LA ------------------------------------

            if (Disp.DisplayMode == 0 || Disp.DisplayMode == 3)
            {
                // Logic-analyser grid for modes 0 and 3, made of vertical lines only. They start
                // at DataLAArea.Top and run down by its height, plus the DataLAMemArea height when
                // LADispTimingMem is set. In mode 3 this rewrites pointsGridH only after the
                // scope's vertical lines have already been drawn from it.
                int Height2 = Disp.DataLAArea.Height;
                if (Disp.LADispTimingMem)
                {
                    Height2 += Disp.DataLAMemArea.Height;
                }
                // The x positions repeat the scope formula, Left + i * rounded pDivWidth, so in
                // mode 3 the logic-analyser lines line up with the scope divisions above them.
                for (i = 0; i <= Disp.NumDivisionsWide + 1; i++)
                {
                    pointsGridH[i * 2].X = Left + i * Convert.ToInt32(pDivWidth);
                    pointsGridH[i * 2].Y = Disp.DataLAArea.Top;

                    pointsGridH[i * 2 + 1].X = Left + i * Convert.ToInt32(pDivWidth);
                    pointsGridH[i * 2 + 1].Y = Disp.DataLAArea.Top + Height2;
                }
                for (i = 0; i <= Disp.NumDivisionsWide; i++)
                {
                    // As in the scope grid, one more pair is filled than is drawn; the lines use
                    // vGridPenLA so their style can differ from the scope pens.
                    ggg.DrawLine(vGridPenLA, pointsGridH[i * 2], pointsGridH[i * 2 + 1]);
                }
            }
        }
    }
}

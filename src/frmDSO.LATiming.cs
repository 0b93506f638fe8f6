using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MSO1800
{
    public partial class frmDSO : System.Windows.Forms.Form
    {
        public void DisplayLATimingBody(Graphics ggg, int LineHt, int vertLogZoomFactor, int Left, int Top,
            int Width, int Height, double HorzZoom, int ScrollPos, byte[] DataBuffer, int BufferLen, bool DrawBackground,
            byte ColorScheme, bool DrawCursors, int MarginLeft, bool DispChNames, int WidthDisp, int UnitNum)
        {
            int i, j;
            ggg.SmoothingMode = SmoothingMode.HighQuality;

            GraphicsPath pathCurTTime = new GraphicsPath();
            GraphicsPath pathCurATime = new GraphicsPath();
            GraphicsPath pathCurBTime = new GraphicsPath();

            GraphicsPath pathLA0 = new GraphicsPath();
            GraphicsPath pathLA1 = new GraphicsPath();
            GraphicsPath pathLA2 = new GraphicsPath();
            GraphicsPath pathLA3 = new GraphicsPath();
            GraphicsPath pathLA4 = new GraphicsPath();
            GraphicsPath pathLA5 = new GraphicsPath();
            GraphicsPath pathLA6 = new GraphicsPath();
            GraphicsPath pathLA7 = new GraphicsPath();
            int y;

            // The background starts two pixels above Top, but never above the top of the surface.
            if (Top > 2)
                y = Top - 2;
            else
                y = 0;

            if (DrawBackground == true)
            {
                ggg.FillRectangle(Setup.GetBrush(0, UnitNum, 6), Left, y, Width, Height);
            }
            if (DispChNames == true)
            {
                for (i = 0, j = 27; i < 8; i++, j++)
                {
                    ggg.DrawString(Setup.NameLA[UnitNum][i], Disp.FontLAChanName, Setup.GetBrush(0, UnitNum, (byte)j),
                        Left - MarginLeft, Top + (i * LineHt));
                }
            }
            DisplayBuildLATrace(0, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA0);
            DisplayBuildLATrace(1, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA1);
            DisplayBuildLATrace(2, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA2);
            DisplayBuildLATrace(3, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA3);
            DisplayBuildLATrace(4, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA4);
            DisplayBuildLATrace(5, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA5);
            DisplayBuildLATrace(6, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA6);
            DisplayBuildLATrace(7, ggg, DataBuffer, ScrollPos, BufferLen, LineHt, vertLogZoomFactor,
                Left, Top, HorzZoom, WidthDisp, pathLA7);

            Pen penCurT = Setup.GetPen(0, UnitNum, 8);
            Pen penCurA = Setup.GetPen(0, UnitNum, 1);
            Pen penCurB = Setup.GetPen(0, UnitNum, 2);
            Pen penPathLA0, penPathLA1, penPathLA2, penPathLA3, penPathLA4, penPathLA5, penPathLA6, penPathLA7;
            // DataValid picks between two colour sets, 27..34 or 35..42. The 27 + channel set
            // matches the channel-name brushes and the pulse labels.
            if (Hardware.vars.DSOD[UnitNum].DataValid == true)
            {
                penPathLA0 = Setup.GetPen(0, UnitNum, 27);
                penPathLA1 = Setup.GetPen(0, UnitNum, 28);
                penPathLA2 = Setup.GetPen(0, UnitNum, 29);
                penPathLA3 = Setup.GetPen(0, UnitNum, 30);
                penPathLA4 = Setup.GetPen(0, UnitNum, 31);
                penPathLA5 = Setup.GetPen(0, UnitNum, 32);
                penPathLA6 = Setup.GetPen(0, UnitNum, 33);
                penPathLA7 = Setup.GetPen(0, UnitNum, 34);
            }
            else
            {
                penPathLA0 = Setup.GetPen(0, UnitNum, 35);
                penPathLA1 = Setup.GetPen(0, UnitNum, 36);
                penPathLA2 = Setup.GetPen(0, UnitNum, 37);
                penPathLA3 = Setup.GetPen(0, UnitNum, 38);
                penPathLA4 = Setup.GetPen(0, UnitNum, 39);
                penPathLA5 = Setup.GetPen(0, UnitNum, 40);
                penPathLA6 = Setup.GetPen(0, UnitNum, 41);
                penPathLA7 = Setup.GetPen(0, UnitNum, 42);
            }
            ggg.DrawPath(penPathLA0, pathLA0);
            ggg.DrawPath(penPathLA1, pathLA1);
            ggg.DrawPath(penPathLA2, pathLA2);
            ggg.DrawPath(penPathLA3, pathLA3);
            ggg.DrawPath(penPathLA4, pathLA4);
            ggg.DrawPath(penPathLA5, pathLA5);
            ggg.DrawPath(penPathLA6, pathLA6);
            ggg.DrawPath(penPathLA7, pathLA7);

            // draw cursors
            if (DrawCursors == true)
            {
                SizeF size = new SizeF();
                // A cursor is drawn only when its sample lies in the visible window, ScrollPos up
                // to ScrollPos + Width / HorzZoom. For example, ScrollPos 1000, Width 800 and zoom
                // 2 show samples 1000..1399. A negative trigger position is never drawn.
                if ((Hardware.vars.TrigPosition >= 0) && (Hardware.vars.TrigPosition >= ScrollPos) && (Hardware.vars.TrigPosition < ((ScrollPos + (Width / HorzZoom)))))
                {
                    // Draw cursor T
                    pointsCurTTime[0].X = Left + (int)((Hardware.vars.TrigPosition - ScrollPos) * HorzZoom);
                    pointsCurTTime[0].Y = Top;
                    pointsCurTTime[1].X = pointsCurTTime[0].X;
                    pointsCurTTime[1].Y = Top + Height;
                    pathCurTTime.AddLines(pointsCurTTime);
                    ggg.DrawPath(penCurT, pathCurTTime);
                    // Cursor letters sit one text line above the LA data area and only appear in
                    // display mode 0.
                    if (Disp.DisplayMode == 0)
                    {
                        string sss = "T";
                        size = ggg.MeasureString(sss, Disp.FontText);
                        ggg.DrawString(sss, Disp.FontText, Setup.GetBrush(0, UnitNum, 8),
                            pointsCurTTime[0].X - (size.Width / 2), Disp.DataLAArea.Y - Disp.FontText.Height);
                    }
                }
                if ((Disp.DispCurATime == true) && (Disp.CurAPos >= Disp.ScrollPos) && (Disp.CurAPos < (Disp.ScrollPos + (Width / HorzZoom))))
                {
                    pointsCurATime[0].X = Left + (int)((Disp.CurAPos - ScrollPos) * HorzZoom);
                    pointsCurATime[0].Y = Top;
                    pointsCurATime[1].X = pointsCurATime[0].X;
                    pointsCurATime[1].Y = Top + Height;
                    pathCurATime.AddLines(pointsCurATime);
                    ggg.DrawPath(penCurA, pathCurATime);

                    if (Disp.DisplayMode == 0)
                    {
                        string sss = "A";
                        size = ggg.MeasureString(sss, Disp.FontText);
                        ggg.DrawString(sss, Disp.FontText, Setup.GetBrush(0, UnitNum, 1), pointsCurATime[0].X - (size.Width / 2),
                            Disp.DataLAArea.Y - Disp.FontText.Height);
                    }
                }
                if ((Disp.DispCurBTime == true) && (Disp.CurBPos >= ScrollPos) && (Disp.CurBPos < (ScrollPos + (Width / HorzZoom))))
                {
                    pointsCurBTime[0].X = Left + (int)((Disp.CurBPos - ScrollPos) * HorzZoom);
                    pointsCurBTime[0].Y = Top;
                    pointsCurBTime[1].X = pointsCurBTime[0].X;
                    pointsCurBTime[1].Y = Top + Height;
                    pathCurBTime.AddLines(pointsCurBTime);
                    ggg.DrawPath(penCurB, pathCurBTime);
                    if (Disp.DisplayMode == 0)
                    {
                        string sss = "B";
                        size = ggg.MeasureString(sss, Disp.FontText);
                        ggg.DrawString(sss, Disp.FontText, Setup.GetBrush(0, UnitNum, 2),
                            pointsCurBTime[0].X - (size.Width / 2), Disp.DataLAArea.Y - Disp.FontText.Height);
                    }
                }
            }
        }

        public void DisplayBuildLATrace(byte Chan, Graphics ggg, byte[] DataBuffer, int ScrollPos, int BufferLen, int LineHt, int vertLogZoomFactor,
    int Left, int Top, double HorzZoom, int WidthDisp, GraphicsPath Path)
        {
            int i, j;
            Point[] point = new Point[1];
            Point[] point1 = new Point[1];
            int a, b;
            int x, x1;
            x = x1 = 0;
            int Samples = -1;
            int HiSamples = 0;
            int LoSamples = 0;
            double fff;
            char Hi_Lo = ' ';
            string sss;
            SizeF size = new SizeF();

            // An empty path is left when the scroll position is past the data, so DrawPath draws
            // nothing for this channel.
            if (ScrollPos >= BufferLen)
                return;

            // Each channel has its own band LineHt high below Top. For example, Chan 3, LineHt 20,
            // Top 10, factor 12 and TraceVal 1 gives 12 + 60 + 10 = 82.
            i = TraceVal(DataBuffer[ScrollPos], Chan) * vertLogZoomFactor + (LineHt * Chan) + Top;
            point[0].X = x = x1 = Left;
            point[0].Y = i;
            point1[0] = point[0];
            // A zero-length line anchors the figure at the left edge, so the first step joins onto
            // it.
            Path.AddLine(point[0], point1[0]);

            a = ScrollPos;
            b = 0;
            // b counts samples, not pixels; x is b scaled by HorzZoom.
            for (; ((a < BufferLen) && (b < WidthDisp)); a++, b++)
            {
                // Samples starts at -1 so the first pass counts 0, and each edge resets it to 0.
                // It holds the width in samples of the run that just ended; for example, edges at
                // a = 10 and a = 15 give Samples = 5 at the second edge.
                Samples++;
                j = TraceVal(DataBuffer[a], Chan) * vertLogZoomFactor + (LineHt * Chan) + Top;
                // Only level changes add segments: a vertical step at the current x from the old
                // level to the new. The horizontal runs come from the path joining each new line
                // to the previous end point.
                if (j != i)
                {
                    point[0].X = x = point1[0].X = Left + (int)(b * HorzZoom);
                    point[0].Y = i;
                    point1[0].Y = j;
                    Path.AddLine(point[0], point1[0]);
                    point[0] = point1[0];
                    i = j;
                    // Modes 2 and 3 track one full period. Mode 2 starts at a change away from 0
                    // and completes on the next change back to 0. Mode 3 is the mirror image.
                    // Edges at buffer index 0 or 1 never start a measurement.
                    if (TraceVal(DataBuffer[a], Chan) == 0)
                    {
                        if (Disp.DispLAPulseWidth == 2)
                        {
                            if ((Hi_Lo == 'L') && (a > 1))
                                Hi_Lo = 'H';
                        }
                        else if (Disp.DispLAPulseWidth == 3)
                        {
                            if ((Hi_Lo == ' ') && (a > 1))
                                Hi_Lo = 'H';
                        }
                    }
                    else
                    {
                        if (Disp.DispLAPulseWidth == 2)
                        {
                            if ((Hi_Lo == ' ') && (a > 1))
                                Hi_Lo = 'L';
                        }
                        else if (Disp.DispLAPulseWidth == 3)
                        {
                            if ((Hi_Lo == 'H') && (a > 1))
                                Hi_Lo = 'L';
                        }
                    }

                    if ((Disp.DispLAPulseWidth == 2) || (Disp.DispLAPulseWidth == 3))
                    {
                        // After a change, the run that just ended is stored as its high or low
                        // half, according to the state just set.
                        if (Hi_Lo == 'H')
                            HiSamples = Samples;
                        else if (Hi_Lo == 'L')
                            LoSamples = Samples;
                    }

                    // The point-count guards hold labels back until the path has several segments.
                    // This keeps the run that began at the left border, not at an edge, from being
                    // labelled.
                    if ((Disp.DispLAPulseWidth == 1) && (Path.PointCount > 4))
                    {
                        sss = CalcTimeFromPosition(Samples, Disp.TimeOrSamples, true);
                        size = ggg.MeasureString(sss, Disp.FontLAChanName);
                        // A label is only drawn if it fits between the previous edge x1 and this
                        // edge x; it is centred in that gap.
                        if ((x - x1) > size.Width)
                        {
                            ggg.DrawString(sss, Disp.FontLAChanName, Setup.GetBrush(0,0, (byte)(Chan + 27)),
                                x1 + ((x - x1 - size.Width) / 2), (LineHt * Chan) + Top);
                        }
                    }
                    else if (((Disp.DispLAPulseWidth == 2) && (Path.PointCount > 6) && (Hi_Lo == 'H')) ||
                             ((Disp.DispLAPulseWidth == 3) && (Path.PointCount > 6) && (Hi_Lo == 'L')))
                    {
                        if ((LoSamples > 0) && (HiSamples > 0))
                        {
                            sss = " ";
                            // sampleInterval is divided by 1e9 to give seconds. For example, Lo 40
                            // + Hi 60 samples at 10 gives 1000 ns, which is 1 MHz and shows as
                            // "1.000MHz". At 1 GHz or more the text stays a single space.
                            fff = (1 / (((double)(LoSamples + HiSamples) * Hardware.vars.sampleInterval) / 1000000000.0));
                            if (fff < 1000)
                                sss = string.Format("{0:F3}", fff) + "Hz";
                            else if (fff < 1000000)
                                sss = string.Format("{0:F3}", (fff / 1000)) + "KHz";
                            else if (fff < 1000000000)
                                sss = string.Format("{0:F3}", (fff / 1000000)) + "MHz";
                            size = ggg.MeasureString(sss, Disp.FontLAChanName);

                            if ((x - x1) > size.Width)
                            {
                                ggg.DrawString(sss, Disp.FontLAChanName, Setup.GetBrush(0,0, (byte)(Chan + 27)),
                                x1 + ((x - x1 - size.Width) / 2), (LineHt * Chan) + Top);
                            }
                            // Both halves are cleared and the state returns to blank, so the next
                            // qualifying edge starts a new period. The counts are only cleared
                            // when a label was attempted.
                            LoSamples = HiSamples = 0;
                            Hi_Lo = ' ';
                        }
                    }

                    // The next run starts at this edge, so it becomes the left end for the next
                    // label.
                    x1 = x;
                    Samples = 0;
                }
            }

            // If the loop ran to the end of the buffer, a equals BufferLen; stepping back keeps
            // the index valid.
            if (a >= BufferLen)
                a--;
            j = TraceVal(DataBuffer[a], Chan) * vertLogZoomFactor + (LineHt * Chan) + Top;
            // This closing segment extends the last run to column b and steps to the level of
            // sample a.
            point[0].X = point1[0].X = Left + (int)(b * HorzZoom);
            point[0].Y = i;
            point1[0].Y = j;
            Path.AddLine(point[0], point1[0]);
        }

        public void RefreshScreen()
        {
            ushort i, TrgCnt;

            SetupKnobRate();
            SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            SetupKnobVDiv();
            TrgCnt = 0;
            // TrgCnt is a ushort, so the summed trigger count wraps past 65535.
            for (i = 0; i < Hardware.vars.TotalMSO; i++)
                TrgCnt += Hardware.vars.DSOD[i].TriggerCnt;
            TrgCntLabel(Convert.ToString(TrgCnt));
            this.Invalidate();
            // A decoder window is refreshed only when its button is checked and the dialog exists.
            if ((btnStatelist.Checked == true) && (StatelistDlg != null))
                StatelistDlg.RefreshScreen();
            if ((btnSPI.Checked == true) && (SPIDlg != null))
                SPIDlg.RefreshScreen();
            if ((btnI2C.Checked == true) && (I2CDlg != null))
                I2CDlg.RefreshScreen();
        }

        public void DisplayLAMeasurements(Graphics ggg, int LeftEdge, int Top, int Width, int Height, int ScrollPos, double pDivWidth, Pen vGridPenLA, Brush TextBrush)
        {
            int m;
            int y;

            ggg.SmoothingMode = SmoothingMode.HighQuality;
            int x = LeftEdge;

            // All measurement rows start half a text line above Top.
            m = Top - (Disp.FontText.Height / 2);
            y = m;

            int DataRight = Disp.DataArea.Right;

            // The sample rate is drawn one margin to the left of LeftEdge; the other columns step
            // right from there.
            if (Disp.Measurements[13] == true) // Sample rate
            {
                // Draw the Sample Rate  
                ggg.DrawString(knobRate.ItemStgList[knobRate.Value], Disp.FontText, Setup.GetBrush(0,0, 0),
                    x - Disp.MarginLeft, m);
                if (Hardware.vars.RisFactor != 1.0)
                    m += Disp.FontText.Height;
            }

            // Draw the Cursor A time
            m = y;
            if (Disp.Measurements[0] == true) // Cursor A position
            {
                x += Disp.MarginLeft;
                ggg.DrawString("A", Disp.FontText, Setup.GetBrush(0,0, 1), x - Disp.MarginLeft, m);
                m += Disp.FontText.Height;
                ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos, Disp.TimeOrSamples, Disp.AbsoluteTime),
                    Disp.FontText, Setup.GetBrush(0,0, 1), x - Disp.MarginLeft, m);
            }

            // Draw the Cursor B time
            m = y;
            if (Disp.Measurements[1] == true) // Cursor B position
            {
                // Each column moves x right by MarginLeft and draws at the column's left edge.
                // Columns that would start at or past DataRight are skipped.
                x += Disp.MarginLeft;
                if (x < DataRight)
                {
                    ggg.DrawString("B", Disp.FontText, Setup.GetBrush(0,0, 2), x - Disp.MarginLeft, m);
                    m += Disp.FontText.Height;
                    ggg.DrawString(CalcTimeFromPosition(Disp.CurBPos, Disp.TimeOrSamples, Disp.AbsoluteTime),
                        Disp.FontText, Setup.GetBrush(0,0, 2), x - Disp.MarginLeft, m);
                }
            }

            // Draw the Cursor A - Cursor B time
            m = y;
            if (Disp.Measurements[2] == true) // Cursor A - Cursor B position
            {
                x += Disp.MarginLeft;
                if (x < DataRight)
                {
                    ggg.DrawString("A-B", Disp.FontText, TextBrush, x - Disp.MarginLeft, m);
                    m += Disp.FontText.Height;
                    // The difference is A minus B, so it is negative when B lies to the right of
                    // A.
                    ggg.DrawString(CalcTimeFromPosition(Disp.CurAPos - Disp.CurBPos, Disp.TimeOrSamples, true),
                        Disp.FontText, TextBrush, x - Disp.MarginLeft, m);
                }
            }

            // Draw the Cursor Trigger time
            m = y;
            // The trigger column is always shown when it fits, unlike the cursor columns.
            x += Disp.MarginLeft;
            if (x < DataRight)
            {
                ggg.DrawString("Trigger", Disp.FontText, Setup.GetBrush(0, 0, 8), x - Disp.MarginLeft, m);
                m += Disp.FontText.Height;
                ggg.DrawString(CalcTimeFromPosition(Hardware.vars.TrigPosition, Disp.TimeOrSamples, true),
                    Disp.FontText, Setup.GetBrush(0, 0, 8), x - Disp.MarginLeft, m);
            }
        }
    }
}

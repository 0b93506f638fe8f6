using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
namespace MSO1800
{
	partial class frmDSO : Form
	{

		// Displays Timing Diagram using the float data buffer of one channel
		public void DisplayTimingFloatBody(Graphics ggg, int Left, int Top, int Width, int Height, double HorzZoom, int ScrollPos, bool UseColorPen, double[] DataBuffer, byte DSOChan, Pen DataPen, Brush TextBrush, int UnitNum)
		{
			int vc, x;
			float t;
			int NumDivisionsTall;
			ggg.SmoothingMode = SmoothingMode.HighQuality;
			NumDivisionsTall = Disp.NumDivisionsWide;
			int NumDataPointsPerDivision = Hardware.vars.NumDataPointsPerDivision;
			GraphicsPath gpA = new GraphicsPath();
			GraphicsPath gpT = new GraphicsPath();
			GraphicsPath gpO = new GraphicsPath();
			int PlotSize;

			// PlotSize is how many samples fit from ScrollPos to the end of the 1000-sample buffer
			// or across Width. Example: Width 500, HorzZoom 2, ScrollPos 0 gives 500/2+1 = 251
			// samples.
			if ((1000 - ScrollPos) * HorzZoom <= Width)
				PlotSize = 1000 - ScrollPos;
			else
				PlotSize = (int)(Width / HorzZoom) + 1;

			// The extra sample is added only when it still lies inside the buffer, so PlotSize +
			// ScrollPos never passes 1000.
			if ((PlotSize + ScrollPos) < 1000)
				PlotSize += 1; // plot a little extra to allow anti-aliaising

			// At least one point is kept so that pointsA[PlotSize - 1] below is always a valid
			// index.
			if (PlotSize < 1)
				PlotSize = 1;

			double vdiv = Hardware.vars.DSOD[UnitNum].vDiv[DSOChan];

			vc = 0;
			x = ScrollPos;
			t = 0;
			// All 1000 entries of pointsA are written because AddLines takes the whole array.
			// Entries past PlotSize repeat the last plotted point, so the tail collapses into a
			// single spot instead of keeping stale coordinates.
			for (; vc < 1000; vc++)
			{
				if (t < PlotSize && x < 1000)
				{
					pointsA[vc].X = Left + (int)(t * HorzZoom);
					pointsA[vc].Y = CalcScreenPosFromVoltage(Top, Height, DataBuffer[x], vdiv, UnitNum);
				}
				else if (vc >= 0 && PlotSize > 0)
				{
					// Entries below PlotSize are filled in earlier passes of this loop, so the
					// copied point is always current. The vc >= 0 and PlotSize > 0 tests are
					// always true here.
					pointsA[vc].X = pointsA[PlotSize - 1].X;
					pointsA[vc].Y = pointsA[PlotSize - 1].Y;
				}
				x += 1;
				t += 1;
			}

			gpA.AddLines(pointsA);

			// Each unit and channel gets its own horizontal marker slot left of the grid: 10
			// pixels per unit and 8 per channel. Example: unit 1, channel 1 puts the tip 28 pixels
			// left of Left.
			pointsOff[0].X = Left - 10 * (1 + UnitNum) - 8 * (int)DSOChan;                   // set offset marker graphics
			int offsetY = CalcScreenPosFromVoltage(Top, Height, (double)Hardware.vars.DSOD[UnitNum].OffsetDbl[DSOChan], vdiv, UnitNum);

			// The triangle's top and bottom corners are clamped to the grid, so a marker offset
			// beyond the screen edge is squashed instead of being drawn outside.
			if ((offsetY - 5) >= Top)
				pointsOff[0].Y = offsetY - 5;
			else
				pointsOff[0].Y = Top;

			pointsOff[1].X = Left + 5 - 10 * (1 + UnitNum) - 8 * (int)DSOChan;
			pointsOff[1].Y = offsetY;
			pointsOff[2].X = Left - 10 * (1 + UnitNum) - 8 * (int)DSOChan;

			if ((offsetY + 5) <= (Top + Height))
				pointsOff[2].Y = offsetY + 5;
			else
				pointsOff[2].Y = Top + Height;

			// The first point is repeated so the path closes into a triangle outline.
			pointsOff[3] = pointsOff[0];
			gpO.AddLines(pointsOff);



			// The offset marker is drawn first and the trace last, so the waveform sits on top.
			// gpT is still empty at this point, so the trigger path adds nothing.
			if (!UseColorPen)
			{
				ggg.DrawPath(Pens.Gray, gpO);

				if (Disp.DisplayMode != 4)
				{
					if (Hardware.vars.DSOD[UnitNum].TrigChan == 0 || Hardware.vars.DSOD[UnitNum].TrigChan == 1)
						ggg.DrawPath(Pens.Gray, gpT);
				}
				ggg.DrawPath(Pens.Black, gpA);
			}
			else
			{
				ggg.DrawPath(Setup.GetPen(DSOChan, UnitNum, 9), gpO);
				if (Disp.DisplayMode != 4)
				{
					if (Hardware.vars.DSOD[UnitNum].TrigChan == 0 || Hardware.vars.DSOD[UnitNum].TrigChan == 1)
						ggg.DrawPath(Setup.GetPen(0, UnitNum, 8), gpT);
				}
				ggg.DrawPath(DataPen, gpA);
			}

		}
		// display XY body from AnalogVoltageData buffers of both channels
		public void DisplayXYBody(Graphics ggg, int Left, int Top, int Width, int Height, double HorzZoom, int ScrollPos, bool UseColorPen, Pen DataPen, Brush TextBrush, int UnitNum)
		{
			// The X-Y plot is forced square by shrinking the larger side, so one volt per division
			// covers the same pixels on both axes.
			if (Height > Width)
				Height = Width;
			else
				Width = Height;

			string stg = " ";
			ggg.SmoothingMode = SmoothingMode.HighQuality;

			int TextX;
			if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_DEMO_MODE)
			{
				stg = "Demo Mode";
				TextX = Left + Width / 2;
				ggg.DrawString(stg, Disp.FontText, TextBrush, TextX, Top + Disp.FontText.Height);

				if (SimulateDataStg != "")
					ggg.DrawString(SimulateDataStg, Disp.FontText, TextBrush, Left, Top + 2 * Disp.FontText.Height);
			}

			int NumDivisionsTall;
			NumDivisionsTall = Disp.NumDivisionsWide;
			int NumDataPointsPerDivision = Hardware.vars.NumDataPointsPerDivision;

			GraphicsPath gpA = new GraphicsPath();
			GraphicsPath gpT = new GraphicsPath();
			GraphicsPath gpO = new GraphicsPath();
			GraphicsPath gpTrig = new GraphicsPath();

			int PlotSize;
			int xc, x, h, vc;

			PlotSize = 1000;

			double vdiv1 = Hardware.vars.DSOD[UnitNum].vDiv[0];
			double vdiv2 = Hardware.vars.DSOD[UnitNum].vDiv[1];


			// midY is half the square side and serves as the centre on both axes. Tick spacing is
			// midY/4 in integer division. Example: Height 400 gives a centre at 200 and ticks 50
			// pixels apart.
			int midY = Height / 2;

			Pen TrigP;
			if (!UseColorPen)
			{
				TrigP = Pens.Gray;
			}
			else
			{
				TrigP = Setup.GetPen(0, UnitNum, 3);
			}
			pointsTrigVolts[0].X = Left;
			pointsTrigVolts[0].Y = midY + Top;

			// The horizontal axis spans Height, which after squaring equals Width.
			pointsTrigVolts[1].X = pointsTrigVolts[0].X + Height;
			pointsTrigVolts[1].Y = midY + Top;
			ggg.DrawLine(TrigP, pointsTrigVolts[0], pointsTrigVolts[1]);

			int wTick = 5;
			pointsTrigVolts[0].Y = (midY + Top) - wTick;
			pointsTrigVolts[1].Y = (midY + Top) + wTick;
			// Three ticks are drawn on each side of the centre; the fourth position would fall on
			// the border.
			for (h = 1; h < 4; h++)
			{
				pointsTrigVolts[0].X = Left + midY - ((h + 0) * (midY / 4));
				pointsTrigVolts[1].X = Left + midY - ((h + 0) * (midY / 4));
				ggg.DrawLine(TrigP, pointsTrigVolts[0], pointsTrigVolts[1]);
			}
			for (h = 1; h < 4; h++)
			{
				pointsTrigVolts[0].X = Left + midY + ((h + 0) * (midY / 4));
				pointsTrigVolts[1].X = Left + midY + ((h + 0) * (midY / 4));
				ggg.DrawLine(TrigP, pointsTrigVolts[0], pointsTrigVolts[1]);
			}



			pointsTrigVolts[0].X = Left + midY;
			pointsTrigVolts[0].Y = Top;

			pointsTrigVolts[1].X = pointsTrigVolts[0].X;
			pointsTrigVolts[1].Y = Top + Height;
			ggg.DrawLine(TrigP, pointsTrigVolts[0], pointsTrigVolts[1]);

			wTick = 5;
			pointsTrigVolts[0].X = (Left + midY) - wTick;
			pointsTrigVolts[1].X = (Left + midY) + wTick;
			for (h = 1; h < 4; h++)
			{
				pointsTrigVolts[0].Y = Top + midY - ((h + 0) * (midY / 4));
				pointsTrigVolts[1].Y = Top + midY - ((h + 0) * (midY / 4));
				ggg.DrawLine(TrigP, pointsTrigVolts[0], pointsTrigVolts[1]);
			}
			for (h = 1; h < 4; h++)
			{
				pointsTrigVolts[0].Y = Top + midY + ((h + 0) * (midY / 4));
				pointsTrigVolts[1].Y = Top + midY + ((h + 0) * (midY / 4));
				ggg.DrawLine(TrigP, pointsTrigVolts[0], pointsTrigVolts[1]);
			}







			int zx2c, zy2c;
			zx2c = zy2c = 0;
			vc = 0;
			// x only bounds the loop. Samples are read by xc from index 0, so ScrollPos does not
			// shift the X-Y trace, though it can shorten it.
			x = ScrollPos;
			xc = 0;
			for (; vc < 1000; vc++)
			{
				if (xc < PlotSize && x < 1000)
				{                 // Calculate X point
					// Channel 0 drives X and channel 1 drives Y. Y is subtracted from midY because
					// screen Y grows downward.
					zx2c = CalcScreenPosXYFromVoltage(midY, Height, Hardware.vars.DSOD[UnitNum].AnalogVoltageData[0][xc], vdiv1, UnitNum);
					pointsA[vc].X = Left + (midY + zx2c);
					zy2c = CalcScreenPosXYFromVoltage(midY, Height, Hardware.vars.DSOD[UnitNum].AnalogVoltageData[1][xc], vdiv2, UnitNum);
					pointsA[vc].Y = Top + (midY - zy2c);
				}
				else if (vc > 0 && PlotSize > 0)
				{
					pointsA[vc].X = pointsA[vc - 1].X;
					pointsA[vc].Y = pointsA[vc - 1].Y;
				}
				x += 1;
				xc += 1;
			}

			gpA.AddLines(pointsA);



			if (!UseColorPen)
			{
				// Both branches use the same pen, so DataValid does not change how the trace is
				// drawn.
				if (Hardware.vars.DSOD[ActiveMSO].DataValid)
					ggg.DrawPath(Pens.Black, gpA);
				else
					ggg.DrawPath(Pens.Black, gpA);

			}
			else
			{
				ggg.DrawPath(DataPen, gpA);
			}

		}
		// Displays Cursors on DSO Screen
		public void DispCursorsDSO(Graphics ggg, int Left, int Top, int Width, int Height, double HorzZoom, double DivWidth, int ScrollPos, bool UseColorPen, int UnitNum)
		{
			int ypos;

			ggg.SmoothingMode = SmoothingMode.HighQuality;

			// The horizontal cursors span the full grid width from Disp, not the Width parameter.
			int width = (int)(Disp.NumDivisionsWide * Disp.DivWidth);

			GraphicsPath gpTrig = new GraphicsPath();
			GraphicsPath gpCA = new GraphicsPath();
			GraphicsPath gpCB = new GraphicsPath();
			GraphicsPath gpCT = new GraphicsPath();
			GraphicsPath gpCATime = new GraphicsPath();
			GraphicsPath gpCBTime = new GraphicsPath();

			string stg = " ";
			SizeF tsz = new SizeF();

			// display Trigger Level Cursor
			if (Hardware.vars.DSOD[UnitNum].TrigChan == 0 || Hardware.vars.DSOD[UnitNum].TrigChan == 1)
			{
				// The trigger line sits at the trigger level plus the channel offset, scaled by
				// the trigger channel's volts per division. It is drawn only when TrigChan is 0 or
				// 1, so it indexes only those channels.
				ypos = CalcScreenPosFromVoltage(Top, Height, Hardware.vars.DSOD[UnitNum].TrigLevel[Hardware.vars.DSOD[UnitNum].TrigChan] + Hardware.vars.DSOD[UnitNum].OffsetDbl[Hardware.vars.DSOD[UnitNum].TrigChan], Hardware.vars.DSOD[UnitNum].vDiv[Hardware.vars.DSOD[UnitNum].TrigChan], UnitNum);
				stg = "T";
				tsz = ggg.MeasureString(stg, Disp.FontText);
				if (Disp.DisplayMode != 4)
					ggg.DrawString(stg, Disp.FontText, Setup.GetBrush(0, UnitNum, 8), Left, ypos - Disp.FontText.Height / 2);

				// The line starts after the label's measured width so it does not overprint the
				// letter.
				pointsTrigVolts[0].X = (int)(Left + tsz.Width);
				pointsTrigVolts[0].Y = ypos;
				pointsTrigVolts[1].X = Left + width;
				pointsTrigVolts[1].Y = ypos;
				gpTrig.AddLines(pointsTrigVolts);
			}

			// display A voltage Cursor
			ypos = CalcScreenPosFromRawCursorValue(Top, Height, Disp.CurAVoltsPosDbl);
			if (Disp.DisplayMode != 4)
			{
				stg = "A";
				tsz = ggg.MeasureString(stg, Disp.FontText);
				ggg.DrawString(stg, Disp.FontText, Setup.GetBrush(0, UnitNum, 1), Left, ypos - Disp.FontText.Height / 2);

				pointsCurAVolts[0].X = (int)(Left + tsz.Width);
				pointsCurAVolts[0].Y = ypos;
				pointsCurAVolts[1].X = Left + width;
				pointsCurAVolts[1].Y = ypos;
				gpCA.AddLines(pointsCurAVolts);

				// display B voltage Cursor
				ypos = CalcScreenPosFromRawCursorValue(Top, Height, Disp.CurBVoltsPosDbl);

				stg = "B";
				tsz = ggg.MeasureString(stg, Disp.FontText);
				ggg.DrawString(stg, Disp.FontText, Setup.GetBrush(0, UnitNum, 2), Left, ypos - Disp.FontText.Height / 2);

				pointsCurBVolts[0].X = (int)(Left + tsz.Width);
				pointsCurBVolts[0].Y = ypos;
				pointsCurBVolts[1].X = Left + width;
				pointsCurBVolts[1].Y = ypos;
				gpCB.AddLines(pointsCurBVolts);
			}

			// display Trigger Position Cursor
			if (Disp.DisplayMode != 4 && Hardware.vars.TrigPosition >= 0 && (Hardware.vars.TrigPosition >= ScrollPos) && (Hardware.vars.TrigPosition < ScrollPos + Width / HorzZoom))
			{
				pointsCurTTime[0].X = Left + (int)((Hardware.vars.TrigPosition - ScrollPos) * HorzZoom);
				pointsCurTTime[0].Y = Top + Disp.FontText.Height;
				pointsCurTTime[1].X = pointsCurTTime[0].X;
				pointsCurTTime[1].Y = Top + Height;
				gpCT.AddLines(pointsCurTTime);
				if (!UseColorPen)
					ggg.DrawPath(Pens.Gray, gpCT);
				else
					ggg.DrawPath(Setup.GetPen(0, UnitNum, 8), gpCT);

				stg = "T";
				tsz = ggg.MeasureString(stg, Disp.FontText);
				ggg.DrawString(stg, Disp.FontText, Setup.GetBrush(0, UnitNum, 8), pointsCurTTime[0].X - tsz.Width / 2, Top);
			}

			// display A time Cursor
			if (Disp.DispCurATime && Disp.CurAPos >= Disp.ScrollPos && (Disp.CurAPos < (Disp.ScrollPos) + Width / HorzZoom))
			{
				pointsCurATime[0].X = Left + (int)((Disp.CurAPos - ScrollPos) * HorzZoom);
				pointsCurATime[0].Y = Top + Disp.FontText.Height;
				pointsCurATime[1].X = pointsCurATime[0].X;
				pointsCurATime[1].Y = Top + Height;
				gpCATime.AddLines(pointsCurATime);
				if (!UseColorPen)
					ggg.DrawPath(Pens.Gray, gpCATime);
				else
					ggg.DrawPath(Setup.GetPen(0, UnitNum, 1), gpCATime);

				stg = "A";
				tsz = ggg.MeasureString(stg, Disp.FontText);
				ggg.DrawString(stg, Disp.FontText, Setup.GetBrush(0, UnitNum, 1), pointsCurATime[0].X - tsz.Width / 2, Top);
			}



			// display B time Cursor
			if (Disp.DispCurBTime && Disp.CurBPos >= ScrollPos && (Disp.CurBPos < ScrollPos + Width / HorzZoom))
			{
				pointsCurBTime[0].X = Left + (int)((Disp.CurBPos - ScrollPos) * HorzZoom);
				pointsCurBTime[0].Y = Top + Disp.FontText.Height;
				pointsCurBTime[1].X = pointsCurBTime[0].X;
				pointsCurBTime[1].Y = Top + Height;
				gpCBTime.AddLines(pointsCurBTime);
				if (!UseColorPen)
					ggg.DrawPath(Pens.Gray, gpCBTime);
				else
					ggg.DrawPath(Setup.GetPen(0, UnitNum, 2), gpCBTime);

				stg = "B";
				tsz = ggg.MeasureString(stg, Disp.FontText);
				ggg.DrawString(stg, Disp.FontText, Setup.GetBrush(0, UnitNum, 2), pointsCurBTime[0].X - tsz.Width / 2, Top);
			}

			// The voltage and trigger-level paths are only built here and stroked last, so they
			// draw over the time cursors. A path that was never filled draws nothing.
			if (!UseColorPen)
			{
				// draw all cursors in Black or Gray
				if (Disp.DisplayMode != 4)
				{
					ggg.DrawPath(Pens.Gray, gpTrig);
					if (Disp.DispCurAVolt)
						ggg.DrawPath(Pens.Gray, gpCA);
					if (Disp.DispCurBVolt)
						ggg.DrawPath(Pens.Gray, gpCB);
				}
			}
			else
			{
				// draw all cursors in appropriate colors
				if (Disp.DisplayMode != 4)
				{
					ggg.DrawPath(Setup.GetPen(0, UnitNum, 8), gpTrig);
					if (Disp.DispCurAVolt)
						ggg.DrawPath(Setup.GetPen(0, UnitNum, 1), gpCA);
					if (Disp.DispCurBVolt)
						ggg.DrawPath(Setup.GetPen(0, UnitNum, 2), gpCB);
				}
			}
		}  // end procedure DispCursorsDSO

		// find Min and Max values for an FFT Buffer
		public void FindFFTMinMax(double[] Data, ref double min, ref double max)
		{
			int vc;
			// Scanning starts at index 1, so bin 0 never sets the range. The scan covers at most
			// half of FFTSamples and never passes index 999.
			max = min = Data[1];
			for (vc = 1; vc < (Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2) && (vc < 1000); vc++)
			{
				if (max < Data[vc])
					max = Data[vc];
				if (min > Data[vc])
					min = Data[vc];
			}
		}

		// select proper FFT buffer for a Min-Max Calculation
		public double[] GetFFTBuf(int UnitNum, byte Chan)    // select right unit
		{
			double[] buf;
			// An out-of-range unit number falls back to unit 0 instead of indexing past the units.
			if (UnitNum < Hardware.vars.TotalMSO)                       // select proper FFT
				buf = Hardware.vars.DSOD[UnitNum].FFTDataRe[Chan];
			else
				buf = Hardware.vars.DSOD[0].FFTDataRe[Chan];

			return buf;
		}

		public void CalcFFTFact(ref double fact, int NumDivisionsTall, ref double vdivStgMult, ref string vdivUnits, ref double vdiv, int DivHeight)
		{
			// This always uses channel 0.
			CalcFFTFactBody(ref fact, NumDivisionsTall, ref vdivStgMult, ref vdivUnits, ref vdiv, DivHeight, 0);
		}
		// overloaded with usual parameters + Chan
		public void CalcFFTFactBody(ref double fact, int NumDivisionsTall, ref double vdivStgMult, ref string vdivUnits, ref double vdiv, int DivHeight, byte Chan)
		{
			// buf is taken from ActiveMSO, not a unit parameter.
			double[] buf = GetFFTBuf(ActiveMSO, Chan);
			double max, min;
			int vc;
			double mpy;
			bool done;
			double yrangeTmp, maxmag, tmpyrange;


			// FFT modes 0 and 1 are labelled in dBm. Other modes use a linear voltage scale with
			// their own step table.
			if ((Hardware.vars.DSOD[ActiveMSO].FFTMode == 0) || (Hardware.vars.DSOD[ActiveMSO].FFTMode == 1))
			{
				buf = GetFFTBuf(ActiveMSO, Chan);

				switch (Disp.FFTVertZoomDex)
				{
					case 0:
						// Auto Ranging enabled

						max = min = buf[1];
						for (vc = 1; vc < (Hardware.vars.DSOD[ActiveMSO].FFTSamples / 2) && (vc < 1000); vc++)
						{ // search for biggest value and lowest values
							if (max < buf[vc])
								max = buf[vc];
							if (min > buf[vc])
								min = buf[vc];
						}

						// calculate yrange from [-NumDivisions/2,NumDivisions/2] to [min,max]
						yrangeTmp = (Math.Abs(min) + Math.Abs(max)) / NumDivisionsTall;

						// calculate fact and vdiv
						done = false;
						vc = 0;
						mpy = 1.0;
						// This picks the smallest 1-2-5 step that is at least yrangeTmp, with each
						// pass raising the decade. Eight passes reach steps up to 5e6. Example:
						// 11.25 gives fact -20. If no step fits, fact keeps the caller's value.
						// fact is negative by convention, so vdiv = -fact is positive.
						while (vc <= 23 && !done)   // scale FFT
						{
							if (yrangeTmp <= (0.1 * mpy))
							{
								fact = -0.1 * mpy;
								done = true;
							}
							else if ((yrangeTmp > (0.1 * mpy)) && (yrangeTmp <= (0.2 * mpy)))  // *mpy
							{
								fact = -0.2 * mpy;
								done = true;
							}
							else if ((yrangeTmp > (0.2 * mpy)) && (yrangeTmp <= (0.5 * mpy)))  // *mpy
							{
								fact = -0.5 * mpy;
								done = true;
							}
							vc += 3;
							mpy *= 10.0;
						}
						break;
					case 1:
						// -0.1 fact Forced on
						fact = -0.1;
						break;
					case 2:
						// -0.2 fact Forced on
						fact = -0.2;
						break;
					case 3:
						// -0.5 fact Forced on
						fact = -0.5;
						break;
					case 4:
						// -1 fact Forced on
						fact = -1.0;
						break;
					case 5:
						// -2 fact Forced on
						fact = -2.0;
						break;
					case 6:
						// -5 fact Forced on
						fact = -5.0;
						break;
					case 7:
						// -10 fact Forced on
						fact = -10.0;
						break;
					case 8:
						// -20 fact Forced on
						fact = -20.0;
						break;
					case 9:
						// -50 fact Forced on
						fact = -50.0;
						break;
					case 10:
						// -100 fact Forced on
						fact = -100.0;
						break;
					case 11:
						// -200 fact Forced on
						fact = -200.0;
						break;
					case 12:
						// -500 fact Forced on
						fact = -500.0;
						break;

					case 13:
						// -1000 fact Forced on
						fact = -1000.0;
						break;

					case 14:
						// -2000 fact Forced on
						fact = -2000.0;
						break;

					case 15:
						// -5000 fact Forced on
						fact = -5000.0;
						break;

					case 16:
						// -10000 fact Forced on
						fact = -10000.0;
						break;

					case 17:
						// -20000 fact Forced on
						fact = -20000.0;
						break;

					case 18:
						// -50000 fact Forced on
						fact = -50000.0;
						break;

					case 19:
						// -100000 fact Forced on
						fact = -100000.0;
						break;

					case 20:
						// -200000 fact Forced on
						fact = -200000.0;
						break;

					case 21:
						// -500000 fact Forced on
						fact = -500000.0;
						break;

					case 22:
						// -1E6 fact Forced on
						fact = -1000000.0;
						break;

					case 23:
						fact = -2000000.0;
						break;
				}
				// The unit is set only after the switch, so it is always dBm in this branch. An
				// FFTVertZoomDex outside 0 to 23 leaves fact unchanged.
				vdivStgMult = 1.0;
				vdiv = -1.0 * fact;
				vdivUnits = "dBm";
			}
			else
			{
				switch (Disp.FFTVertZoomDex)
				{
					case 0:
						// Auto Ranging enabled
						tmpyrange = 0;
						maxmag = 0;
						max = 0;
						min = 0;

						// The largest range of the displayed traces is kept. With nothing
						// displayed, the range stays 0 and the smallest step, -0.001, is picked.
						if (Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[Chan])  // if FFT is displayed, load into min-max check
						{
							FindFFTMinMax(buf, ref min, ref max);
							maxmag = (Math.Abs(min) + Math.Abs(max)) / NumDivisionsTall;
						}
						if (Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[Chan])  // if Average is displayed, load into min-max check
						{
							FindFFTMinMax(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[Chan], ref min, ref max);
							tmpyrange = (Math.Abs(min) + Math.Abs(max)) / NumDivisionsTall;
							if (tmpyrange > maxmag)     // calculate largest range setting
								maxmag = tmpyrange;
						}
						if (Hardware.vars.DSOD[ActiveMSO].FFTDispMem[Chan])  // if Memory is displayed, load into min-max check
						{
							FindFFTMinMax(Hardware.vars.DSOD[ActiveMSO].FFTMemRe[Chan], ref min, ref max);
							tmpyrange = (Math.Abs(min) + Math.Abs(max)) / NumDivisionsTall;
							if (tmpyrange > maxmag)     // calculate largest range setting
								maxmag = tmpyrange;
						}
						if ((Hardware.vars.DSOD[ActiveMSO].FFTMath[Chan] == 1) || (Hardware.vars.DSOD[ActiveMSO].FFTMath[Chan] == 2))  // if Math Buffer is displayed, load into min-max check
						{
							FindFFTMinMax(Hardware.vars.DSOD[ActiveMSO].FFTMathBuf[Chan], ref min, ref max);
							tmpyrange = (Math.Abs(min) + Math.Abs(max)) / NumDivisionsTall;
							if (tmpyrange > maxmag)     // calculate largest range setting
								maxmag = tmpyrange;
						}

						// calculate fact and vdiv
						done = false;
						vc = 0;
						mpy = 1.0;
						// The same 1-2-5 search as above runs one thousand times smaller. Example:
						// maxmag 0.03 gives fact -0.05.
						while (vc <= 23 && !done)   // scale FFT
						{
							if (maxmag <= (0.001 * mpy))
							{
								fact = -0.001 * mpy;
								done = true;
							}
							else if ((maxmag > (0.001 * mpy)) && (maxmag <= (0.002 * mpy)))  // *mpy
							{
								fact = -0.002 * mpy;
								done = true;
							}
							else if ((maxmag > (0.002 * mpy)) && (maxmag <= (0.005 * mpy)))  // *mpy
							{
								fact = -0.005 * mpy;
								done = true;
							}
							vc += 3;
							mpy *= 10.0;
						}
						break;
					case 1:
						// -0.001 fact Forced on
						fact = -0.001;
						break;
					case 2:
						// -0.002 fact Forced on
						fact = -0.002;
						break;
					case 3:
						// -0.005 fact Forced on
						fact = -0.005;
						break;
					case 4:
						// -0.01 fact Forced on
						fact = -0.01;
						break;
					case 5:
						// -0.02 fact Forced on
						fact = -0.02;
						break;
					case 6:
						// -0.05 fact Forced on
						fact = -0.05;
						break;
					case 7:
						// -0.1 fact Forced on
						fact = -0.1;
						break;
					case 8:
						// -0.2 fact Forced on
						fact = -0.2;
						break;
					case 9:
						// -0.5 fact Forced on
						fact = -0.5;
						break;
					case 10:
						// -1 fact Forced on
						fact = -1.0;
						// These unit settings are overwritten by the sub-volt check below.
						vdivUnits = "V";
						break;
					case 11:
						// -2 fact Forced on
						fact = -2.0;
						vdivUnits = "V";
						break;
					case 12:
						// -5 fact Forced on
						fact = -5.0;
						vdivUnits = "V";
						break;
					case 13:
						// -10 fact Forced on
						fact = -10.0;
						vdivUnits = "V";
						break;
					case 14:
						// -20 fact Forced on
						fact = -20.0;
						vdivUnits = "V";
						break;
					case 15:
						// -50 fact Forced on
						fact = -50.0;
						vdivUnits = "V";
						break;
					case 16:
						// -100 fact Forced on
						fact = -100.0;
						vdivUnits = "V";
						break;
					case 17:
						// -200 fact Forced on
						fact = -200.0;
						vdivUnits = "V";
						break;
					case 18:
						// -500 fact Forced on
						fact = -500.0;
						vdivUnits = "V";
						break;

					case 19:
						// -1000 fact Forced on
						fact = -1000.0;
						vdivUnits = "V";
						break;

					case 20:
						// -2000 fact Forced on
						fact = -2000.0;
						vdivUnits = "V";
						break;

					case 21:
						// -5000 fact Forced on
						fact = -5000.0;
						vdivUnits = "V";
						break;

					case 22:
						// -10000 fact Forced on
						fact = -10000.0;
						vdivUnits = "V";
						break;

					case 23:
						// -20000 fact Forced on
						fact = -20000.0;
						vdivUnits = "V";
						break;
				}

				// Check if below 1 Volt available
				if (fact > -1 && fact < 1)
				{
					vdiv = -1000.0 * fact;
					vdivStgMult = 1000.0;
					vdivUnits = "mV";
				}
				else
				{
					vdivStgMult = 1.0;
					vdiv = -1.0 * fact;
					vdivUnits = "V";
				}
			}

			// Converts fact from units per division to units per pixel, so it must run after every
			// branch has set fact; DivHeight of zero would give an infinite or NaN result.
			fact /= DivHeight;

		}   // end procedure CalcFFTFactBody

		// display FFT grid lines and measurement legend
		public void DisplayFFTGrid(Graphics ggg, Pen hGridPen, Pen vGridPen, Brush TextBrush, int Top, int GridLeft, int GridHeight, int DivHeight, int NumDivisionsTall, double vdiv, string vdivUnits, double deltaF, int ScrollPos)
		{
			int i;
			int LegendLeft = 0;
			string stg;
			int NumDivisionsWide;
			SizeF t2Sz;

			// The spectrum grid is always 4 divisions of 128 FFT bins each, scaled by
			// HorzZoomFactor.
			NumDivisionsWide = 4;

			int FFTSamplesPerDiv = 128;

			// Draw horizontal grid lines

			int ypos;
			i = NumDivisionsTall;

			// Integer division snaps the scroll to whole divisions. Each label steps up by vdiv as
			// ypos moves up by one division.
			double top2DivValue = 0 + ((Disp.VertScrollPos / DivHeight) * vdiv);
			ypos = Top + GridHeight - Disp.FontText.Height / 2 + Disp.VertScrollPos - (Disp.VertScrollPos / DivHeight) * DivHeight;
			// When the first label would fall below the bottom grid line, it moves up one division
			// and adds one step to keep value and position aligned.
			if (ypos > Top + DivHeight * NumDivisionsTall)
			{
				ypos = ypos - DivHeight;
				top2DivValue = top2DivValue + vdiv;
			}
			while (ypos > Top)
			{
				stg = top2DivValue.ToString() + vdivUnits;
				t2Sz = ggg.MeasureString(stg + "    ", Disp.FontText);
				LegendLeft = Disp.MarginLeftFFT - (int)t2Sz.Width - vScrollBar1.Width - 1;
				if (LegendLeft < 0) LegendLeft = 0;
				// Labels within one font height of the bottom grid line are skipped, to keep them
				// clear of the frequency labels drawn there.
				if (ypos > Top + DivHeight * NumDivisionsTall + Disp.FontText.Height || ypos < Top + DivHeight * NumDivisionsTall - Disp.FontText.Height)
					ggg.DrawString(stg, Disp.FontText, TextBrush, vScrollBar1.Right + 2 + LegendLeft, ypos);

				ypos = ypos - DivHeight;



				i--;

				top2DivValue = top2DivValue + vdiv;
			}
			for (i = 0; i <= NumDivisionsTall; i++)
			{
				pointsGridV[(i * 2) + 0].X = GridLeft;
				pointsGridV[(i * 2) + 0].Y = Top + i * DivHeight;
				pointsGridV[(i * 2) + 1].X = GridLeft + (int)(NumDivisionsWide * FFTSamplesPerDiv * Disp.HorzZoomFactor);
				pointsGridV[(i * 2) + 1].Y = pointsGridV[(i * 2) + 0].Y;
			}
			for (i = 0; i <= NumDivisionsTall; i++)
				ggg.DrawLine(hGridPen, pointsGridV[i * 2 + 0], pointsGridV[i * 2 + 1]);

			// Draw Vertical grid lines

			string t1, t2 = "";

			bool printdF = true;
			t1 = "000.000";
			t2Sz = ggg.MeasureString(t1, Disp.FontText);

			// When a sample label is wider than a division, per-line frequencies would overlap, so
			// a single per-division legend replaces them.
			if (t2Sz.Width > (FFTSamplesPerDiv * Disp.HorzZoomFactor))
			{
				printdF = false;
				CalcFreqString(FFTSamplesPerDiv, deltaF, ref t1, ref t2);
				ggg.DrawString(t1 + " " + t2 + "/Division", Disp.FontText, TextBrush, GridLeft, Top + (DivHeight * NumDivisionsTall));
			}
			for (i = 0; i <= NumDivisionsWide; i++)
			{
				pointsGridH[(i * 2) + 0].X = GridLeft + (int)(i * FFTSamplesPerDiv * Disp.HorzZoomFactor);
				pointsGridH[(i * 2) + 0].Y = Top;
				pointsGridH[(i * 2) + 1].X = pointsGridH[(i * 2) + 0].X;
				pointsGridH[(i * 2) + 1].Y = Top + DivHeight * NumDivisionsTall;
				if (printdF)
				{
					// Each line is labelled with the frequency of its bin, offset by ScrollPos.
					CalcFreqString((int)(i * FFTSamplesPerDiv + ScrollPos), deltaF, ref t1, ref t2);
					t2Sz = ggg.MeasureString(t1, Disp.FontText);
					ggg.DrawString(t1, Disp.FontText, TextBrush, pointsGridH[(i * 2) + 0].X - t2Sz.Width / 2, pointsGridH[(i * 2) + 1].Y);
					t2Sz = ggg.MeasureString(t2, Disp.FontText);
					ggg.DrawString(t2, Disp.FontText, TextBrush, pointsGridH[(i * 2) + 0].X - t2Sz.Width / 2, pointsGridH[(i * 2) + 1].Y + Disp.FontText.Height);
				}
			}
			for (i = 0; i <= NumDivisionsWide; i++)
				ggg.DrawLine(vGridPen, pointsGridH[(i * 2) + 0], pointsGridH[(i * 2) + 1]);

		}   // end DisplayFFTGrid procedure

		// Format vertical measurement labels
		public string FmtFFTNumStg(double TmpNum, string vdivUnits, int Digits)
		{
			string tstg;

			if (Disp.FFTCustomVertScale)  // if scaling is allowed
			{
				// The custom scale ignores the caller's units and Digits and always shows three
				// decimals.
				TmpNum = TmpNum * Disp.FFTCustomVertScaleNum;
				vdivUnits = Disp.FFTCustomVertUnits;
				tstg = string.Format("{0:F3}", TmpNum) + vdivUnits;
			}
			else
			{
				// Only mV values of 1000 or more are promoted to V; other units pass through
				// unchanged.
				if (Math.Abs(TmpNum) >= 1000 && vdivUnits == "mV")
				{
					TmpNum = TmpNum / 1000;
					vdivUnits = "V";
				}

				// Digits 0 to 2 all produce whole numbers; any other value gives three decimals.
				switch (Digits)
				{
					case 0:
						tstg = string.Format("{0:F0}", TmpNum) + vdivUnits;
						break;
					case 1:
						tstg = string.Format("{0:F0}", TmpNum) + vdivUnits;
						break;
					case 2:
						tstg = string.Format("{0:F0}", TmpNum) + vdivUnits;
						break;
					default:
						tstg = string.Format("{0:F3}", TmpNum) + vdivUnits;
						break;
				}
			}
			return tstg;
		}

	}
}

/*
 * Draws the scope window's data area and shuts the hardware down when the form closes. DisplayBody
 * clears the background, draws the multi-scope header table through DisplayMultiMSOBody, and then
 * branches on Disp.DisplayMode to draw grids, analog traces, cursors, XY, FFT or logic-analyzer
 * views. Modes 0 and 3 also stack one 8-bit logic trace per board. The closing handlers stop
 * capture, reset each device, save settings and, in cal mode, calibration values, then turn off
 * LEDs, close serial ports and release pens. The resize handlers recompute the layout and repaint.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
namespace MSO1800
{
	public partial class frmDSO : Form
	{
		/// <summary>
		/// Draws a table only when more than one MSO is connected. Labels go in a left column, and
		/// each scope gets its own column aligned under its radio button. The label pass stores the
		/// y coordinate of every enabled row, and the value pass reuses those stored values so each
		/// value lines up with its label. Columns exist only for scopes 0 through 7, because
		/// da_left holds the label column plus eight radio-button positions.
		/// </summary>
		private void DisplayMultiMSOBody(Graphics ggg)
		{
			if (Hardware.vars.TotalMSO > 1)
			{
				int a,b,c,d,e,g,m,p,r,z, aa, ab, ac, ad, ae, af, ag, ah, ai;
				b = 0;
				c = 0;
				d = 0;
				e = 0;
				g = 0;
				m = 0;
				p = 0;
				r = 0;
				z = 0;
				aa = 0;
				ab = 0;
				ac = 0;
				ad = 0;
				ae = 0;
				af = 0;
				ag = 0;
				ah = 0;
				ai = 0;
				// b is the header row at the top of the area; c is the trigger row, pushed below
				// the radio buttons by rdMSO0.Height.
				b = Disp.MultiMSODispArea.Y;
				c = Disp.MultiMSODispArea.Y + rdMSO0.Height;
				d = c;
				// These fixed slots are only defaults. The value pass reads e, g, m, p and r only
				// when the matching measurement flag is set, and the label pass has overwritten
				// them by then, so these defaults never reach the screen.
				if (Disp.DisplayMode == 1 || Disp.DisplayMode == 3)
				{
					e = Disp.MultiMSODispArea.Y + rdMSO0.Height;
					g = Disp.MultiMSODispArea.Y + rdMSO0.Height + Disp.FontText.Height;
					m = Disp.MultiMSODispArea.Y + rdMSO0.Height + 3 * Disp.FontText.Height;
					p = Disp.MultiMSODispArea.Y + rdMSO0.Height + 4 * Disp.FontText.Height;
					r = Disp.MultiMSODispArea.Y + rdMSO0.Height + 5 * Disp.FontText.Height;
					z = Disp.MultiMSODispArea.Y + rdMSO0.Height + 6 * Disp.FontText.Height;
					aa = Disp.MultiMSODispArea.Y + rdMSO0.Height + 7 * Disp.FontText.Height;
					ab = Disp.MultiMSODispArea.Y + rdMSO0.Height + 8 * Disp.FontText.Height;
					ac = Disp.MultiMSODispArea.Y + rdMSO0.Height + 9 * Disp.FontText.Height;
					ad = Disp.MultiMSODispArea.Y + rdMSO0.Height + 10 * Disp.FontText.Height;
					ae = Disp.MultiMSODispArea.Y + rdMSO0.Height + 11 * Disp.FontText.Height;
					af = Disp.MultiMSODispArea.Y + rdMSO0.Height + 12 * Disp.FontText.Height;
					ag = Disp.MultiMSODispArea.Y + rdMSO0.Height + 13 * Disp.FontText.Height;
					ah = Disp.MultiMSODispArea.Y + rdMSO0.Height + 14 * Disp.FontText.Height;
					ai = Disp.MultiMSODispArea.Y + rdMSO0.Height + 15 * Disp.FontText.Height;
				}
				//firgure out left postitions based on radio button positions
				int[] da_left = { Disp.MultiMSODispArea.Left, rdMSO0.Left, rdMSO1.Left, rdMSO2.Left, rdMSO3.Left, rdMSO4.Left, rdMSO5.Left, rdMSO6.Left, rdMSO7.Left };
				ggg.DrawString("MSO", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], b);

				ggg.DrawString("Trigger", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], c);
				// d is the running y position: each enabled label takes the current d and moves it
				// down one font height, so disabled rows leave no gaps. Example: with c=30 and a
				// font height of 12, V/Div lands at 42, Offset at 54, and Cursor A at 66 if it is
				// enabled.
				d = c;
				d = d + Disp.FontText.Height;
				if (Disp.DisplayMode == 1 || Disp.DisplayMode == 3)
				{
					if (Disp.Measurements[13])
					{
						e = d;
						ggg.DrawString("V/Div", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], e);

						d = d + Disp.FontText.Height;
						g = d;
						ggg.DrawString("Offset", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], g);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[0])
					{
						m = d;
						ggg.DrawString("Cursor A", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.CurA), da_left[0], m);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[1])
					{
						p = d;
						ggg.DrawString("Cursor B", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.CurB), da_left[0], p);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[2])
					{
						r = d;
						ggg.DrawString("Cursor A-B", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], r);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[3])
					{
						z = d;
						ggg.DrawString("Frequency", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], z);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[4])
					{
						aa = d;
						ggg.DrawString("Cycles", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], aa);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[5])
					{
						ab = d;
						ggg.DrawString("Period", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ab);

						d = d + Disp.FontText.Height;
					}
					// The two width rows save no y position and get no values in this method; they
					// only take up label space.
					if (Disp.Measurements[17])
					{
						ggg.DrawString("Width Falling", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], d);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[18])
					{
						ggg.DrawString("Width Rising", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], d);

						d = d + Disp.FontText.Height;
					}
					// Rows follow the order of these blocks, not the index order, so Risetime
					// (index 12) appears above Falltime (index 11).
					if (Disp.Measurements[12])
					{
						ac = d;
						ggg.DrawString("Risetime", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ac);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[11])
					{
						ad = d;
						ggg.DrawString("Falltime", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ad);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[6])
					{
						ae = d;
						ggg.DrawString("Min", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ae);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[7])
					{
						af = d;
						ggg.DrawString("Max", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], af);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[8])
					{
						ag = d;
						ggg.DrawString("Peak to peak", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ag);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[9])
					{
						ah = d;
						ggg.DrawString("Mean", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ah);

						d = d + Disp.FontText.Height;
					}
					if (Disp.Measurements[10])
					{
						ai = d;
						ggg.DrawString("Median", Disp.FontText, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), da_left[0], ai);

						d = d + Disp.FontText.Height;
					}
				}
				// The capture time uses the "T" long time pattern of de-DE, so it looks the same
				// whatever the user's locale is.
				System.Globalization.CultureInfo MyCultureInfo = new System.Globalization.CultureInfo("de-DE");
				
				for (a = 0; a < Hardware.vars.TotalMSO; a++) //loop through all connected scopes
				{
					
					// The trigger row shows the trigger count in brackets and then the capture
					// time; a scope that has not triggered yet leaves its cell blank.
					if (Hardware.vars.DSOD[a].TriggerCnt > 0)
					{
						ggg.DrawString("[" + Hardware.vars.DSOD[a].TriggerCnt.ToString() + "] " + Hardware.vars.DSOD[a].CaptureTimeDT.ToString("T", MyCultureInfo), Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.DSO), da_left[a + 1], c);
					}
					if (Disp.DisplayMode == 1 || Disp.DisplayMode == 3)
					{
						if (Disp.Measurements[13])
						{
							// Values below 1000 are printed as millivolts. Larger values are
							// divided by 1000 and printed with a V suffix, so 2000 becomes
							// "2V/Div". Whether a fraction survives the division depends on the
							// element type of vDiv.
							if (Hardware.vars.DSOD[a].vDiv[Hardware.vars.DSOD[a].ActiveCh] < 1000)
							{
								ggg.DrawString(Hardware.vars.DSOD[a].vDiv[Hardware.vars.DSOD[a].ActiveCh].ToString() + "mV/Div", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.DSO), da_left[a + 1], e);
							}
							else
							{
								ggg.DrawString((Hardware.vars.DSOD[a].vDiv[Hardware.vars.DSOD[a].ActiveCh] / 1000).ToString() + "V/Div", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.DSO), da_left[a + 1], e);
							}
							// Offsets follow the same split, so any negative offset always takes
							// the mV branch.
							if (Hardware.vars.DSOD[a].OffsetDbl[Hardware.vars.DSOD[a].ActiveCh] < 1000)
							{
								ggg.DrawString(Hardware.vars.DSOD[a].OffsetDbl[Hardware.vars.DSOD[a].ActiveCh] + "mV", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.DSO), da_left[a + 1], g);
							}
							else
							{
								ggg.DrawString((Hardware.vars.DSOD[a].OffsetDbl[Hardware.vars.DSOD[a].ActiveCh] / 1000).ToString() + "V", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.DSO), da_left[a + 1], g);
							}
						}
						if (Disp.Measurements[0])
						{
							// Cursor positions are shared by all scopes. Each column converts the
							// same raw cursor position with that scope's active-channel scaling,
							// adds the channel offset, and prints the result with one decimal
							// place in mV.
							ggg.DrawString(string.Format("{0:F1}", CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, Hardware.vars.DSOD[a].ActiveCh, a) + (double)Hardware.vars.DSOD[a].OffsetDbl[Hardware.vars.DSOD[a].ActiveCh]) + "mV", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.CurA), da_left[a + 1], m);
						}
						if (Disp.Measurements[1])
						{
							ggg.DrawString(string.Format("{0:F1}", CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, Hardware.vars.DSOD[a].ActiveCh, a) + (double)Hardware.vars.DSOD[a].OffsetDbl[Hardware.vars.DSOD[a].ActiveCh]) + "mV", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.CurB), da_left[a + 1], p);
						}
						if (Disp.Measurements[2])
						{
							// The difference adds no offset, because the same offset would be
							// added to both terms.
							ggg.DrawString(string.Format("{0:F1}", CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, Hardware.vars.DSOD[a].ActiveCh, a) - CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, Hardware.vars.DSOD[a].ActiveCh, a)) + "mV", Disp.FontText, Setup.GetBrush(0, a, (byte)frmSetup.ColorListDef.DSO), da_left[a + 1], r);
						}
					}
				}
			}
		}
		//routine that draws the data traces and grids
		private void DisplayBody(Graphics ggg, byte PrintColorScheme)
		{
			
			// The background is filled only for screen drawing or when Disp.PrintColorScheme is 2,
			// so other print schemes keep the page colour. The method's PrintColorScheme argument
			// is used only by the logic-analyzer drawing further down.
			if (Disp.ScreenDisplay || Disp.PrintColorScheme == 2)
			{
				try{
				// When there is room, the fill starts 2 pixels above the area's top so the top
				// edge is covered too; it never starts at a y position below zero.
				if (Disp.DataArea.Top > 2)
				{
					ggg.FillRectangle(Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Background), Disp.DataArea.Left, Disp.DataArea.Top - 2, Disp.DataArea.Width, Disp.DataArea.Height);
				}
				else
				{
					ggg.FillRectangle(Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Background), Disp.DataArea.Left, Disp.DataArea.Top, Disp.DataArea.Width, Disp.DataArea.Height);
				}
				if (Disp.MultiMSODispArea.Top > 2)
				{
					ggg.FillRectangle(Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Background), Disp.MultiMSODispArea.Left, Disp.MultiMSODispArea.Top - 2, Disp.MultiMSODispArea.Width, Disp.MultiMSODispArea.Height);
				}
				else
				{
					ggg.FillRectangle(Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Background), Disp.MultiMSODispArea.Left, Disp.MultiMSODispArea.Top, Disp.MultiMSODispArea.Width, Disp.MultiMSODispArea.Height);
				}
				}
				catch{
					// Any exception while filling the background ends the application.
					Application.Exit();
				}
			}
			
			int a;
			
			// The grid uses three pens: the horizontal-grid colour for normal lines, the
			// vertical-grid colour for emphasis lines, and the LA vertical-grid colour for
			// outlines. Pens and brushes come from Setup and are not disposed here;
			// Setup.DeletePens runs when the form closes.
			Pen p = Setup.GetPen(0,0, (byte)frmSetup.ColorListDef.hGrid);
			Pen EmphGridPen =  Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.vGrid);
			Pen OutlinePen =  Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.vGridLA);
			Pen TracePen;
			
			Brush TextBrush =  Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text);

			//display the multi DSO header data
			DisplayMultiMSOBody(ggg);
			// The analog view and the mixed view both draw every displayed channel of every scope
			// on one shared grid, and then the cursors for ActiveMSO.
			if ((Disp.DisplayMode == 1) || (Disp.DisplayMode == 3))
			{
				//************************************  DSO ******************************************
				//first grid
				DisplayDSOGrid(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, Disp.DivWidth, Disp.DivHeight, p, EmphGridPen, OutlinePen, TextBrush);
				//then scope data
				if (!Hardware.vars.DSOD[ActiveMSO].DataValid)
				{
					TracePen = Setup.GetPen(0, ActiveMSO, (byte)frmSetup.ColorListDef.DSOInvalid);
				}
				for (a = 0; a < Hardware.vars.TotalMSO; a++)
				{
					for (byte chan = 0; chan < Hardware.vars.DSOD[a].NumDSOCh; chan++)  //this will loop through all DSO channels
					{
						//write the data. data starts at none zero voltage and decrements for rising data.
						//first pass is to display channel data
						if (Hardware.vars.DSOD[a].Display[chan])
						{
							// The colour is chosen per channel and per scope; when a scope's
							// DataValid is false the DSOInvalid colour is used instead, so stale
							// captures stand out.
							TracePen = Setup.GetPen(chan, a, (byte)frmSetup.ColorListDef.DSO);
							if (!Hardware.vars.DSOD[a].DataValid)
							{
								TracePen = Setup.GetPen(chan, a, (byte)frmSetup.ColorListDef.DSOInvalid);
							}
							DisplayTimingFloatBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
								Hardware.vars.DSOD[a].AnalogVoltageData[chan], chan, TracePen, TextBrush, a);
							//now display memory data
							if (Disp.DispDSOMem)
							{
								// Stored memory traces are drawn after the live trace in the same
								// area, in the DSOMem colour.
								TracePen = Setup.GetPen(chan, a, (byte)frmSetup.ColorListDef.DSOMem);
								DisplayTimingFloatBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
									Hardware.vars.DSOD[a].AnalogVoltageDataMem[chan], chan, TracePen, TextBrush, a);
							}
						}
					}
				}
			//now display the cursors
				DispCursorsDSO(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.DivWidth, Disp.ScrollPos, true, ActiveMSO);

			}
			else if (Disp.DisplayMode == 6)
			{
				//***************************************** X-Y display
				//scope data
				TracePen = Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.DSO);
				// The XY view uses the colour of channel 0 on scope 0 and passes scope index 0.
				DisplayXYBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
					TracePen, TextBrush, 0);
			}

			//******************** FFT Mode X ***************************//
			else if (Disp.DisplayMode == 2)
			{
				// FFT mode draws its own grid, so DisplayDSOGrid is not called here.
				DisplayFFT(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, p, EmphGridPen, TextBrush);
			}

			//**** Overlay mode **//
			else if (Disp.DisplayMode == 4)
			{
				//first grid
				DisplayDSOGrid(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, Disp.DivWidth, Disp.DivHeight, p, EmphGridPen, OutlinePen, TextBrush);
				// Overlay mode draws one trace per scope on a single grid; the scopes are told
				// apart by the pen chosen for each index a.
				for (a = 0; a < Hardware.vars.TotalMSO; a++)  //loop through all DSO MSOs
				{
					TracePen = Setup.GetPen(0, a, (byte)frmSetup.ColorListDef.DSO);
					
					if (!Hardware.vars.DSOD[a].DataValid)
					{
						TracePen = Setup.GetPen(0, a, (byte)frmSetup.ColorListDef.DSOInvalid);
					}
					//Write the data. data starts at none zero voltage and decrements for rising data.
					DisplayTimingFloatBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
						Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], 0, TracePen, TextBrush, a);
					//now display memory data
					if (Disp.DispDSOMem)
					{
						TracePen = Setup.GetPen(0, a, (byte)frmSetup.ColorListDef.DSOMem);
						DisplayTimingFloatBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
							Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], 0, TracePen, TextBrush, a);
					}
				}
				//and the cursors
				DispCursorsDSO(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.DivWidth, Disp.ScrollPos, true, ActiveMSO);

			}

			//******************** Tiled Mode X ***************************//
			else if (Disp.DisplayMode == 5)
			{
				//first grid
				DisplayDSOGrid(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, Disp.DivWidth, Disp.DivHeight, p, EmphGridPen, OutlinePen, TextBrush);
				//then scope data
				for (a = 0; a < Hardware.vars.TotalMSO; a++)  //loop through all DSO MSOs
				{
					// Tiled mode makes the same trace calls as overlay mode but draws no cursors.
					TracePen = Setup.GetPen(0, a, (byte)frmSetup.ColorListDef.DSO);
					if (!Hardware.vars.DSOD[a].DataValid)
					{
						TracePen = Setup.GetPen(0, a, (byte)frmSetup.ColorListDef.DSOInvalid);
					}
					//Write the data. data starts at none zero voltage and decrements for rising data.
					DisplayTimingFloatBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
						Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0], 0, TracePen, TextBrush, a);
					//now display memory data
					if (Disp.DispDSOMem)
					{
						TracePen = Setup.GetPen(0, a, (byte)frmSetup.ColorListDef.DSOMem);
						DisplayTimingFloatBody(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, true,
							Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0], 0, TracePen, TextBrush, a);
					}
				}
			}
			//display on the LA only
			else if (Disp.DisplayMode == 0)
			{
				//grid
				DisplayDSOGrid(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataDSOArea.Height, Disp.HorzZoomFactor, Disp.ScrollPos, Disp.DivWidth, Disp.DivHeight, p, EmphGridPen, OutlinePen, TextBrush);
				// Logic-only mode draws the DSO grid and the LA measurements, using the width of
				// the DSO area and the height of the LA area.
				DisplayLAMeasurements(ggg, Disp.DataDSOArea.Left, Disp.DataDSOArea.Top, Disp.DataDSOArea.Width, Disp.DataLAArea.Height, Disp.ScrollPos, Disp.DivWidth, OutlinePen, TextBrush);
			}
			//this is displayed in the LA only and mixed modes
			if ((Disp.DisplayMode == 0) || (Disp.DisplayMode == 3))
			{
				//**************** Logic ANALYZER ************************
				int NumBitsToDisplay = Disp.NumDivisionsWide * Hardware.vars.NumDataPointsPerDivision;
				//can't display LA in RIS mode
				if (Hardware.vars.RisFactor > 1)
				{
					//only show error message
					ggg.DrawString(" Logic Analyzer not available in RIS mode", Disp.FontLA, Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text), Disp.DataLAArea.Left + 2, Disp.DataLAArea.Top + (Disp.DataLAArea.Height / 2));
					// This return only skips the logic-analyzer section, since nothing else
					// follows it in the method; in RIS mode only the notice is shown.
					return;
				}
				int localverticalOffset = 0;
				// The first board shown is the LA vertical scroll position, clamped to
				// 0..TotalMSO-1. For example, a scroll position of 5 with 3 boards becomes 2.
				int curScope = Disp.VertScrollPosLA;
				//sanity check
				if (curScope >= Hardware.vars.TotalMSO)
				{
					curScope = Hardware.vars.TotalMSO - 1;
				}
				if (curScope < 0)
				{
					curScope = 0;
				}
				// Boards are stacked downward while another full block of 8 rows still fits below
				// the current offset. For example, with a trace height of 10 and an area height of
				// 200, the block check passes at offsets 0, 90 and 100 but fails at 190.
				while ((localverticalOffset + (Disp.vertLATraceHeight * 8)) <= Disp.DataLAArea.Height)
				{
					//need to show serial number for baord currently shown
					if ((Hardware.vars.TotalMSO > 1) && (curScope < Hardware.vars.TotalMSO))
					{
						// With several boards, each block is headed by the board's serial number
						// in the left margin, and that line takes one trace-height row.
						ggg.DrawString(Hardware.vars.DSOD[curScope].SerialNumberStg.ToString(), Disp.FontText, Setup.GetBrush(0, curScope, (byte)frmSetup.ColorListDef.Text), Disp.DataLAArea.Left - Disp.MarginLeft, Disp.DataLAArea.Top + localverticalOffset);
						localverticalOffset += Disp.vertLATraceHeight;
					}
					//draw the 8 bit trace
					DisplayLATimingBody(ggg, Disp.vertLATraceHeight, Disp.vertLAZoomFactor,
					Disp.DataLAArea.Left, Disp.DataLAArea.Top + localverticalOffset, Disp.DataDSOArea.Width, Disp.DataLAArea.Height, Disp.HorzZoomFactor,
					Disp.ScrollPos, Hardware.vars.DSOD[curScope].LogicData, 1000, false, PrintColorScheme, true, Disp.MarginLeft, true, NumBitsToDisplay, curScope);
					// Moves the offset past the 8 bit rows just drawn.
					localverticalOffset += Disp.vertLATraceHeight * 8;
					//display memory if turned on
					if (Disp.LADispTimingMem)
					{
						//inc pos for next memory LA
						DisplayLATimingBody(ggg, Disp.vertLATraceHeight, Disp.vertLAZoomFactor,
							Disp.DataLAMemArea.Left, Disp.DataLAMemArea.Top, Disp.DataDSOArea.Width, Disp.DataLAMemArea.Height, Disp.HorzZoomFactor,
							Disp.ScrollPos, Hardware.vars.DSOD[curScope].LogicDataMem, 1000, false, PrintColorScheme, true, Disp.MarginLeft, true, NumBitsToDisplay, curScope);
						// The memory trace is drawn at DataLAMemArea's fixed top, but it still
						// advances the running offset by another 8 rows.
						localverticalOffset += Disp.vertLATraceHeight * 8;
					}
					// Moves on to the next board for the next block.
					curScope++;
				}
			}
		}

		//resize the window
		private void frmDSO_Resize(object sender, EventArgs e)
		{
			/*FILE: frmDSO.cs
			 *FUNCTION: frmDSO_Resize
			 *PORPOSE:
			 *1) redraw scren
			*/
			RefreshScreen();
		}

		//exit the app
		private void frmDSO_FormClosing(object sender, FormClosingEventArgs e)
		{
			int a;
			/*FILE: frmDSO.cs
			 *FUNCTION: frmDSO_FormClosing
			 *PORPOSE: clean stuff up before closing the app
			 *1) if data is being captured then stop it and reset DSO
			 *2) save the current DSO and user func settings to default file
			 *3) if auto save DSO data then save it
			 *4) if save DSO data then save it before exit
			*/
			if (Hardware.vars.GoStat == 1)
			{
				// Capture is flagged off and the timer stopped before the resets are sent, so the
				// timer no longer drives acquisition while the boards are reset.
				Hardware.vars.GoStat = 0;
				timer1.Stop();
				for (a = 0; a < Hardware.vars.TotalMSO; a++)
				{
					// Each board gets a reset followed by a 500 ms pause, so closing with three
					// boards waits about 1.5 s.
					Hardware.ResetFSM(Hardware.vars.serialPort1[a], timer1, Hardware.vars.DSOD[a].HardwareStatus,
				Hardware.vars.DSOD[a].DSOCtlBase, a);
					Thread.Sleep(500); //wait a bit for the reset commands to go through USB
				}
			}

			//save current settings into default settings file (which will be reloaded at bootup)
			FileSaveBasicSettings();

			//saves settings to auto file
			FileInfo f = new FileInfo(FilePath);
			// The auto-save file sits in the same directory as FilePath and is named from
			// FileSettingsLoad with an .msd extension.
			string filename = f.DirectoryName + "\\" + Hardware.vars.FileSettingsLoad + ".msd";
			if (Disp.AutoSaveSettingsData)
			{
				FileSaveBody(filename, ".msd", false);
			}
			if (Disp.SaveFileBeforeExit)
			{
				FileSaveBody(Disp.SaveFileUser, ".msd", false);
			}
			if (Disp.EnableCalMode)
			{
				// Calibration values are written only in cal mode, to caldata.ini next to
				// FilePath, and only for ActiveMSO.
				filename = f.DirectoryName + "\\caldata.ini";
				//write out cal data to a file
				try
				{
					// FileMode.Create replaces any existing file.
					using (FileStream fileSett = System.IO.File.Open(filename, FileMode.Create))
					{
					StreamWriter sw = new StreamWriter(fileSett);
					sw.Write("[CAL]");

					DateTime curTime = DateTime.Now;
					int selcase;
					sw.Write("\r\nDate=" + curTime.ToString());
					sw.Write("\r\nHWSerialNum=" + Hardware.vars.DSOD[ActiveMSO].SerialNumber.ToString());

					// The volts-per-bit value is scaled by 10000, truncated to an int and
					// zero-padded to five digits: 0.12345 becomes 1234 and is written as "01234".
					int xx = (int)(Hardware.vars.DSOD[ActiveMSO].vbit[0] * 10000);
					sw.Write("\r\nVBit=" + xx.ToString("D5"));
					xx = (int)(Hardware.vars.DSOD[ActiveMSO].vbit[1] * 10000);
					sw.Write("\r\nVBit2=" + xx.ToString("D5"));
					selcase = 0;
					sw.Write("\r\n\r\nCenter=" + Hardware.vars.DSOD[ActiveMSO].CalOffsetDacCenter[selcase].ToString("D3"));
					// Range is the top DAC code minus the bottom DAC code, padded to three digits,
					// so 900-100 is written as "800" and a difference of 50 as "050".
					sw.Write("\r\nRange=" + (Hardware.vars.DSOD[ActiveMSO].CalOffsetDacTop[selcase] - Hardware.vars.DSOD[ActiveMSO].CalOffsetDacBottom[selcase]).ToString("D3"));
					selcase = 1;
					sw.Write("\r\n\r\nCenter2=" + Hardware.vars.DSOD[ActiveMSO].CalOffsetDacCenter[selcase].ToString("D3"));
					sw.Write("\r\nRange2=" + (Hardware.vars.DSOD[ActiveMSO].CalOffsetDacTop[selcase] - Hardware.vars.DSOD[ActiveMSO].CalOffsetDacBottom[selcase]).ToString("D3"));
					// The VBit200 keys are always written as 00000.
					xx = 0;
					sw.Write("\r\nVBit200=" + xx.ToString("D5"));
					sw.Write("\r\nCenter200=" + Hardware.vars.DSOD[ActiveMSO].CalOffsetDacCenter200[0].ToString("D3"));
					sw.Write("\r\nRange200=" + (Hardware.vars.DSOD[ActiveMSO].CalOffsetDacTop200[0] - Hardware.vars.DSOD[ActiveMSO].CalOffsetDacBottom200[0]).ToString("D3"));
					xx = 0;
					sw.Write("\r\nVBit2002=" + xx.ToString("D5"));
					sw.Write("\r\nCenter2002=" + Hardware.vars.DSOD[ActiveMSO].CalOffsetDacCenter200[1].ToString("D3"));
					sw.Write("\r\nRange2002=" + (Hardware.vars.DSOD[ActiveMSO].CalOffsetDacTop200[1] - Hardware.vars.DSOD[ActiveMSO].CalOffsetDacBottom200[1]).ToString("D3"));
					selcase = 0;
					// These F-formatted values use the current culture, so the decimal separator
					// follows the machine's locale.
					sw.Write("\r\n\r\nVBitDif101=" + Hardware.vars.DSOD[ActiveMSO].vbitDiv10[selcase].ToString("F5"));
					sw.Write("\r\nOffsetVBit1=" + Hardware.vars.DSOD[ActiveMSO].OffsetVBit[selcase].ToString("F3"));
					sw.Write("\r\nOffsetVBitDiv101=" + Hardware.vars.DSOD[ActiveMSO].OffsetVBitDiv10[selcase].ToString("F3"));
					sw.Write("\r\nOffsetCenterVal1=" + Hardware.vars.DSOD[ActiveMSO].OffsetCenterVal[selcase].ToString("D3"));
					sw.Write("\r\nOffsetCenterValDiv101=" + Hardware.vars.DSOD[ActiveMSO].OffsetCenterValDiv10[selcase].ToString("D3"));
					selcase = 1;
					sw.Write("\r\n\r\nVBitDif102=" + Hardware.vars.DSOD[ActiveMSO].vbitDiv10[selcase].ToString("F5"));
					sw.Write("\r\nOffsetVBit2=" + Hardware.vars.DSOD[ActiveMSO].OffsetVBit[selcase].ToString("F3"));
					sw.Write("\r\nOffsetVBitDiv102=" + Hardware.vars.DSOD[ActiveMSO].OffsetVBitDiv10[selcase].ToString("F3"));
					sw.Write("\r\nOffsetCenterVal2=" + Hardware.vars.DSOD[ActiveMSO].OffsetCenterVal[selcase].ToString("D3"));
					sw.Write("\r\nOffsetCenterValDiv102=" + Hardware.vars.DSOD[ActiveMSO].OffsetCenterValDiv10[selcase].ToString("D3"));
					sw.Close();
					fileSett.Close();
					}
				}
				catch
				{
					// Any failure while writing shows a message, and closing continues.
					MessageBox.Show("Error saving cal file");
				}
			}
		}
		//close app
		private void frmDSO_FormClosed(object sender, FormClosedEventArgs e)
		{
			int a;
			// The same stop-and-reset sequence runs here, but it only acts if GoStat is still 1 at
			// this point.
			if (Hardware.vars.GoStat == 1)
			{
				Hardware.vars.GoStat = 0;
				timer1.Stop();
				for (a = 0; a < Hardware.vars.TotalMSO; a++)
				{
					Hardware.ResetFSM(Hardware.vars.serialPort1[a], timer1, Hardware.vars.DSOD[a].HardwareStatus,
			Hardware.vars.DSOD[a].DSOCtlBase, a);
					Thread.Sleep(500); //wait a bit for the reset commands to go through USB
				}
			}
			// After a USB error, no LED command is sent and no port is closed.
			if (!Hardware.vars.USBError)
			{
				//shut off LED
				for (a = 0; a < Hardware.vars.TotalMSO; a++)
				{
					// The LED-off command is sent before the port is closed. Close failures are
					// ignored, and there is a 100 ms pause after each close.
					Hardware.LEDOff(Hardware.vars.serialPort1[a], timer1, a);
					if (Hardware.vars.serialPort1[a].IsOpen == true)
					{
						try
						{
							Hardware.vars.serialPort1[a].Close();
							Thread.Sleep(100);
						}
						catch
						{
						}
					}
				}
			}
			// Pens are released last, after all device traffic is done.
			Setup.DeletePens();
		}
		private void frmDSO_ClientSizeChanged(object sender, EventArgs e)
		{
			/*FILE: frmDSO.cs
			 *FUNCTION: frmDSO_ClientSizeChanged
			 *PORPOSE:
			 *1) Calc top and bottom regions
			*/
			CalcDataAreaSize(Width, Height);
		}
	}
}

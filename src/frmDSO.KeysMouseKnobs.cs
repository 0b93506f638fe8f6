/*
 * Turns keyboard shortcuts, mouse presses and drags on the display, and knob turns into changes to
 * the shared scope settings in Hardware.vars and the display state in Disp. A mouse press
 * hit-tests the pointer with IsMouseOnCursor and stores the grabbed marker in Disp.SelectedItem.
 * MouseMove then drags that marker, and MouseUp clears it, restarting timer1 if a trigger marker
 * had stopped it. The offset, V/div and trigger-level knobs index into value lists filled by the
 * Setup methods (33 or 10 entries). The offset and trigger-level ValueChanged handlers copy the
 * chosen entry back into the DSOD record of ActiveMSO. Trigger, offset and trigger-word changes
 * set HardwareNeedsConfiguringMSO, and most of them also clear DataValid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MSO1800
{
	public partial class frmDSO : Form
	{
        // The toolbar's mnemonics (&Open, &Save, &Print, He&lp) answer only with Alt held, as on
        // Windows; a plain letter goes on to the shortcuts in frmDSO_KeyPress.
        protected override bool ProcessMnemonic(char charCode)
        {
            return (ModifierKeys & Keys.Alt) == Keys.Alt && base.ProcessMnemonic(charCode);
        }

        /// <summary>
        /// Each digit has a letter twin: the upper-case letter or the top digit of a pair raises a
        /// knob one step, and the lower-case letter or its partner lowers it. The pairs are 7/4 for
        /// V/div, 9/6 for offset and 8/5 for trigger level. Every step is checked against the
        /// knob's Minimum and Maximum first, so holding a key stops at the end of the scale.
        /// </summary>
        private void frmDSO_KeyPress(object sender, KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			// Characters typed into a text box (trigger words, calibration values) are its own.
			if (ActiveControl is TextBox) return;

			switch (c)
			{
				case '.':
					// Cycles the vertical tab to the next analogue channel by wrapping ActiveCh +
					// 1 modulo NumDSOCh; with two channels and ActiveCh 1 this gives (1 + 1) % 2 =
					// 0.
					tabVertical.SelectedIndex = (Hardware.vars.DSOD[ActiveMSO].ActiveCh + 1) % (Hardware.vars.DSOD[ActiveMSO].NumDSOCh);
					break;
				case '0':
                case 'G':
				case 'g':
					GoCap.PerformClick();
					break;
				case '+':
					// The sample-rate knob is kept within 0 to NumSampleRates - 1 by hand here,
					// rather than through its Minimum and Maximum as the other knobs are.
					if (knobRate.Value < Hardware.vars.NumSampleRates - 1)
						knobRate.Value = knobRate.Value + 1;
					break;
				case '-':
					if (knobRate.Value > 0)
						knobRate.Value = knobRate.Value - 1;
					break;
				case '7':
				case 'V':
					// The selected vertical tab decides which channel's knob moves: tab 0 moves
					// knobVDiv and tab 1 moves knobVDiv2, and any other tab leaves both unchanged.
					if (tabVertical.SelectedIndex == 0)
					{
						if (knobVDiv.Value < knobVDiv.Maximum)
							knobVDiv.Value = knobVDiv.Value + 1;
					}
					else if (tabVertical.SelectedIndex == 1)
					{
						if (knobVDiv2.Value < knobVDiv2.Maximum)
							knobVDiv2.Value = knobVDiv2.Value + 1;
					}
					break;
				case '4':
				case 'v':
					if (tabVertical.SelectedIndex == 0)
					{
						if (knobVDiv.Value > knobVDiv.Minimum)
							knobVDiv.Value = knobVDiv.Value - 1;
					}
					else if (tabVertical.SelectedIndex == 1)
					{
						if (knobVDiv2.Value > knobVDiv2.Minimum)
							knobVDiv2.Value = knobVDiv2.Value - 1;
					}
					
					break;
				case '9':
				case 'O':
					if (tabVertical.SelectedIndex == 0)
					{
						if (knobOffset.Value < knobOffset.Maximum)
							knobOffset.Value = knobOffset.Value + 1;
					}
					else if (tabVertical.SelectedIndex == 1)
					{
						if (knobOffset2.Value < knobOffset2.Maximum)
							knobOffset2.Value = knobOffset2.Value + 1;
					}
					
					break;
				case '6':
				case 'o':
					if (tabVertical.SelectedIndex == 0)
					{
						if (knobOffset.Value > knobOffset.Minimum)
							knobOffset.Value = knobOffset.Value - 1;
					}
					else if (tabVertical.SelectedIndex == 1)
					{
						if (knobOffset2.Value > knobOffset2.Minimum)
							knobOffset2.Value = knobOffset2.Value - 1;
					}
					break;
				case '8':
				case 'L':
					if (knobTriggerLevel.Value < knobTriggerLevel.Maximum)
						knobTriggerLevel.Value = knobTriggerLevel.Value + 1;
					break;
				case '5':
				case 'l':
					if (knobTriggerLevel.Value > knobTriggerLevel.Minimum)
						knobTriggerLevel.Value = knobTriggerLevel.Value - 1;
					break;
				default:
					break;
			}

			// Loose focus on the keyboard
			// Needed as keyboard does not do anything while keyboard has an active control.
			this.ActiveControl = null;
		}

		private void frmDSO_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
		}

		/// <summary>
		/// F5 starts a capture through the same GoCap button as the '0', 'g' and 'G' keys in
		/// frmDSO_KeyPress.
		/// </summary>
		private void frmDSO_KeyDown(object sender, KeyEventArgs e)
		{
            Keys k = e.KeyCode;

            switch (k)
            {
                case Keys.F5:
                    GoCap.PerformClick();
                    break;
            }
		}

		/// <summary>
		/// Hit-tests a pixel against the draggable markers and returns a SelectedItem code as a
		/// byte, or None when nothing lies within delta (4 px) of the pointer. The order of the
		/// tests is the priority: trigger position, then cursor A, then cursor B, all compared in
		/// X; after those come trigger level, cursor A volts and cursor B volts, compared in Y.
		/// DisplayMode 4 offers only the two time cursors, and the logic-analyser area offers only
		/// the three vertical markers.
		/// </summary>
		private byte IsMouseOnCursor(int xx, int yy)
		{
			byte rtn = (byte)(SelectedItem.None);
			int y_temp, y_temp2, y_temp3;
			int delta = 4;
			int xPos; // Graphical X value
			
            if ((xx >= Disp.DataDSOArea.X) && (xx <= Disp.DataDSOArea.Right) && (yy >= Disp.DataDSOArea.Y) && (yy <= Disp.DataDSOArea.Bottom))
            {

				// Take margin into account for FFT
				if (Disp.DisplayMode == 2) xx -= Disp.MarginLeftFFT;

				// CurA Volts
                y_temp = CalcScreenPosFromRawCursorValue(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, Disp.CurAVoltsPosDbl);


				// CurB Volts
                y_temp2 = CalcScreenPosFromRawCursorValue(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, Disp.CurBVoltsPosDbl);


				// Trigger
				if ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1))
				{
                    // The trigger line is drawn at TrigLevel plus the channel offset, because
                    // TrigLevel is stored relative to the offset (MouseDown subtracts OffsetDbl
                    // when it sets the level).
                    y_temp3 = CalcScreenPosFromVoltage(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, (Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].TrigChan]), Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].TrigChan], ActiveMSO);
				}
				else
				{
					// This zero is never matched, because the trigger-level test below also
					// requires TrigChan 0 or 1.
					y_temp3 = 0;
				}
				                
                // xPos is in zoomed pixels counted from the start of the record. With ScrollPos
                // 100, HorzZoomFactor 2 and the pointer 50 px right of the area edge, xPos = 200 +
                // 50 = 250. That matches a cursor at sample 125, since 125 * 2 = 250 lies within
                // ±4.
                xPos = (int)(Disp.ScrollPos * Disp.HorzZoomFactor) + (xx - Disp.DataDSOArea.X);
				if (Disp.DisplayMode != 4)
				{
                    if ((xPos >= ((Hardware.vars.TrigPosition * Disp.HorzZoomFactor) - delta)) && (xPos <= ((Hardware.vars.TrigPosition * Disp.HorzZoomFactor) + delta)))
                    {
                        rtn = (byte)(SelectedItem.TrigPos);
                    }
                    else if ((xPos >= ((Disp.CurAPos * Disp.HorzZoomFactor) - delta)) && (xPos <= (Disp.CurAPos * Disp.HorzZoomFactor + delta)))
                    {
                        rtn = (byte)(SelectedItem.CurA);
                    }
                    else if ((xPos >= ((Disp.CurBPos * Disp.HorzZoomFactor) - delta)) && (xPos <= ((Disp.CurBPos * Disp.HorzZoomFactor) + delta)))
                    {
                        rtn = (byte)(SelectedItem.CurB);
                    }
					else if ((yy >= (y_temp3 - delta)) && (yy <= (y_temp3 + delta)) && ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)))
					{
						rtn = (byte)(SelectedItem.TrigLevel);
					}
					else if ((yy >= (y_temp - delta)) && (yy <= (y_temp + delta)))
	                {
						rtn = (byte)(SelectedItem.CurAV);
					}
					else if ((yy >= (y_temp2 - delta)) && (yy <= (y_temp2 + delta)))
	                {
						rtn = (byte)(SelectedItem.CurBV);
					}
				}
				else
				{
					if ((xPos >= ((Disp.CurAPos * Disp.HorzZoomFactor) - delta)) && (xPos <= (Disp.CurAPos * Disp.HorzZoomFactor + delta)))
					{
						rtn = (byte)(SelectedItem.CurA);
					}
					else if ((xPos >= ((Disp.CurBPos * Disp.HorzZoomFactor) - delta)) && (xPos <= ((Disp.CurBPos * Disp.HorzZoomFactor) + delta)))
					{
						rtn = (byte)(SelectedItem.CurB);
					}
				}
			}
            else if (((xx >= Disp.DataLAArea.Left) && (xx <= Disp.DataLAArea.Right) && (yy >= Disp.DataLAArea.Top) && (yy <= Disp.DataLAArea.Bottom)))
			{

				// Measures from DataDSOArea.X, as the DSO branch does, but without the FFT margin
				// correction.
				xPos = (int)(Disp.ScrollPos * Disp.HorzZoomFactor) + (xx - Disp.DataDSOArea.X);
				if ((xPos >= ((Hardware.vars.TrigPosition * Disp.HorzZoomFactor) - delta)) && (xPos <= ((Hardware.vars.TrigPosition * Disp.HorzZoomFactor) + delta)))
				{
					rtn = (byte)(SelectedItem.TrigPos);
				}
				else if ((xPos >= ((Disp.CurAPos * Disp.HorzZoomFactor) - delta)) && (xPos <= (Disp.CurAPos * Disp.HorzZoomFactor + delta)))
				{
					rtn = (byte)(SelectedItem.CurA);
				}
				else if ((xPos >= ((Disp.CurBPos * Disp.HorzZoomFactor) - delta)) && (xPos <= ((Disp.CurBPos * Disp.HorzZoomFactor) + delta)))
				{
					rtn = (byte)(SelectedItem.CurB);
				}
			}

			return rtn;
		}

		/// <summary>
		/// Reports whether the 16-bit key state is negative. Shifting a sign-extended Int16 right
		/// by 16 gives -1 for negative values and 0 otherwise, and the &amp; 1 turns that into true
		/// or false. Under the Win32 GetKeyState convention the high bit means the key is held
		/// down; the low toggle bit alone gives 0 and so false.
		/// </summary>
		public bool GetKeyStateTds(Keys key)
		{
			Int16 bits = 2;
			Int16 state = (Int16)GetKeyState(key);
			if (((state >> (bits * 8)) & 1) == 1)
				return true;
			else
				return false;
		}



		/// <summary>
		/// A left press inside DataArea either places a marker directly or starts a drag. Holding
		/// A, B or T moves cursor A, cursor B or the trigger to the click point. With none of those
		/// keys held, the press hit-tests and records the grabbed item for MouseMove and MouseUp.
		/// Voltage positions are taken from the click only in display modes 1, 3, 4 and 5, the only
		/// modes that set IsOverDataDSOArea.
		/// </summary>
		private void frmDSO_MouseDown(object sender, MouseEventArgs e)
		{
			int i;
			bool IsOverDataDSOArea = false;

			// Setting active control to null removes the red focus border from the last control that was adjusted
			this.ActiveControl = null;

			int MarginLeft = Disp.DataDSOArea.X;
			// Take margin into account for FFT
			if ((Disp.DisplayMode == 1) || (Disp.DisplayMode == 3) || (Disp.DisplayMode == 0) || (Disp.DisplayMode == 4) || (Disp.DisplayMode == 5))
			{
				MarginLeft = Disp.DataDSOArea.X;
			}
			else if (Disp.DisplayMode == 2)
			{
				// In FFT mode (DisplayMode 2) the plot starts MarginLeftFFT pixels inside the
				// area, so screen X is measured from that later edge.
				MarginLeft = Disp.DataDSOArea.X + Disp.MarginLeftFFT;
			}

			if ((Disp.DisplayMode == 1) || (Disp.DisplayMode == 3) || (Disp.DisplayMode == 4) || (Disp.DisplayMode == 5))
			{
                IsOverDataDSOArea = Disp.DataDSOArea.Contains(e.Location);
			}

			if (Disp.DataArea.Contains(e.Location))
			{
				bool IsAPressed = GetKeyStateTds(Keys.A);
				bool IsBPressed = GetKeyStateTds(Keys.B);
				bool IsTPressed = GetKeyStateTds(Keys.T);
	

				if (e.Button == MouseButtons.Left)
				{
					if (IsAPressed == true)
			        {
						// Converts the click to a sample index by dividing the pixel offset by the
						// zoom and adding the scroll start, truncating. With ScrollPos 100, zoom 2
						// and a 51 px offset, the index is 100 + 25 = 125.
						Disp.CurAPos = Disp.ScrollPos +  (int)((e.X - MarginLeft) / Disp.HorzZoomFactor);
						sbTimeCurA.Value = Disp.CurAPos;
						if (IsOverDataDSOArea == true)
						{
                            Disp.CurAVoltsPosDbl = CalcRawCursorValueFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, e.Y, ActiveMSO);
						}
						RefreshScreen();
					}
					else if (IsBPressed == true)
				    {
						Disp.CurBPos = Disp.ScrollPos +  (int)((e.X - MarginLeft) / Disp.HorzZoomFactor);
						sbTimeCurB.Value = Disp.CurBPos;
						if (IsOverDataDSOArea == true)
						{
                            Disp.CurBVoltsPosDbl = CalcRawCursorValueFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, e.Y, ActiveMSO);
						}
						RefreshScreen();
					}
					else if (IsTPressed == true)
				    {
						Hardware.vars.TrigPosition = (int)(Disp.ScrollPos +  (int)((e.X - MarginLeft) / Disp.HorzZoomFactor));
						if (IsOverDataDSOArea == true)
						{
							if ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1))
							{
                                // The level is stored relative to the channel offset: the voltage
                                // under the pointer minus OffsetDbl. SetupknobTriggerLevelIndex
                                // then snaps it to the nearest knob step and writes the snapped
                                // value back.
                                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = CalcVoltageFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, e.Y, (byte)(Hardware.vars.DSOD[ActiveMSO].TrigChan), ActiveMSO) - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].TrigChan];
                                SetupknobTriggerLevelIndex(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);

							}
						}
						// TrigPosition is one value in Hardware.vars rather than per DSOD record,
						// so every MSO, not just ActiveMSO, is flagged for reconfiguring and its
						// data marked stale.
						for (i = 0; i < Hardware.vars.TotalMSO; i++)
						{
							Hardware.vars.DSOD[i].HardwareNeedsConfiguringMSO = true;
							Hardware.vars.DSOD[i].DataValid = false;
						}
						RefreshScreen();
					}
					else// Check for other items
					{
						// The selection stays in Disp.SelectedItem until MouseUp; MouseMove drags
						// whatever is stored there. SelectedItemPostion keeps the press point
						// relative to the plot origin.
						Disp.SelectedItem = IsMouseOnCursor(e.X, e.Y);
						switch (Disp.SelectedItem)
						{
							case (byte)(SelectedItem.CurA):
							case (byte)(SelectedItem.CurB):
								Disp.SelectedItemPostion.X = (e.X - MarginLeft);
								Disp.SelectedItemPostion.Y = (e.Y - Disp.DataDSOArea.Y);
								this.Cursor = Cursors.SizeWE;
								break;
							// Dragging either trigger marker stops timer1 while a capture is
							// running (GoStat 1); frmDSO_MouseUp starts it again for these two
							// items only.
							case (byte)(SelectedItem.TrigPos):
								// Stop capture while running
								if (Hardware.vars.GoStat == 1)
									timer1.Enabled = false;
								
								Disp.SelectedItemPostion.X = (e.X - MarginLeft);
								Disp.SelectedItemPostion.Y = (e.Y - Disp.DataDSOArea.Y);
								this.Cursor = Cursors.SizeWE;
								break;
							case (byte)(SelectedItem.CurAV):
							case (byte)(SelectedItem.CurBV):
								Disp.SelectedItemPostion.X = (e.X - MarginLeft);
								Disp.SelectedItemPostion.Y = (e.Y - Disp.DataDSOArea.Y);
								this.Cursor = Cursors.SizeNS;
								break;
							case (byte)(SelectedItem.TrigLevel):
								// Stop capture while running
								if (Hardware.vars.GoStat == 1)
									timer1.Enabled = false;
								Disp.SelectedItemPostion.X = (e.X - MarginLeft);
								Disp.SelectedItemPostion.Y = (e.Y - Disp.DataDSOArea.Y);
								this.Cursor = Cursors.SizeNS;
								break;
						default:
							// Set the cursor to the standard arrow
							this.Cursor = Cursors.Arrow;
							break;
						}
					}
				}
			}
		}

		private void ConfigHardware()
		{
		}

		/// <summary>
		/// Ends any drag. The timer is re-enabled only for the two trigger items, matching the
		/// items MouseDown stopped it for, and clearing SelectedItem puts MouseMove back into hover
		/// mode.
		/// </summary>
		private void frmDSO_MouseUp(object sender, MouseEventArgs e)
		{
			if ((Disp.SelectedItem == (byte)(SelectedItem.TrigLevel)) || (Disp.SelectedItem == (byte)(SelectedItem.TrigPos)))
			{
				// Resume capture
				if (Hardware.vars.GoStat == 1)
					timer1.Enabled = true;
			}
			Disp.SelectedItem = (byte)(SelectedItem.None);
			// Set the cursor to the standard arrow
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Works in two modes. While an item is selected, the pointer position is written into that
		/// item and the screen is redrawn. Otherwise the pointer shape is set from a hover
		/// hit-test: SizeWE over time markers and SizeNS over level markers.
		/// </summary>
		private void frmDSO_MouseMove(object sender, MouseEventArgs e)
		{
            int offset, i;
			int delta = 4;
            int MarginLeft;    // Horizontal
            double tmpV;

			if (Disp.SelectedItem != (byte)(SelectedItem.None))
			{
				MarginLeft = Disp.DataDSOArea.X;
				// Take margin into account for FFT
				if ((Disp.DisplayMode == 1) || (Disp.DisplayMode == 3) || (Disp.DisplayMode == 0) || (Disp.DisplayMode == 4) || (Disp.DisplayMode == 5))
				{
					MarginLeft = Disp.DataDSOArea.X;
				}
				else if (Disp.DisplayMode == 2)
				{
					MarginLeft = Disp.DataDSOArea.X + Disp.MarginLeftFFT;
				}
				// The DSO area test is widened by delta on every side, so a drag keeps following
				// the pointer slightly past the plot edges.
				if ((e.X + delta >= MarginLeft) && (e.X - delta <= Disp.DataDSOArea.Right && (e.Y + delta >= (Disp.DataDSOArea.Y)) && (e.Y - delta <= Disp.DataDSOArea.Bottom)))
				{
					offset = e.X - MarginLeft;
					switch (Disp.SelectedItem)
					{
						case (byte)(SelectedItem.CurA):
							Disp.CurAPos = Disp.ScrollPos + (int)(offset / Disp.HorzZoomFactor);
							sbTimeCurA.Value = Disp.CurAPos;
							break;
						case (byte)(SelectedItem.CurB):
							Disp.CurBPos = Disp.ScrollPos + (int)(offset / Disp.HorzZoomFactor);
							sbTimeCurB.Value = Disp.CurBPos;
							break;
						case (byte)(SelectedItem.TrigPos):
							// Unlike the cursor cases, the scroll start is added before truncating
							// here, so the fractional part of offset / HorzZoomFactor is dropped
							// only once.
							Hardware.vars.TrigPosition = (int)(Disp.ScrollPos + (offset / Disp.HorzZoomFactor));
							for (i = 0; i < Hardware.vars.TotalMSO; i++)
							{
								Hardware.vars.DSOD[i].HardwareNeedsConfiguringMSO = true;
								Hardware.vars.DSOD[i].DataValid = false;
							}
							break;
						case (byte)(SelectedItem.TrigLevel):
                            // The voltage under the pointer minus the trigger channel's offset is
                            // snapped by SetupknobTriggerLevelIndex. Only ActiveMSO is flagged
                            // here, whereas a trigger-position drag flags every MSO.
                            tmpV = CalcVoltageFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, e.Y, (byte)(Hardware.vars.DSOD[ActiveMSO].TrigChan), ActiveMSO) - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].TrigChan];
                            SetupknobTriggerLevelIndex(tmpV);
							Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
							Hardware.vars.DSOD[ActiveMSO].DataValid = false;
                            break;
						case (byte)(SelectedItem.CurAV):
							Disp.CurAVoltsPosDbl = CalcRawCursorValueFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, e.Y, ActiveMSO);
							// The raw cursor value is mirrored, truncated, into the cursor
							// scrollbar, whose range SetupknobTriggerLevel sets.
							sbVoltCurA.Value = (int)Disp.CurAVoltsPosDbl;
							break;
						case (byte)(SelectedItem.CurBV):
                            Disp.CurBVoltsPosDbl = CalcRawCursorValueFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, e.Y, ActiveMSO);
                            sbVoltCurB.Value = (int)Disp.CurBVoltsPosDbl;
							break;
					}
					RefreshScreen();
				}
				// Trigger position for Logic or Mixed Mode
				else if ((e.X >= Disp.DataLAArea.Left) && (e.X <= Disp.DataLAArea.Right && ((e.Y >= Disp.DataLAArea.Top)) && (e.Y <= Disp.DataLAArea.Bottom)))
				{
					offset = e.X - MarginLeft;
					// SelectedItemPostion.X is not updated during the drag, so this skips the work
					// only while the pointer is back at the column where the press began.
					if (offset != Disp.SelectedItemPostion.X)
					{
						switch (Disp.SelectedItem)
						{
							case (byte)(SelectedItem.CurA):
								Disp.CurAPos = Disp.ScrollPos + (int)(offset / Disp.HorzZoomFactor);
								break;
							case (byte)(SelectedItem.CurB):
								Disp.CurBPos = Disp.ScrollPos + (int)(offset / Disp.HorzZoomFactor);
								break;
							case (byte)(SelectedItem.TrigPos):
                                Hardware.vars.TrigPosition = (int)(Disp.ScrollPos + (offset / Disp.HorzZoomFactor));
							
								// Force the hardware to reconfigure ...
								for (i = 0; i < Hardware.vars.TotalMSO; i++)
								{
									Hardware.vars.DSOD[i].HardwareNeedsConfiguringMSO = true;
									Hardware.vars.DSOD[i].DataValid = false;
								}

								break;
						}
						RefreshScreen();
					}
				}
			}
			else
			{
				// Set mouse pointer to H or V sizer
				switch (IsMouseOnCursor(e.X, e.Y))
				{
					case (byte)(SelectedItem.CurA):
					case (byte)(SelectedItem.CurB):
					case (byte)(SelectedItem.TrigPos):
						this.Cursor = Cursors.SizeWE;
						break;
					case (byte)(SelectedItem.CurAV):
					case (byte)(SelectedItem.CurBV):
					case (byte)(SelectedItem.TrigLevel):
						this.Cursor = Cursors.SizeNS;
						break;
					default:
						// Set the cursor to the standard arrow
						this.Cursor = Cursors.Arrow;
						break;
				}

			}

		}

		/// <summary>
		/// Searches for the half-open interval [list[i], list[i+1]) that contains val and returns
		/// its lower edge, moving the channel's offset knob to index i. This needs 33 ascending
		/// entries in OffsetList[Chan]. With the list -2000, -1875 … 2000, val -1900 gives index 0
		/// and -2000. Values below list[0] clip to index 0. Any other miss, including val exactly
		/// equal to list[32], clips to index 32.
		/// </summary>
		private double FindNearestOffset(double val, byte Chan)
		{
			double return_val = val;
			int i;
			bool found = false;

			for (i = 0; i < 32; i++)
			{
				if ((val >= Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i]) && (val < Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i + 1]))
				{
					return_val = Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i];
					if(Chan == 0)
					{
						knobOffset.Value = i;
					}
					else
					{
						knobOffset2.Value = i;
					}
					found = true;
				}
			}
			// Clip
			if (found == false)
			{
				if (val < Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][0])
				{
					if (Chan == 0)
					{
						knobOffset.Value = 0;
					}
					else
					{
						knobOffset2.Value = 0;
					}
					return_val = (Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][0]);
				}
				else
				{
					if (Chan == 0)
					{
						knobOffset.Value = 32;
					}
					else
					{
						knobOffset2.Value = 32;
					}
					return_val = (Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][32]);
				}
			}

			return return_val;
		}

		/// <summary>
		/// Chan 1 selects the second channel's knob, and every other value falls back to the first
		/// channel's knob; GetVDivKnob follows the same rule.
		/// </summary>
		public KnobControl.KnobControl GetOffsetKnob(byte Chan)
		{
			KnobControl.KnobControl OffsetKnob;
			if (Chan == 1)
			{
				OffsetKnob = knobOffset2;
			}
			else
			{
				OffsetKnob = knobOffset;
			}

			return OffsetKnob;
		}

		public KnobControl.KnobControl GetVDivKnob(byte Chan)
		{
			KnobControl.KnobControl V;
			if (Chan == 1)
			{
				V = knobVDiv2;
			}
			else
			{
				V = knobVDiv;
			}

			return V;
		}

		/// <summary>
		/// Fills OffsetList[Chan] with 33 evenly spaced values from -4 to +4 divisions, in steps of
		/// a quarter division (Vset / 16 with Vset = 4 * vDiv). For vDiv 500 this gives -2000,
		/// -1875 … 0 at index 16 … 2000. Labels above 1000 in magnitude are shown in V, so exactly
		/// 1000 still reads "1000mV".
		/// </summary>
		public void SetupKnobOffset(byte Chan)
		{
			int i;
			double offset1, Vset;
			KnobControl.KnobControl OffKnob = GetOffsetKnob(Chan);
			if (Chan == 0)
			{
				Vset = 4 * Hardware.vars.DSOD[ActiveMSO].vDiv[0];
			}
			else
			{
				Vset = 4 * Hardware.vars.DSOD[ActiveMSO].vDiv[1];
			}
			OffKnob.ShowLargeScale = false;
			OffKnob.ShowSmallScale = true;

			offset1 = (Vset / 16);
			Vset *= -1;
			OffKnob.Maximum = 32;
			for (i = 0; i <= 32; i++)
			{
				Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i] = (Vset + (i * (offset1)));
				if (Math.Abs(Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i]) > 1000)
				{
					OffKnob.ItemStgList[i] = ((Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i] / 1000)).ToString() + "V";
				}
				else
				{
					OffKnob.ItemStgList[i] = ((Hardware.vars.DSOD[ActiveMSO].OffsetList[Chan][i])).ToString() + "mV";
				}
			}


		}

		/// <summary>
		/// Builds only channel 1's V/div scale: ten values of 50 * (i + 1) scaled by the probe
		/// attenuation. With attenuation 10 these run from 500 to 5000, and 1500 is labelled
		/// "1.5V". The 1000.0 divisor keeps fractional volts in the label.
		/// </summary>
		public void SetupKnobVDiv()
		{
			int i;

			knobVDiv.ShowLargeScale = false;
			knobVDiv.ShowSmallScale = true;
			knobVDiv.Maximum = 9;
			for (i = 0; i <= knobVDiv.Maximum; i++)
			{
				Hardware.vars.DSOD[ActiveMSO].VDivList[0][i] = (50 * (i + 1) * Hardware.vars.DSOD[ActiveMSO].ProbeAttn[0]);
			}

			for (i = 0; i <= (knobVDiv.Maximum); i++)
			{
				if (Math.Abs(Hardware.vars.DSOD[ActiveMSO].VDivList[0][i]) > 1000)
				{
					knobVDiv.ItemStgList[i] = ((Hardware.vars.DSOD[ActiveMSO].VDivList[0][i] / 1000.0)).ToString() + "V";
				}
				else
				{
					knobVDiv.ItemStgList[i] = ((Hardware.vars.DSOD[ActiveMSO].VDivList[0][i])).ToString() + "mV";
				}
			}

		}
		
		
		/// <summary>
		/// Uses the same floor-interval search as FindNearestOffset, over ten ascending entries. It
		/// tests intervals 0 to 8 and clips to index 0 below VDivList[Chan][0] or to index 9 on any
		/// other miss, setting the matching channel's V/div knob.
		/// </summary>
		private double FindNearestVDiv(double val, byte Chan)
		{
			double return_val = val;
			int i;
			bool found = false;

			for (i = 0; i < 9; i++)
			{
				if ((val >= Hardware.vars.DSOD[ActiveMSO].VDivList[Chan][i]) && (val < Hardware.vars.DSOD[ActiveMSO].VDivList[Chan][i + 1]))
				{
					return_val = Hardware.vars.DSOD[ActiveMSO].VDivList[Chan][i];
					if (Chan == 0)
				    {
					    knobVDiv.Value = i;
				    }
					else
				    {
					    knobVDiv2.Value = i;
				    }
													
					found = true;
				}
			}
			// Clip
			if (found == false)
			{
				if (val < Hardware.vars.DSOD[ActiveMSO].VDivList[Chan][0])
				{
					if (Chan == 0)
				    {
					    knobVDiv.Value = 0;
				    }
					else
				    {
					    knobVDiv2.Value = 0;
				    }
					return_val = (Hardware.vars.DSOD[ActiveMSO].VDivList[Chan][0]);
				}
				else
				{
					if (Chan == 0)
				    {
					    knobVDiv.Value = 9;
				    }
					else
				    {
					    knobVDiv2.Value = 9;
				    }

					return_val = (Hardware.vars.DSOD[ActiveMSO].VDivList[Chan][9]);
				}
			}

			return return_val;
		}

        /// <summary>
        /// Moves the trigger-level knob by arithmetic rather than a list search: index = (val -
        /// bottom) / step, truncated. Here bottom = -4 * vDiv - offset and step = vDiv / 4. With
        /// vDiv 500, offset 0 and val 300, this gives 2300 / 125 = 18.4, so index 18. An index
        /// outside the knob range leaves the knob as it is. The channel comes from ActiveCh, not
        /// TrigChan.
        /// </summary>
        public void SetKnobTriggerLevelPosition(double val)
		{
			double Vset, smallscale;
			int tmpV=0;

			byte Chan;
			if (Hardware.vars.DSOD[ActiveMSO].ActiveCh == 1)
			{
				Chan = 1;
			}
			else
			{
				Chan = 0;
			}

			Vset = 4 * Hardware.vars.DSOD[ActiveMSO].vDiv[Chan];
			smallscale = Vset / 16;
			Vset = -4 * Hardware.vars.DSOD[ActiveMSO].vDiv[Chan] - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Chan];
			tmpV = (int)((val - Vset) / smallscale);
			if ((tmpV >= knobTriggerLevel.Minimum) && (tmpV <= knobTriggerLevel.Maximum))
			{
				knobTriggerLevel.Value = tmpV;
			}
			Hardware.vars.DSOD[ActiveMSO].DataValid = false;
		}

		/// <summary>
		/// Builds the 33-step trigger-level scale for the trigger channel, spanning ±4 divisions
		/// shifted down by that channel's offset. Channel 0 is used when the trigger is on neither
		/// analogue channel. The method also sizes both voltage-cursor scrollbars, refills the
		/// other MSO records' lists and finally snaps the current level onto the new scale.
		/// </summary>
		public void SetupknobTriggerLevel()
		{
			int i, j, Chan;
			double Vset, smallscale;

			if ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1))
			{
				Chan = Hardware.vars.DSOD[ActiveMSO].TrigChan;
			}
			else
			{
				// Don't know what Chan is active as no analogue channels enabled
				Chan = 0;
			}

			Vset = 4 * Hardware.vars.DSOD[ActiveMSO].vDiv[Chan];
			smallscale = (Vset / 16);
			Vset = -4 * Hardware.vars.DSOD[ActiveMSO].vDiv[Chan] - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Chan];
			knobTriggerLevel.ShowLargeScale = false;
			knobTriggerLevel.ShowSmallScale = true;
			knobTriggerLevel.Maximum = 32;
			for (i = 0; i <= 32; i++)
			{
				Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i] = (Vset + (i * (smallscale)));
				// Here the boundary is the other way round from the offset labels: exactly 1000 is
				// shown as "1V".
				if (Math.Abs(Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i]) < 1000)
				{
					knobTriggerLevel.ItemStgList[i] = Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i].ToString() + "mV";
				}
				else
				{
					knobTriggerLevel.ItemStgList[i] = (Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i] / 1000).ToString() + "V";
				}
			}
			// Setup Cursor BCD Scrollbars
			int num = ((int)Hardware.vars.DSOD[ActiveMSO].TrigLevelList[32] - (int)Hardware.vars.DSOD[ActiveMSO].TrigLevelList[0]);
			int den = 1024;
			// Integer division of the scale span by 1024. With vDiv 500 the span is 4000, so the
			// step is 3 and Maximum is 1026. With vDiv 50 the step is 0, so SmallChange falls back
			// to 1 and Maximum stays 1023.
			int smallscale2 = num / den;
			sbVoltCurA.SmallChange = sbVoltCurB.SmallChange = (smallscale2 < 1) ? 1 : smallscale2;
			sbVoltCurA.Minimum = sbVoltCurB.Minimum = 0;
			sbVoltCurA.Maximum = sbVoltCurB.Maximum = 1023 + smallscale2;
			// Setup Trigger Levels for all MSO's as when the trigger channel is set 
			// They all are reconiggured so setup trigger level for each messo
			for (i = 0; i < 8; i++)
			{
				// Current MSO has just been set up above
				if (i != ActiveMSO)
				{
					// Fills trigger lists for eight MSO slots, each from that slot's own vDiv and offset.
					Vset = -4 * Hardware.vars.DSOD[i].vDiv[Chan] - Hardware.vars.DSOD[i].OffsetDbl[Chan];
					// This uses Chan from ActiveMSO's trigger channel for every record, and the
					// fixed bound of 8 requires DSOD to hold at least eight records.
					smallscale = (4 * Hardware.vars.DSOD[i].vDiv[Chan] / 16);
					for (j = 0; j < 33; j++)
					{
						Hardware.vars.DSOD[i].TrigLevelList[j] = (Vset + (j * (smallscale)));
					}
				}
			}

			// Now set the trigger level via the knob
			SetupknobTriggerLevelIndex(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
		}

		/// <summary>
		/// Snaps tmpV to the TrigLevelList entry whose half-step window (entry - step/2, entry +
		/// step/2] contains it, with the step taken from the top two entries. The knob moves to
		/// that index and the snapped value becomes TrigLevel. With step 125 and base -2000, tmpV
		/// 300 falls in (187.5, 312.5] around entry 18, which is 250. Because 250 differs from 300,
		/// the hardware is flagged. A value outside every window changes nothing.
		/// </summary>
		public void SetupknobTriggerLevelIndex(double tmpV)
        {
			int i;
            double TrigVal, deltaStep;

            TrigVal = Hardware.vars.DSOD[ActiveMSO].TrigLevelList[32] - Hardware.vars.DSOD[ActiveMSO].TrigLevelList[31];
            deltaStep = TrigVal / 2;
			for (i = knobTriggerLevel.Minimum; i <= knobTriggerLevel.Maximum; i++)
            {
                if ((tmpV > (Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i] - deltaStep)) && (tmpV <= (Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i] + deltaStep)))
                {
                    knobTriggerLevel.Value = i;
					if ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1))
					{
						Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = Hardware.vars.DSOD[ActiveMSO].TrigLevelList[i];
						if (Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] != tmpV)
						{
							Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
							Hardware.vars.DSOD[ActiveMSO].DataValid = false;
						}
					}
				}
			}

		}

        /// <summary>
        /// Clears all three button colours before highlighting the current mode in green, so
        /// exactly one button is lit for a known mode and none for any other value.
        /// </summary>
        private void SetupCaptureModeButtons()
        {
            btnAuto.BackColor = btnNormal.BackColor = btnSingle.BackColor = Control.DefaultBackColor;
			switch (Hardware.vars.CaptureMode)
			{
				case (int)(hwvarType.byteDefines.CAPTURE_AUTO):
                    btnAuto.BackColor = System.Drawing.Color.Green;
					break;
				case (int)(hwvarType.byteDefines.CAPTURE_NORMAL):
                    btnNormal.BackColor = System.Drawing.Color.Green;
					break;
				case (int)(hwvarType.byteDefines.CAPTURE_SINGLE):
                    btnSingle.BackColor = System.Drawing.Color.Green;
					break;
			}


        }
        /// <summary>
        /// Each capture-mode button sets the help keyword on tbTrigWord, stores its mode in
        /// Hardware.vars.CaptureMode and repaints the three buttons.
        /// </summary>
        private void btnAuto_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord,"1012");
            Hardware.vars.CaptureMode = (int)(hwvarType.byteDefines.CAPTURE_AUTO);
            SetupCaptureModeButtons();
        }

        private void btnNormal_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord,"1012");
            Hardware.vars.CaptureMode = (int)(hwvarType.byteDefines.CAPTURE_NORMAL);
            SetupCaptureModeButtons();

        }

        private void btnSingle_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord,"1012");
            Hardware.vars.CaptureMode = (int)(hwvarType.byteDefines.CAPTURE_SINGLE);
            SetupCaptureModeButtons();

        }

        /// <summary>
        /// The text is stored as the trigger word only while triggering on the logic analyser; for
        /// analogue trigger channels, edits here are not copied anywhere.
        /// </summary>
        private void tbTrigWord_TextChanged(object sender, EventArgs e)
        {
            if(Hardware.vars.DSOD[ActiveMSO].TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_LA)
            {
                helpProvider1.SetHelpKeyword(tbTrigWord,"1000");
                Hardware.vars.DSOD[ActiveMSO].TrigLAWord = tbTrigWord.Text;
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
				Hardware.vars.DSOD[ActiveMSO].DataValid = false;
            }
        }

        /// <summary>
        /// Turns the knob index into an offset through OffsetList[0]. Because the trigger scale is
        /// built from the offset, it is rebuilt and the knob repositioned when channel 0 is the
        /// trigger channel. Unlike the trigger-level handler, this one does not clear DataValid
        /// itself.
        /// </summary>
        private void knobOffset_ValueChanged(Object Sender)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord,"1014");
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0] = Hardware.vars.DSOD[ActiveMSO].OffsetList[0][knobOffset.Value];
			if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
			{
				SetupknobTriggerLevel();
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
			}
			RefreshScreen();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
			knobOffset.Invalidate();
			RefreshScreen();


        }

        private void knobOffset2_ValueChanged(Object Sender)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord,"1014");
            // Mirrors knobOffset_ValueChanged for the second channel, using OffsetList[1] and
            // rebuilding the trigger scale only when TrigChan is 1.
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1] = Hardware.vars.DSOD[ActiveMSO].OffsetList[1][knobOffset2.Value];
			if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
			{
				SetupknobTriggerLevel();
				SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
			}
			RefreshScreen();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
			knobOffset2.Invalidate();
			RefreshScreen();

        }

        /// <summary>
        /// timer1 is stopped while the level is updated and started again afterwards if a capture
        /// is running. For a logic-analyser trigger the stored analogue level is left alone, but
        /// the hardware is still flagged and the data marked stale.
        /// </summary>
        private void knobTriggerLevel_ValueChanged(Object Sender)
        {
            if (Hardware.vars.GoStat == 1)
                timer1.Enabled = false;
            helpProvider1.SetHelpKeyword(tbTrigWord,"1001");
			if ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1))
			{
				Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = Hardware.vars.DSOD[ActiveMSO].TrigLevelList[knobTriggerLevel.Value];
            }
			Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            
            if (Hardware.vars.GoStat == 1)
                timer1.Enabled = true;
			Hardware.vars.DSOD[ActiveMSO].DataValid = false;
			knobTriggerLevel.Invalidate();
			RefreshScreen();

		}

    }
}

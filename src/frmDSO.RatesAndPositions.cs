using System;
using System.Drawing;
using System.Media;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing.Imaging;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// The three tables share one index: RateList rises with the index and TimeDivList falls
        /// with it, so knob position i picks a sample rate and its matching time per division
        /// together. RateList is read as hertz and TimeDivList as nanoseconds per division, which
        /// is how SetupKnobRate labels them.
        /// </summary>
        public void SetupRateList()
        {
            switch (Hardware.vars.NumSampleRates)
            {
                // 22 rates fill indices 0 to 21. The top two rates, 1 GHz and 2 GHz, are the ones
                // SetupKnobRate marks as RIS.
                case 22:

                    Disp.RateList[21] = 2000000000;
                    Disp.RateList[20] = 1000000000;
                    Disp.RateList[19] = 200000000;
                    Disp.RateList[18] = 100000000;
                    Disp.RateList[17] = 50000000;
                    Disp.RateList[16] = 20000000;
                    Disp.RateList[15] = 10000000;
                    Disp.RateList[14] = 5000000;
                    Disp.RateList[13] = 2000000;
                    Disp.RateList[12] = 1000000;
                    Disp.RateList[11] = 500000;
                    Disp.RateList[10] = 200000;
                    Disp.RateList[9] = 100000;
                    Disp.RateList[8] = 50000;
                    Disp.RateList[7] = 20000;
                    Disp.RateList[6] = 10000;
                    Disp.RateList[5] = 5000;
                    Disp.RateList[4] = 2000;
                    Disp.RateList[3] = 1000;
                    Disp.RateList[2] = 500;
                    Disp.RateList[1] = 200;
                    Disp.RateList[0] = 100;


                    Disp.TimeDivList[21] = 50;
                    Disp.TimeDivList[20] = 100;
                    Disp.TimeDivList[19] = 500;
                    Disp.TimeDivList[18] = 1000;
                    Disp.TimeDivList[17] = 2000;
                    Disp.TimeDivList[16] = 5000;
                    Disp.TimeDivList[15] = 10000;
                    Disp.TimeDivList[14] = 20000;
                    Disp.TimeDivList[13] = 50000;
                    Disp.TimeDivList[12] = 100000;
                    Disp.TimeDivList[11] = 200000;
                    Disp.TimeDivList[10] = 500000;
                    Disp.TimeDivList[9] = 1000000;
                    Disp.TimeDivList[8] = 2000000;
                    Disp.TimeDivList[7] = 5000000;
                    Disp.TimeDivList[6] = 10000000;
                    Disp.TimeDivList[5] = 20000000;
                    Disp.TimeDivList[4] = 50000000;
                    Disp.TimeDivList[3] = 100000000;
                    Disp.TimeDivList[2] = 200000000;
                    Disp.TimeDivList[1] = 500000000;
                    Disp.TimeDivList[0] = 1000000000;

                    break;


                // 21 rates drop the 100 Hz / 1 s entry and shift the rest down one index, so the
                // top rates keep the last two indices.
                case 21:

                    Disp.RateList[20] = 2000000000;
                    Disp.RateList[19] = 1000000000;
                    Disp.RateList[18] = 200000000;
                    Disp.RateList[17] = 100000000;
                    Disp.RateList[16] = 50000000;
                    Disp.RateList[15] = 20000000;
                    Disp.RateList[14] = 10000000;
                    Disp.RateList[13] = 5000000;
                    Disp.RateList[12] = 2000000;
                    Disp.RateList[11] = 1000000;
                    Disp.RateList[10] = 500000;
                    Disp.RateList[9] = 200000;
                    Disp.RateList[8] = 100000;
                    Disp.RateList[7] = 50000;
                    Disp.RateList[6] = 20000;
                    Disp.RateList[5] = 10000;
                    Disp.RateList[4] = 5000;
                    Disp.RateList[3] = 2000;
                    Disp.RateList[2] = 1000;
                    Disp.RateList[1] = 500;
                    Disp.RateList[0] = 200;


                    Disp.TimeDivList[20] = 50;
                    Disp.TimeDivList[19] = 100;
                    Disp.TimeDivList[18] = 500;
                    Disp.TimeDivList[17] = 1000;
                    Disp.TimeDivList[16] = 2000;
                    Disp.TimeDivList[15] = 5000;
                    Disp.TimeDivList[14] = 10000;
                    Disp.TimeDivList[13] = 20000;
                    Disp.TimeDivList[12] = 50000;
                    Disp.TimeDivList[11] = 100000;
                    Disp.TimeDivList[10] = 200000;
                    Disp.TimeDivList[9] = 500000;
                    Disp.TimeDivList[8] = 1000000;
                    Disp.TimeDivList[7] = 2000000;
                    Disp.TimeDivList[6] = 5000000;
                    Disp.TimeDivList[5] = 10000000;
                    Disp.TimeDivList[4] = 20000000;
                    Disp.TimeDivList[3] = 50000000;
                    Disp.TimeDivList[2] = 100000000;
                    Disp.TimeDivList[1] = 200000000;
                    Disp.TimeDivList[0] = 500000000;

                    break;

                // Any other count fills only indices 0 to 15, from 10 kHz / 10 ms per division up
                // to 2 GHz / 50 ns per division.
                default:

                    Disp.RateList[15] = 2000000000;
                    Disp.RateList[14] = 1000000000;
                    Disp.RateList[13] = 200000000;
                    Disp.RateList[12] = 100000000;
                    Disp.RateList[11] = 50000000;
                    Disp.RateList[10] = 20000000;
                    Disp.RateList[9] = 10000000;
                    Disp.RateList[8] = 5000000;
                    Disp.RateList[7] = 2000000;
                    Disp.RateList[6] = 1000000;
                    Disp.RateList[5] = 500000;
                    Disp.RateList[4] = 200000;
                    Disp.RateList[3] = 100000;
                    Disp.RateList[2] = 50000;
                    Disp.RateList[1] = 20000;
                    Disp.RateList[0] = 10000;

                    Disp.TimeDivList[15] = 50;
                    Disp.TimeDivList[14] = 100;
                    Disp.TimeDivList[13] = 500;
                    Disp.TimeDivList[12] = 1000;
                    Disp.TimeDivList[11] = 2000;
                    Disp.TimeDivList[10] = 5000;
                    Disp.TimeDivList[9] = 10000;
                    Disp.TimeDivList[8] = 20000;
                    Disp.TimeDivList[7] = 50000;
                    Disp.TimeDivList[6] = 100000;
                    Disp.TimeDivList[5] = 200000;
                    Disp.TimeDivList[4] = 500000;
                    Disp.TimeDivList[3] = 1000000;
                    Disp.TimeDivList[2] = 2000000;
                    Disp.TimeDivList[1] = 5000000;
                    Disp.TimeDivList[0] = 10000000;

                    break;
            }
        }

        /// <summary>
        /// Fills the rate tables, then writes a label for each knob position. In FFT mode the label
        /// is a sample rate; otherwise it is a time per division. Both tables must be filled before
        /// the labels are built, so SetupRateList runs first.
        /// </summary>
        private void SetupKnobRate()
        {
            SetupRateList();

            knobRate.ShowLargeScale = false;
            knobRate.ShowSmallScale = true;
            knobRate.ShowValue = true;
            knobRate.Minimum = 0;
            knobRate.Maximum = Hardware.vars.NumSampleRates;

            int i;
            string units = "";
            int UnitDivider = 1;
            int RISAdjust = 1;

            // In FFT mode every rate is shown halved. For example, 100000000 / 2 = 50000000 falls
            // in the MHz band, the divider becomes 1000000 * 2, and the label reads "50MHz".
            if (btnFFT.Checked == true)
            {
                RISAdjust = 2;
                for (i = 0; i < Hardware.vars.NumSampleRates; i++)
                {
                    if ((Disp.RateList[i] / RISAdjust) < 1000)
                    {
                        units = "Hz";
                        UnitDivider = 1;
                    }
                    else if ((Disp.RateList[i] / RISAdjust) < 1000000)
                    {
                        units = "KHz";
                        UnitDivider = 1000;
                    }
                    else if ((Disp.RateList[i] / RISAdjust) < 1000000000)
                    {
                        units = "MHz";
                        UnitDivider = 1000000;
                    }
                    else
                    {
                        units = "GHz";
                        UnitDivider = 1000000000;
                    }

                    // The unit divider is multiplied by the same factor the band test divided by,
                    // so the printed number and the chosen unit agree.
                    UnitDivider *= RISAdjust;
                    // Only rates above 200 MHz, here 1 GHz and 2 GHz, get a second "RIS" label
                    // line.
                    if (Disp.RateList[i] > 200000000)
                    {
                        units += "\nRIS";
                    }

                    knobRate.ItemStgList[i] = ((double)((double)Disp.RateList[i] / (double)UnitDivider)).ToString() + units;
                }
            }
            else
            {
                for (i = 0; i < Hardware.vars.NumSampleRates; i++)
                {
                    // The horizontal zoom style divides every time per division by 1, 2, 5 or 10.
                    // The switch sits inside the loop but gives the same factor for every entry.
                    switch (Disp.HorzZoomStyle)
                    {
                        case 2:
                            RISAdjust = 2;
                            break;
                        case 3:
                            RISAdjust = 5;
                            break;
                        case 4:
                            RISAdjust = 10;
                            break;
                        default:
                            break;
                    }

                    // The unit band is chosen after zoom scaling. For example, 50 ns with zoom
                    // style 4 gives 50 / 10 = 5, which stays in ns, so the label reads "5ns/div".
                    if ((Disp.TimeDivList[i] / RISAdjust) < 1000)
                    {
                        units = "ns/div";
                        UnitDivider = 1;
                    }
                    else if ((Disp.TimeDivList[i] / RISAdjust) >= 1000 && (Disp.TimeDivList[i] / RISAdjust) < 1000000)
                    {
                        units = "us/div";
                        UnitDivider = 1000;
                    }
                    else if ((Disp.TimeDivList[i] / RISAdjust) >= 1000000 && (Disp.TimeDivList[i] / RISAdjust) < 1000000000)
                    {
                        units = "ms/div";
                        UnitDivider = 1000000;
                    }
                    else if ((Disp.TimeDivList[i] / RISAdjust) >= 1000000000)
                    {
                        units = "s/div";
                        UnitDivider = 1000000000;
                    }

                    UnitDivider *= RISAdjust;
                    // Settings faster than 200 ns per division, which are the 50 and 100 ns
                    // entries, are RIS steps. They are tested on the unscaled value, so zoom does
                    // not change which entries carry the mark.
                    if (Disp.TimeDivList[i] < 200)
                    {
                        units += "\nRIS";
                    }

                    knobRate.ItemStgList[i] = ((double)((double)Disp.TimeDivList[i] / (double)UnitDivider)).ToString() + units;
                }
            }


            knobRate.Minimum = 0;
            // The knob range ends at the last valid table index. The Maximum set above is replaced
            // here once the labels exist.
            knobRate.Maximum = Hardware.vars.NumSampleRates - 1;
            // The knob body is disposed and its color set again after the labels change, and then
            // the knob is repainted.
            knobRate.bKnob.Dispose();
            knobRate.SetKnobBodyColor(SystemColors.Control, 55);

            knobRate.Invalidate();
        }

        /// <summary>
        /// Can be called from the acquisition thread. It re-enters itself on the UI thread before
        /// touching the status box.
        /// </summary>
        private void TrgCntLabel(string Text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                SetToddCallback d = new SetToddCallback(TrgCntLabel);
                this.Invoke(d, new object[] { Text });
                return;
            }

            tbTriggerStatus.BackColor = Color.Green;
            tbTriggerStatus.Text = "Trigger " + Text;
        }

        /// <summary>
        /// Same thread marshalling as TrgCntLabel. The text argument is not used when the button is
        /// reset.
        /// </summary>
        private void ResetGoButtonText(string text) //this changes the GO button text back to GO
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                SetToddCallback d = new SetToddCallback(ResetGoButtonText);
                this.Invoke(d, new object[] { this.Text });
                return;
            }

            GoCap.Text = "GO";
            GoCap.BackColor = Color.Green;
        }


        #region "FUNCTIONS"

        /// <summary>
        /// Maps a raw cursor value on a 0 to 1023 scale onto the pixel height of the area. For
        /// example, with Height 512 a raw value of 1023 gives Top + 512, and a raw value of 0 gives
        /// Top.
        /// </summary>
        public int CalcScreenPosFromRawCursorValue(int Top, int Height, double RawValue)
        {
            int Vert;
            double tmp;

            tmp = Height / 1023d;
            Vert = (int)(RawValue * tmp) + Top;

            return Vert;
        }

        /// <summary>
        /// Inverse of CalcScreenPosFromRawCursorValue. Pixel Top maps to 0 and Top + Height maps to
        /// 1023. A Height of zero gives infinity.
        /// </summary>
        public double CalcRawCursorValueFromScreenPos(int Top, int Height, int Vert, int UnitNum)
        {
            double tmp;

            tmp = (Vert - Top) * (1023d / Height);

            return tmp;
        }

        /// <summary>
        /// Returns a signed offset from the centre, not an absolute position, clamped to plus or
        /// minus Mid. For example, 2 V at 1 V/div with DivHeight 50 gives 100.
        /// </summary>
        private int CalcScreenPosXYFromVoltage(int Mid, int Height, double Voltage, double vDiv, int UnitNum)
        {
            int Vert;

            Vert = Convert.ToInt32((Voltage / vDiv) * Disp.DivHeight);

            if (Vert < -Mid)
            {
                Vert = -Mid;
            }
            else if (Vert > Mid)
            {
                Vert = Mid;
            }

            return Vert;

        }

        /// <summary>
        /// Screen y grows downward, so a positive voltage moves the point up from mid-height. The
        /// point is clamped to the area before Top is added. For example, with Height 400,
        /// DivHeight 50, 1 V at 0.5 V/div: 200 - 100 = 100, then add Top.
        /// </summary>
        private int CalcScreenPosFromVoltage(int Top, int Height, double Voltage, double vDiv, int UnitNum)
        {
            int Vert;

            Vert = (Height / 2) - Convert.ToInt32((Voltage / vDiv) * Disp.DivHeight);

            if (Vert < 0)
            {
                Vert = 0;
            }
            else if (Vert > Height)
            {
                Vert = Height;
            }

            Vert += Top;

            return Vert;
        }


        /// <summary>
        /// Inverse of CalcScreenPosFromVoltage. Mid-height reads as 0 V. The result does not
        /// include the channel offset.
        /// </summary>
        private double CalcVoltageFromScreenPos(int Top, int Height, int Vert, byte Chan, int UnitNum)
        {
            double Voltage;

            Voltage = ((Height / 2) - Vert + Top) / Disp.DivHeight * Hardware.vars.DSOD[UnitNum].vDiv[Chan];

            return Voltage;
        }

        /// <summary>
        /// Goes through a whole pixel position, so the voltage is quantised to the screen
        /// resolution. The channel offset is subtracted so the result is the input voltage.
        /// </summary>
        private double CalcVoltageFromRawCursorValue(double Vtmp, byte Chan, int UnitNum)
        {
            int tmpV;
            double Vreal;

            tmpV = CalcScreenPosFromRawCursorValue(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, Vtmp);
            Vreal = CalcVoltageFromScreenPos(Disp.DataDSOArea.Top, Disp.DataDSOArea.Height, tmpV, Chan, UnitNum) - Hardware.vars.DSOD[UnitNum].OffsetDbl[Chan];

            return Vreal;
        }

        /// <summary>
        /// Draws one row per valid decoded SPI word, starting at SPIScrollPos, until the area is
        /// full or SPILastCommand is reached. The decoded buffers hold 1000 entries, so the last
        /// index is clamped to 999.
        /// </summary>
        public void DisplaySPI(Graphics ggg, int DispLeft, int DispTop, int DispWidth, int DispHeight, int ScrollPos, byte[] DataBuffer, bool DrawBackground, bool UseColorPen, int UnitNum)
        {
            int Pos, x, y;
            int Offset;
            int Increment;
            String tmpStg;
            Brush txtbrush = Setup.GetBrush(0, UnitNum, 0);

            if ((Disp.ScreenDisplay == true) || (Disp.PrintColorScheme == (byte)PrnDefs.UserDef))
            {
                ggg.FillRectangle(Setup.GetBrush(0, UnitNum, (byte)frmSetup.ColorListDef.Background), DispLeft, DispTop, DispWidth, DispHeight);
            }

            ggg.DrawString("Sample", Disp.FontLA, txtbrush, DispLeft + 2, DispTop);

            Increment = Disp.FontLA.Height;
            x = DispLeft;
            y = DispTop + Increment;
            Offset = 0;

            if (Disp.SPIFirstCommand < 0)
            {
                Disp.SPIFirstCommand = 0;
            }
            if (Disp.SPILastCommand > 999)
            {
                Disp.SPILastCommand = 999;
            }

            // ScrollPos must lie within the scroll bar's Minimum to Maximum range. Otherwise the
            // WinForms scroll bar throws.
            SPIDlg.vScrollBar1.Value = ScrollPos;

            for (Offset = 0, Pos = Disp.SPIScrollPos; Pos <= Disp.SPILastCommand; Pos++)
            {
                if (Offset >= (DispHeight / Increment))
                {
                    break;
                }

                // Entries without the valid mask are skipped and take no row. Row y therefore does
                // not track Pos, and cursor or trigger marks on skipped samples are not drawn.
                if ((Hardware.vars.DSOD[ActiveMSO].SPIDecodedSIData[Pos] & MaskValid8Bit) == MaskValid8Bit)
                {
                    tmpStg = String.Format("{0:d4}", Pos) + " SI: " + String.Format("{0:X2}", Hardware.vars.DSOD[ActiveMSO].SPIDecodedSIData[Pos] & Mask8bit) + " SO: " + String.Format("{0:X2}", Hardware.vars.DSOD[ActiveMSO].SPIDecodedSOData[Pos] & Mask8bit);

                    ggg.DrawString(tmpStg, Disp.FontLA, txtbrush, x, y);

                    if (Disp.CurAPos == Pos)
                    {
                        ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.CurA), DispLeft + 2, y + (Increment / 2) - 2, this.Right, y + (Increment / 2) - 2);
                    }

                    if (Disp.CurBPos == Pos)
                    {
                        ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.CurB), DispLeft + 2, y + (Increment / 2) - 2, this.Right, y + (Increment / 2) - 2);
                    }

                    if (Hardware.vars.TrigPosition == Pos)
                    {
                        ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.Trig), DispLeft + 2, y + (Increment / 2) - 2, this.Right, y + (Increment / 2) - 2);
                    }

                    y += Increment;
                    Offset++;
                }
            }
            // The first entry the area had no room for: a printed page's successor starts there.
            Disp.PrintNextAddr = Pos;
        }

        /// <summary>
        /// Draws decoded I2C events, one row per non-empty entry or marked sample. The start
        /// position is clamped into the range of decoded commands.
        /// </summary>
        public void DisplayI2C(Graphics ggg, int DispLeft, int DispTop, int DispWidth, int DispHeight, int ScrollPos, byte[] DataBuffer, bool DrawBackground, int UnitNum)
        {
            int Pos, x, y;
            int Offset;
            int Increment;
            String tmpStg;
            Brush txtbrush = Setup.GetBrush(0, UnitNum, 0);
            bool notEmptyLine = false;

            if ((Disp.ScreenDisplay == true) || (Disp.PrintColorScheme == (byte)PrnDefs.UserDef))
            {
                ggg.FillRectangle(Setup.GetBrush(0, UnitNum, (byte)frmSetup.ColorListDef.Background), DispLeft, DispTop, DispWidth, DispHeight);
            }

            ggg.DrawString("Time", Disp.FontLA, txtbrush, DispLeft + 2, DispTop);

            Increment = Disp.FontLA.Height;
            x = DispLeft;
            y = DispTop + Increment;
            Offset = 0;


            if (Disp.I2CFirstCommand < 0)
            {
                Disp.I2CFirstCommand = 0;
            }
            if (Disp.I2CLastCommand > 999)
            {
                Disp.I2CLastCommand = 999;
            }
            // Handle Ack Nak under flow counter
            string Ack = "---";
            string AddrStr = "---";
            // 15 Ack, 16 Nak
            int iPos = Disp.I2CScrollPos;
            if (Disp.I2CScrollPos <= Disp.I2CFirstCommand)
            {
                iPos = Disp.I2CFirstCommand;
            }
            // When scrolled past the end, the list starts from the last non-zero entry before
            // I2CLastCommand. This keeps the list from showing only blanks. If none is found, Pos
            // ends below I2CFirstCommand and is clamped to 0 below.
            if (Disp.I2CScrollPos > Disp.I2CLastCommand)
            {
                // Set it to the last valid command - 1, and find the last item that is a 'data' command 
                // so we get non-blank entries to the end.
                for (Pos = Disp.I2CLastCommand - 1; Pos >= Disp.I2CFirstCommand; Pos--)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].I2CDecodedData[Pos] != 0) break;
                }
                iPos = Pos;
            }
            I2CDlg.vScrollBar1.Value = ScrollPos;

            if (iPos < 0)
            {
                iPos = 0;
            }

            // end of Ack Nak over flow handling

            // I2C Byte Decoding Loop
            bool lastWithAddress = false;
            // Runs to the 1000-entry buffer end rather than I2CLastCommand. It stops early only
            // once the area has no free rows.
            for (Offset = 0, Pos = iPos; Pos < 1000; Pos++)
            {
                if (Offset >= (DispHeight / Increment))
                {
                    break;
                }

                switch (Hardware.vars.DSOD[ActiveMSO].I2CDecodedData[Pos])
                {
                    // when you update this block, you can also update I2CSubtotalBits to handle the new command type
                    case 1:
                        // Only the first ACK or NACK after a Start is decoded as an address. Both
                        // cases clear the flag again.
                        lastWithAddress = true;
                        tmpStg = Pos.ToString() + " Start";
                        break;
                    case 2:
                        tmpStg = Pos.ToString() + " Stop";
                        break;
                    case 3:
                        tmpStg = Pos.ToString() + " 0";
                        break;
                    case 4:
                        tmpStg = Pos.ToString() + " 1";
                        break;
                    case 5:
                        tmpStg = Pos.ToString() + " Data 0";  //REG_WR_DATA0
                        break;
                    case 6:
                        tmpStg = Pos.ToString() + " Data 1";  //REG_WR_DATA1
                        break;
                    case 7:
                        tmpStg = Pos.ToString() + " Address 0"; //REG_WR_ADDRESS0
                        break;
                    case 8:
                        tmpStg = Pos.ToString() + " Address 1";  //REG_WR_ADDRESS1
                        break;
                    case 9:
                        tmpStg = Pos.ToString() + " 0"; //REG_RD_ADDRESS0
                        break;
                    case 10:
                        tmpStg = Pos.ToString() + " 1"; //REG_RD_ADDRESS1
                        break;
                    case 11:
                        tmpStg = Pos.ToString() + " 0"; //REG_RD_DATA0
                        break;
                    case 12:
                        tmpStg = Pos.ToString() + " 1"; //REG_RD_DATA1
                        break;
                    case 13:
                        tmpStg = Pos.ToString() + " Byte write"; //WRITE_BYTE
                        break;
                    case 14:
                        tmpStg = Pos.ToString() + " Page write"; //WRITE_PAGE
                        break;
                    // Code 16 is a NACK and code 15 an ACK. Each is summarised by I2CSubtotalBits
                    // from the bits before Pos, and AddrStr keeps its last value between calls.
                    case 16:
                        if (lastWithAddress)
                        {
                            I2CDlg.I2CSubtotalBits(Hardware.vars.DSOD[ActiveMSO].I2CDecodedData, Pos, ref AddrStr, true, Disp.I2CAddressDecodeBits);
                        }
                        else
                        {
                            I2CDlg.I2CSubtotalBits(Hardware.vars.DSOD[ActiveMSO].I2CDecodedData, Pos, ref AddrStr, false, Disp.I2CAddressDecodeBits);
                        }
                        tmpStg = Pos.ToString() + " NACK " + AddrStr;
                        lastWithAddress = false;
                        break;
                    case 17:
                        tmpStg = Pos.ToString() + " 0"; //ACK 0
                        break;
                    case 18:
                        tmpStg = Pos.ToString() + " 1"; //ACK 1
                        break;
                    case 19:
                        tmpStg = Pos.ToString() + " Error 0"; //MISSING_ACK_NAK_ERR0
                        break;
                    case 20:
                        tmpStg = Pos.ToString() + " Error 1"; //MISSING_ACK_NAK_ERR1
                        break;
                    case 21:
                        tmpStg = Pos.ToString() + " Random read"; //RANDOM_READ
                        break;
                    case 22:
                        tmpStg = Pos.ToString() + " Sequential read"; //SEQUENTIAL_READ
                        break;
                    case 23:
                        tmpStg = Pos.ToString() + " Current read"; //CURRENT_ADDR_READ
                        break;
                    case 15:
                        if (lastWithAddress)
                        {
                            I2CDlg.I2CSubtotalBits(Hardware.vars.DSOD[ActiveMSO].I2CDecodedData, Pos, ref AddrStr, true, Disp.I2CAddressDecodeBits);
                        }
                        else
                        {
                            I2CDlg.I2CSubtotalBits(Hardware.vars.DSOD[ActiveMSO].I2CDecodedData, Pos, ref AddrStr, false, Disp.I2CAddressDecodeBits);
                        }
                        tmpStg = Pos.ToString() + " ACK " + AddrStr;
                        lastWithAddress = false;
                        break;
                    // An unknown code is shown as its bare number without the position.
                    default:
                        tmpStg = Hardware.vars.DSOD[ActiveMSO].I2CDecodedData[Pos].ToString();
                        break;
                }

                if (Disp.CurAPos == Pos)
                {
                    ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.CurA), DispLeft + 2, y + (Increment / 2) - 2, this.Right, y + (Increment / 2) - 2);
                    notEmptyLine = true;
                }

                if (Disp.CurBPos == Pos)
                {
                    ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.CurB), DispLeft + 2, y + (Increment / 2) - 2, this.Right, y + (Increment / 2) - 2);
                    notEmptyLine = true;
                }

                if (Hardware.vars.TrigPosition == Pos)
                {
                    ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.Trig), DispLeft + 2, y + (Increment / 2) - 2, this.Right, y + (Increment / 2) - 2);
                    notEmptyLine = true;
                }

                // we try to draw even an empty line to avoid cursor to freeze in some edges cases
                if ((Hardware.vars.DSOD[ActiveMSO].I2CDecodedData[Pos] != 0) )
                {
                    ggg.DrawString(tmpStg, Disp.FontLA, txtbrush, x, y);
                    notEmptyLine = true;
                }
                else if(notEmptyLine)
                {
                    tmpStg = Pos.ToString();
                    ggg.DrawString(tmpStg, Disp.FontLA, txtbrush, x, y);
                }
                if (notEmptyLine)
                {
                    y += Increment;
                    Offset++;
                    notEmptyLine = false;
                }

            }
            Disp.PrintNextAddr = Pos;
        }





        /// <summary>
        /// Lists one line per sample from ScrollPos: time, the eight logic bits with bit 7 first,
        /// the byte in hex, and analog channel 0. Row 0 holds the header, so data starts at Offset
        /// 1. The list stops at sample 999.
        /// </summary>
        public void DisplayLAStateList(Graphics ggg, int DispLeft, int DispTop, int DispWidth, int DispHeight, int ScrollPos, byte[] DataBuffer, bool DrawBackground, int UnitNum)
        {
            int Pos, x, y;
            int Offset;
            int Increment, Lines;
            int zzz;
            String tmpStg, tmpStg2, LAData;
            Point[] LAPlot = new Point[1];
            Brush txtbrush = Setup.GetBrush(0, UnitNum, 0);

            if ((Disp.ScreenDisplay == true) || (Disp.PrintColorScheme == (byte)PrnDefs.UserDef))
            {
                ggg.FillRectangle(Setup.GetBrush(0, UnitNum, (byte)frmSetup.ColorListDef.Background), DispLeft, DispTop, DispWidth, DispHeight);
            }

            // In RIS mode the samples are not one per interval, so the list is replaced by a
            // notice. It is centred only when the area is at least 50 pixels high.
            if (Hardware.vars.RisFactor > 1)
            {
                Pos = 0;
                if (DispHeight >= 50)
                {
                    Pos = DispHeight / 2;
                }
                ggg.DrawString(" N/A in RIS mode", Disp.FontLA, txtbrush, DispLeft + 2, Pos);
                return;
            }

            zzz = 0;
            LAPlot[0].X = DispLeft + 2;
            Increment = Disp.FontLA.Height;
            Lines = DispHeight / Increment;
            tmpStg = " ";
            tmpStg2 = " ";
            LAData = " ";

            ggg.DrawString("      Time 7654 3210     DSO", Disp.FontLA, txtbrush, DispLeft + 2, DispTop);

            for (Pos = ScrollPos, Offset = 1; Offset < Lines; Offset++, Pos++)
            {
                if (Pos >= 1000)
                {
                    break;
                }

                LAData = "        ";
                tmpStg2 = CalcTimeFromPosition(Pos, Disp.TimeOrSamples, Disp.AbsoluteTime);
                tmpStg2 = tmpStg2.PadLeft(10);
                LAData = Convert.ToString(LABitVal(DataBuffer[Pos], 7)) + Convert.ToString(LABitVal(DataBuffer[Pos], 6)) + Convert.ToString(LABitVal(DataBuffer[Pos], 5)) + Convert.ToString(LABitVal(DataBuffer[Pos], 4)) + " " + Convert.ToString(LABitVal(DataBuffer[Pos], 3)) + Convert.ToString(LABitVal(DataBuffer[Pos], 2)) + Convert.ToString(LABitVal(DataBuffer[Pos], 1)) + Convert.ToString(LABitVal(DataBuffer[Pos], 0));
                tmpStg = tmpStg2 + " " + LAData + " " + String.Format("{0:X2}", DataBuffer[Pos]);

                // Analog values are held in millivolts. Magnitudes of 1000 or more are shown in
                // volts, so 1500 reads as "1.500V".
                if (Math.Abs(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[zzz][Pos]) < 1000d)
                {
                    tmpStg += "  " + String.Format("{0:F3}", Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[zzz][Pos]) + "mV";
                }
                else
                {
                    tmpStg += "  " + String.Format("{0:F3}", Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[zzz][Pos] / 1000d) + "V";
                }

                LAPlot[0].Y = DispTop + (Offset * Increment);
                ggg.DrawString(tmpStg, Disp.FontLA, txtbrush, DispLeft + 2, DispTop + (Offset * Increment));

                if (Disp.CurAPos == Pos)
                {
                    ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.CurA), DispLeft + 2, DispTop + (Offset * Increment) + (Increment / 2) - 2, this.Right, DispTop + (Offset * Increment) + (Increment / 2) - 2);
                }

                if (Disp.CurBPos == Pos)
                {
                    ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.CurB), DispLeft + 2, DispTop + (Offset * Increment) + (Increment / 2) - 2, this.Right, DispTop + (Offset * Increment) + (Increment / 2) - 2);
                }

                if (Hardware.vars.TrigPosition == Pos)
                {
                    ggg.DrawLine(Setup.GetPen(0, UnitNum, (byte)frmSetup.ColorListDef.Trig), DispLeft + 2, DispTop + (Offset * Increment) + (Increment / 2) - 2, this.Right, DispTop + (Offset * Increment) + (Increment / 2) - 2);
                }
            }
        }

        /// <summary>
        /// deltaF is the bin width in MHz. For example, bin 100 at 0.0005 MHz is 0.05, which is
        /// shown as "50.000" KHz. Negative results are clamped to 0.
        /// </summary>
        private void CalcFreqString(int Pos, double deltaF, ref string fStg, ref string rType)
        {
            double iFStg;

            iFStg = Convert.ToDouble(Pos) * deltaF;

            if (iFStg < 0)
            {
                iFStg = 0;
            }

            if (iFStg >= 1.0)
            {
                rType = "MHz";
            }
            else if (iFStg < 0.001)
            {
                iFStg *= 1000000;
                rType = "Hz";
            }
            else
            {
                iFStg *= 1000;
                rType = "KHz";
            }

            fStg = String.Format("{0:F3}", iFStg);
        }

        /// <summary>
        /// sampleInterval is in nanoseconds and is divided by RisFactor for RIS. Absolute mode
        /// measures from sample 0. Relative mode measures from the trigger, so samples before it
        /// read negative.
        /// </summary>
        private string CalcTimeFromPosition(int Pos, char TimeOrSamples, bool AbsoluteTime)
        {
            double tmpTime = 0d;
            string rTimeStg = " ";

            // TDR shows distance, not time. Light travels 30 cm per ns; this is scaled by the
            // velocity factor and halved for the round trip. For example, 10 samples at 1 ns with
            // a factor of 0.66 give 10 * 0.66 * 30 / 2 = 99, shown as "99cm".
            if (Disp.DisplayMode == (byte)DispModes.DISP_TDR)
            {
                double tmpC = 30.0d;
                tmpTime = (double)((double)Pos * ((double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor));
                tmpTime = (double)(Hardware.vars.DSOD[ActiveMSO].TDRVelocityFactor) * (double)(tmpC) * (double)tmpTime;
                tmpTime /= 2.0d;
                if (Math.Abs(tmpTime) >= 1000000.0d)
                {
                    rTimeStg = String.Format("{0:F3}", tmpTime / 100000.0d) + "km";
                }
                else if (Math.Abs(tmpTime) >= 100.0d)
                {
                    rTimeStg = String.Format("{0:F2}", tmpTime / 100.0d) + "m";
                }
                else
                {
                    // Below 100 cm the distance is shown as whole centimetres.
                    rTimeStg = String.Format("{0:F0}", tmpTime) + "cm";
                }
            }
            else
            {
                if (AbsoluteTime == true)
                {

                    if (TimeOrSamples == 'T')//time or sample
                    {
                        tmpTime = (double)((double)Pos * ((double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor));

                        if (Math.Abs(tmpTime) >= 1000000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000000.0d) + "S";
                        }
                        else if (Math.Abs(tmpTime) >= 1000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000.0d) + "mS";
                        }
                        else if (Math.Abs(tmpTime) >= 1000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000.0d) + "uS";
                        }
                        else
                        {
                            rTimeStg = String.Format("{0:F0}", tmpTime) + "nS";
                        }
                    }
                    else
                    {
                        // In sample mode the absolute reading is the index itself.
                        rTimeStg = Pos.ToString();
                    }
                }
                else
                {
                    tmpTime = Pos - Hardware.vars.TrigPosition;

                    if (TimeOrSamples == 'T')
                    {
                        tmpTime = (double)((double)tmpTime * ((double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor));

                        if (Math.Abs(tmpTime) >= 1000000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000000.0d) + "S";
                        }
                        else if (Math.Abs(tmpTime) >= 1000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000.0d) + "mS";
                        }
                        else if (Math.Abs(tmpTime) >= 1000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000.0d) + "uS";
                        }
                        else
                        {
                            rTimeStg = String.Format("{0:F0}", tmpTime) + "nS";
                        }
                    }
                    else
                    {
                        // In sample mode the relative reading is the sample count from the
                        // trigger. For example, 5 samples before it read "-5".
                        rTimeStg = String.Format("{0:F0}", tmpTime);
                    }
                }

            }
            return rTimeStg;
        }


        /// <summary>
        /// Same scaling and units as the int overload, for fractional positions. In absolute sample
        /// mode the position prints with its fraction.
        /// </summary>
        private string CalcTimeFromPosition(double Pos, char TimeOrSamples, bool AbsoluteTime)
        {
            double tmpTime = 0d;
            string rTimeStg;

            if (Disp.DisplayMode == (byte)DispModes.DISP_TDR)
            {
                double tmpC = 30.0d;
                tmpTime = (double)((double)Pos * ((double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor));
                tmpTime = (double)(Hardware.vars.DSOD[ActiveMSO].TDRVelocityFactor) * (double)(tmpC) * (double)tmpTime;
                tmpTime /= 2.0d;
                if (Math.Abs(tmpTime) >= 1000000.0d)
                {
                    rTimeStg = String.Format("{0:F3}", tmpTime / 100000.0d) + "km";
                }
                else if (Math.Abs(tmpTime) >= 100.0d)
                {
                    rTimeStg = String.Format("{0:F2}", tmpTime / 100.0d) + "m";
                }
                else
                {
                    rTimeStg = String.Format("{0:F0}", tmpTime) + "cm";
                }
            }
            else
            {
                if (AbsoluteTime == true)
                {

                    if (TimeOrSamples == 'T')//time or sample
                    {
                        tmpTime = (double)((double)Pos * ((double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor));

                        if (Math.Abs(tmpTime) >= 1000000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000000.0d) + "S";
                        }
                        else if (Math.Abs(tmpTime) >= 1000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000.0d) + "mS";
                        }
                        else if (Math.Abs(tmpTime) >= 1000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000.0d) + "uS";
                        }
                        else
                        {
                            rTimeStg = String.Format("{0:F0}", tmpTime) + "nS";
                        }
                    }
                    else
                    {
                        rTimeStg = Pos.ToString();
                    }

                }
                else
                {
                    tmpTime = Pos - Hardware.vars.TrigPosition;
                    if (TimeOrSamples == 'T')
                    {
                        tmpTime = (double)((double)tmpTime * ((double)Hardware.vars.sampleInterval / Hardware.vars.RisFactor));
                        if (Math.Abs(tmpTime) >= 1000000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000000.0d) + "S";
                        }
                        else if (Math.Abs(tmpTime) >= 1000000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000000.0d) + "mS";
                        }
                        else if (Math.Abs(tmpTime) >= 1000.0d)
                        {
                            rTimeStg = String.Format("{0:F3}", tmpTime / 1000.0d) + "uS";
                        }
                        else
                        {
                            rTimeStg = String.Format("{0:F0}", tmpTime) + "nS";
                        }
                    }
                    else
                    {
                        rTimeStg = String.Format("{0:F0}", tmpTime);
                    }
                }
            }

            return rTimeStg;
        }

        #endregion


    }
}

/*
 * Handles the scope form's sample-rate and volts-per-division knobs and its file-open button, and
 * provides tolerant string-to-value converters. A rate change derives the sample interval from the
 * selected time per division and the points per division, and picks either repeated-interval
 * sampling (RisFactor 5 or 10) or normal mode. It then clamps the trigger width, restores or
 * rescales the trigger delay, and flags every unit for reconfiguration. Each converter catches any
 * conversion exception and returns a fixed fallback.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using System.IO.IsolatedStorage;
using KnobControl;

namespace MSO1800
{
    public partial class frmDSO : System.Windows.Forms.Form
    {
        // Rate index in use before the latest change; -1 until the knob has first been turned.
        private int rateIndexLeft = -1;

        private void knobRate_ValueChanged(object Sender)
        {
            int T;
            double f;

            // Keeps the old interval so a saved trigger position can be rescaled to the new rate.
            T = Hardware.vars.sampleInterval;
            f = 5.0;
            // Saves the current delay (a negative trigger position) for the rate being left, so
            // returning to it can restore the delay.
            if (rateIndexLeft >= 0 && Hardware.vars.TrigPosition < 0)
                Disp.TrigDelayMemory[rateIndexLeft] = Hardware.vars.TrigPosition;
            // Records the new index so the next change knows which rate's delay to save.
            rateIndexLeft = knobRate.Value;

            //normally f = time per div / points per div
            f = (double)Disp.TimeDivList[knobRate.Value] / (double)Hardware.vars.NumDataPointsPerDivision;

            // Below an interval of 5, RIS mode is used: f=2 gives RisFactor 5, f=0.5 or less gives
            // 10, and the interval is pinned at 5 in both cases.
            if (f < 5)
            {
                if (f <= 0.5)
                {
                    Hardware.vars.RisFactor = 10;
                }
                else
                {
                    Hardware.vars.RisFactor = 5;
                }
                Hardware.vars.sampleInterval = 5;
                // Only channels 0 and 1 can trigger in RIS mode, so any other source is switched
                // to the scope trigger and the I2C, SPI and logic sources are disabled.
                if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                    TrigSourceDSO.PerformClick();  //set DSO as trigger source
                TrigSourceI2C.Enabled = TrigSourceSPI.Enabled = TrigSourceLA.Enabled = false;
            }
            else      // use normal, non-RIS mode
            {
                Hardware.vars.RisFactor = 1;
                // The fraction is truncated, so f=12.8 gives an interval of 12.
                Hardware.vars.sampleInterval = (int)f;
                TrigSourceI2C.Enabled = TrigSourceSPI.Enabled = TrigSourceLA.Enabled = true;
            }
            if (T != 5 || T != Hardware.vars.sampleInterval)
                Hardware.vars.DSOD[ActiveMSO].DataValid = false;

            // Keeps the width between 3 and 255 intervals: with interval 5, a width of 10 (ratio
            // 2) becomes 15 and 1300 (ratio 260) becomes 1275.
            if ((Hardware.vars.DSOD[ActiveMSO].TrigWidth / Hardware.vars.sampleInterval) < 3)
                Hardware.vars.DSOD[ActiveMSO].TrigWidth = 3 * Hardware.vars.sampleInterval;
            else if ((Hardware.vars.DSOD[ActiveMSO].TrigWidth / Hardware.vars.sampleInterval) >= 256)
                Hardware.vars.DSOD[ActiveMSO].TrigWidth = 255 * Hardware.vars.sampleInterval;

            // The pulldowns depend on the new interval, so they are rebuilt after the width clamp.
            if (cbPulseWidth.Visible)
                SetupTrigWidthPulldown();
            SetupTrigDelay();

            // A zero old interval would scale every saved position to zero, so the new one is used
            // instead.
            if (T == 0)
                T = Hardware.vars.sampleInterval;
            if (Hardware.vars.TrigPosition < 0)
            {
                // RIS mode supports no delay, so the trigger returns to position 0 and the first
                // delay entry.
                if (Hardware.vars.RisFactor > 1)
                {
                    Hardware.vars.TrigPosition = 0;
                    cbTrigDelay.SelectedIndex = 0;
                }
                else if (Disp.TrigDelayMemory[knobRate.Value] != -1)
                {
                    // Restores the delay saved when this rate was last left. With -2048 and 50
                    // points per division, the index is 1024/50+1 = 21.
                    Hardware.vars.TrigPosition = Disp.TrigDelayMemory[knobRate.Value];
                    int i;
                    i = Hardware.vars.TrigPosition + 1024;
                    cbTrigDelay.SelectedIndex = (-1 * i) / Hardware.vars.NumDataPointsPerDivision + 1;
                }
                else
                {
                    double as_position;
                    double screens;
                    // Rescales the old delay into divisions at the new rate. With old T=10,
                    // position -1524, new interval 20 and 50 points, the result is -5000/1000 =
                    // -5, giving position -1274 and index 6.
                    as_position = ((Hardware.vars.TrigPosition + 1024) * T);
                    screens = as_position / (Hardware.vars.sampleInterval * Hardware.vars.NumDataPointsPerDivision);
                    if (screens > -100)
                    {
                        Hardware.vars.TrigPosition = ((int)screens * Hardware.vars.NumDataPointsPerDivision) - 1024;
                        cbTrigDelay.SelectedIndex = -1 * (int)screens + 1;
                    }
                    else
                    {
                        // Delays of 100 divisions or more are clamped to -100 divisions and the
                        // last list entry.
                        cbTrigDelay.SelectedIndex = cbTrigDelay.Items.Count - 1;
                        Hardware.vars.TrigPosition = -100 * Hardware.vars.NumDataPointsPerDivision;
                        Hardware.vars.TrigPosition -= 1024;
                    }
                }
            }


            int i2;
            // Every unit, not only the active one, is marked for reconfiguration and its data
            // invalidated.
            for (i2 = 0; i2 < Hardware.vars.TotalMSO; i2++)
            {
                Hardware.vars.DSOD[i2].HardwareNeedsConfiguringMSO = true;
                Hardware.vars.DSOD[i2].DataValid = false;
            }
            SetupSampleRateStatus();
            // Recomputes the plot area for the current form size after the rate change.
            CalcDataAreaSize(this.Width, this.Height);
            knobRate.Invalidate();
        }

        public void SetupSampleRateStatus()
        {
            // When rate display is off, the label is blanked rather than hidden.
            if (Disp.DisplaySampleRate)
            {
                lbSampleRate.Text = GetSampleRate();
            }
            else
                lbSampleRate.Text = "";
        }

        private void knobVDiv_ValueChanged(object Sender)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1017");
            // Looks up channel 0's volts per division from its list, using the knob position as
            // the index.
            Hardware.vars.DSOD[ActiveMSO].vDiv[0] = Hardware.vars.DSOD[ActiveMSO].VDivList[0][knobVDiv.Value];
            SetupKnobOffset(0);

            // The offset is snapped to the nearest allowed value for the new range after the
            // offset knob has been set up.
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0], 0);
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
            {
                SetupknobTriggerLevel();
            }

            knobVDiv.Invalidate();
            RefreshScreen();
            // The flag is set after the redraw, so the hardware picks up the new range on its next
            // configuration pass.
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
        }

        private void knobVDiv2_ValueChanged(object Sender)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1017");
            // Same as the channel 0 handler but for channel 1, whose trigger level is refreshed
            // only when it is the trigger source.
            Hardware.vars.DSOD[ActiveMSO].vDiv[1] = Hardware.vars.DSOD[ActiveMSO].VDivList[1][knobVDiv2.Value];
            SetupKnobOffset(1);
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1], 1);
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                SetupknobTriggerLevel();
            }

            knobVDiv2.Invalidate();
            RefreshScreen();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
        }

        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1018"); openFileDialog1.InitialDirectory = "";
            openFileDialog1.Title = "Load a data file";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Data & settings (*.MSD)|*.MSD|Settings only(*.MSS)|*.MSS";
            // Index 1 selects the data-and-settings filter by default.
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                // Runs only when the dialog was not cancelled, then redraws with the loaded state.
                FileOpenBody(openFileDialog1.FileName);
                RefreshScreen();
            }
        }

        /// <summary>
        /// Normalises a trigger word to exactly 8 characters of '0', '1' or 'X'. For example, "1a0"
        /// is padded to "XXXXX1a0" and then becomes "XXXXX1X0".
        /// </summary>
        private void ValidateTrigWord(ref string stg)
        {
            string TrigPad;
            int i;
            //fix an invalid stg
            if (stg.Length < 8)
            {
                TrigPad = "XXXXXXXX";
                // Short words are padded with X on the left, so existing bits stay right-aligned.
                stg = TrigPad.Substring(0, 8 - stg.Length) + stg;
            }
            if (stg.Length > 8)
            {
                stg = stg.Substring(0, 8);
            }

            for (i = 0; i < 8; i++)
            {
                if ((stg[i] != '1' && (stg[i] != '0')))
                {
                    // Replace changes every occurrence of the bad character at once, which is
                    // harmless because each such occurrence is invalid as well.
                    stg = stg.Replace(stg[i], 'X');
                }
            }
        }

        /// <summary>
        /// Reads the three digits just before the last character as a unit number, e.g. "MSO002]"
        /// gives 2, clamped to 0..TotalMSO-1. A string too short or non-numeric yields 0.
        /// </summary>
        private int GetUnitNumFromSectionStg(string stg)
        {
            int t = 0;
            try
            {
                t = Convert.ToInt32(stg.Substring(stg.Length - 4, 3));
                if (t >= Hardware.vars.TotalMSO)
                    t = Hardware.vars.TotalMSO - 1;
                if (t < 0)
                    t = 0;
            }
            catch
            {
                t = 0;
            }
            return t;
        }

        /// <summary>
        /// The numeric, boolean and char converters return their type's default on any failure; for
        /// example, "300" gives 0 from the byte and ushort versions because it overflows.
        /// </summary>
        public int ConvertStringToInt(string stg)
        {
            int t = 0;
            try
            {
                t = Convert.ToInt32(stg);
            }
            catch
            {
                t = 0;
            }
            return t;
        }

        public ushort ConvertStringToUshort(string stg)
        {
            ushort t = 0;
            try
            {
                t = Convert.ToUInt16(stg);
            }
            catch
            {
                t = 0;
            }
            return t;
        }
        public byte ConvertStringToByte(string stg)
        {
            byte t = 0;
            try
            {
                t = Convert.ToByte(stg);
            }
            catch
            {
                t = 0;
            }
            return t;
        }
        public Boolean ConvertStringToBoolean(string stg)
        {
            Boolean t = false;
            try
            {
                t = Convert.ToBoolean(stg);

            }
            catch
            {
                t = false;
            }
            return t;
        }

        /// <summary>
        /// Convert.ToChar needs a string of exactly one character, so anything else falls back to
        /// 'T'.
        /// </summary>
        public char ConvertStringToChar(string stg)
        {
            char t = 'T';
            try
            {
                t = Convert.ToChar(stg);
            }
            catch
            {
                t = 'T';
            }
            return t;
        }

        public Double ConvertStringToDouble(string stg)
        {
            Double t = 0;
            try
            {
                // Parses with the culture held in cultureUSFmt, not the machine's current culture,
                // so the decimal separator does not vary between systems.
                t = Convert.ToDouble(stg,cultureUSFmt);
            }
            catch
            {
                t = 0;
            }
            return t;
        }
    }
}

/*
 * Handles a set of the oscilloscope form's UI events: pattern-generator editing, masking of the
 * trigger-word text boxes, TDR setup, the time and voltage cursors, sample-rate and
 * time-per-sample text, stepping through numbered datalog files, choosing among up to eight units,
 * and the second FFT menu set. Nearly every handler reads and writes the active unit's settings in
 * Hardware.vars.DSOD[ActiveMSO], so SelectMSO must have set ActiveMSO first. Changes meant for the
 * instrument raise the HardwareNeedsConfiguring flags and push data with Hardware.PGSendDataToMSO.
 * Display changes end with Refresh or RefreshScreen, which redraw from the shared Disp state.
 */
using System;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class frmDSO : System.Windows.Forms.Form
	{
		private void toolStripEditPG_Click(object sender, System.EventArgs e)
		{
			// If capture or the pattern generator has status 1, its Go/Stop button is clicked
			// before the editor opens.
			if(Hardware.vars.GoStat  == 1) 
				GoCap.PerformClick();

            if (Hardware.vars.GoStatPG == 1) 
                btnPG_GO_STOP.PerformClick();

            // ShowDialog blocks until the editor closes, so the button visibility and the upload
            // below reflect whatever the editor changed.
            PGEdit mypg = new PGEdit();
            mypg.frm1 = this;
                mypg.ShowDialog();

            // The PG Go/Stop button is shown only for PGStartMode 3.
            if (Hardware.vars.DSOD[ActiveMSO].PGStartMode == 3) {
                btnPG_GO_STOP.Visible = true;
            }
            else {
                btnPG_GO_STOP.Visible = false;
            }

            // The pattern is uploaded only when hardware was found; in any other status the edited
            // settings stay in memory.
            if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_FOUND) {
                Hardware.PGSendDataToMSO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);
            }
		}

		private void tbSerialWd1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// All five trigger-word boxes share TrigWordKeyPress, each passing its own TextBox.
			TrigWordKeyPress(ref tbSerialWd1, ref e);
		}

		private void tbSerialWd2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            TrigWordKeyPress(ref tbSerialWd2, ref e);
		}

		private void tbSerialWd3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            TrigWordKeyPress(ref tbSerialWd3, ref e);
		}

		private void tbSerialWd4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            TrigWordKeyPress(ref tbSerialWd4, ref e);
		}

		private void tbTrigWord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TrigWordKeyPress(ref tbTrigWord, ref e);
		}

        /// <summary>
        /// Makes a box act as an 8-character overwrite field for 1, 0 and x/X. KeyPress runs before
        /// the character is inserted, so this method only prepares the text and decides through
        /// e.Handled whether the default insertion happens. Example: "10x10x10" with the caret at 2
        /// and '1' typed: 'x' is removed to give "1010x10", the caret goes back to 2, and the
        /// insertion yields "10110x10".
        /// </summary>
        private void TrigWordKeyPress(ref System.Windows.Forms.TextBox tmpTextBox, ref System.Windows.Forms.KeyPressEventArgs e) {
            int iSelStart = tmpTextBox.SelectionStart;
            char iAscii = e.KeyChar;

            // Character 8 is backspace. It is let through so deleting still works, and every other
            // key outside the pattern alphabet is dropped.
            if ((iAscii != '1') && (iAscii != '0') && (iAscii != 'x') && (iAscii != 'X') && iAscii != 8) {
                e.Handled = true;
            }
            // A selection is removed before the key so the typed character replaces it.
            if (tmpTextBox.SelectedText.Length > 0) { // text selected?
                tmpTextBox.Text = tmpTextBox.Text.Remove(tmpTextBox.SelectionStart, tmpTextBox.SelectionLength);
            }
            else if ((tmpTextBox.SelectionStart < (tmpTextBox.TextLength)) && (tmpTextBox.TextLength == 8)) {
                tmpTextBox.Text = tmpTextBox.Text.Remove(tmpTextBox.SelectionStart, 1);
            }
            // Assigning Text moves the caret, so the saved position is restored, or the caret goes
            // to the end if the text became shorter than it.
            if (tmpTextBox.Text.Length > iSelStart) {
                tmpTextBox.SelectionStart = iSelStart;
            }
            else {
                tmpTextBox.SelectionStart = tmpTextBox.Text.Length;
            }

            // At 8 or more characters every key except backspace is refused. An overwrite passes
            // this check because the removal above has already cut the length to 7.
            if ((tmpTextBox.Text.Length >= 8) && (iAscii != 8)) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets up the pattern generator and scope for TDR from TDRMode: 0 builds a repeating step
        /// and 1 a single short pulse. Any other value changes nothing. Both branches fill the
        /// 1024-byte pattern on bit 7, run it from PGStart 0 to PGEnd 1023, set coupling, offset,
        /// trigger, rate and volts/div through the same knob helpers the user controls use, then
        /// raise both reconfigure flags and send to the unit.
        /// </summary>
        private void SetupTDR() {
            int i;

            if (Hardware.vars.DSOD[ActiveMSO].TDRMode == 0)
            {
                int j;
                // PGData is laid out as 16 rows of 64 entries; in each row entries 0 to 31 are
                // cleared and entries 32 to 63 get bit 7 set (128), making every row a step from
                // low to high.
                for (j = 0; j < 16; j++)
                {
                    for (i = 0; i < 64; i++)
                    {
                        Hardware.vars.DSOD[ActiveMSO].PGData[j * 64 + i] = (byte)(i < 32 ? 0 : 128);
                    }
                }
                Hardware.vars.TrigPosition = 100;
                // Output enable 128 is the same bit 7 that the pattern toggles.
                Hardware.vars.DSOD[ActiveMSO].PGOutputEnable = 128;
                Hardware.vars.DSOD[ActiveMSO].LAThreshold = 8;
                Hardware.vars.DSOD[ActiveMSO].PGStart = 0;
                Hardware.vars.DSOD[ActiveMSO].PGEnd = 1023;

                // DC coupling is chosen by clicking the menu item so that its own handler applies
                // the change.
                toolStripCoupleDC.PerformClick();

                // The offset knob is set up for the active channel before -1500 is snapped to the
                // nearest available offset for that channel.
                SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);

                Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(-1500, Hardware.vars.DSOD[ActiveMSO].ActiveCh);

                // The level is stored first, then the trigger knob's range is rebuilt and the knob
                // moved to that level, in this order.
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = -750;
                SetupknobTriggerLevel();
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].ActiveCh]);

                Hardware.vars.DSOD[ActiveMSO].PGLoopMode = 1;
                Hardware.vars.DSOD[ActiveMSO].PGStartMode = 1;

                // With sampleInterval 5 and RisFactor 5, GetTimePerSample gives 5 / 5 = 1, shown
                // as "1nS/Sa RIS".
                Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = 20;
                Hardware.vars.sampleInterval = 5;
                Hardware.vars.RisFactor = 5;

                // Step mode puts the rate knob at its last position, Maximum.
                knobRate.Value = knobRate.Maximum;

                Hardware.vars.DSOD[ActiveMSO].PGLoopCnt = 1;
                toolStripProb1x.PerformClick();

                FindNearestVDiv(500, 0);

                FindNearestVDiv(500, 1);

                Hardware.vars.NumDataPointsPerDivision = 100;
                // Both flags are set before the send so the upload reconfigures the scope and the
                // pattern generator together.
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;
                Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = 2;
                Hardware.PGSendDataToMSO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);
            }

            else if (Hardware.vars.DSOD[ActiveMSO].TDRMode == 1)
            {
                // Pulse pattern: all 1024 entries cleared, then entries 5 and 6 get bit 7, giving
                // a pulse two entries wide near the start of the pattern.
                for (i = 0; i < 1024; i++)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGData[i] = 0;
                }
                for (i = 5; i < 5 + 2; i++)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGData[i] = 128;
                }

                Hardware.vars.TrigPosition = 90;
                Hardware.vars.DSOD[ActiveMSO].PGOutputEnable = 128;
                Hardware.vars.DSOD[ActiveMSO].LAThreshold = 8;
                Hardware.vars.DSOD[ActiveMSO].PGStart = 0;
                Hardware.vars.DSOD[ActiveMSO].PGEnd = 1023;

                toolStripCoupleDC.PerformClick();

                SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
                Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(-1500, Hardware.vars.DSOD[ActiveMSO].ActiveCh);

                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 500;
                SetupknobTriggerLevel();
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].ActiveCh]);

                Hardware.vars.DSOD[ActiveMSO].PGLoopMode = 1;
                Hardware.vars.DSOD[ActiveMSO].PGStartMode = 1;
                // TDRSpeed 2 gives PG interval 50 and knob Maximum-3, TDRSpeed 4 gives 100 and
                // Maximum-4, and any other value gives 20 and Maximum-2.
                if (Hardware.vars.DSOD[ActiveMSO].TDRSpeed == 2)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = 50;
                    knobRate.Value = knobRate.Maximum - 3;
                } else if (Hardware.vars.DSOD[ActiveMSO].TDRSpeed == 4) {
                    Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = 100;
                    knobRate.Value = knobRate.Maximum - 4;
                } else {
                    Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = 20;
                    knobRate.Value = knobRate.Maximum - 2;
                }

                toolStripProb1x.PerformClick();

                // Unlike step mode, the snapped value for channel 0 is stored back into vDiv[0].
                Hardware.vars.DSOD[ActiveMSO].vDiv[0] = FindNearestVDiv(500, 0);

                Hardware.vars.DSOD[ActiveMSO].PGLoopCnt = 1;
                Hardware.vars.NumDataPointsPerDivision = 100;
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;

                Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = 2;
                Hardware.PGSendDataToMSO((Hardware.vars.serialPort1[ActiveMSO]), timer1, ActiveMSO);
            }
        }

		/// <summary>
		/// Step and pulse items act as a pair, one checked at a time. The chosen mode is stored
		/// before SetupTDR reads it, and SetupTDR also uploads to the unit.
		/// </summary>
		private void TDRstep_Click(object sender, System.EventArgs e)
		{
            helpProvider1.SetHelpKeyword(tbTrigWord, "1032");
			TDRstep.Checked = true;
			TDRpulse.Checked = false;
            Hardware.vars.DSOD[ActiveMSO].TDRMode = 0;
            SetupTDR();
			Refresh();
		}

		private void TDRpulse_Click(object sender, System.EventArgs e)
		{
            helpProvider1.SetHelpKeyword(tbTrigWord, "1032");
			TDRstep.Checked = false;
			TDRpulse.Checked = true;
            Hardware.vars.DSOD[ActiveMSO].TDRMode = 1;
			SetupTDR();
			Refresh();
		}

        private void toolStripComboBoxVOP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Combo index 0 gives a velocity factor of 0.99, and each later index lowers it by
            // 0.01 (index 9 gives 0.90).
            Hardware.vars.DSOD[ActiveMSO].TDRVelocityFactor = (99 - toolStripComboBoxVOP.SelectedIndex) / 100.0;
            Refresh();
        }

        /// <summary>
        /// On a device-change message the active unit's serial port is probed. If the probe throws,
        /// the timer is stopped. A unit that was found is then marked as demo mode, with a warning
        /// unless disabled, and the application exits. Every message, device change or not, is
        /// still passed to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m) {
            int msg;
            msg = m.Msg;
            if (msg == WM_DEVICECHANGE) {
                try {
                    // The value read is discarded; the read only tests whether the port still
                    // answers or throws.
                    int i = Hardware.vars.serialPort1[ActiveMSO].BytesToRead;
                }
                catch {
                    if (timer1.Enabled) {
                        timer1.Stop();
                    }

                    if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_FOUND) {
                        if (Disp.DisableUSBErrorDLG == false)
                            MessageBox.Show("USB connection lost.\n\nCheck USB cable \n\nor\n\nPotentially dangerous MSO Ground connection problem\n\ncode(W2)", "Warning");

                        // The status is switched before Application.Exit, so code that checks
                        // HardwareStatus during shutdown no longer sees a found unit.
                        Hardware.vars.DSOD[ActiveMSO].HardwareStatus = Hardware.vars.HARDWARE_DEMO_MODE;
                        Application.Exit();
                    }
                }
            }

            base.WndProc(ref m);
        }

        private void serialPort1_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e) {
            MessageBox.Show("Serial port error");
        }

        private void sbTimeCurA_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) 
		{
            // Time cursor A takes the scroll bar value directly as its sample position.
            Disp.CurAPos = sbTimeCurA.Value;
            RefreshScreen();
		}

		private void contextMenuStripCurATime_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// Items are matched by their display text, so renaming a menu item stops its action.
			// Any other text only refreshes.
			if(e.ClickedItem.Text == "End")
			{
                Disp.CurAPos = sbTimeCurA.Value = 999;
			}

			else if(e.ClickedItem.Text == "Start")
			{
                Disp.CurAPos = sbTimeCurA.Value = 0;
			}

			else if(e.ClickedItem.Text == "Window")
			{
                // Places the cursor one division past the left edge of the view, e.g. ScrollPos
                // 200 with 100 points per division gives 300.
                Disp.CurAPos = Disp.ScrollPos + Hardware.vars.NumDataPointsPerDivision;
                // ScrollBar.Value throws ArgumentOutOfRangeException outside the bar's Minimum to
                // Maximum, so this sum has to stay inside that range.
                sbTimeCurA.Value = Disp.CurAPos;
			}
			Refresh();
		}

		private void sbTimeCurB_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) 
		{
            Disp.CurBPos = sbTimeCurB.Value;
            RefreshScreen();
        }

		private void contextMenuStripsbTimeCurB_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			if(e.ClickedItem.Text == "End")
			{
                Disp.CurBPos = sbTimeCurB.Value = 999;
			}

			else if(e.ClickedItem.Text == "Start")
			{
                Disp.CurBPos = sbTimeCurB.Value = 0;
			}

			else if(e.ClickedItem.Text == "Window")
			{
                // Same placement as cursor A's Window item: one division past ScrollPos.
                Disp.CurBPos = Disp.ScrollPos + Hardware.vars.NumDataPointsPerDivision;
                sbTimeCurB.Value = Disp.CurBPos;
			}
			Refresh();
		}

        private void contextMenuStripsbVoltCurA_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // Voltage cursor positions run from 0 at the top to 1023 at the bottom. That matches
            // CalcRawCursorValueFromVoltage, where higher voltages give smaller raw values.
            if (e.ClickedItem.Text == "Top")
            {
                Disp.CurAVoltsPosDbl = sbVoltCurA.Value = 0;
            }

            else if (e.ClickedItem.Text == "Bottom")
            {
                Disp.CurAVoltsPosDbl = sbVoltCurA.Value = 1023;
            }

            Refresh();
        }

        private void sbVoltCurA_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
            // A SmallChange of 0 would make the arrow buttons do nothing, so it is set to 3.
            if (sbVoltCurA.SmallChange == 0) {
                sbVoltCurA.SmallChange = 3;
            }
            
            // Moves by the step from the bar's previous position, the cursor's integer part (mono
            // gives OldValue -1), instead of copying Value, so the fractional part is kept.
            Disp.CurAVoltsPosDbl = Disp.CurAVoltsPosDbl - ((int)Disp.CurAVoltsPosDbl - e.NewValue);
            // Keeps the cursor inside the raw range 0 to 1023.
            if (Disp.CurAVoltsPosDbl > 1023) {
                Disp.CurAVoltsPosDbl = 1023;
            }
            if (Disp.CurAVoltsPosDbl < 0) {
                Disp.CurAVoltsPosDbl = 0;
            }

            // The bar shows the truncated position. Example: 100.4 scrolled to NewValue 103
            // becomes 100.4 - (100 - 103) = 103.4, and the bar shows 103.
            sbVoltCurA.Value = (int)(Disp.CurAVoltsPosDbl);

            RefreshScreen();
        }

		private void sbVoltCurB_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
			if(sbVoltCurB.SmallChange == 0) 
				sbVoltCurB.SmallChange = 3;

            // Same fractional-preserving step and clamp as voltage cursor A.
            Disp.CurBVoltsPosDbl = Disp.CurBVoltsPosDbl - ((int)Disp.CurBVoltsPosDbl - e.NewValue);
            if (Disp.CurBVoltsPosDbl > 1023) {
                Disp.CurBVoltsPosDbl = 1023;
            }
            if (Disp.CurBVoltsPosDbl < 0) {
                Disp.CurBVoltsPosDbl = 0;
            }

            sbVoltCurB.Value = (int)(Disp.CurBVoltsPosDbl);

            RefreshScreen();
        }

		private void contextMenuStripsbVoltCurB_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			if(e.ClickedItem.Text == "Top")
			{
                Disp.CurBVoltsPosDbl = sbVoltCurB.Value = 0;
			}

			else if(e.ClickedItem.Text == "Bottom")
			{
                Disp.CurBVoltsPosDbl = sbVoltCurB.Value = 1023;
			}
			Refresh();
		}

        private void helpToolStripButton_Click(object sender, System.EventArgs e) {
            Help.ShowHelp(this, helpProvider1.HelpNamespace);
        }

        public void checkboxScrollmode_CheckedChanged(object sender, System.EventArgs e) {
            // Turning scroll mode on resets its length and clears the first 1024 samples of buffer
            // 0, so the rolling trace starts empty. Turning it off only clears the flag.
            if(checkboxScrollmode.Checked) {

                Hardware.vars.DSOD[ActiveMSO].Scrollmode = true;
                Hardware.vars.DSOD[ActiveMSO].ScrollmodeLen = 0;
                for(int i=0 ; i<1024 ; i++) {
                    Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0][i] = 0;
                }

            }
            else
                Hardware.vars.DSOD[ActiveMSO].Scrollmode = false;

        }

        private string GetTimePerSample() {
            double tps;
            string str = "";

            // sampleInterval is in the units shown by the last branch, nS, and RIS divides it by
            // RisFactor. Example: 5000 with RisFactor 1 is at least ONE_THOUSAND, so it gives
            // "5.000uS/Sa".
            tps = (double)Hardware.vars.sampleInterval / (double)Hardware.vars.RisFactor;

            if (Math.Abs(tps) >= Hardware.vars.ONE_BILLION) {
                str = String.Format("{0:F3}", tps / Hardware.vars.ONE_BILLION) + "S/Sa";
            }
            else if (Math.Abs(tps) >= Hardware.vars.ONE_MILLION) {
                str = String.Format("{0:F3}", tps / Hardware.vars.ONE_MILLION) + "mS/Sa";
            }
            else if (Math.Abs(tps) >= Hardware.vars.ONE_THOUSAND) {
                str = String.Format("{0:F3}", tps / Hardware.vars.ONE_THOUSAND) + "uS/Sa";
            }
            else {
                str = String.Format("{0:F0}", tps) + "nS/Sa";
            }

            // RIS is flagged whenever RisFactor is above 1.
            if ((str.Length > 0) && (Hardware.vars.RisFactor > 1))
                str = str + " RIS";

            return (str);
        }

        private string GetSampleRate() {
            string str = "";

            // The knob position indexes RateList. Each band is divided down to its unit, e.g.
            // 250000 is below one million and prints "250 KSa/s".
            if (Disp.RateList[knobRate.Value] < 1000)
                str = String.Format("{0:F0}", Disp.RateList[knobRate.Value]) + " Sa/s";
            else if (Disp.RateList[knobRate.Value] < 1000000)
                str = String.Format("{0:F0}", (Disp.RateList[knobRate.Value] / 1000)) + " KSa/s";
            else if (Disp.RateList[knobRate.Value] < 1000000000)
                str = String.Format("{0:F0}", (Disp.RateList[knobRate.Value] / 1000000)) + " MSa/s";
            else if (Disp.RateList[knobRate.Value] >= 1000000000)
                str = String.Format("{0:F0}", (Disp.RateList[knobRate.Value] / 1000000000)) + " GSa/s";

            if ((str.Length > 0) && (Hardware.vars.RisFactor > 1))
                str = str + " (RIS)";

            return (str);
        }

        private string GenSerialNumStringDex(int dex) {
            string str = "";

            // Only unit indices 1 to 7 produce text. Index 0, negatives and 8 or more return an
            // empty string.
            if ((dex > 0) && (dex < 8)) {
                str = GenSerialNumString(Hardware.vars.DSOD[dex].SerialNumber);
            }

            return (str);
        }

        private string GenSerialNumString(int sn) {
            string str = "";

            try {
                // Pads to six digits, e.g. 42 becomes "000042". Any formatting failure returns an
                // empty string.
                str = String.Format("{0:d6}", sn);
            }
            catch {
                str = "";
            }

            return (str);
        }

        /// <summary>
        /// Opens the datalog file numbered one lower than the last one opened. Names must end in
        /// six digits plus four more characters, e.g. "run000012.msd" gives prefix "run" and number
        /// 12, then opens "run000011.msd". Those last four characters are dropped and replaced by
        /// ".msd" without being checked.
        /// </summary>
        private void DataLogMinus_Click(object sender, System.EventArgs e)
        {
            string lastfilename = "";
            string numberstr = "";
            string pathstr = "";
            int numberval = 0;
            bool good = true;

            try
            {
                lastfilename = Disp.DataLogFileLastOpened;
                // A name shorter than 10 characters or non-numeric digits throws here. The catch
                // clears good, so the click then does nothing and shows no message.
                numberstr = lastfilename.Substring(lastfilename.Length - 10, 10);
                pathstr = lastfilename.Substring(0, lastfilename.Length - 10);
                numberstr = numberstr.Substring(0, 6);
                numberval = Convert.ToInt32(numberstr);
            }
            catch
            {
                lastfilename = "";
                numberstr = "";
                pathstr = "";
                numberval = 0;
                good = false;
            }
            if (good == true)
            {
                if (numberval > 0)
                {
                    numberval = numberval - 1;
                    numberstr = String.Format("{0:d6}", numberval);
                    pathstr = pathstr + numberstr + ".msd";

                    System.IO.DirectoryInfo dpath = new System.IO.DirectoryInfo(pathstr);
                    if (dpath.Extension.Length != 0)
                    {
                        dpath = null;

                        System.IO.FileInfo fi;

                        fi = new System.IO.FileInfo(pathstr);
                        // The file is opened only if it exists. DataLogFileLastOpened is updated
                        // first, so the next step continues from this file.
                        if (fi.Exists)
                        {
                            Disp.DataLogFileLastOpened = pathstr;
                            FileOpenBody(Disp.DataLogFileLastOpened);
                        }
                        else
                        {
                            MessageBox.Show("Error: File [" + pathstr + "] not found.");
                        }
                    }
                }
                else
                {
                    // Reached when the number is 0 or below. Exactly 0 is the first file, and a
                    // negative value such as "-00001" parses to -1 and gets the naming message.
                    if (numberval != 0)
                    {
                        MessageBox.Show("File name" + Disp.DataLogFileLastOpened + " does not match datalog naming convention. The file name should end with xxxxxx.msd where 'xxxxxx' should be a decimal number between 000000 and 999999.");
                    }
                    else
                    {
                        MessageBox.Show("First file reached.");
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of DataLogMinus_Click that steps to the next number, up to 999999.
        /// </summary>
        private void DataLogPlus_Click(object sender, System.EventArgs e)
        {
            string lastfilename = " ";
            string numberstr = " ";
            string pathstr = "";
            int numberval = 0;
            bool good = true;

            try
            {
                lastfilename = Disp.DataLogFileLastOpened;
                numberstr = lastfilename.Substring(lastfilename.Length - 10, 10);
                pathstr = lastfilename.Substring(0, lastfilename.Length - 10);
                numberstr = numberstr.Substring(0, 6);
                numberval = Convert.ToInt32(numberstr);
            }
            catch
            {
                lastfilename = "";
                numberstr = "";
                pathstr = "";
                numberval = 999999;
                good = false;
            }
            if (good == true)
            {
                // 999999 is the highest six-digit number, so no next file exists at that point.
                if (numberval < 999999)
                {
                    numberval = numberval + 1;
                    numberstr = String.Format("{0:d6}", numberval);
                    pathstr = pathstr + numberstr + ".msd";

                    System.IO.DirectoryInfo dpath = new System.IO.DirectoryInfo(pathstr);
                    if (dpath.Extension.Length != 0)
                    {
                        dpath = null;

                        System.IO.FileInfo fi;

                        fi = new System.IO.FileInfo(pathstr);
                        if (fi.Exists)
                        {
                            Disp.DataLogFileLastOpened = pathstr;
                            FileOpenBody(Disp.DataLogFileLastOpened);
                        }
                        else
                        {
                            MessageBox.Show("Error: File [" + pathstr + "] not found.");
                        }
                    }
                }
                else
                {
                    if (numberval != 999999)
                    {
                        MessageBox.Show("File name" + Disp.DataLogFileLastOpened + " does not match datalog naming convention. The file name should end with xxxxxx.msd where 'xxxxxx' should be a decimal number between 000000 and 999999.");
                    }
                    else
                    {
                        MessageBox.Show("Last file reached.");
                    }
                }
            }
        }

        private void SelectMSO(int UnitNum)
        {
            // An index outside 0 to 7 or not below TotalMSO is ignored and leaves the active unit
            // unchanged.
            if ((UnitNum >= 0) && (UnitNum < 8) && (UnitNum < Hardware.vars.TotalMSO))
            {
                ActiveMSO = UnitNum;
                // All controls are then reloaded from the newly active unit's settings.
                SetupAllKnobsButtons();
            }
        }
        private void SetupAllKnobsButtons()
        {
            // The trigger level knob is moved only for trigger channels 0 and 1, which index
            // TrigLevel directly.
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0 || Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
            }
            // Each knob is set up for the active channel before its stored value is snapped to the
            // nearest value that knob offers. The offset is snapped again after the volts/div
            // change.
            SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh], Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            SetupknobTriggerLevel();
            Setup.SetupPens();

            SetupTrigModeButtons();
            DisplayBtns();

            SetupKnobVDiv();
            Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestVDiv(Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh], Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh], Hardware.vars.DSOD[ActiveMSO].ActiveCh);
        }

        private void rdMSO0_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(0);
        }
        private void rdMSO1_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(1);
        }
        private void rdMSO2_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(2);
        }
        private void rdMSO3_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(3);
        }
        private void rdMSO4_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(4);
        }
        private void rdMSO5_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(5);
        }
        private void rdMSO6_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(6);
        }
        private void rdMSO7_CheckedChanged(object sender, System.EventArgs e)
        {
            SelectMSO(7);
        }

        private void vScrollBarLA_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // The new value is divided by SmallChange to give a unit index, then clamped to 0 to
            // TotalMSO - 1; the bar then settles on that unit's step.
            int ValA = e.NewValue;
            // Negative values skip the division and are clamped to 0. Example: SmallChange 10,
            // NewValue 25 and TotalMSO 2 give 25 / 10 = 2, clamped to 1, so the bar settles at 10.
            if (ValA > 0)
            {
                ValA = ValA / vScrollBarLA.SmallChange;
            }
            if (ValA >= Hardware.vars.TotalMSO)
            {
                ValA = Hardware.vars.TotalMSO - 1;
            }
            if (ValA < 0)
            {
                ValA = 0;
            }
            e.NewValue = ValA * vScrollBarLA.SmallChange;

            Disp.VertScrollPosLA = ValA;



            RefreshScreen();
        }

        private void sbTimeCurA_ContextMenuStripChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Converts a voltage to a raw cursor position, with 0 V at 512. Example: val 1.0,
        /// ProbeAttn 1 and a Vbit of 0.01 give 512 - 100 = 412. A ProbeAttn or Vbit of 0 makes the
        /// double division infinite rather than throwing.
        /// </summary>
        public double CalcRawCursorValueFromVoltage(double val, byte Chan, int UnitNum)
        {
            double returnvalue;
            returnvalue = (512 - (val / Hardware.vars.DSOD[UnitNum].ProbeAttn[Chan] / Hardware.GetVbit(timer1, Chan, UnitNum)));
            return (returnvalue);
        }

        private void FFTDispFFT2_Click(object sender, System.EventArgs e)
        {
            // The chained assignment keeps the menu check mark and FFT buffer 1's display flag
            // equal. The same pattern is used by the handlers below.
            if (FFTDispFFT2.Checked == true)
            {
                FFTDispFFT2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[1] = false;
            }
            else
            {
                FFTDispFFT2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[1] = true;
            }
            RefreshScreen();
        }

        private void FFTDispMemory2_Click(object sender, System.EventArgs e)
        {
            if (FFTDispMemory2.Checked == true)
            {
                FFTDispMemory2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispMem[1] = false;
            }
            else
            {
                FFTDispMemory2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispMem[1] = true;
            }
            RefreshScreen();
        }

        private void FFTDispAvg2_Click(object sender, System.EventArgs e)
        {
            if (FFTDispAvg2.Checked == true)
            {
                FFTDispAvg2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[1] = false;
            }
            else
            {
                FFTDispAvg2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[1] = true;
            }
            RefreshScreen();
        }

        private void FFTDispAVGminusMEM2_Click(object sender, System.EventArgs e)
        {
            // AVG-MEM and MEM-AVG exclude each other. FFTMath[1] is 0 for neither, 1 for AVG-MEM
            // and 2 for MEM-AVG, and unchecking either returns it to 0.
            if (FFTDispAVGminusMEM2.Checked == true)
            {
                FFTDispAVGminusMEM2.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[1] = 0;
            }
            else
            {
                FFTDispAVGminusMEM2.Checked = true;
                FFTDispMEMminusAVG2.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[1] = 1;
            }
            RefreshScreen();
        }

        private void FFTDispMEMminusAVG2_Click(object sender, System.EventArgs e)
        {
            if (FFTDispMEMminusAVG2.Checked == true)
            {
                FFTDispMEMminusAVG2.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[1] = 0;
            }
            else
            {
                FFTDispMEMminusAVG2.Checked = true;
                FFTDispAVGminusMEM2.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[1] = 2;
            }
            RefreshScreen();
        }
        private void FFToolStripAvgOn2_Click(object sender, System.EventArgs e)
        {
            if (FFToolStripAvgOn2.Checked == true)
            {
                FFToolStripAvgOn2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTAvgStat[1] = false;
            }
            else
            {
                // Turning averaging on zeroes the capture count so the average starts over. This
                // handler does not redraw the screen.
                FFToolStripAvgOn2.Checked = Hardware.vars.DSOD[ActiveMSO].FFTAvgStat[1] = true;
                Hardware.vars.DSOD[ActiveMSO].FFTAVGCaptureCount[1] = 0;
            }
        }
        private void storeFFTToMemoryToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            int i;

            // Copies FFTSamples entries, so both arrays must hold at least that many.
            for (i = 0; i < Hardware.vars.DSOD[ActiveMSO].FFTSamples; i++)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTMemRe[1][i] = Hardware.vars.DSOD[ActiveMSO].FFTDataRe[1][i];
            }
            RefreshScreen();
        }

        private void storeAverageToMemoryToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            int i;

            for (i = 0; i < Hardware.vars.DSOD[ActiveMSO].FFTSamples; i++)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTMemRe[1][i] = Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[1][i];
            }
            RefreshScreen();
        }
        private void FFTToolStripAVGreset2_Click(object sender, System.EventArgs e)
        {
            // Zeroes the count and clears the averaging buffer, so averaging starts from nothing.
            Hardware.vars.DSOD[ActiveMSO].FFTAVGCaptureCount[1] = 0;
            Hardware.vars.FFTResetBuffer(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[1]);
            RefreshScreen();
        }

        private void FFTResetOff2_Click(object sender, System.EventArgs e)
        {
            // Off, 10, 20, 50 and 100 behave as one choice with exactly one checked. An
            // FFTAvgResetCount of 0 means the average is not reset automatically.
            Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 0;
            FFTReset10_2.Checked = false;
            FFTReset20_2.Checked = false;
            FFTReset50_2.Checked = false;
            FFTReset100_2.Checked = false;
            FFTResetOff2.Checked = true;
        }

        private void FFTReset10_2_Click(object sender, System.EventArgs e)
        {
            // Sibling items are unchecked before the item's own state is tested. Clicking 10 while
            // it is already checked therefore falls back to Off with a count of 0.
            FFTResetOff2.Checked = false;
            FFTReset20_2.Checked = false;
            FFTReset50_2.Checked = false;
            FFTReset100_2.Checked = false;
            if (FFTReset10_2.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 10;
                FFTReset10_2.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 0;
                FFTReset10_2.Checked = false;
                FFTResetOff2.Checked = true;
            }
        }

        private void FFTReset20_2_Click(object sender, System.EventArgs e)
        {
            FFTResetOff2.Checked = false;
            FFTReset10_2.Checked = false;
            FFTReset50_2.Checked = false;
            FFTReset100_2.Checked = false;
            if (FFTReset20_2.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 20;
                FFTReset20_2.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 0;
                FFTReset20_2.Checked = false;
                FFTResetOff2.Checked = true;
            }
        }

        private void FFTReset50_2_Click(object sender, System.EventArgs e)
        {
            FFTResetOff2.Checked = false;
            FFTReset10_2.Checked = false;
            FFTReset20_2.Checked = false;
            FFTReset100_2.Checked = false;
            if (FFTReset50_2.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 50;
                FFTReset50_2.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 0;
                FFTReset50_2.Checked = false;
                FFTResetOff2.Checked = true;
            }
        }

        private void FFTReset100_2_Click(object sender, System.EventArgs e)
        {
            FFTResetOff2.Checked = false;
            FFTReset10_2.Checked = false;
            FFTReset20_2.Checked = false;
            FFTReset50_2.Checked = false;
            if (FFTReset100_2.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 100;
                FFTReset100_2.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[1] = 0;
                FFTReset100_2.Checked = false;
                FFTResetOff2.Checked = true;
            }
        }
        private void bReadEprom_Click(object sender, System.EventArgs e)
        {
        }
        private void bWriteEEP_Click(object sender, System.EventArgs e)
        {
        }
    }
}

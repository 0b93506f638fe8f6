/*
 * Drives the scope's capture cycle from the timer1 tick. Each tick, timer1_Tick picks one path.
 * With hardware found it calls ConfigHardware, then either the auto-setup pass or the regular
 * capture pass. Without hardware it runs auto setup or the simulated-data pass. These passes share
 * the Hardware.vars state: GoStat, CaptureMode, the CaptureDone flags, ForceCaptureCalled and the
 * per-device DSOD records. They work one capture at a time: read or simulate, process, redraw,
 * then start the next capture and restart the timer. Painting the form hands drawing to
 * DisplayBody.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// Simulated-data pass for when no hardware is found. It loops over every device index up
        /// to TotalMSO, and each device gets its own simulate, redraw and restart cycle within a
        /// single tick.
        /// </summary>
        private void timer1_Tick_DemoMode()
        {
            //this routine runs if there is no hardware found
            tmpTimerStat = true;
            int ii;

            // The trigger word is padded and upper-cased here, but nothing later in this loop
            // reads it.
            for (ii = 0; ii < Hardware.vars.TotalMSO; ii++)
            {
                string TLAWord = Hardware.vars.DSOD[ii].TrigLAWord;
                TLAWord = TLAWord.PadLeft(8, 'X');
                TLAWord = TLAWord.ToUpper();

                SimulateDataStg = "";
                // The timer is stopped before simulating so the tick cannot fire again while this
                // device's data is generated. It is started again below only in continuous or
                // single mode.
                timer1.Stop();
                // TriggerCnt and the FFT are updated only when SimulateData returns true. The
                // screen is refreshed either way.
                if (Hardware.SimulateData(timer1, ref SimulateDataStg, ii)) //simulate data
                {
                    //Update capture counter
                    Hardware.vars.DSOD[ii].TriggerCnt++;

                    // FFT averaging is used only in display mode 2. A reset count of zero turns
                    // the window reset off, so the capture count just keeps growing.
                    if (Disp.DisplayMode == 2)
                    {
                        //Checks if averaging is turned on
                        if (Hardware.vars.DSOD[ii].FFTAvgResetCount[0] > 0)
                        {
                            // Example with a reset count of 4: the count goes 0, 1, 2, 3, 4 over
                            // four captures. On the fifth capture 4 >= 4 zeroes the count and
                            // clears FFTAvgRe[0] before CalcFFT, so each averaging window spans
                            // four captures.
                            if (Hardware.vars.DSOD[ii].FFTAVGCaptureCount[0] >= Hardware.vars.DSOD[ii].FFTAvgResetCount[0])
                            {
                                Hardware.vars.DSOD[ii].FFTAVGCaptureCount[0] = 0;
                                Hardware.vars.FFTResetBuffer(Hardware.vars.DSOD[ii].FFTAvgRe[0]);
                            }
                        }

                        //Perform the FFT
                        Hardware.frm1.CalcFFT(ii);
                        //increase the average capture counter
                        Hardware.vars.DSOD[ii].FFTAVGCaptureCount[0]++;
                    }
                }

                //refresh the screen
                RefreshScreen();

                // Mode 1 is continuous and mode 0 is single. Both just restart the timer. Any
                // other value is the N-captures mode, which clears GoStat on the first device
                // handled.
                if (Hardware.vars.CaptureMode == 1 || Hardware.vars.CaptureMode == 0)//if capture mode is continuous or single, set an interval timer for the next data capture
                {
                    timer1.Start();
                }
                else
                { //if capture mode is "N Caps", stop capturing
                    Hardware.vars.GoStat = 0;
                    GoCapButtonSetup();
                }

            }
        }

        /// <summary>
        /// Capture pass for connected hardware. For each device with the capture button on, it
        /// polls the serial port. Once a capture is complete it runs FFT, decoding, redraw,
        /// datalogging, the next-capture request and any calibration step. It then handles forced
        /// triggers, reconfiguration and pattern output.
        /// </summary>
        private void timer1_Tick_RegularCapture()
        {
            //this routine runs if MSO is connected

            tmpTimerStat = true;

            int ii, jj;
            bool Tmp1Vri;
            string TLAWord;
            // This is set once for the whole tick. After any device has no logic trigger, it stays
            // true for the rest of the device loop.
            bool NoTriggerSelected = false;

            jj = 0;
            for (jj = 0; jj < Hardware.vars.TotalMSO; jj++)
            {
                TLAWord = Hardware.vars.DSOD[jj].TrigLAWord;
                TLAWord = TLAWord.PadLeft(8, 'X');
                TLAWord = TLAWord.ToUpper();
                // Padding to eight characters with 'X' turns an empty or short word into a full
                // mask. For example, "" and "x" both become "XXXXXXXX", which means no logic bit
                // is part of the trigger.
                if (TLAWord == "XXXXXXXX")
                {
                    NoTriggerSelected = true;
                }

                if (Hardware.vars.GoStat == 1) //the capture button is on
                {
                    //Check if data is ready to be received
                    Hardware.ReadSerial(Hardware.vars.serialPort1[jj], timer1, jj);

                    // CaptureDone[jj] == 1 is taken to mean a full capture is in memory. The whole
                    // processing block below runs only for that case, and the flag is cleared
                    // afterwards.
                    if (Hardware.vars.CaptureDone[jj] == 1) //Reading Serial has completed
                    {

                        // The averaging window logic is the same as in the demo pass. Here CalcFFT
                        // is called on this form directly.
                        if (Disp.DisplayMode == 2)
                        {
                            //Checks if averaging is turned on
                            if (Hardware.vars.DSOD[jj].FFTAvgResetCount[0] > 0)
                            {
                                if (Hardware.vars.DSOD[jj].FFTAVGCaptureCount[0] >= Hardware.vars.DSOD[jj].FFTAvgResetCount[0])
                                {
                                    Hardware.vars.DSOD[jj].FFTAVGCaptureCount[0] = 0;
                                    Hardware.vars.FFTResetBuffer(Hardware.vars.DSOD[jj].FFTAvgRe[0]);
                                }
                            }

                            //Perform the FFT
                            CalcFFT(jj);
                            //increase the average capture counter
                            Hardware.vars.DSOD[jj].FFTAVGCaptureCount[0]++;
                        }

                        // The SPI and I2C decoders read LogicData and write their results into the
                        // device record by ref. Both can run on the same capture when both buttons
                        // are checked.
                        if (btnSPI.Checked)
                        {
                            SPIDlg.SPITranslate(Hardware.vars.DSOD[jj].LogicData, ref Hardware.vars.DSOD[jj].SPIDecodedSOData, ref Hardware.vars.DSOD[jj].SPIDecodedSIData);
                            
                        }
                        if (btnI2C.Checked)
                        {
                            I2CDlg.Translate(Hardware.vars.DSOD[jj].LogicData, ref Hardware.vars.DSOD[jj].I2CDecodedData);
                        }

                        //Now stop the timer and update the display
                        timer1.Stop();
                        // The title shows the capture time of the device just processed, so with
                        // several devices it ends up showing the last one.
                        this.Text = ModelStg + ": Data captured at: " + Hardware.vars.DSOD[jj].CaptureTime;

                        //Refresh the display
                        RefreshScreen();

                        //Reset the capture done variable
                        Hardware.vars.CaptureDone[jj] = 0;
                        // Clearing ForceCaptureCalled lets the forced capture further down be
                        // issued again after fresh data has arrived.
                        Hardware.vars.ForceCaptureCalled = 0;

                       
                        //Datalog Captured Data
                        if (Disp.DataLog == true)
                        {
                            string fname;
                    

                            // The folder is created if missing and then checked again. A creation
                            // failure is detected by the second check rather than by an exception
                            // handler.
                            if (!Directory.Exists(Disp.DataLogFolderName))
                            {
                                Directory.CreateDirectory(Disp.DataLogFolderName);
                            }

                            if (!Directory.Exists(Disp.DataLogFolderName))
                            {
                                MessageBox.Show("Datalog folder(" + Disp.DataLogFolderName + ") can not be created. Data saved to My Documents");
                                // Fallback path in the user's Personal folder. The serial number
                                // and the six-digit counter are joined with no separator. For
                                // example, name "log", serial 1234 and counter 42 give
                                // "log_1234000042".
                                fname = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + Disp.DataLogFileName + "_" + Hardware.vars.DSOD[jj].SerialNumber.ToString() + string.Format("{0:d6}", Disp.DataLogCounter);
                            }
                            else
                            {
                                fname = Disp.DataLogFolderName + @"\" + Disp.DataLogFileName + "_" + Hardware.vars.DSOD[jj].SerialNumber.ToString() + string.Format("{0:d6}", Disp.DataLogCounter);
                            }

                            // The counter is advanced after the file name has been built, so this
                            // capture is saved under the old value. The limit keeps the counter
                            // within six digits.
                            if (Disp.DataLogCounter < 999999)
                            {
                                Disp.DataLogCounter = Disp.DataLogCounter + 1; //update counter. 
                            }
                            else
                            {
                                // At the limit the user chooses: Yes restarts the counter at 0,
                                // and No turns datalogging off for later captures. This capture is
                                // still saved because its name already exists.
                                if (MessageBox.Show("Maximum value for datalog counter reached. Do you want to reset it to 0? Selecting NO will turn off datalogging.", ModelStg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    Disp.DataLogCounter = 0;
                                }
                                else
                                {
                                    Disp.DataLog = false;
                                }
                                
                            }

                            // In display mode 2 the FFT result is saved alongside the raw capture.
                            // Every other mode writes only the .msd file.
                            if (Disp.DisplayMode == 2)
                            {
                                FileSaveBodyFFT(fname + ".fft", ".fft");
                                FileSaveBody(fname + ".msd", ".msd", true);
                            }
                            else
                            {
                                FileSaveBody(fname + ".msd", ".msd", true);
                            }
                            
                        }

                        //max waveform exit
                        if (Disp.ExitAfterCapture == true)
                        {
                            // After Application.Exit, break leaves the device loop. The
                            // ExitAfterCapture check after the loop then keeps the timer from
                            // being restarted.
                            System.Windows.Forms.Application.Exit();
                            break;
                        }


                        //Generate next capture
                        if (Hardware.vars.CaptureMode == 1) //continuous
                        {
                             // Continuous and single modes both request the next capture the same
                             // way through DSOGoLoop.
                             Hardware.DSOGoLoop(Hardware.vars.serialPort1[jj], timer1, jj);
                        }
                        else if (Hardware.vars.CaptureMode == 0) //single
                        {
                            Hardware.DSOGoLoop(Hardware.vars.serialPort1[jj], timer1, jj);
                        }
                        else //N number of captures
                        {
                            // N-captures mode clears GoStat only once no device has a TriggerCnt
                            // of zero. For example, counts {3, 0} keep it running, and {3, 1} stop
                            // it.
                            Tmp1Vri = true;

                            for (ii = 0; ii < Hardware.vars.TotalMSO; ii++)
                            {
                                if (Hardware.vars.DSOD[ii].TriggerCnt == 0)
                                {
                                    Tmp1Vri = false;
                                }
                            }
                            if (Tmp1Vri == true)
                            {
                                Hardware.vars.GoStat = 0;
                                GoCapButtonSetup();
                            }
                        }
                        // Calibration steps always act on ActiveMSO, whichever device's capture
                        // just completed. Sample intervals above 5 use CalBody on the active
                        // channel, and anything at or below 5 uses CalBody200. The Div10 branch
                        // chooses the same way.
                        if (Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffset == true)
                        {
                            if (Hardware.vars.sampleInterval > 5)
                            {
                                Hardware.CalBody(timer1, Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);

                            }
                            else
                            {
                                Hardware.CalBody200(timer1, ActiveMSO);
                            }
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffsetDiv10 == true)
                        {
                            if (Hardware.vars.sampleInterval > 5)
                            {
                                Hardware.CalBody(timer1, Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);
                            }
                            else
                            {
                                Hardware.CalBody200(timer1, ActiveMSO);
                            }
                        }

                        // CalStage counts the samples taken, and CalVBit gives the next sample.
                        if (Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit == true)
                        {
                            if (Hardware.vars.DSOD[ActiveMSO].CalStage == 0)
                            {
                                Hardware.vars.DSOD[ActiveMSO].vbit[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = Hardware.CalVBit(Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);
                            }
                            else
                            {
                                // Running mean: new = (old × n + sample) / (n + 1). For example,
                                // old 2.0 at stage 2 and a sample of 2.3 give (4.0 + 2.3) / 3 =
                                // 2.1. Stage 0 replaces the value outright instead.
                                Hardware.vars.DSOD[ActiveMSO].vbit[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = (Hardware.vars.DSOD[ActiveMSO].vbit[Hardware.vars.DSOD[ActiveMSO].ActiveCh] * Hardware.vars.DSOD[ActiveMSO].CalStage + Hardware.CalVBit(Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO)) / (Hardware.vars.DSOD[ActiveMSO].CalStage + 1);
                            }
                            Hardware.vars.DSOD[ActiveMSO].CalStage++;

                            if (Hardware.vars.DSOD[ActiveMSO].ActiveCh == 0)
                            {
                                tbCalVbit_CH1.Text = Hardware.vars.DSOD[ActiveMSO].vbit[Hardware.vars.DSOD[ActiveMSO].ActiveCh].ToString("F4");
                            }
                            else
                            {
                                tbCalVbit_CH2.Text = Hardware.vars.DSOD[ActiveMSO].vbit[Hardware.vars.DSOD[ActiveMSO].ActiveCh].ToString("F4");
                            }

                            tbCalData200.Text = "";

                            // Stages 0 to 9 give ten samples. Until then, clicking GoCap asks for
                            // another capture, so each step runs on a fresh capture. CalStage is
                            // not reset here.
                            if (Hardware.vars.DSOD[ActiveMSO].CalStage >= 10)
                            {
                                Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit = false;
                            }
                            else
                            {
                                GoCap.PerformClick();
                            }

                        }

                        // Same ten-sample running mean as above, stored in vbitDiv10 with its own
                        // per-channel text boxes.
                        if (Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBitDiv10 == true)
                        {
                            if (Hardware.vars.DSOD[ActiveMSO].CalStage == 0)
                            {
                                Hardware.vars.DSOD[ActiveMSO].vbitDiv10[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = Hardware.CalVBit(Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);
                            }
                            else
                            {
                                Hardware.vars.DSOD[ActiveMSO].vbitDiv10[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = (Hardware.vars.DSOD[ActiveMSO].vbitDiv10[Hardware.vars.DSOD[ActiveMSO].ActiveCh] * Hardware.vars.DSOD[ActiveMSO].CalStage + Hardware.CalVBit(Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO)) / (Hardware.vars.DSOD[ActiveMSO].CalStage + 1);
                            }
                            Hardware.vars.DSOD[ActiveMSO].CalStage++;
                            if (Hardware.vars.DSOD[ActiveMSO].ActiveCh == 0)
                            {
                                tbCalVbit10_CH1.Text = Hardware.vars.DSOD[ActiveMSO].vbitDiv10[Hardware.vars.DSOD[ActiveMSO].ActiveCh].ToString("F4");
                            }
                            else
                            {
                                tbCalVbit10_CH2.Text = Hardware.vars.DSOD[ActiveMSO].vbitDiv10[Hardware.vars.DSOD[ActiveMSO].ActiveCh].ToString("F4");
                            }

                            tbCalData200.Text = "";

                            if (Hardware.vars.DSOD[ActiveMSO].CalStage >= 10)
                            {
                                Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBitDiv10 = false;
                            }
                            else
                            {
                                GoCap.PerformClick();
                            }
                        }

                        // Same running mean again, stored in vbit200. The result is shown in the
                        // CH1 box whichever channel is active.
                        if (Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit200 == true)
                        {
                            if (Hardware.vars.DSOD[ActiveMSO].CalStage == 0)
                            {
                                Hardware.vars.DSOD[ActiveMSO].vbit200[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = Hardware.CalVBit(Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);
                            }
                            else
                            {
                                Hardware.vars.DSOD[ActiveMSO].vbit200[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = (Hardware.vars.DSOD[ActiveMSO].vbit200[Hardware.vars.DSOD[ActiveMSO].ActiveCh] * Hardware.vars.DSOD[ActiveMSO].CalStage + Hardware.CalVBit(Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO)) / (Hardware.vars.DSOD[ActiveMSO].CalStage + 1);
                            }
                            Hardware.vars.DSOD[ActiveMSO].CalStage++;
                            tbCalVbit200msa_CH1.Text = Hardware.vars.DSOD[ActiveMSO].vbit200[Hardware.vars.DSOD[ActiveMSO].ActiveCh].ToString("F4");

                            tbCalData200.Text = "";

                            if (Hardware.vars.DSOD[ActiveMSO].CalStage >= 10)
                            {
                                Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit200 = false;
                            }
                            else
                            {
                                GoCap.PerformClick();
                            }
                        }
                    } // Hardware.vars.CaptureDone[jj] == 1

                    //Check what the trigger condition is (capture data or do a zero crossing on the FPGA?)
                    if (Hardware.vars.DSOD[jj].TrigChan == 2)
                    { //the second channel is selected for zero crossing trigger 
                        // A capture is forced at most once between completed captures. The flag
                        // set here is cleared only when a capture finishes, so later ticks do not
                        // force again while waiting.
                        if (NoTriggerSelected && Hardware.vars.ForceCaptureCalled == 0)
                        { //no trigger is selected and this is the first call to force capture, so force a capture.
                            Hardware.vars.ForceCaptureCalled = 1; //don't do the force capture again until we take some data and reset the forcecapturebit
                            Hardware.ForceCaptureForAutoMode(Hardware.vars.serialPort1[jj], timer1, Hardware.vars.DSOD[jj].HardwareStatus, Hardware.vars.DSOD[jj].DSOCtlBase, jj);
                        }
                    }

                    int Dummy = Hardware.vars.serialPort1[0].BytesToRead;

                    // When any part of the device needs new settings, the timer is stopped and the
                    // FPGA state machine is reset. Stale input is discarded, and a fresh capture
                    // is requested, so old data is not read under the new settings.
                    if (Hardware.vars.DSOD[jj].HardwareNeedsConfiguringMSO == true || Hardware.vars.DSOD[jj].HardwareNeedsConfiguringPG == true || Hardware.vars.DSOD[jj].HardwareNeedsConfiguringDAC == true)
                    {
                        if (timer1.Enabled) timer1.Stop();

                        //fsm reset
                        Hardware.ResetFSM(Hardware.vars.serialPort1[jj], timer1, Hardware.vars.DSOD[jj].HardwareStatus, Hardware.vars.DSOD[jj].DSOCtlBase, jj);

                        // A serial exception while discarding shows a message and then falls
                        // through to DSOGoLoop anyway.
                        try
                        {
                            Hardware.vars.serialPort1[jj].DiscardInBuffer();
                        }
                        catch
                        {
                            MessageBox.Show("serial error (4)");
                        }

                        //Generate next capture
                        Hardware.DSOGoLoop(Hardware.vars.serialPort1[jj], timer1, jj);
                    }

                    // The pattern output is sent once. The flag is cleared only after
                    // PatternManualGO returns.
                    if (Hardware.vars.OutputPGDataNow == true)
                    {
                        Hardware.PatternManualGO(Hardware.vars.serialPort1[jj], timer1, jj);
                        Hardware.vars.OutputPGDataNow = false;
                    }
                } // Hardware.vars.GoStat == 1 //the capture button is on
                // tmpTimerStat goes back to false at the end of each device's pass, so on later
                // passes in the same tick it is already false.
                tmpTimerStat = false;
            } // for each connected MSO

            // After the loop, the timer is restarted only when it was stopped above, the program
            // is not exiting, and the mode is not N captures (mode 2).
            if (Disp.ExitAfterCapture == false)
            {
                if (timer1.Enabled == false)
                {
                    if (Hardware.vars.CaptureMode != 2)
                    {
                        timer1.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Steps one channel's volts/div knob by one position. Chan 0 moves knobVDiv and Chan 1
        /// moves knobVDiv2, and any other Chan value changes nothing. It returns false only when a
        /// decrease is asked at position 0, after telling the user. Increases stop silently at
        /// Maximum and still return true, as does Val == 0.
        /// </summary>
        private bool AutoSetupVDivAdjust(byte Chan, int Val)
        {
            bool ADone;

            ADone = true;

            // Callers pass -1 when the signal spans too few divisions and +1 when it may run off
            // the screen.
            if (Val < 0)
            { //decrease
                if (Chan == 1)
                {
                    if (knobVDiv2.Value >= 1)
                    {
                        knobVDiv2.Value = knobVDiv2.Value - 1;
                    }
                    else if (knobVDiv2.Value <= 0)
                    { //this is the lowest we can go but the signal still doesn't centre
                        MessageBox.Show("Signal source peak to peak voltage too low or too slow. Auto setup turned off");
                        ADone = false;

                    }
                }
                else if (Chan == 0)
                {
                    if (knobVDiv.Value >= 1)
                    {
                        knobVDiv.Value = knobVDiv.Value - 1;
                    }
                    else if (knobVDiv.Value <= 0)
                    { //this is the lowest we can go but the signal still doesn't centre
                        MessageBox.Show("Signal source peak to peak voltage too low or too slow. Auto setup turned off");
                        ADone = false;
                    }
                }
            }
            else if (Val > 0)
            { //increase
                if (Chan == 1)
                {
                    if (knobVDiv2.Value < knobVDiv2.Maximum)
                    {
                        knobVDiv2.Value = knobVDiv2.Value + 1;
                    }
                }
                else if (Chan == 0)
                {
                    if (knobVDiv.Value < knobVDiv.Maximum)
                    {
                        knobVDiv.Value = knobVDiv.Value + 1;
                    }
                }
            }
            return ADone;
        }

        /// <summary>
        /// Auto-setup pass. It works on ActiveMSO alone. On each completed capture it measures the
        /// signal on one channel, then nudges volts/div, timebase and offset by one step. It ends
        /// auto setup through GoCap once the signal fits or a limit is reached. Each adjustment is
        /// applied by flagging the hardware for reconfiguration and taking a new capture.
        /// </summary>
        private void timer1_Tick_AutoSetup()
        {
            //auto setup
            //I've made this separate from the main timer1_Tick otherwise the nested if statements would be very confusing

            tmpTimerStat = true;

            int STend, Foffsetx;
            double HalfHz, HighV, LowV, OldOffset, HalfPeakPeak, fvh, fvl;
            string TLAWord;
            bool CycleDone, VSplitDone, Exitnow, OffsetAtEnd;

            TLAWord = Hardware.vars.DSOD[ActiveMSO].TrigLAWord;
            TLAWord = TLAWord.PadLeft(8, 'X');
            TLAWord = TLAWord.ToUpper();

            if (Hardware.vars.GoStat == 1) // the capture button is on
            {
                //Check if data is ready to be received
                Hardware.ReadSerial(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);

                if (Hardware.vars.CaptureDone[ActiveMSO] == 1) // Reading Serial has completed
                {
                    if(timer1.Enabled) timer1.Stop();

                    HalfHz = 0;
                    OldOffset = 0;
                    STend = 0;
                    Foffsetx = 0;

                    byte chan = 0;
                    // Channel choice: TrigChan when it is 0 or 1, else ActiveCh when that is 0 or
                    // 1, else channel 0. For example, TrigChan 2 with ActiveCh 1 picks channel 1.
                    chan = (byte)Hardware.vars.DSOD[ActiveMSO].TrigChan;

                    if ((chan != 0) && (chan != 1))
                    {
                        chan = Hardware.vars.DSOD[ActiveMSO].ActiveCh;
                    }

                    if ((chan != 0) && (chan != 1))
                    {
                        chan = 0;
                    
                    }

                    CycleDone = false;
                    VSplitDone = false;
                    Exitnow = false;
                    OffsetAtEnd = false;

                    string per = "";
                    // HighV takes the value GetMin returns and LowV the value GetMax returns, both
                    // over samples 0 to 1000 with the channel's offset. The derived values below
                    // use them in that order.
                    HighV = MeasureSetup.GetMin(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[chan], 0, 1000, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan]);
                    LowV = MeasureSetup.GetMax(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[chan], 0, 1000, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan]); //;stats max returns minimum value if there is no data
                    double frp = 0;
                    double frn = 0;
                    double offsetdiff;
                    double halfhz = 0;
                    // Three threshold levels are placed along HighV − LowV. For example, HighV 1
                    // and LowV 3 give HalfPeakPeak = 1.4, fvh = 2.6 and fvl = 2.0, which then feed
                    // GetPeriodOrCycles.
                    HalfPeakPeak = (HighV - LowV) * 0.8 + LowV;
                    fvh = (HighV - LowV) * 0.2 + LowV;
                    fvl = (HighV - LowV) * 0.5 + LowV;
                    // With the example above, maxminusmin = 3 − 1 = 2. It is compared with
                    // multiples of vDiv to judge how many divisions the signal fills.
                    double maxminusmin = LowV - HighV;
                    // Gap between the first two entries of this channel's offset list. It serves
                    // as the smallest offset change worth making when centring.
                    double tmp1 = Hardware.vars.DSOD[ActiveMSO].OffsetList[chan][1] - Hardware.vars.DSOD[ActiveMSO].OffsetList[chan][0];
                    // In 'C' mode the result is used as a cycle measure over 1000 samples, with
                    // the time per sample taken as sampleInterval / RisFactor. A value of 3 or
                    // more counts as enough of the wave on screen.
                    HalfHz = MeasureSetup.GetPeriodOrCycles(Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[chan], 0, 1000, fvl, HalfPeakPeak, fvh, 'C', (double)Hardware.vars.sampleInterval / (double)Hardware.vars.RisFactor, 1000, ref STend, ref Foffsetx, ref per, Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan]);

                    // Example: vDiv 1, offset 0, LowV 3 and HighV 1 give frp = 4 − 0 − 3 = 1 and
                    // frn = −4 − 0 − 1 = −5. The centring step below compares these two margins.
                    frp = 4 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan] - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] - LowV;  //distance between 0V line and top of screen
                    frn = -4 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan] - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] - HighV; //distance between 0V line and bottom of screen

                    // Volts/div is adjusted by the signal's position relative to 0 V: all below,
                    // all above, or spanning it. Only the spanning case can set VSplitDone.
                    if (HighV < 0 && LowV < 0)
                    { //input is all negative volts (ie lower than zero volts)
                        if (frp > 6 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                        { //there's a lot of space above the wave on the screen. Does it need to go up?
                            if (frn > 0)
                            { //yes. it's possible the wave is going off the top of the screen
                                AutoSetupVDivAdjust(chan, 1);
                            }
                            else
                            {
                                Exitnow = true; //don't want to centre around OV so exit here
                            }
                        }
                        else if (maxminusmin < 3 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                        {  //there's not much space above the wave on the screen
                            // Resolution is increased only when enough of the wave is shown and
                            // the two margins differ by more than two divisions.
                            if (HalfHz >= 3 && Math.Abs(frp - frn) > 2 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                            {
                                if (AutoSetupVDivAdjust(chan, -1) == false)
                                {
                                    Exitnow = true; //don't want to centre around OV so exit here
                                }
                            }
                        }
                    }
                    else if (HighV > 0 && LowV > 0)
                    { //input signal is all positive (ie higher than zero volts)
                        // Mirror of the all-negative case, using the margin below the wave.
                        if (-1 * frn > 6 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                        { //there's a lot of space below the wave on the screen. Does it need to go up a bit?
                            if (frp < 0)
                            { //yes. it's possible the wave is going off the bottom of the screen
                                AutoSetupVDivAdjust(chan, 1);
                            }
                            else
                            {
                                Exitnow = true; //don't want to centre around OV so exit here
                            }
                        }
                        else if (maxminusmin < 3 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                        {  //there's not much space below the wave on the screen
                            // Here the resolution increase also needs more than one division of
                            // margin on both sides.
                            if (HalfHz >= 3 && frp > Hardware.vars.DSOD[ActiveMSO].vDiv[chan] && -1 * frn > Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                            {
                                if (AutoSetupVDivAdjust(chan, -1) == false)
                                {
                                    Exitnow = true; //don't want to centre around OV so exit here
                                }
                            }
                        }
                    }
                    else
                    {  //signal spans across zero volts, so vertical is covered this wave is bigger than voltage resolution
                        // A spanning signal is accepted once it fills between 3 and 7 divisions.
                        // Below 3 the knob steps one way, above 7 the other.
                        if (maxminusmin < 3 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan]) //increase vertical resolution
                        {

                            if (AutoSetupVDivAdjust(chan, -1) == false)
                            {
                                Exitnow = true; //don't want to centre around OV so exit here
                            }
                        }
                        else if (maxminusmin > 7 * Hardware.vars.DSOD[ActiveMSO].vDiv[chan])
                        {
                            AutoSetupVDivAdjust(chan, 1);
                        }
                        else
                        {
                            VSplitDone = true;
                        }
                    }

                     // TriggerCnt above 50 ends auto setup. If a reconfiguration is still pending,
                     // it is ended right here instead of waiting for the centring block, which is
                     // skipped in that state.
                     if (Hardware.vars.DSOD[ActiveMSO].TriggerCnt > 50)
                     {
                         Exitnow = true;
                         if (Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO)
                         {
                             AutoSetupMode = false;
                             GoCap.PerformClick();            
                         }
                     }

                    // With less than 3 of the measure on screen, the rate knob steps down one
                    // position per capture. At position 0, or once 3 is reached, the timebase
                    // counts as done.
                    if (HalfHz < 3 && knobRate.Value >= 1)
                    {
                        knobRate.Value = knobRate.Value - 1;
                    }
                    else
                    {
                        CycleDone = true;
                    }

                    // Offset centring waits until the previous change has been applied, so each
                    // move is judged on a capture taken with it.
                    if (Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO == false)
                    { //this IF is to make sure we are over the slow hardware init times
                        if (HalfHz >= 3)
                        {
                            // Both margins out of range means the signal overflows both edges, and
                            // auto setup stops without centring.
                            if (frp < 0 && frn > 0)
                            {
                                Exitnow = true; //don't want to centre around OV so exit here
                            }
                            else if (frp < 0)
                            {
                                // One margin is out of range, so the offset moves by half of the
                                // other margin.
                                halfhz = frn / 2;
                                OldOffset = Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan];
                                Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] + halfhz, chan);
                                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                                
                            }
                            else if (frn > 0)
                            {
                                halfhz = frp / 2;
                                OldOffset = Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan];
                                Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] + halfhz, chan);
                                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                               
                            }
                            else
                            {
                                // Both margins in range, so the offset moves by their mean. With
                                // the earlier example, (1 + −5) / 2 = −2. If that is smaller than
                                // one offset step, the offset is left as it is and setup ends.
                                halfhz = ((frp + frn) / 2d);
                                if (Math.Abs(halfhz) < tmp1)
                                {
                                    OffsetAtEnd = true;
                                    Exitnow = true;
                                }
                                else
                                {
                                    Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] = FindNearestOffset((Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan] + halfhz), chan);
                                    Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                                }
                            }

                            // The offset is treated as settled when the two margins differ by less
                            // than one offset step.
                            offsetdiff = Math.Abs(Math.Abs(frp) - Math.Abs(frn));
                            if (offsetdiff < tmp1)
                            { //the difference between offsets is too small
                                OffsetAtEnd = true;
                            }

                            // OldOffset is recorded only in the two single-margin branches. In the
                            // mean branch it is still 0, so this test then compares against 0.
                            if (CycleDone && OldOffset == Hardware.vars.DSOD[ActiveMSO].OffsetDbl[chan])
                            { //the offset did not change
                                Exitnow = true;
                            }


                            // Any pass that measured enough of the wave marks the hardware for
                            // reconfiguration, including one that moved nothing.
                            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                        }

                        // Auto setup finishes on any exit reason, or when the offset, timebase and
                        // vertical span are all settled together.
                        if ((Exitnow == true) || ((OffsetAtEnd == true) && (CycleDone == true) && (VSplitDone == true)))
                        { //auto setup is finished
                            AutoSetupMode = false;
                            GoCap.PerformClick();
                        }
                    }

                    //continue getting data
                    this.Text = ModelStg + ": Data captured at: " + Hardware.vars.DSOD[ActiveMSO].CaptureTime;

                    // Unlike the regular pass, the FFT here runs on every auto-setup capture
                    // whatever the display mode.
                    CalcFFT(ActiveMSO);

                    //Refresh the display
                    RefreshScreen();

                    //Reset the capture done variable
                    Hardware.vars.CaptureDone[ActiveMSO] = 0;
                    // Clearing both flags readies the next capture, as in the regular pass.
                    Hardware.vars.ForceCaptureCalled = 0;

                        
                    //Generate next capture
                    if (Hardware.vars.CaptureMode == 1)
                    { //continuous
                        Hardware.DSOGoLoop(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);

                    }
                    else if (Hardware.vars.CaptureMode == 0)
                    { //single
                        Hardware.DSOGoLoop(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);
                    }
                    else
                    { //N captures
                        Hardware.vars.GoStat = 0;
                        GoCapButtonSetup();
                    }
                    // The timer is restarted only while capture runs: not once auto setup has
                    // finished with GoCap, nor in N-captures mode, where GoStat has just been cleared.
                    if (Hardware.vars.GoStat == 1)
                        timer1.Start();
                }

                // Reconfiguration waits until neither serial read is busy, so a reset cannot
                // interrupt a read in progress.
                if (Hardware.vars.DSOD[ActiveMSO].ReadSerialTrigStatBusy == false && Hardware.vars.DSOD[ActiveMSO].ReadSerialBufferBusy == false)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO == true || Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG == true || Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringDAC == true)
                    {
                        if (timer1.Enabled) timer1.Stop();


                        //fsm reset
                        Hardware.ResetFSM(Hardware.vars.serialPort1[ActiveMSO], timer1, Hardware.vars.DSOD[ActiveMSO].HardwareStatus, Hardware.vars.DSOD[ActiveMSO].DSOCtlBase, ActiveMSO);

                        try
                        {
                            // The input buffer is discarded only when the port is open. A serial
                            // error shows a message and the capture request still follows.
                            if (Hardware.vars.serialPort1[ActiveMSO].IsOpen)
                                Hardware.vars.serialPort1[ActiveMSO].DiscardInBuffer();
                        }
                        catch
                        {
                            MessageBox.Show("serial error (4B)");
                        }

                        // The timer is restarted only while capture is still on, matching the rule
                        // above.
                        Hardware.DSOGoLoop(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);
                        if (Hardware.vars.GoStat == 1)
                            timer1.Start();
                    }

                    // Same one-shot pattern output as in the regular pass, for the active device
                    // only.
                    if (Hardware.vars.OutputPGDataNow == true)
                    {
                        Hardware.PatternManualGO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);
                        Hardware.vars.OutputPGDataNow = false;
                    }
                }
            }
            tmpTimerStat = false;
        }

        /// <summary>
        /// Each tick dispatches on the active device's hardware status, and AutoSetupMode overrides
        /// both normal paths. ConfigHardware runs before either hardware path.
        /// </summary>
        private void timer1_Tick(System.Object sender, System.EventArgs e)
        {
            //timer1 mainly updates the various scope related params and datalog the results

            if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_FOUND)
            {
                //Update dso hardware if we need to
                ConfigHardware();
                if (AutoSetupMode == true)
                {
                    timer1_Tick_AutoSetup();
                }
                else
                {
                    timer1_Tick_RegularCapture();
                }
            }
            else
            { //No hardware so run this simulated data 
                if (AutoSetupMode == true)
                {
                    timer1_Tick_AutoSetup();
                }
                else
                {
                    timer1_Tick_DemoMode();
                }
            }
        }

        /// <summary>
        /// Repainting the form draws the scope display through DisplayBody with this form's
        /// Graphics.
        /// </summary>
        private void frmDSO_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayBody(g,2);
        }

    }


}

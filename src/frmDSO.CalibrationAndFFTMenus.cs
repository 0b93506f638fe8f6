/*
 * Event handlers on the main oscilloscope form for offset calibration, the FFT menus, the I2C and
 * SPI decoder windows, probe calibration, the setup dialog and the pattern generator GO/STOP
 * button. Nearly all of them read and write per-device state in Hardware.vars.DSOD[ActiveMSO] and
 * shared settings in Hardware.vars. Changes reach the device by clicking GoCap and by raising
 * HardwareNeedsConfiguring flags. Each calibration run clicks GoCap when GoStat is 1, changes
 * settings and calls Hardware.CalVdivBody, then clicks GoCap again and forces a capture if GoStat
 * is 0. Probe calibration saves settings, drives a test pattern, shows the Calibrate dialog
 * modally and then restores what it saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// sets 0 point in both channels. offset must initially equal 0
        /// </summary>
        private void CalOffsetBoth_Click(object sender, EventArgs e)
        {
            // Only the stage-1 flag is raised here, and both calibration result boxes are cleared
            // so no earlier result is left showing.
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffsetBothStage1 = true;
            tbCalData.Text = "";
            tbCalData200.Text = "";

            // Going through btnCalibrate's click handler selects the first vertical tab before
            // Calibrate_body runs, so this run begins on the tab for channel 1.
            btnCalibrate.PerformClick();
        }

        /// <summary>
        /// Same sequence as Calibrate_body with different settings: FindNearestVDiv is not called,
        /// sampleInterval is 5 instead of 10000, the trigger is fixed on channel 0 instead of the
        /// active channel, and CalVdivBody gets 5 instead of 10 as its third argument.
        /// </summary>
        private void btnCalibrate200_Click(object sender, EventArgs e)
        {
            // save state
            if (Hardware.vars.GoStat == 1)
            {
                // GoCap is clicked only while GoStat is 1, so every setting below is written
                // before the calibration capture is started at the end.
                this.GoCap.PerformClick();
            }

            // CalStage starts at 1 and CalibrateDSOOffset is raised, which marks the capture
            // started below as a calibration run; btnCalibrateStop_Click is the handler here that
            // clears both.
            Hardware.vars.DSOD[ActiveMSO].CalStage = 1;
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffset = true;
            Hardware.vars.RisFactor = 1;
            Hardware.vars.CaptureMode = 2;
            SetupCaptureModeButtons();
            // The active channel's offset is zeroed and its ACDCMode is set to 128 before
            // calibrating, just as in the other two calibration bodies.
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0.0;
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 128;
            Hardware.vars.sampleInterval = 5;
            Hardware.vars.NumDataPointsPerDivision = 100;
            Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            Hardware.CalVdivBody(timer1, 2000, 5, Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);

            // GoStat is read again after all the settings above. When it is 0, GoCap is clicked,
            // ForceCaptureCalled is set to 1 and a capture is forced on the active device's serial
            // port, so the calibration gets data without waiting for a trigger.
            if (Hardware.vars.GoStat == 0)
            {
                this.GoCap.PerformClick();
                Hardware.vars.ForceCaptureCalled = 1;
                Hardware.ForceCaptureForAutoMode(Hardware.vars.serialPort1[ActiveMSO], timer1, Hardware.vars.DSOD[ActiveMSO].HardwareStatus, Hardware.vars.DSOD[ActiveMSO].DSOCtlBase, ActiveMSO);
            }
        }

        /// <summary>
        /// The tab is selected before Calibrate_body runs, and Calibrate_body then works on
        /// DSOD[ActiveMSO].ActiveCh.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            this.tabVertical.SelectTab(0);
            Calibrate_body();
        }

        /// <summary>
        /// Same as btnCalibrate_Click, but the second vertical tab is selected first.
        /// </summary>
        private void btnCalibrate_CH2_Click(object sender, EventArgs e)
        {
            this.tabVertical.SelectTab(1);
            Calibrate_body();
        }

        /// <summary>
        /// Calibrate_body shares its steps with btnCalibrate200_Click and Calibrate10_body. It
        /// calls FindNearestVDiv(500) for the active channel, sets sampleInterval to 10000 and
        /// triggers on the active channel.
        /// </summary>
        private void Calibrate_body()
        {
            // save state
            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }
           
            // The value returned by FindNearestVDiv is not stored here, whereas the probe
            // calibrations assign it to vDiv.
            FindNearestVDiv(500, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].CalStage = 1;
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffset = true;
            Hardware.vars.RisFactor = 1;
            Hardware.vars.CaptureMode = 2;
            SetupCaptureModeButtons();
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0.0;
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 128;
            Hardware.vars.sampleInterval = 10000;
            Hardware.vars.NumDataPointsPerDivision = 100;
            // The trigger follows the channel under calibration, so a run started from either
            // channel button triggers on that channel.
            Hardware.vars.DSOD[ActiveMSO].TrigChan = Hardware.vars.DSOD[ActiveMSO].ActiveCh;
            Hardware.CalVdivBody(timer1, 2000, 10, Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);

            if (Hardware.vars.GoStat == 0)
            {
                this.GoCap.PerformClick();
                Hardware.vars.ForceCaptureCalled = 1;
                Hardware.ForceCaptureForAutoMode(Hardware.vars.serialPort1[ActiveMSO], timer1, Hardware.vars.DSOD[ActiveMSO].HardwareStatus, Hardware.vars.DSOD[ActiveMSO].DSOCtlBase, ActiveMSO);
            }
        }

        private void btnCalibrateDiv10_Click(object sender, EventArgs e)
        {
            this.tabVertical.SelectTab(0);
            Calibrate10_body();
        }

        private void btnCalibrateDiv10_CH2_Click(object sender, EventArgs e)
        {
            this.tabVertical.SelectTab(1);
            Calibrate10_body();
        }

        /// <summary>
        /// Calibrate10_body is public, unlike the other calibration bodies. It differs from
        /// Calibrate_body only in raising CalibrateDSOOffsetDiv10 instead of CalibrateDSOOffset and
        /// in using a sampleInterval of 500.
        /// </summary>
        public void Calibrate10_body()
        {
            // save state
            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }

            FindNearestVDiv(500, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].CalStage = 1;
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffsetDiv10 = true;
            Hardware.vars.RisFactor = 1;
            Hardware.vars.CaptureMode = 2;
            SetupCaptureModeButtons();
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0.0;
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 128;
            Hardware.vars.sampleInterval = 500;
            Hardware.vars.NumDataPointsPerDivision = 100;
            Hardware.vars.DSOD[ActiveMSO].TrigChan = Hardware.vars.DSOD[ActiveMSO].ActiveCh;
            Hardware.CalVdivBody(timer1, 2000, 10, Hardware.vars.DSOD[ActiveMSO].ActiveCh, ActiveMSO);

            if (Hardware.vars.GoStat == 0)
            {
                this.GoCap.PerformClick();
                Hardware.vars.ForceCaptureCalled = 1;
                Hardware.ForceCaptureForAutoMode(Hardware.vars.serialPort1[ActiveMSO], timer1, Hardware.vars.DSOD[ActiveMSO].HardwareStatus, Hardware.vars.DSOD[ActiveMSO].DSOCtlBase, ActiveMSO);
            }
        }

        private void btnCalibrateStop_Click(object sender, System.EventArgs e)
        {
            // Every calibration flag is cleared before capture is stopped, so the stop is not
            // treated as part of a calibration, and a stopped Cal Offset both or V-bit run does not
            // carry over into the next calibration started.
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffset = Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffsetDiv10 = false;
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffsetBothStage1 = Hardware.vars.DSOD[ActiveMSO].CalibrateDSOOffsetBothDiv10 = false;
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit = Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBitDiv10 = Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit200 = false;
            // CalStage goes back to 0 together with the flags, and GoCap is clicked only if GoStat
            // is 1, so a stop with capture already idle changes the flags and nothing else.
            Hardware.vars.DSOD[ActiveMSO].CalStage = 0;
            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }
        }

        private void frmDSO_MouseEnter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The chosen window is stored for the active device only, but the FFT is recomputed for
        /// every device from 0 to TotalMSO - 1 before a single redraw.
        /// </summary>
        private void toolStripFFTWindow_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; the guard keeps that value out of
            // FFTwindow and skips the recompute.
            if (toolStripFFTWindow.SelectedIndex >= 0)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTwindow = toolStripFFTWindow.SelectedIndex;

                for (int count = 0; count < Hardware.vars.TotalMSO; count++)
                {
                    CalcFFT((byte)count);
                }
                RefreshScreen();
            }
        }

        /// <summary>
        /// Combo indices 0 to 4 map in order to magnitude, power spectrum, power density, real part
        /// and imaginary part.
        /// </summary>
        private void toolStripFFTType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any other index, -1 included, leaves FFTMode unchanged, yet the zoom buttons and
            // every FFT are still rebuilt below.
            switch (this.toolStripFFTType.SelectedIndex)
            {
                case 0:
                    Hardware.vars.DSOD[ActiveMSO].FFTMode = (int)hwvarType.FFTModeTypes.FFTMag;
                    break;

                case 1:      
                    Hardware.vars.DSOD[ActiveMSO].FFTMode = (int)hwvarType.FFTModeTypes.FFTPowerSpec;
                    break;

                case 2:      
                    Hardware.vars.DSOD[ActiveMSO].FFTMode = (int)hwvarType.FFTModeTypes.FFTPowerDen;
                    break;

                case 3:      
                    Hardware.vars.DSOD[ActiveMSO].FFTMode = (int)hwvarType.FFTModeTypes.FFTReal;
                    break;

                case 4:      
                    Hardware.vars.DSOD[ActiveMSO].FFTMode = (int)hwvarType.FFTModeTypes.FFTImg;
                    break;
            }
            // The vertical zoom buttons are rebuilt before the FFTs are recomputed and redrawn.
            FFTSetupVertZoomButtons();

            for (int count = 0; count < Hardware.vars.TotalMSO; count++)
            {
                CalcFFT((byte)count);
            }
            RefreshScreen();
        }

        /// <summary>
        /// Copies the first FFTSamples values of the live result buffer 0 into memory buffer 0.
        /// Only the Re arrays at index 0 are involved, and memory entries beyond FFTSamples keep
        /// their old values.
        /// </summary>
        private void storeFFTToMemoryToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            for (int count = 0; count < Hardware.vars.DSOD[ActiveMSO].FFTSamples; count++)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTMemRe[0][count] = Hardware.vars.DSOD[ActiveMSO].FFTDataRe[0][count];
            }

            RefreshScreen();
        }

        /// <summary>
        /// Same copy as the FFT store handler, but the source is the running average buffer
        /// FFTAvgRe[0].
        /// </summary>
        private void storeAverageToMemoryToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            for (int count = 0; count < Hardware.vars.DSOD[ActiveMSO].FFTSamples; count++)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTMemRe[0][count] = Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[0][count];
            }

            RefreshScreen();
        }

        private void cbFFTVertscale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFFTVertscale.SelectedIndex >= 0)
            {
                // The zoom index lives in Disp rather than in per-device state. CalcDataAreaSize
                // is then run with the current form size so the plot area is recomputed for the
                // new scale.
                Disp.FFTVertZoomDex = cbFFTVertscale.SelectedIndex;
                CalcDataAreaSize(this.Width, this.Height);
            }
        }

        private void FFTDispFFT_Click(object sender, EventArgs e)
        {
            if (FFTDispFFT.Checked)
            {
                // The chained assignment writes false to both the display flag and the menu check
                // in one statement, so the check mark always matches FFTDispFFTBuf[0].
                FFTDispFFT.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[0] = false;
            }
            else
            {
                FFTDispFFT.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispFFTBuf[0] = true;
            }
            RefreshScreen();
        }

        private void FFTDispMemory_Click(object sender, EventArgs e)
        {
            if (FFTDispMemory.Checked)
            {
                // Same toggle pattern as FFTDispFFT_Click, applied to the memory trace flag
                // FFTDispMem[0].
                FFTDispMemory.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispMem[0] = false;
            }
            else
            {
                FFTDispMemory.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispMem[0] = true;
            }
            RefreshScreen();            
        }

        private void FFTDispAvg_Click(object sender, EventArgs e)
        {
            if (FFTDispAvg.Checked)
            {
                // Same toggle pattern, applied to the average trace flag FFTDispAvg[0].
                FFTDispAvg.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[0] = false;
            }
            else
            {
                FFTDispAvg.Checked = Hardware.vars.DSOD[ActiveMSO].FFTDispAvg[0] = true;
            }
            RefreshScreen();            
        }

        /// <summary>
        /// The two difference traces are exclusive and share FFTMath[0]: 0 means no math, 1 means
        /// average minus memory and 2 means memory minus average. Turning one on unchecks the
        /// other, and turning it off sets 0.
        /// </summary>
        private void FFTDispAVGminusMEM_Click(object sender, EventArgs e)
        {
            if (FFTDispAVGminusMEM.Checked)
            {
                FFTDispAVGminusMEM.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[0] = 0;
            }
            else
            {
                FFTDispAVGminusMEM.Checked = true;
                FFTDispMEMminusAVG.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[0] = 1;
            }
            RefreshScreen();            
        }

        private void FFTDispMEMminusAVG_Click(object sender, EventArgs e)
        {
            // The mirror of FFTDispAVGminusMEM_Click, with FFTMath[0] set to 2 when this item is
            // turned on.
            if (FFTDispMEMminusAVG.Checked)
            {
                FFTDispMEMminusAVG.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[0] = 0;
            }
            else
            {
                FFTDispMEMminusAVG.Checked = true;
                FFTDispAVGminusMEM.Checked = false;
                Hardware.vars.DSOD[ActiveMSO].FFTMath[0] = 2;
            }
            RefreshScreen();            
        }

        /// <summary>
        /// Turning averaging on resets FFTAVGCaptureCount[0] to 0, so the count starts over. This
        /// handler does not call RefreshScreen.
        /// </summary>
        private void FFToolStripAvgOn_Click(object sender, EventArgs e)
        {
            if (FFToolStripAvgOn.Checked)
            {
                FFToolStripAvgOn.Checked = Hardware.vars.DSOD[ActiveMSO].FFTAvgStat[0] = false;
            }
            else
            {
                FFToolStripAvgOn.Checked = Hardware.vars.DSOD[ActiveMSO].FFTAvgStat[0] = true;
                Hardware.vars.DSOD[ActiveMSO].FFTAVGCaptureCount[0] = 0;
            }
        }

        /// <summary>
        /// Zeroes the capture count and clears the average buffer through FFTResetBuffer, then
        /// redraws so the cleared average appears at once.
        /// </summary>
        private void FFTToolStripAVGreset_Click(object sender, EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].FFTAVGCaptureCount[0] = 0;
            Hardware.vars.FFTResetBuffer(Hardware.vars.DSOD[ActiveMSO].FFTAvgRe[0]);
            RefreshScreen();
        }

        /// <summary>
        /// The four reset-count items and Off act as one radio group. Each handler unchecks the
        /// others first, then either turns itself on with its own count or, if it was already
        /// checked, turns itself off with count 0 and checks Off.
        /// </summary>
        private void FFTReset10_Click(object sender, EventArgs e)
        {
            FFTResetOff.Checked = false;
            FFTReset20.Checked = false;
            FFTReset50.Checked = false;
            FFTReset100.Checked = false;

            // Example: with 10 unchecked, a click stores FFTAvgResetCount[0] = 10. A second click
            // finds 10 checked, stores 0 and checks Off.
            if (FFTReset10.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 10;
                FFTReset10.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 0;
                FFTReset10.Checked = false;
                FFTResetOff.Checked = true;
            }
        }

        /// <summary>
        /// Same radio-group logic as FFTReset10_Click, with a count of 20.
        /// </summary>
        private void FFTReset20_Click(object sender, EventArgs e)
        {
            FFTResetOff.Checked = false;
            FFTReset10.Checked = false;
            FFTReset50.Checked = false;
            FFTReset100.Checked = false;

            if (FFTReset20.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 20;
                FFTReset20.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 0;
                FFTReset20.Checked = false;
                FFTResetOff.Checked = true;
            }
        }

        /// <summary>
        /// Same radio-group logic, with a count of 50.
        /// </summary>
        private void FFTReset50_Click(object sender, EventArgs e)
        {
            FFTResetOff.Checked = false;
            FFTReset10.Checked = false;
            FFTReset20.Checked = false;
            FFTReset100.Checked = false;

            if (FFTReset50.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 50;
                FFTReset50.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 0;
                FFTReset50.Checked = false;
                FFTResetOff.Checked = true;
            }
        }

        /// <summary>
        /// Same radio-group logic, with a count of 100.
        /// </summary>
        private void FFTReset100_Click(object sender, EventArgs e)
        {
            FFTResetOff.Checked = false;
            FFTReset10.Checked = false;
            FFTReset20.Checked = false;
            FFTReset50.Checked = false;

            if (FFTReset100.Checked == false)
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 100;
                FFTReset100.Checked = true;
            }
            else
            {
                Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 0;
                FFTReset100.Checked = false;
                FFTResetOff.Checked = true;
            }
        }

        /// <summary>
        /// Unlike the count items, Off does not toggle. Clicking it always stores 0 and leaves Off
        /// checked, even when it was already checked.
        /// </summary>
        private void FFTResetOff_Click(object sender, EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].FFTAvgResetCount[0] = 0;
            FFTReset10.Checked = false;
            FFTReset20.Checked = false;
            FFTReset50.Checked = false;
            FFTReset100.Checked = false;
            FFTResetOff.Checked = true;
        }

        /// <summary>
        /// The help keyword is set on every click. When btnI2C is checked, a click unchecks it and
        /// disposes the current dialog. Otherwise it creates a new I2C dialog, passes it this form
        /// and shows it, then decodes LogicData into I2CDecodedData, which is passed by ref.
        /// </summary>
        private void btnI2C_Click(object sender, EventArgs e)
        {
            this.helpProvider1.SetHelpKeyword(tbTrigWord, "1035");

            if (btnI2C.Checked)
            {
                btnI2C.Checked = false;
                I2CDlg.Dispose();
            }
            else
            {
                I2CDlg = new I2C();
                I2CDlg.frm1 = this;
                I2CDlg.Show();
                btnI2C.Checked = true;
                I2CDlg.Translate(Hardware.vars.DSOD[ActiveMSO].LogicData, ref Hardware.vars.DSOD[ActiveMSO].I2CDecodedData);
            }
        }

        /// <summary>
        /// Same open and close toggle as btnI2C_Click, but SPI decoding fills two ref buffers,
        /// SPIDecodedSOData and SPIDecodedSIData, from LogicData.
        /// </summary>
        private void btnSPI_Click(object sender, EventArgs e)
        {
            this.helpProvider1.SetHelpKeyword(tbTrigWord, "1034");

            if (btnSPI.Checked)
            {
                SPIDlg.Dispose();
                btnSPI.Checked = false;
            }
            else
            {
                SPIDlg = new SpiDecoderForm();
                SPIDlg.MainForm = this;
                SPIDlg.Show();
                btnSPI.Checked = true;
                SPIDlg.SPITranslate(Hardware.vars.DSOD[ActiveMSO].LogicData, ref Hardware.vars.DSOD[ActiveMSO].SPIDecodedSOData, ref Hardware.vars.DSOD[ActiveMSO].SPIDecodedSIData);
            }
        }

        private void btnCalibrateProbe_Click(object sender, EventArgs e)
        {
            // The probe button runs CalibrateProbe19.
            CalibrateProbe19();
        }

        /// <summary>
        /// CalibrateProbe28 covers both channels. It saves coupling, probe attenuation, offsets,
        /// V/div, trigger level and capture settings, then sets 10x probes, DC coupling, offsets
        /// near -1500, V/div near 2000 and trigger level 0. It runs Auto, drives the pattern
        /// generator and shows the Calibrate dialog, then restores the saved values.
        /// </summary>
        private void CalibrateProbe28()
        {
            this.helpProvider1.SetHelpKeyword(tbTrigWord, "1027");

            int PGStart = Hardware.vars.DSOD[ActiveMSO].PGStart;
            int PGEnd = Hardware.vars.DSOD[ActiveMSO].PGEnd;
            //dso is in an undesireable display mode
            if (Disp.DisplayMode != (byte)DispModes.DISP_DSO_TIMING && Disp.DisplayMode != (byte)DispModes.DISP_MSO_TIMING)
            {
                // Switches to DSO timing display unless the display is already DSO timing or MSO
                // timing.
                this.btnTimingDSO.PerformClick();
            }

            //backup various variables
            byte ch1Mode = Hardware.vars.DSOD[ActiveMSO].ACDCMode[0];
            // These values are read before the 10x and DC menu clicks below, because those clicks
            // may change them.
            byte ch2Mode = Hardware.vars.DSOD[ActiveMSO].ACDCMode[1];
            int ch1ProbeAttn = Hardware.vars.DSOD[ActiveMSO].ProbeAttn[0];
            int ch2ProbeAttn = Hardware.vars.DSOD[ActiveMSO].ProbeAttn[1];

            //set to generic 10X probes
            this.toolStripProb10x.PerformClick();
            this.toolStripProb10x2.PerformClick();
            // A channel whose ACDCMode was 0 is switched with the DC item now and switched back
            // with the AC item once the dialog closes. Channels with any other mode are left alone
            // both times.
            if (ch1Mode == 0)
            {
                this.toolStripCoupleDC.PerformClick();
            }
            if (ch2Mode == 0)
            {
                this.toolStripCoupleDC2.PerformClick();
            }
            Hardware.vars.DSOD[ActiveMSO].ProbeCalibrate = true;
            double ch1OffsetSave = Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0];
            double ch2OffsetSave = Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1];
            SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            // Offsets go to the nearest allowed value to -1500. At the end they are restored to
            // the nearest allowed value to the saved offset, so a saved offset that was not an
            // allowed value comes back rounded.
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0] = FindNearestOffset(-1500, 0);
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1] = FindNearestOffset(-1500, 1);

            double ch1VDivSave = Hardware.vars.DSOD[ActiveMSO].vDiv[0];
            double ch2VDivSave = Hardware.vars.DSOD[ActiveMSO].vDiv[1];
            Hardware.vars.DSOD[ActiveMSO].vDiv[0] = FindNearestVDiv(2000, 0);
            Hardware.vars.DSOD[ActiveMSO].vDiv[1] = FindNearestVDiv(2000, 1);

            SetupKnobVDiv();

            double TrigLevel = 0;
            // The trigger level is saved and set to 0 only when TrigChan is 0 or 1. The same check
            // at the end puts the saved level back, so any other trigger channel is never touched.
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0 || Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                TrigLevel = Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan];
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
                SetupknobTriggerLevel();
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
            }
            // GoStat is saved before capture is stopped, so the end of the method can tell whether
            // capture was running when it began.
            byte GoStatSave = Hardware.vars.GoStat;
            byte savedTrigSrc = Hardware.vars.DSOD[ActiveMSO].TrigOutSrc;
            int savedsampleInterval = Hardware.vars.sampleInterval;
            int saveNumDataPointsPerDivision = Hardware.vars.NumDataPointsPerDivision;
            Hardware.vars.sampleInterval = 2000;
            Hardware.vars.NumDataPointsPerDivision = 100;

            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }

            // Auto is clicked with capture stopped. The trigger source and pattern generator are
            // then set and the pattern data sent before GoCap starts the calibration capture.
            this.btnAuto.PerformClick();
            Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = 2;//TrigSrcConstantPG
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;
            Hardware.PGSendDataToMSO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);

            this.GoCap.PerformClick();

            // The dialog title names the active channel. The title is the only part of the dialog
            // this method sets.
            if (Hardware.vars.DSOD[ActiveMSO].ActiveCh == 0)
            {
                Calibrate.Text = "Calibrate Ch 1";
            }
            else
            {
                Calibrate.Text = "Calibrate Ch 2";
            }

            // ShowDialog is modal: nothing below runs until the user closes the Calibrate dialog.
            Calibrate.ShowDialog();

            if (ch1Mode == 0)
            {
                this.toolStripCoupleAC.PerformClick();
            }
            if (ch2Mode == 0)
            {
                this.toolStripCoupleAC2.PerformClick();
            }

            Hardware.vars.DSOD[ActiveMSO].ProbeCalibrate = false;
            Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = savedTrigSrc;
            Hardware.vars.sampleInterval = savedsampleInterval;
            Hardware.vars.NumDataPointsPerDivision = saveNumDataPointsPerDivision;
            // V/div is restored through FindNearestVDiv, so the restored value is the nearest
            // allowed one to what was saved.
            Hardware.vars.DSOD[ActiveMSO].vDiv[0] = FindNearestVDiv(ch1VDivSave, 0);
            Hardware.vars.DSOD[ActiveMSO].vDiv[1] = FindNearestVDiv(ch2VDivSave, 1);

            SetupKnobVDiv();

            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0] = FindNearestOffset(ch1OffsetSave, 0);
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1] = FindNearestOffset(ch2OffsetSave, 1);
            SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            SetupknobTriggerLevel();

            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0 || Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = TrigLevel;
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
            }
            // Only a saved attenuation of 1 is put back. Any other saved value leaves the 10x
            // setting made at the start.
            if (ch1ProbeAttn == 1)
            {
                this.toolStripProb1x.PerformClick();
            }
            if (ch2ProbeAttn == 1)
            {
                this.toolStripProb1x2.PerformClick();
            }
            // Both configure flags are raised so the restored settings reach the hardware, and
            // Refresh repaints the form before capture is clicked.
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;

            this.Refresh();

            // After the capture started before the dialog, GoCap is clicked once more here, and a
            // second time only when capture was running on entry.
            this.GoCap.PerformClick();

            if (GoStatSave == 1)
            {
                this.GoCap.PerformClick();
            }
        }

        /// <summary>
        /// CalibrateProbe19 works on the active channel only. It replaces the whole 1024-entry
        /// pattern buffer with a repeating square pattern and saves threshold, output enable,
        /// pattern range, offset, trigger level, loop and start modes and both sample intervals. It
        /// shows the Calibrate dialog, then restores everything and resends the original pattern.
        /// </summary>
        private void CalibrateProbe19()
        {
            this.helpProvider1.SetHelpKeyword(tbTrigWord, "1027");

            // PGStart and PGEnd are read before they are overwritten with 0 and 1023, and are
            // written back once the dialog closes.
            int PGStart = Hardware.vars.DSOD[ActiveMSO].PGStart;
            int PGEnd = Hardware.vars.DSOD[ActiveMSO].PGEnd;
            //dso is in an undesireable display mode
            if (Disp.DisplayMode != (byte)DispModes.DISP_DSO_TIMING && Disp.DisplayMode != (byte)DispModes.DISP_MSO_TIMING)
            {
                this.btnTimingDSO.PerformClick();
            }
           
            int i, j;

            //backup various variables

            byte channelMode = Hardware.vars.DSOD[ActiveMSO].ACDCMode[Hardware.vars.DSOD[ActiveMSO].ActiveCh];

            // Only the active channel's coupling is switched, with the DC item for channel 0 and
            // the DC2 item for any other ActiveCh. The same test picks the AC item afterward.
            if (channelMode == 0 && Hardware.vars.DSOD[ActiveMSO].ActiveCh == 0)
            {
                this.toolStripCoupleDC.PerformClick();
            }
            else if (channelMode == 0)
            {
                this.toolStripCoupleDC2.PerformClick();
            }

            //pgdata[] has 1024 bytes, therefore it is enough to cover the maximum
            //horizontal locations that can appear.
            for (i = 0; i < 1024; i++)
            {
                // The user's pattern data and IO modes are copied into the calibration buffers so
                // they can be put back once the dialog closes.
                Hardware.vars.DSOD[ActiveMSO].PGDataCalBuffer[i] = Hardware.vars.DSOD[ActiveMSO].PGData[i];
                Hardware.vars.DSOD[ActiveMSO].PGDataCalIOMode[i] = Hardware.vars.DSOD[ActiveMSO].PGIOMode[i];
            }

            // i takes the values 0, 128, …, 896, giving eight blocks of 128 that fill indices 0 to
            // 1023. In each block, entries 0 to 63 get 128 and entries 64 to 127 get 0, and all
            // 128 IO modes get 255. Example: PGData[130] is 128 and PGData[200] is 0.
            for (i = 0; i <= 896; i += 128)
            {
                for (j = 0; j < 64; j++)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGData[i + j] = 128;
                }
                for (j = 64; j < 128; j++)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGData[i + j] = 0;
                }
                for (j = 0; j < 128; j++)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGIOMode[i + j] = 255;
                }
            }

            // The threshold, output enable and pattern range are overwritten only after the
            // current values are saved; PGStart 0 and PGEnd 1023 span the full square pattern.
            ushort savedLAThreshold = Hardware.vars.DSOD[ActiveMSO].LAThreshold;
            Hardware.vars.DSOD[ActiveMSO].LAThreshold = 5;

            byte savedPGOutputEnable = Hardware.vars.DSOD[ActiveMSO].PGOutputEnable;
            Hardware.vars.DSOD[ActiveMSO].PGOutputEnable = 255;
            Hardware.vars.DSOD[ActiveMSO].PGStart = 0;
            Hardware.vars.DSOD[ActiveMSO].PGEnd = 1023;

            double savedOffset = Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh];
            SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            // The offset is moved to the nearest allowed value to 0 while calibrating, and set
            // back to the nearest allowed value to savedOffset afterwards.
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(0, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            double TrigLevel = 0;

            // The same trigger-level save and zero as in CalibrateProbe28, done only when TrigChan
            // is 0 or 1.
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0 || Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                TrigLevel = Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan];
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
                SetupknobTriggerLevel();
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
            }
            // Every value changed below is saved first and written back after the dialog. Loop and
            // start modes are set to 1, the pattern sample interval to 20000 and the capture
            // interval to 10000.
            byte GoStatSave = Hardware.vars.GoStat;
            byte savedTrigSrc = Hardware.vars.DSOD[ActiveMSO].TrigOutSrc;
            int savedsampleInterval = Hardware.vars.sampleInterval;
            int savedPGsampleInterval = Hardware.vars.DSOD[ActiveMSO].PGsampleInterval;
            int saveNumDataPointsPerDivision = Hardware.vars.NumDataPointsPerDivision;
            byte savedPGStartMode = Hardware.vars.DSOD[ActiveMSO].PGStartMode;
            byte savedLoopMode = Hardware.vars.DSOD[ActiveMSO].PGLoopMode;
            Hardware.vars.DSOD[ActiveMSO].PGLoopMode = 1;
            Hardware.vars.DSOD[ActiveMSO].PGStartMode = 1;
            Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = 20000;
            Hardware.vars.sampleInterval = 10000;
            Hardware.vars.NumDataPointsPerDivision = 100;

            // Capture is clicked off when running, so the trigger source and pattern data below
            // are sent with capture idle.
            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }

            Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = 2;//TrigSrcConstantPG
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;
            Hardware.PGSendDataToMSO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);

            this.GoCap.PerformClick();

            // The method blocks here until the modal Calibrate dialog is closed. Unlike
            // CalibrateProbe28, its title is not set.
            Calibrate.ShowDialog();

            if (channelMode == 0 && Hardware.vars.DSOD[ActiveMSO].ActiveCh == 0)
            {
                this.toolStripCoupleAC.PerformClick();
            }
            else if (channelMode == 0)
            {
                this.toolStripCoupleAC2.PerformClick();
            }

            // Puts back the saved pattern data and IO modes over the calibration square pattern.
            for (i = 0; i < 1024; i++)
            {
                Hardware.vars.DSOD[ActiveMSO].PGData[i] = Hardware.vars.DSOD[ActiveMSO].PGDataCalBuffer[i];
                Hardware.vars.DSOD[ActiveMSO].PGIOMode[i] = Hardware.vars.DSOD[ActiveMSO].PGDataCalIOMode[i];
            }

            // PGStart and PGEnd come from the locals read at the top of the method, before they
            // were changed.
            Hardware.vars.DSOD[ActiveMSO].PGStart = PGStart;
            Hardware.vars.DSOD[ActiveMSO].PGEnd = PGEnd;
            Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = savedTrigSrc;
            Hardware.vars.sampleInterval = savedsampleInterval;
            Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = savedPGsampleInterval;
            Hardware.vars.DSOD[ActiveMSO].PGStartMode = savedPGStartMode;

            Hardware.vars.NumDataPointsPerDivision = saveNumDataPointsPerDivision;
            Hardware.vars.DSOD[ActiveMSO].PGLoopMode = savedLoopMode;
            Hardware.vars.DSOD[ActiveMSO].PGOutputEnable = savedPGOutputEnable;
            Hardware.vars.DSOD[ActiveMSO].LAThreshold = savedLAThreshold;

            // The offset is restored to the nearest allowed value to savedOffset, as the comment
            // at the top of the offset change says.
            SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(savedOffset, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            SetupknobTriggerLevel();

            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0 || Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = TrigLevel;
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
            }

            // After raising both configure flags, GoCap is clicked before the restored pattern is
            // sent. GoCap is clicked once more only when capture was running on entry.
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;
            this.GoCap.PerformClick();
            Hardware.PGSendDataToMSO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);

            if (GoStatSave == 1)
            {
                this.GoCap.PerformClick();
            }
        }

        /// <summary>
        /// timer1 is stopped while the modal Setup dialog is open and restarted afterward only if
        /// it was running before.
        /// </summary>
        private void menuDropDownSetup_Click(object sender, EventArgs e)
        {
            bool timerStatus = timer1.Enabled;

            if (timerStatus)
            {
                timer1.Stop();
            }
            this.helpProvider1.SetHelpKeyword(tbTrigWord, "1028");
            Setup.ShowDialog();
            // The plot area is recomputed because Setup may have changed settings that affect
            // layout.
            CalcDataAreaSize(this.Width, this.Height);
            // The PG GO/STOP button is shown only when PGStartMode is 3. In any other mode, a
            // running generator (GoStatPG 1) is stopped through the button's own handler before
            // the button is hidden.
            if (Hardware.vars.DSOD[ActiveMSO].PGStartMode == 3)
            {
                btnPG_GO_STOP.Visible = true;
            }
            else
            {
                if (Hardware.vars.GoStatPG == 1)
                {
                    this.btnPG_GO_STOP.PerformClick();
                }
                this.btnPG_GO_STOP.Visible = false;
            }
            // Each knob recomputes its dimensions, then is invalidated so it repaints with them.
            knobOffset.setDimensions();
            knobOffset2.setDimensions();
            knobRate.setDimensions();
            knobTriggerLevel.setDimensions();
            knobVDiv.setDimensions();
            knobVDiv2.setDimensions();

            knobOffset.Invalidate();
            knobOffset2.Invalidate();
            knobRate.Invalidate();
            knobTriggerLevel.Invalidate();
            knobVDiv.Invalidate();
            knobVDiv2.Invalidate();
            //recolor the ch1 and ch2 buttons.  needed because
            //channel colors may have changed
            btnCH1.BackColor = Setup.GetColor(0, 0, 9);
            btnCH2.BackColor = Setup.GetColor(1, 0, 9);
            if (Disp.DisplayMode == (byte)DispModes.DISP_FFT)
            {
                // The FFT vertical zoom buttons are rebuilt only when the FFT display is active.
                FFTSetupVertZoomButtons();
            }
            RefreshScreen();

            //restart timer
            if (timerStatus)
            {
                timer1.Start();
            }
        }

        /// <summary>
        /// This button toggles on GoStatPG. Stopping sets GoStatPG to 0, resets the label to green
        /// "PG GO" and, if hardware is found, sends a PG configuration with loop mode 0 and start
        /// mode 0, then raises the configure flag.
        /// </summary>
        private void btnPG_GO_STOP_Click(object sender, EventArgs e)
        {
            if (Hardware.vars.GoStatPG == 1)
            {
                Hardware.vars.GoStatPG = 0;
                btnPG_GO_STOP.Text = "PG GO";
                btnPG_GO_STOP.BackColor = Color.Green;

                if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_FOUND)
                {
                    Hardware.ConfigureHardwarePGBody(Hardware.vars.serialPort1[ActiveMSO], timer1, 0, Hardware.vars.DSOD[ActiveMSO].PGLoopCnt, 0, ActiveMSO); // Stop Loop
                    Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;
                }
            }
            else
            {
                // Starting does nothing with the device when hardware is not found, but the label
                // may still change below.
                if (Hardware.vars.DSOD[ActiveMSO].HardwareStatus == Hardware.vars.HARDWARE_FOUND)
                {
                    this.btnPG_GO_STOP.Enabled = false;
                    // With capture running, only OutputPGDataNow is set here. With capture
                    // stopped, any pending DAC threshold is sent and its flag cleared, the PG is
                    // configured if flagged, and the pattern is started with PatternManualGO.
                    if (Hardware.vars.GoStat == 1)
                    {
                        Hardware.vars.OutputPGDataNow = true;
                    }
                    else
                    {
                        if (Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringDAC)
                        {
                            string buffer = "";
                            Hardware.ConfigureThresholdLevel(ref buffer, ActiveMSO);
                            Hardware.SerialWrite(Hardware.vars.serialPort1[ActiveMSO], timer1, buffer, Hardware.vars.DSOD[ActiveMSO].HardwareStatus);
                            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringDAC = false;
                        }
                        if (Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG)
                        {
                            // HardwareNeedsConfiguringPG is not cleared in this handler after the
                            // configuration is sent.
                            Hardware.ConfigureHardwarePGBody(Hardware.vars.serialPort1[ActiveMSO], timer1, Hardware.vars.DSOD[ActiveMSO].PGLoopMode, Hardware.vars.DSOD[ActiveMSO].PGLoopCnt, Hardware.vars.DSOD[ActiveMSO].PGStartMode, ActiveMSO); // Refresh Loop Counter
                        }

                        Hardware.PatternManualGO(Hardware.vars.serialPort1[ActiveMSO], timer1, ActiveMSO);
                    }
                    // The button stays disabled during a 500 ms sleep, which blocks the UI thread
                    // for that time.
                    System.Threading.Thread.Sleep(500);//give some time to send across the USB port and to process the result before enabling the button again
                    this.btnPG_GO_STOP.Enabled = true;
                }//Hardware is connected
                
                // Only loop mode 1 turns the button into "PG STOP" and sets GoStatPG to 1. With
                // any other loop mode GoStatPG stays 0, so the button keeps reading "PG GO" after
                // each start.
                if (Hardware.vars.DSOD[ActiveMSO].PGLoopMode == 1)
                {
                    Hardware.vars.GoStatPG = 1;
                    btnPG_GO_STOP.Text = "PG STOP";
                    btnPG_GO_STOP.BackColor = Color.Red;
                }
            }
        }
    }
}

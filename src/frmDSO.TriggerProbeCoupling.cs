/*
 * Event handlers for the oscilloscope form that turn trigger, zoom, FFT scale, probe, coupling and
 * calibration choices into settings on the active unit's entry in Hardware.vars.DSOD. Most
 * handlers follow the same order: update the controls, write the setting, raise
 * HardwareNeedsConfiguringMSO so the change is picked up, then redraw with DisplayBtns or
 * RefreshScreen. Trigger channel codes in TrigChan are 0 and 1 for the two analog inputs, 2 for
 * the logic analyzer, 3 for I2C and 4 for SPI, and the edge and source handlers rely on that
 * split. TrigSourceDSO_Body replays the edge handlers to rebuild the panel for the new channel.
 * Coupling and calibration handlers stop a running capture through GoCap before they change
 * settings and start it again afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MSO1800
{
    public partial class frmDSO : System.Windows.Forms.Form
    {
        private void chkboxRIS_CheckStateChanged(object sender, System.EventArgs e)
        {

        }
        #region trigger source buttons
        /// <summary>
        /// Plain edge trigger with slope 0 (the rising handlers write 0 and the falling ones write
        /// 1). The pulse-width controls are hidden because mode 0 has no width condition.
        /// </summary>
        private void TrigEdgeRising_Click(System.Object sender, System.EventArgs e)
        {
            this.cbPulseWidth.Visible = this.txtPulseWidthTitle.Visible = false;
            // Edge triggers apply only to the analog inputs, so a TrigChan left at 2, 3 or 4 by a
            // logic-analyzer or serial source is reset to channel 0. This must run before the
            // TrigSlope write below, which indexes by TrigChan.
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            // TrigModeDSO 0 is the plain edge mode; 1 and 2 are the two pulse-width modes that
            // TrigSourceDSO_Body tells apart.
            Hardware.vars.DSOD[ActiveMSO].TrigModeDSO = 0;
            Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
            // Raising this flag marks the unit's settings as changed. Nothing in this document
            // clears it.
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        private void TrigEdgeFalling_Click(System.Object sender, System.EventArgs e)
        {
            // Passes the active unit so the body can also be called directly for a given unit.
            TrigEdgeFalling_Body(ActiveMSO);
        }
        /// <summary>
        /// Same steps as the rising handler but writes slope 1. The channel clamp and the slope
        /// write use ActiveMSO, and only the configuration flag uses UnitNum.
        /// </summary>
        private void TrigEdgeFalling_Body(int UnitNum)
        {
            this.cbPulseWidth.Visible = this.txtPulseWidthTitle.Visible = false;
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            Hardware.vars.DSOD[ActiveMSO].TrigModeDSO = 0;
            Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 1;
            Hardware.vars.DSOD[UnitNum].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        private void TrigEdgeRisingWGE_Click(System.Object sender, System.EventArgs e)
        {
            TrigEdgeRisingWGE_Body(ActiveMSO);
        }
        /// <summary>
        /// Selects width mode 1 with slope 0 and shows the pulse-width picker. Besides its click
        /// wrapper, TrigSourceDSO_Body calls this directly when it replays mode 1 with slope 0
        /// after a source change.
        /// </summary>
        private void TrigEdgeRisingWGE_Body(int UnitNum)
        {
            this.cbPulseWidth.Visible = this.txtPulseWidthTitle.Visible = true;
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            // The mode and the slope are stored on UnitNum, while the slope index comes from the
            // active unit's TrigChan after the clamp above.
            Hardware.vars.DSOD[UnitNum].TrigModeDSO = 1;
            Hardware.vars.DSOD[UnitNum].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
            Hardware.vars.DSOD[UnitNum].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        private void TrigEdgeRisingWLT_Click(System.Object sender, System.EventArgs e)
        {
            TrigEdgeRisingWLT_Body(ActiveMSO);
        }
        /// <summary>
        /// Width mode 2, which the switch in TrigSourceDSO_Body describes as a low-level width,
        /// with slope 0. TrigSourceDSO_Body reaches it through TrigEdgeRisingWLT.PerformClick.
        /// </summary>
        private void TrigEdgeRisingWLT_Body(int UnitNum)
        {
            this.cbPulseWidth.Visible = this.txtPulseWidthTitle.Visible = true;
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            Hardware.vars.DSOD[UnitNum].TrigModeDSO = 2;
            Hardware.vars.DSOD[UnitNum].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
            Hardware.vars.DSOD[UnitNum].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        /// <summary>
        /// Width mode 1 with slope 1. TrigSourceDSO_Body reaches it through PerformClick when the
        /// stored slope for the new channel is 1.
        /// </summary>
        private void TrigEdgeFallingWGE_Click(System.Object sender, System.EventArgs e)
        {
            this.cbPulseWidth.Visible = this.txtPulseWidthTitle.Visible = true;
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            Hardware.vars.DSOD[ActiveMSO].TrigModeDSO = 1;
            Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 1;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        /// <summary>
        /// Width mode 2 with slope 1, the falling counterpart of the handler above. It is also
        /// replayed by TrigSourceDSO_Body.
        /// </summary>
        private void TrigEdgeFallingWLT_Click(System.Object sender, System.EventArgs e)
        {
            this.cbPulseWidth.Visible = this.txtPulseWidthTitle.Visible = true;
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
                Hardware.vars.DSOD[ActiveMSO].TrigChan = 0;
            Hardware.vars.DSOD[ActiveMSO].TrigModeDSO = 2;
            Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 1;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        /// <summary>
        /// Slope control shown for the logic-analyzer and serial sources. Unlike the analog edge
        /// handlers it does not clamp TrigChan, so it writes the slope for channel 2, 3 or 4.
        /// TrigSlope must therefore have at least five entries.
        /// </summary>
        private void TrigEdgeFT_Click(System.Object sender, System.EventArgs e)
        {
            // Writes slope 0 without touching TrigModeDSO, so the edge or width mode chosen
            // earlier is kept.
            Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }
        /// <summary>
        /// Writes slope 1 for the current channel. It shares every other rule with the handler
        /// above.
        /// </summary>
        private void TrigEdgeTF_Click(System.Object sender, System.EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 1;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            this.DisplayBtns();
        }

        /// <summary>
        /// Each analog source button passes its channel number, 0 or 1, to the shared body below.
        /// </summary>
        private void TrigSourceDSO_Click(System.Object sender, System.EventArgs e)
        {
            TrigSourceDSO_Body(ActiveMSO, 0);
        }
        private void TrigSourceDSO2_Click(System.Object sender, System.EventArgs e)
        {
            TrigSourceDSO_Body(ActiveMSO, 1);
        }
        /// <summary>
        /// Rebuilds the trigger panel for analog channel TrigChanVal, 0 or 1. The previous source
        /// and the unit's TrigModeDSO decide which edge handler is replayed. If TrigChanVal is
        /// anything else, none of the source items stay checked, but TrigChan is still set to it.
        /// </summary>
        private void TrigSourceDSO_Body(int UnitNum, int TrigChanVal)
        {
            // Shows the six analog edge buttons and hides the slope pair used by the digital
            // sources. The LA, SPI and I2C handlers do the reverse.
            this.TrigEdgeRising.Visible = this.TrigEdgeFalling.Visible = this.TrigEdgeRisingWGE.Visible = this.TrigEdgeRisingWLT.Visible = this.TrigEdgeFallingWGE.Visible = this.TrigEdgeFallingWLT.Visible = true;
            this.TrigEdgeTF.Visible = this.TrigEdgeFT.Visible = false;
            // Clears all five source items and then checks only the selected one, so they act as
            // one exclusive group.
            this.TrigSourceDSO.Checked = this.TrigSourceDSO2.Checked = this.TrigSourceLA.Checked = this.TrigSourceSPI.Checked = this.TrigSourceI2C.Checked = false;
            if (TrigChanVal == 0)
                this.TrigSourceDSO.Checked = true;
            else if (TrigChanVal == 1)
                this.TrigSourceDSO2.Checked = true;
            this.knobTriggerLevel.Visible = true;

            // Hides the pulse-width controls for every mode. For modes 1 and 2 the handler
            // replayed in the switch shows them again, so for a plain edge trigger they stay
            // hidden.
            this.txtPulseWidthTitle.Visible = this.cbPulseWidth.Visible = false;
            // The width pulldown is set up before the switch, so it is ready when a replayed width
            // handler makes it visible.
            SetupTrigWidthPulldown();
            this.tbTrigWord.Visible = false;
            this.labelSerialWord1.Visible = this.labelSerialWord2.Visible = this.labelSerialWord3.Visible = this.labelSerialWord4.Visible = this.tbSerialWd1.Visible = this.tbSerialWd2.Visible = this.tbSerialWd3.Visible = this.tbSerialWd4.Visible = false;
            this.cbSPIMode.Visible = false;
            this.lLSB.Visible = false;
            // Worked example: with mode 2 and TrigSlope[1] equal to 1, clicking TrigSourceDSO2
            // replays TrigEdgeFallingWLT. That handler keeps mode 2, writes slope 1, shows the
            // width picker, and only then sets TrigChan to 1. If the stored slope is neither 0 nor
            // 1, no handler runs, but the channel still changes.
            switch ((int)Hardware.vars.DSOD[UnitNum].TrigModeDSO)
            {
                case 1:   // Rising or Falling Edge with Pulse total Width <,>,< >
                    // The slope is read for the new channel TrigChanVal, which is only written
                    // to TrigChan after the replayed handler has run.
                    if (Hardware.vars.DSOD[UnitNum].TrigSlope[TrigChanVal] == 0)
                        TrigEdgeRisingWGE_Body(UnitNum);
                    else if (Hardware.vars.DSOD[UnitNum].TrigSlope[TrigChanVal] == 1)
                        this.TrigEdgeFallingWGE.PerformClick();
                    // TrigChan is assigned after the replayed handler on every path, so the new
                    // channel is in place for SetupknobTriggerLevel below.
                    Hardware.vars.DSOD[UnitNum].TrigChan = TrigChanVal;
                    break;
                case 2:   // Rising or Falling Edge with Low Level Width  <,>,< >
                    if (Hardware.vars.DSOD[UnitNum].TrigSlope[TrigChanVal] == 0)
                        this.TrigEdgeRisingWLT.PerformClick();
                    else if (Hardware.vars.DSOD[UnitNum].TrigSlope[TrigChanVal] == 1)
                        this.TrigEdgeFallingWLT.PerformClick();
                    Hardware.vars.DSOD[UnitNum].TrigChan = TrigChanVal;
                    break;
                default:  // Rising or Falling Edge
                    Hardware.vars.DSOD[UnitNum].TrigChan = TrigChanVal;
                    break;
            }
            // The trigger-level knob is set up after TrigChan holds the new channel, so it
            // reflects that channel and not the previous one.
            SetupknobTriggerLevel();

            RefreshScreen();
            DisplayBtns();
            Hardware.vars.DSOD[UnitNum].HardwareNeedsConfiguringMSO = true;
            // Besides the FFTs, marking the data invalid forces results computed with the old
            // trigger source to be recalculated.
            Hardware.vars.DSOD[UnitNum].DataValid = false;  // to force recompute of FFTs
        }
        /// <summary>
        /// Selects the logic analyzer as the trigger source, channel code 2. The analog edge
        /// buttons and the level knob are hidden, and the TF/FT slope pair is shown because a level
        /// does not apply to a digital source.
        /// </summary>
        private void TrigSourceLA_Click(System.Object sender, System.EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].TrigChan = 2;
            this.TrigEdgeRising.Visible = this.TrigEdgeFalling.Visible = this.TrigEdgeRisingWGE.Visible = this.TrigEdgeRisingWLT.Visible = this.TrigEdgeFallingWGE.Visible = this.TrigEdgeFallingWLT.Visible = false;
            this.TrigEdgeTF.Visible = this.TrigEdgeFT.Visible = true;
            this.TrigSourceDSO.Checked = this.TrigSourceDSO2.Checked = this.TrigSourceLA.Checked = this.TrigSourceSPI.Checked = this.TrigSourceI2C.Checked = false;
            this.TrigSourceLA.Checked = true;
            this.knobTriggerLevel.Visible = false;
            this.txtPulseWidthTitle.Visible = this.cbPulseWidth.Visible = false;
            this.tbTrigWord.Visible = true;
            // Loads the pattern text box from the unit's stored TrigLAWord, so the box shows the
            // saved word each time this source is chosen.
            this.tbTrigWord.Text = Hardware.vars.DSOD[ActiveMSO].TrigLAWord;
            this.labelSerialWord1.Visible = this.labelSerialWord2.Visible = this.labelSerialWord3.Visible = this.labelSerialWord4.Visible = this.tbSerialWd1.Visible = this.tbSerialWd2.Visible = this.tbSerialWd3.Visible = this.tbSerialWd4.Visible = false;
            this.cbSPIMode.Visible = false;
            this.lLSB.Visible = true;
            DisplayBtns();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;  // to force recompute of FFTs

        }
        /// <summary>
        /// SPI trigger, channel code 4. It shows the four serial-word boxes and the SPI mode
        /// selector. The LA pattern box is hidden because the serial words take its place.
        /// </summary>
        private void TrigSourceSPI_Click(System.Object sender, System.EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].TrigChan = 4;
            this.TrigEdgeRising.Visible = this.TrigEdgeFalling.Visible = this.TrigEdgeRisingWGE.Visible = this.TrigEdgeRisingWLT.Visible = this.TrigEdgeFallingWGE.Visible = this.TrigEdgeFallingWLT.Visible = false;
            this.TrigEdgeTF.Visible = this.TrigEdgeFT.Visible = true;
            this.TrigSourceDSO.Checked = this.TrigSourceDSO2.Checked = this.TrigSourceLA.Checked = this.TrigSourceSPI.Checked = this.TrigSourceI2C.Checked = false;
            this.TrigSourceSPI.Checked = true;
            this.knobTriggerLevel.Visible = false;
            this.txtPulseWidthTitle.Visible = this.cbPulseWidth.Visible = false;
            this.tbTrigWord.Visible = false;
            this.labelSerialWord1.Visible = this.labelSerialWord2.Visible = this.labelSerialWord3.Visible = this.labelSerialWord4.Visible = this.tbSerialWd1.Visible = this.tbSerialWd2.Visible = this.tbSerialWd3.Visible = this.tbSerialWd4.Visible = true;
            this.cbSPIMode.Visible = true;
            this.lLSB.Visible = true;
            DisplayBtns();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;  // to force recompute of FFTs
        }
        /// <summary>
        /// I2C trigger, channel code 3. The panel matches the SPI panel except that the SPI mode
        /// selector stays hidden.
        /// </summary>
        private void TrigSourceI2C_Click(System.Object sender, System.EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].TrigChan = 3;
            this.TrigEdgeRising.Visible = this.TrigEdgeFalling.Visible = this.TrigEdgeRisingWGE.Visible = this.TrigEdgeRisingWLT.Visible = this.TrigEdgeFallingWGE.Visible = this.TrigEdgeFallingWLT.Visible = false;
            this.TrigEdgeTF.Visible = this.TrigEdgeFT.Visible = true;
            this.TrigSourceDSO.Checked = this.TrigSourceDSO2.Checked = this.TrigSourceLA.Checked = this.TrigSourceSPI.Checked = this.TrigSourceI2C.Checked = false;
            this.TrigSourceI2C.Checked = true;
            this.knobTriggerLevel.Visible = false;
            this.txtPulseWidthTitle.Visible = this.cbPulseWidth.Visible = false;
            this.tbTrigWord.Visible = false;
            this.labelSerialWord1.Visible = this.labelSerialWord2.Visible = this.labelSerialWord3.Visible = this.labelSerialWord4.Visible = this.tbSerialWd1.Visible = this.tbSerialWd2.Visible = this.tbSerialWd3.Visible = this.tbSerialWd4.Visible = true;
            this.cbSPIMode.Visible = false;
            this.lLSB.Visible = true;
            DisplayBtns();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;  // to force recompute of FFTs
        }

        #endregion
        /// <summary>
        /// Zoom-to-fit is style 0. Only this choice resets the horizontal scroll to the start and
        /// fixes the grid at 10 divisions wide. The fixed zoom ratios keep the current scroll
        /// position.
        /// </summary>
        private void ZoomFit_Click(System.Object sender, System.EventArgs e)
        {
            this.Zoom1to1.Checked = this.Zoom1to2.Checked = this.Zoom1to5.Checked = this.Zoom1to10.Checked = false;
            this.ZoomFit.Checked = true;
            this.ZoomControl.Image = MSO1800.Properties.Resources.zoomfit;
            Disp.HorzZoomStyle = 0;
            // The rate knob is rebuilt for the new zoom style before the data area is resized,
            // matching the order in every zoom handler.
            this.SetupKnobRate();
            Disp.ScrollPos = 0;
            Disp.NumDivisionsWide = 10;
            CalcDataAreaSize(this.Width, this.Height);
        }
        /// <summary>
        /// Zoom styles 1 to 4 stand for 1:1, 1:2, 1:5 and 1:10. Each handler unchecks the other
        /// four items, shows the matching toolbar image, then rebuilds the rate knob and the data
        /// area.
        /// </summary>
        private void Zoom1to1_Click(System.Object sender, System.EventArgs e)
        {
            this.ZoomFit.Checked = this.Zoom1to2.Checked = this.Zoom1to5.Checked = this.Zoom1to10.Checked = this.Zoom1to10.Checked = false;
            this.Zoom1to1.Checked = true;
            this.ZoomControl.Image = MSO1800.Properties.Resources.zoom100;
            Disp.HorzZoomStyle = 1;
            this.SetupKnobRate();
            CalcDataAreaSize(this.Width, this.Height);
        }
        private void Zoom1to2_Click(System.Object sender, System.EventArgs e)
        {
            this.ZoomFit.Checked = this.Zoom1to1.Checked = this.Zoom1to5.Checked = this.Zoom1to10.Checked = false;
            this.Zoom1to2.Checked = true;
            this.ZoomControl.Image = MSO1800.Properties.Resources.zoom200;
            Disp.HorzZoomStyle = 2;
            this.SetupKnobRate();
            CalcDataAreaSize(this.Width, this.Height);
        }
        private void Zoom1to5_Click(System.Object sender, System.EventArgs e)
        {
            this.ZoomFit.Checked = this.Zoom1to1.Checked = this.Zoom1to2.Checked = this.Zoom1to10.Checked = false;
            this.Zoom1to5.Checked = true;
            this.ZoomControl.Image = MSO1800.Properties.Resources.zoom500;
            Disp.HorzZoomStyle = 3;
            this.SetupKnobRate();
            CalcDataAreaSize(this.Width, this.Height);
        }
        private void Zoom1to10_Click(System.Object sender, System.EventArgs e)
        {
            this.ZoomFit.Checked = this.Zoom1to1.Checked = this.Zoom1to2.Checked = this.Zoom1to5.Checked = false;
            this.Zoom1to10.Checked = true;
            this.ZoomControl.Image = MSO1800.Properties.Resources.zoom1000;
            Disp.HorzZoomStyle = 4;
            this.SetupKnobRate();
            CalcDataAreaSize(this.Width, this.Height);
        }
        /// <summary>
        /// Refills the FFT vertical-scale combo box for the current FFTMode. Modes 0 and 1 get a
        /// dBm list. Any other mode gets a millivolt list, or a mixed mV/V list when
        /// Disp.FFTCustomVertScale is true. All three lists have 24 entries, "Auto" followed by 23
        /// steps in a 1-2-5 sequence.
        /// </summary>
        private void FFTSetupVertZoomButtons()
        {
            // The selection is saved as a position, not a value, because Items.Clear drops the
            // current selection.
            int tmpIndex = this.cbFFTVertscale.SelectedIndex;
            this.cbFFTVertscale.Items.Clear();
            switch ((int)Hardware.vars.DSOD[ActiveMSO].FFTMode)
            {
                case 0:
                case 1:
                    this.cbFFTVertscale.Items.Add("Auto");
                    // FmtFFTNumStg builds the text for each step from the number, the unit suffix
                    // and the 3 passed as its last argument.
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(0.1, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(0.2, " dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(0.5, " dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2, " dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10, " dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(50, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(100, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(200, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(500, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(50000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(100000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(200000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(500000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1000000, "dBm/div", 3));
                    this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2000000, "dBm/div", 3));
                    break;
                case 2:
                case 4:
                default:
                    // The custom list keeps millivolts up to 20,000,000 mV/div. The standard list
                    // switches to volts after 500 mV/div. Both have the same number of entries, so
                    // a saved index lands on the same step position in either list.
                    if (Disp.FFTCustomVertScale == true)
                    {
                        this.cbFFTVertscale.Items.Add("Auto");
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(50, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(100, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(200, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(500, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(50000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(100000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(200000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(500000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1000000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2000000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5000000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10000000, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20000000, "mV/div", 3));
                    }
                    else
                    {
                        this.cbFFTVertscale.Items.Add("Auto");
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(50, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(100, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(200, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(500, "mV/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(50, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(100, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(200, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(500, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(1000, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(2000, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(5000, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(10000, "V/div", 3));
                        this.cbFFTVertscale.Items.Add(FmtFFTNumStg(20000, "V/div", 3));
                    }
                    break;
            }
            // The old index is restored into the new list. For example, index 4 reads 1 dBm/div in
            // modes 0 and 1 but 10 mV/div in the other modes. Because every list has 24 entries,
            // any saved index from -1 to 23 is valid.
            this.cbFFTVertscale.SelectedIndex = tmpIndex;
        }
        /// <summary>
        /// Sets the channel 1 probe (index 0) to 1x attenuation. The V/div knob is rebuilt before
        /// vDiv is passed through FindNearestVDiv, so the snap uses the knob built for the new
        /// attenuation.
        /// </summary>
        private void toolStripProb1x_Click(System.Object sender, System.EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].ProbeAttn[0] = 1;
            toolStripProbe.Text = "1X";
            SetupKnobVDiv();
            // The stored vDiv for channel index 0 is replaced with the value FindNearestVDiv
            // returns for it. The new value is only redrawn by RefreshScreen; the hardware flag is
            // not raised here.
            Hardware.vars.DSOD[ActiveMSO].vDiv[0] = FindNearestVDiv(Hardware.vars.DSOD[ActiveMSO].vDiv[0], 0);
            this.toolStripProb1x.Checked = true;
            this.toolStripProb10x.Checked = false;
            RefreshScreen();
        }
        /// <summary>
        /// Sets the channel 1 probe to 10x. This handler updates the label before the attenuation,
        /// but runs the same knob rebuild and vDiv snap as the 1x handler.
        /// </summary>
        private void toolStripProb10x_Click(System.Object sender, System.EventArgs e)
        {
            toolStripProbe.Text = "10X";
            Hardware.vars.DSOD[ActiveMSO].ProbeAttn[0] = 10;
            SetupKnobVDiv();
            Hardware.vars.DSOD[ActiveMSO].vDiv[0] = FindNearestVDiv(Hardware.vars.DSOD[ActiveMSO].vDiv[0], 0);
            this.toolStripProb1x.Checked = false;
            this.toolStripProb10x.Checked = true;
            RefreshScreen();
        }
        /// <summary>
        /// Probe handlers for the second channel use index 1 in ProbeAttn and vDiv and the second
        /// set of menu items. Otherwise they match the channel 1 pair.
        /// </summary>
        private void toolStripProb1x2_Click(System.Object sender, System.EventArgs e)
        {
            Hardware.vars.DSOD[ActiveMSO].ProbeAttn[1] = 1;
            toolStripProbe2.Text = "1X";
            SetupKnobVDiv();
            Hardware.vars.DSOD[ActiveMSO].vDiv[1] = FindNearestVDiv(Hardware.vars.DSOD[ActiveMSO].vDiv[1], 1);
            this.toolStripProb1x2.Checked = true;
            this.toolStripProb10x2.Checked = false;
            RefreshScreen();
        }
        private void toolStripProb10x2_Click(System.Object sender, System.EventArgs e)
        {
            toolStripProbe2.Text = "10X";
            Hardware.vars.DSOD[ActiveMSO].ProbeAttn[1] = 10;
            SetupKnobVDiv();
            Hardware.vars.DSOD[ActiveMSO].vDiv[1] = FindNearestVDiv(Hardware.vars.DSOD[ActiveMSO].vDiv[1], 1);
            this.toolStripProb1x2.Checked = false;
            this.toolStripProb10x2.Checked = true;
            RefreshScreen();
        }
        /// <summary>
        /// Sets channel 1 (index 0) to AC coupling, stored as ACDCMode 0; DC is stored as 128.
        /// </summary>
        private void toolStripCoupleAC_Click(System.Object sender, System.EventArgs e)
        {
            // GoStat is read once, before any click. A GoStat of 1 means one click before the
            // change and one after, both driven by this saved value. Reading GoStat again after
            // the first click would give a different answer.
            byte Stat = Hardware.vars.GoStat;
            if (Stat == 1)
                this.GoCap.PerformClick();
            toolStripCouple.Text = "AC";
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[0] = 0;
            this.toolStripCoupleAC.Checked = true;
            this.toolStripCoupleDC.Checked = false;
            // The flag is raised while capture is stopped, so the new coupling is in place before
            // the second GoCap click starts it again.
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            if (Stat == 1)
                this.GoCap.PerformClick();
        }
        /// <summary>
        /// DC coupling for channel 1, stored as 128, with the same stop-and-restart pattern around
        /// the change.
        /// </summary>
        private void toolStripCoupleDC_Click(System.Object sender, System.EventArgs e)
        {
            byte Stat = Hardware.vars.GoStat;
            if (Stat == 1)
                this.GoCap.PerformClick();
            toolStripCouple.Text = "DC";
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[0] = 128;
            this.toolStripCoupleAC.Checked = false;
            this.toolStripCoupleDC.Checked = true;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            if (Stat == 1)
                this.GoCap.PerformClick();
        }
        /// <summary>
        /// The coupling handlers for the second channel write ACDCMode[1] and use the second set of
        /// toolbar items. They follow the same stop, change and restart steps.
        /// </summary>
        private void toolStripCoupleAC2_Click(System.Object sender, System.EventArgs e)
        {
            byte Stat = Hardware.vars.GoStat;
            if (Stat == 1)
                this.GoCap.PerformClick();
            toolStripCouple2.Text = "AC";
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[1] = 0;
            this.toolStripCoupleAC2.Checked = true;
            this.toolStripCoupleDC2.Checked = false;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            if (Stat == 1)
                this.GoCap.PerformClick();
        }
        private void toolStripCoupleDC2_Click(System.Object sender, System.EventArgs e)
        {
            byte Stat = Hardware.vars.GoStat;
            if (Stat == 1)
                this.GoCap.PerformClick();
            toolStripCouple2.Text = "DC";
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[1] = 128;
            this.toolStripCoupleAC2.Checked = false;
            this.toolStripCoupleDC2.Checked = true;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            if (Stat == 1)
                this.GoCap.PerformClick();
        }

        private void tDR1ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {

        }

        private void tDR2ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {

        }




        /// <summary>
        /// Copies the scroll bar position into Disp.VertScrollPos and redraws. The value is not
        /// range-checked here beyond the bar's own limits.
        /// </summary>
        private void vScrollBar1_Scroll(System.Object sender, ScrollEventArgs e)
        {
            Disp.VertScrollPos = this.vScrollBar1.Value;
            RefreshScreen();
        }

        private void btnCalVbit200_Click(System.Object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Selects the first vertical tab and then runs the shared body. The body takes the channel
        /// from ActiveCh, not from a parameter.
        /// </summary>
        private void btnCalVbit_Click(System.Object sender, System.EventArgs e)
        {
            this.tabVertical.SelectTab(0);
            CalVbit_body();
        }
        private void btnCalVbit_CH2_Click(System.Object sender, System.EventArgs e)
        {
            this.tabVertical.SelectTab(1);
            CalVbit_body();
        }
        /// <summary>
        /// Prepares a calibration capture on the active channel. It sets CalStage to 0 and
        /// CalibrateDSOVBit, then forces fixed capture settings. The capture is stopped first if it
        /// is running and started at the end if it is stopped.
        /// </summary>
        private void CalVbit_body()
        {
            // Capture is stopped before the settings change so that no run mixes old and new
            // settings.
            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }
            Hardware.vars.DSOD[ActiveMSO].CalStage = 0;
            // The value FindNearestVDiv returns for 500 on the active channel is kept only in the
            // local Temp.
            double Temp = FindNearestVDiv(500, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBit = true;
            Hardware.vars.RisFactor = 1;
            // The capture mode is written before SetupCaptureModeButtons so the buttons show mode
            // 2.
            Hardware.vars.CaptureMode = 2;
            this.SetupCaptureModeButtons();
            Hardware.vars.TrigPosition = 500;
            // The trigger level, offset and coupling are zeroed for the active channel only.
            // ACDCMode 0 is the AC setting used by the coupling handlers.
            Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0;
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0;
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0;
            Hardware.vars.sampleInterval = 500;
            Hardware.vars.NumDataPointsPerDivision = 100;
            Hardware.vars.DSOD[ActiveMSO].TrigChan = Hardware.vars.DSOD[ActiveMSO].ActiveCh;
            // TrigWidth is eight sample intervals: with sampleInterval at 500, it comes to 4000.
            Hardware.vars.DSOD[ActiveMSO].TrigWidth = 8 * Hardware.vars.sampleInterval;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            // GoStat is read again here, unlike the coupling handlers. Capture is started whenever
            // it is stopped at this point, even if it was stopped before the calibration began.
            if (Hardware.vars.GoStat == 0)
            {
                this.GoCap.PerformClick();
            }
        }
        /// <summary>
        /// The channel 1 button clears its result box before starting. The channel 2 button below
        /// selects its tab and clears nothing.
        /// </summary>
        private void btnCalVbit10_Click(System.Object sender, System.EventArgs e)
        {
            this.tbCalVbit10_CH1.Text = "";
            this.tabVertical.SelectTab(0);
            CalVbit10_body();
        }
        private void btnCalVbit10_CH2_Click(System.Object sender, System.EventArgs e)
        {
            this.tabVertical.SelectTab(1);
            CalVbit10_body();
        }
        /// <summary>
        /// Same steps as CalVbit_body except that it raises CalibrateDSOVBitDiv10 instead of
        /// CalibrateDSOVBit. Any change to the shared capture settings has to be made in both
        /// bodies.
        /// </summary>
        private void CalVbit10_body()
        {
            if (Hardware.vars.GoStat == 1)
            {
                this.GoCap.PerformClick();
            }
            Hardware.vars.DSOD[ActiveMSO].CalStage = 0;
            double Temp = FindNearestVDiv(500, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            Hardware.vars.DSOD[ActiveMSO].CalibrateDSOVBitDiv10 = true;
            Hardware.vars.RisFactor = 1;
            Hardware.vars.CaptureMode = 2;
            this.SetupCaptureModeButtons();
            Hardware.vars.TrigPosition = 500;
            Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0;
            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0;
            Hardware.vars.DSOD[ActiveMSO].ACDCMode[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = 0;
            Hardware.vars.sampleInterval = 500;
            Hardware.vars.NumDataPointsPerDivision = 100;
            Hardware.vars.DSOD[ActiveMSO].TrigChan = Hardware.vars.DSOD[ActiveMSO].ActiveCh;
            Hardware.vars.DSOD[ActiveMSO].TrigWidth = 8 * Hardware.vars.sampleInterval;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            if (Hardware.vars.GoStat == 0)
            {
                this.GoCap.PerformClick();
            }
        }
    }
}

/*
 * Keeps the oscilloscope form's display-mode buttons, toolbars and trigger controls in step with
 * the shared per-unit settings in Hardware.vars.DSOD, indexed by ActiveMSO. Each mode button's
 * handler works the same way: if the form is in TDR it first restores the settings saved on
 * entering TDR, then it sets Disp.DisplayMode, calls SetupDispButtonsAndBars to redo checks,
 * visibility and enabled state, and calls SetupKnobRate and CalcDataAreaSize. Entering TDR copies
 * trigger, timing and pulse-generator settings into tmpDSODSettings before the step or pulse
 * button is clicked, and RestoreSettingsFromBeforeTDR writes them back. DisplayBtns separately
 * shows the trigger controls that fit TrigChan and TrigModeDSO.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// Shows the trigger source, caption, edge choices and edge picture for the active unit.
        /// TrigChan selects the branch: 0 and 1 are the analog channels, 2 is LA, 3 is I2C and 4 is
        /// SPI. In the analog branch TrigModeDSO picks plain edges (0), the WGE pair (1) or the WLT
        /// pair (2). Slope is read from TrigSlope[TrigChan], so each source keeps its own slope.
        /// Any other TrigChan or TrigModeDSO value leaves every control as it was.
        /// </summary>
        private void DisplayBtns()
        {
            // Analog sources share the six edge/width choices; the serial-word fields stay hidden
            // in all three modes.
            if ((Hardware.vars.DSOD[ActiveMSO].TrigChan == 0) || (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1))
            {
                // Plain edge trigger: only the rising and falling choices get checked here, and
                // the pulse-width controls are hidden.
                if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 0)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
                    {
                        TrigSourceDSO.Checked = true;
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
                    {
                        TrigSourceDSO2.Checked = true;
                    }

                    if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
                    {
                        // With more than one analog channel the caption names A1, so it can be
                        // told apart from A2; a single-channel unit just shows "DSO".
                        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        {
                            TrigSource.Text = "DSO (A1)";
                        }
                        else
                        {
                            TrigSource.Text = "DSO";
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
                    {
                        TrigSource.Text = "DSO (A2)";
                    }

                    // All six choices are made visible and then unchecked, so only the single
                    // choice checked below stays checked from a previous mode.
                    TrigEdgeRising.Visible = TrigEdgeFalling.Visible = TrigEdgeRisingWGE.Visible = TrigEdgeRisingWLT.Visible = TrigEdgeFallingWGE.Visible = TrigEdgeFallingWLT.Visible = true;
                    TrigEdgeTF.Visible = TrigEdgeFT.Visible = false;
                    TrigEdgeRising.Checked = TrigEdgeFalling.Checked = TrigEdgeRisingWGE.Checked = TrigEdgeRisingWLT.Checked = TrigEdgeFallingWGE.Checked = TrigEdgeFallingWLT.Checked = false;

                    // The pulse-width title and list are hidden and disabled because plain edge
                    // triggering has no width. Modes 1 and 2 call SetupTrigWidthPulldown at this
                    // point instead.
                    txtPulseWidthTitle.Visible = cbPulseWidth.Visible = txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = false;
                    TrigEdgeList.Visible = true;
                    tbTrigWord.Visible = labelSerialWord1.Visible = labelSerialWord2.Visible = labelSerialWord3.Visible = labelSerialWord4.Visible = tbSerialWd1.Visible = tbSerialWd2.Visible = tbSerialWd3.Visible = tbSerialWd4.Visible = cbSPIMode.Visible = lLSB.Visible = false;

                    // Only SLOPE_RISING counts as rising; every other stored byte is shown as
                    // falling.
                    if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == (byte)hwvarType.byteDefines.SLOPE_RISING)
                    {
                        TrigEdgeList.Image = global::MSO1800.Properties.Resources.R_EDGE;
                        TrigEdgeRising.Checked = true;
                    }
                    else
                    {
                        TrigEdgeList.Image = global::MSO1800.Properties.Resources.F_EDGE;
                        TrigEdgeFalling.Checked = true;
                    }

                }

                else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 1)
                {
                    // Width-greater-than mode: the two source buttons are set explicitly here, one
                    // checked and the other cleared.
                    if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
                    {
                        TrigSourceDSO.Checked = true;
                        TrigSourceDSO2.Checked = false;
                        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        {
                            TrigSource.Text = "DSO (A1)";
                        }
                        else
                        {
                            TrigSource.Text = "DSO";
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
                    {
                        TrigSourceDSO.Checked = false;
                        TrigSourceDSO2.Checked = true;
                        TrigSource.Text = "DSO (A2)";
                    }

                    TrigEdgeRising.Visible = TrigEdgeFalling.Visible = TrigEdgeRisingWGE.Visible = TrigEdgeRisingWLT.Visible = TrigEdgeFallingWGE.Visible = TrigEdgeFallingWLT.Visible = true;
                    TrigEdgeTF.Visible = TrigEdgeFT.Visible = false;
                    TrigEdgeRising.Checked = TrigEdgeFalling.Checked = TrigEdgeRisingWGE.Checked = TrigEdgeRisingWLT.Checked = TrigEdgeFallingWGE.Checked = TrigEdgeFallingWLT.Checked = false;

                    // Unlike mode 0, the pulse-width list is set up by SetupTrigWidthPulldown
                    // rather than hidden.
                    SetupTrigWidthPulldown();
                    TrigEdgeList.Visible = true;
                    tbTrigWord.Visible = labelSerialWord1.Visible = labelSerialWord2.Visible = labelSerialWord3.Visible = labelSerialWord4.Visible = tbSerialWd1.Visible = tbSerialWd2.Visible = tbSerialWd3.Visible = tbSerialWd4.Visible = cbSPIMode.Visible = lLSB.Visible = false;

                    // In this mode, rising selects the WGE picture and choice, and any other slope
                    // selects the negative WGE pair.
                    if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == (byte)hwvarType.byteDefines.SLOPE_RISING)
                    {
                        TrigEdgeList.Image = global::MSO1800.Properties.Resources.btnWGE;
                        TrigEdgeRisingWGE.Checked = true;
                    }
                    else
                    {
                        TrigEdgeList.Image = global::MSO1800.Properties.Resources.btnWGEneg;
                        TrigEdgeFallingWGE.Checked = true;
                    }
                }

                else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 2)
                {
                    // Width-less-than mode; it matches mode 1 except for the WLT pictures and
                    // choices.
                    if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
                    {
                        TrigSourceDSO.Checked = true;
                        TrigSourceDSO2.Checked = false;
                        if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        {
                            TrigSource.Text = "DSO (A1)";
                        }
                        else
                        {
                            TrigSource.Text = "DSO";
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
                    {
                        TrigSourceDSO.Checked = false;
                        TrigSourceDSO2.Checked = true;
                        TrigSource.Text = "DSO (A2)";
                    }

                    TrigEdgeRising.Visible = TrigEdgeFalling.Visible = TrigEdgeRisingWGE.Visible = TrigEdgeRisingWLT.Visible = TrigEdgeFallingWGE.Visible = TrigEdgeFallingWLT.Visible = true;
                    TrigEdgeTF.Visible = TrigEdgeFT.Visible = false;
                    TrigEdgeRising.Checked = TrigEdgeFalling.Checked = TrigEdgeRisingWGE.Checked = TrigEdgeRisingWLT.Checked = TrigEdgeFallingWGE.Checked = TrigEdgeFallingWLT.Checked = false;

                    SetupTrigWidthPulldown();
                    TrigEdgeList.Visible = true;
                    tbTrigWord.Visible = labelSerialWord1.Visible = labelSerialWord2.Visible = labelSerialWord3.Visible = labelSerialWord4.Visible = tbSerialWd1.Visible = tbSerialWd2.Visible = tbSerialWd3.Visible = tbSerialWd4.Visible = cbSPIMode.Visible = lLSB.Visible = false;

                    // Rising maps to btnWLT and TrigEdgeRisingWLT; any other slope maps to
                    // btnWLTneg and TrigEdgeFallingWLT.
                    if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == (byte)hwvarType.byteDefines.SLOPE_RISING)
                    {
                        TrigEdgeList.Image = global::MSO1800.Properties.Resources.btnWLT;
                        TrigEdgeRisingWLT.Checked = true;
                    }
                    else
                    {
                        TrigEdgeList.Image = global::MSO1800.Properties.Resources.btnWLTneg;
                        TrigEdgeFallingWLT.Checked = true;
                    }
                }

            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 2)
            {
                // LA trigger: the analog edge choices are hidden and only the FT/TF pair is shown.
                // The single trigger-word box and lLSB are shown; the four serial words and the
                // SPI mode list are hidden. Pulse-width controls are not touched in this branch.
                TrigSourceLA.Checked = true;
                TrigSource.Text = "LA";
                TrigEdgeRising.Visible = TrigEdgeFalling.Visible = TrigEdgeRisingWGE.Visible = TrigEdgeRisingWLT.Visible = TrigEdgeFallingWGE.Visible = TrigEdgeFallingWLT.Visible = false;
                TrigEdgeTF.Visible = TrigEdgeFT.Visible = true;
                TrigEdgeFT.Checked = TrigEdgeTF.Checked = false;
                TrigEdgeList.Visible = true;
                tbTrigWord.Visible = true;
                labelSerialWord1.Visible = labelSerialWord2.Visible = labelSerialWord3.Visible = labelSerialWord4.Visible = tbSerialWd1.Visible = tbSerialWd2.Visible = tbSerialWd3.Visible = tbSerialWd4.Visible = cbSPIMode.Visible = false;
                lLSB.Visible = true;
                // Rising shows the FT picture and checks FT; any other slope shows TF.
                if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == (byte)hwvarType.byteDefines.SLOPE_RISING)
                {
                    TrigEdgeList.Image = Properties.Resources.btnFT;
                    TrigEdgeFT.Checked = true;
                }
                else
                {
                    TrigEdgeList.Image = Properties.Resources.btnTF;
                    TrigEdgeTF.Checked = true;
                }
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 4)
            {
                // SPI trigger: the four serial-word boxes are shown and filled from
                // TrigSpiTrigWords[0..3]. TrigEdgeList and the single trigger word are hidden, but
                // the edge picture is still set below.
                TrigSourceSPI.Checked = true;
                TrigSource.Text = "SPI";
                TrigEdgeRising.Visible = TrigEdgeFalling.Visible = TrigEdgeRisingWGE.Visible = TrigEdgeRisingWLT.Visible = TrigEdgeFallingWGE.Visible = TrigEdgeFallingWLT.Visible = false;
                TrigEdgeTF.Visible = TrigEdgeFT.Visible = true;
                TrigEdgeFT.Checked = TrigEdgeTF.Checked = false;
                TrigEdgeList.Visible = false;
                lLSB.Visible = true;
                tbTrigWord.Visible = false;
                labelSerialWord1.Visible = labelSerialWord2.Visible = labelSerialWord3.Visible = labelSerialWord4.Visible = tbSerialWd1.Visible = tbSerialWd2.Visible = tbSerialWd3.Visible = tbSerialWd4.Visible = true;
                // Indexes 0 to 3 are read, so TrigSpiTrigWords must hold at least four entries.
                tbSerialWd1.Text = Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[0];
                tbSerialWd2.Text = Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[1];
                tbSerialWd3.Text = Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[2];
                tbSerialWd4.Text = Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[3];
                // TrigSPIMode becomes the list index, so it must be below cbSPIMode's item count
                // or setting SelectedIndex throws.
                cbSPIMode.SelectedIndex = (int)Hardware.vars.DSOD[ActiveMSO].TrigSPIMode;
                if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == (byte)hwvarType.byteDefines.SLOPE_RISING)
                {
                    TrigEdgeList.Image = Properties.Resources.btnFT;
                    TrigEdgeFT.Checked = true;
                }
                else
                {
                    TrigEdgeList.Image = Properties.Resources.btnTF;
                    TrigEdgeTF.Checked = true;
                }
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 3)
            {
                // I2C trigger: the same layout as SPI, but the words come from TrigI2CTrigWords
                // and the SPI mode list is hidden.
                TrigSourceI2C.Checked = true;
                TrigSource.Text = "I2C";
                TrigEdgeRising.Visible = TrigEdgeFalling.Visible = TrigEdgeRisingWGE.Visible = TrigEdgeRisingWLT.Visible = TrigEdgeFallingWGE.Visible = TrigEdgeFallingWLT.Visible = false;
                TrigEdgeTF.Visible = TrigEdgeFT.Visible = true;
                TrigEdgeFT.Checked = TrigEdgeTF.Checked = false;
                TrigEdgeList.Visible = false;
                tbTrigWord.Visible = false;
                labelSerialWord1.Visible = labelSerialWord2.Visible = labelSerialWord3.Visible = labelSerialWord4.Visible = tbSerialWd1.Visible = tbSerialWd2.Visible = tbSerialWd3.Visible = tbSerialWd4.Visible = true;
                cbSPIMode.Visible = false;
                // Again indexes 0 to 3 are read, so TrigI2CTrigWords needs at least four entries.
                tbSerialWd1.Text = Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[0];
                tbSerialWd2.Text = Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[1];
                tbSerialWd3.Text = Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[2];
                tbSerialWd4.Text = Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[3];
                lLSB.Visible = true;
                if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == (byte)hwvarType.byteDefines.SLOPE_RISING)
                {
                    TrigEdgeList.Image = Properties.Resources.btnFT;
                    TrigEdgeFT.Checked = true;
                }
                else
                {
                    TrigEdgeList.Image = Properties.Resources.btnTF;
                    TrigEdgeTF.Checked = true;
                }
            }
        }

        /// <summary>
        /// Toggles the state-list window. The button's Checked flag tracks whether StatelistDlg is
        /// open: unchecking disposes the window, and checking creates a new Statelist each time and
        /// gives it this form through DsoForm. The help keyword goes on tbTrigWord, as in the other
        /// handlers here.
        /// </summary>
        private void btnStatelist_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1007");
            if (btnStatelist.Checked)
            {
                btnStatelist.Checked = false;
                StatelistDlg.Dispose();
            }
            else
            {
                StatelistDlg = new Statelist();
                StatelistDlg.DsoForm = this;
                StatelistDlg.Show();
                btnStatelist.Checked = true;
            }
        }

        /// <summary>
        /// Rebuilds the toolbar state from Disp.DisplayMode, so callers must set the mode first.
        /// The method clears every mode check, hides the TDR and FFT toolbars and the eight unit
        /// selectors, and lays the selectors out again when there are several units. It then
        /// enables all trigger, vertical and rate controls, and the switch checks one mode button;
        /// in TDR it disables those controls again.
        /// </summary>
        private void SetupDispButtonsAndBars()
        {
            btnXY.Checked = false;
            btnTDR.Checked = false;  
            btnTimingMSO.Checked = false;
            btnFFT.Checked = false;
            btnTimingLA.Checked = false;
            btnTimingDSO.Checked = false;

            toolStripTDR.Visible = false;
            toolStripFFTSetup.Visible = false;
            toolStripFFTSetup2.Visible = false;

            rdMSO0.Visible = false;
            rdMSO1.Visible = false;
            rdMSO2.Visible = false;
            rdMSO3.Visible = false;
            rdMSO4.Visible = false;
            rdMSO5.Visible = false;
            rdMSO6.Visible = false;
            rdMSO7.Visible = false;
            // theSize stays empty when only one unit is present, because it is measured only
            // inside the multi-unit branch.
            SizeF theSize = new SizeF();
            // With more than one unit, the memory drop-down and the TDR button are hidden and one
            // selector per unit is shown.
            if (Hardware.vars.TotalMSO > 1)
            {
                toolStripDropDownMemoryBtn.Visible = false;
                btnTDR.Visible = false;
                // Selector n becomes visible when TotalMSO is at least n + 1. For example,
                // TotalMSO = 3 shows rdMSO0, rdMSO1 and rdMSO2; counts above 8 still show only the
                // eight selectors.
                if (Hardware.vars.TotalMSO >= 2)
                {
                    rdMSO0.Visible = true;
                    rdMSO1.Visible = true;
                }
                if (Hardware.vars.TotalMSO >= 3)
                {
                    rdMSO2.Visible = true;
                }
                if (Hardware.vars.TotalMSO >= 4)
                {
                    rdMSO3.Visible = true;
                }
                if (Hardware.vars.TotalMSO >= 5)
                {
                    rdMSO4.Visible = true;
                }
                if (Hardware.vars.TotalMSO >= 6)
                {
                    rdMSO5.Visible = true;
                }
                if (Hardware.vars.TotalMSO >= 7)
                {
                    rdMSO6.Visible = true;
                }
                if (Hardware.vars.TotalMSO >= 8)
                {
                    rdMSO7.Visible = true;
                }

                // All eight selectors get the same back and fore colours from Setup.GetColor,
                // whether or not they are visible.
                rdMSO0.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO1.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO2.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO3.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO4.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO5.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO6.BackColor = Setup.GetColor(0, 0, 6);
                rdMSO7.BackColor = Setup.GetColor(0, 0, 6);

                rdMSO0.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO1.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO2.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO3.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO4.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO5.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO6.ForeColor = Setup.GetColor(0, 0, 0);
                rdMSO7.ForeColor = Setup.GetColor(0, 0, 0);

                // The width of an 18-character string in the display font sets the spacing between
                // selectors.
                theSize = this.CreateGraphics().MeasureString("XXXXXXXXXXXXXXXXXX", Disp.FontText);
                int Top = 0;
                // All selectors share one top, found from GoCap.Top plus rdMSO7's top margin, so
                // they sit in a single row.
                rdMSO7.Top = Top = GoCap.Top + rdMSO7.Margin.Top;
                rdMSO0.Top = rdMSO1.Top = rdMSO2.Top = rdMSO3.Top = rdMSO4.Top = rdMSO5.Top = rdMSO6.Top = Top;
                // Each selector sits one measured width to the right of the one before, starting
                // one width right of MultiMSODispArea. For example, a width of 120 and an area
                // left of 10 give lefts 130, 250, 370 and so on.
                rdMSO0.Left = Disp.MultiMSODispArea.Left + (int)theSize.Width;
                rdMSO1.Left = rdMSO0.Left + (int)theSize.Width;
                rdMSO2.Left = rdMSO1.Left + (int)theSize.Width;
                rdMSO3.Left = rdMSO2.Left + (int)theSize.Width;
                rdMSO4.Left = rdMSO3.Left + (int)theSize.Width;
                rdMSO5.Left = rdMSO4.Left + (int)theSize.Width;
                rdMSO6.Left = rdMSO5.Left + (int)theSize.Width;
                rdMSO7.Left = rdMSO6.Left + (int)theSize.Width;
            }

            btnCH1.BackColor = Setup.GetColor(0, 0, 9);
            btnCH2.BackColor = Setup.GetColor(1, 0, 9);
            SetupTrigModeButtons();
            // Everything is re-enabled first so that leaving TDR undoes the disabling done in case
            // 4; only TDR turns these off again below.
            gbTrigChan.Enabled = tabVertical.Enabled = knobTriggerLevel.Enabled = knobVDiv.Enabled = label3.Enabled = btnAuto.Enabled = btnNormal.Enabled = btnSingle.Enabled = knobOffset.Enabled = label1.Enabled = toolStrip4.Enabled = toolStrip3.Enabled = cbTrigDelay.Enabled = label5.Enabled = knobRate.Enabled = true;
            cbSPIMode.Enabled = tbTrigWord.Enabled = txtPulseWidthTitle.Enabled = txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = labelSerialWord1.Enabled = labelSerialWord2.Enabled = labelSerialWord3.Enabled = labelSerialWord4.Enabled = tbSerialWd1.Enabled = tbSerialWd2.Enabled = tbSerialWd3.Enabled = tbSerialWd4.Enabled = true;

            // Each case checks the button for one mode: 0 LA timing, 1 DSO timing, 2 FFT, 3 MSO
            // timing, 4 TDR, 6 XY. Case 5 and any unlisted value leave every mode button
            // unchecked.
            switch (Disp.DisplayMode)
            {
                case 2:
                    toolStripFFTSetup.Visible = true;
                    // The second FFT toolbar depends on unit 0's channel count, not on
                    // ActiveMSO's.
                    if (Hardware.vars.DSOD[0].NumDSOCh > 1)
                    {
                        toolStripFFTSetup2.Visible = true;
                    }
                    btnFFT.Checked = true;
                    // FFTMode maps to a list position with mode 4 first and modes 0 to 3 shifted
                    // up by one; for example, mode 2 selects index 3. Other values leave the
                    // selection unchanged.
                    switch (Hardware.vars.DSOD[ActiveMSO].FFTMode)
                    {
                        case 4: toolStripFFTType.SelectedIndex = 0;
                            break;
                        case 0: toolStripFFTType.SelectedIndex = 1;
                            break;
                        case 1: toolStripFFTType.SelectedIndex = 2;
                            break;
                        case 2: toolStripFFTType.SelectedIndex = 3;
                            break;
                        case 3: toolStripFFTType.SelectedIndex = 4;
                            break;
                    }
                    break;
                case 6:
                    btnXY.Checked = true;
                    break;
                case 1:
                    btnTimingDSO.Checked = true;
                    break;
                case 3:
                    btnTimingMSO.Checked = true;
                    break;
                case 0:
                    btnTimingLA.Checked = true;
                    break;
                case 4:
                    // The TDR toolbar is shown, but its step button is hidden.
                    toolStripTDR.Visible = true;
                    TDRstep.Visible = false;
                    btnTDR.Checked = true;
                    // Disable crrtl stuff
                    gbTrigChan.Enabled = tabVertical.Enabled = knobTriggerLevel.Enabled = knobVDiv.Enabled = label3.Enabled = btnAuto.Enabled = btnNormal.Enabled = btnSingle.Enabled = knobOffset.Enabled = label1.Enabled = toolStrip4.Enabled = toolStrip3.Enabled = cbTrigDelay.Enabled = label5.Enabled = knobRate.Enabled = false;
                    cbSPIMode.Enabled = tbTrigWord.Enabled = txtPulseWidthTitle.Enabled = txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = labelSerialWord1.Enabled = labelSerialWord2.Enabled = labelSerialWord3.Enabled = labelSerialWord4.Enabled = tbSerialWd1.Enabled = tbSerialWd2.Enabled = tbSerialWd3.Enabled = tbSerialWd4.Enabled = false;
                    break;
                case 5:
                    break;
            }
        }

        /// <summary>
        /// Enters TDR mode. If the form is already in TDR, the saved settings are restored first,
        /// so the snapshot taken next holds the pre-TDR values rather than ones changed while in
        /// TDR. A second click therefore does not overwrite the original snapshot.
        /// </summary>
        private void btnTDR_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1032");
            if (Disp.DisplayMode == (int)DispModes.DISP_TDR)
            {
                RestoreSettingsFromBeforeTDR();
            }
            Disp.DisplayMode = (int)DispModes.DISP_TDR;
            int cnt = 0;
            // Copies the first 1024 pulse-generator entries, so both PGData arrays must hold at
            // least 1024 elements.
            for (cnt = 0; cnt < 1024; cnt++)
            {
                tmpDSODSettings.PGData[cnt] = Hardware.vars.DSOD[ActiveMSO].PGData[cnt];
            }

            // InitDone marks the snapshot as filled; RestoreSettingsFromBeforeTDR does nothing
            // until this is set.
            tmpDSODSettings.InitDone = true;
            tmpDSODSettings.TrigPosition = Hardware.vars.TrigPosition;
            tmpDSODSettings.LAThreshold = Hardware.vars.DSOD[ActiveMSO].LAThreshold;
            tmpDSODSettings.PGStart = Hardware.vars.DSOD[ActiveMSO].PGStart;
            tmpDSODSettings.PGEnd = Hardware.vars.DSOD[ActiveMSO].PGEnd;
            tmpDSODSettings.PGLoopCnt = Hardware.vars.DSOD[ActiveMSO].PGLoopCnt;
            // Only the active channel's coupling and offset and the trigger channel's level are
            // saved; other channels' values are not kept.
            tmpDSODSettings.ACDCMode = Hardware.vars.DSOD[ActiveMSO].ACDCMode[(int)Hardware.vars.DSOD[ActiveMSO].ActiveCh];
            tmpDSODSettings.OffsetDbl = Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh];
            tmpDSODSettings.TrigLevel = Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan];
            tmpDSODSettings.TrigOutSrc = Hardware.vars.DSOD[ActiveMSO].TrigOutSrc;
            tmpDSODSettings.sampleInterval = Hardware.vars.sampleInterval;
            tmpDSODSettings.PGsampleInterval = Hardware.vars.DSOD[ActiveMSO].PGsampleInterval;
            tmpDSODSettings.NumDataPointsPerDivision = Hardware.vars.NumDataPointsPerDivision;
            tmpDSODSettings.PGStartMode = Hardware.vars.DSOD[ActiveMSO].PGStartMode;
            tmpDSODSettings.PGLoopMode = Hardware.vars.DSOD[ActiveMSO].PGLoopMode;
            tmpDSODSettings.RisFactor = Hardware.vars.RisFactor;
            // The rate knob position is saved with the hardware values so the knob can be put back
            // on restore.
            tmpDSODSettings.KnobRate = knobRate.Value;


            // Runs after the snapshot and after DisplayMode is set to TDR, so the reflectometry
            // toolbar is shown and the trigger, vertical and rate controls are disabled before the
            // step or impulse button is clicked.
            SetupDispButtonsAndBars();
            // TDRMode chooses which TDR button is clicked; a value that is neither Step nor Pulse
            // clicks neither.
            if (Hardware.vars.DSOD[ActiveMSO].TDRMode == (byte)hwvarType.TDRDefines.Step)
            {
                TDRstep.PerformClick();
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TDRMode == (byte)hwvarType.TDRDefines.Pulse)
            {
                TDRpulse.PerformClick();
            }

            // Fills the velocity-of-propagation list with 99 down to 1, so index i holds 99 - i.
            toolStripComboBoxVOP.Items.Clear();
            for (cnt = 99; cnt > 0; cnt--)
            {
                toolStripComboBoxVOP.Items.Add(cnt.ToString());
            }
            // Turns the velocity factor into a list index; for example 0.66 gives 99 - 66 = 33,
            // the item "66". A factor above 0.99 or below 0.01 gives an index out of range and
            // SelectedIndex throws. The factor is rounded, so 0.58 selects "58".
            toolStripComboBoxVOP.SelectedIndex = 99 - (int)Math.Round(Hardware.vars.DSOD[ActiveMSO].TDRVelocityFactor * 100d);
            // When GoStat or GoStatPG is 1, the matching capture or pulse-generator button is
            // clicked in code, which runs its own click handler.
            if (Hardware.vars.GoStat == 1)
            {
                GoCap.PerformClick();
            }
            if (Hardware.vars.GoStatPG == 1)
            {
                btnPG_GO_STOP.PerformClick();
            }
            // With PGStartMode 3 the pulse-generator go/stop button is hidden in TDR.
            if (Hardware.vars.DSOD[ActiveMSO].PGStartMode == 3)
            {
                btnPG_GO_STOP.Visible = false;
            }
            // The plot area is recomputed for the current form size because the visible toolbars
            // may have changed.
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// Writes the TDR snapshot back into the active unit's settings, field by field, in the
        /// same set that btnTDR_Click saved. It uses the current ActiveMSO, ActiveCh and TrigChan,
        /// so if any of these changed while in TDR, the values land on the new unit or channel.
        /// InitDone is not cleared, so each call while in TDR writes the same snapshot again.
        /// </summary>
        private void RestoreSettingsFromBeforeTDR()
        {
            if (tmpDSODSettings.InitDone)
            {
                Hardware.vars.TrigPosition = tmpDSODSettings.TrigPosition;
                Hardware.vars.DSOD[ActiveMSO].LAThreshold = tmpDSODSettings.LAThreshold;
                Hardware.vars.DSOD[ActiveMSO].PGStart = tmpDSODSettings.PGStart;
                Hardware.vars.DSOD[ActiveMSO].PGEnd = tmpDSODSettings.PGEnd;
                Hardware.vars.DSOD[ActiveMSO].PGLoopCnt = tmpDSODSettings.PGLoopCnt;
                Hardware.vars.DSOD[ActiveMSO].ACDCMode[(int)Hardware.vars.DSOD[ActiveMSO].ActiveCh] = tmpDSODSettings.ACDCMode;
                // The saved offset goes through FindNearestOffset with the active channel, and
                // that result is stored rather than the raw saved value.
                Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(tmpDSODSettings.OffsetDbl, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = tmpDSODSettings.TrigLevel;
                Hardware.vars.DSOD[ActiveMSO].TrigOutSrc = tmpDSODSettings.TrigOutSrc;
                Hardware.vars.sampleInterval = tmpDSODSettings.sampleInterval;
                Hardware.vars.DSOD[ActiveMSO].PGsampleInterval = tmpDSODSettings.PGsampleInterval;
                Hardware.vars.NumDataPointsPerDivision = tmpDSODSettings.NumDataPointsPerDivision;
                Hardware.vars.DSOD[ActiveMSO].PGStartMode = tmpDSODSettings.PGStartMode;
                Hardware.vars.DSOD[ActiveMSO].PGLoopMode = tmpDSODSettings.PGLoopMode;
                Hardware.vars.RisFactor = tmpDSODSettings.RisFactor;
                int cnt = 0;
                // Restores all 1024 pulse-generator entries copied on entry.
                for (cnt = 0; cnt < 1024; cnt++)
                {
                    Hardware.vars.DSOD[ActiveMSO].PGData[cnt] = tmpDSODSettings.PGData[cnt];
                }
                // The rate knob and the coupling caption are set back too. The offset knob was set
                // above, when the offset was snapped, and its move rebuilds the trigger-level knob.
                knobRate.Value = tmpDSODSettings.KnobRate;
                // The caption is changed only when channel 0's coupling is 0, and then it shows
                // AC; any other value leaves the caption and the AC/DC checks as they are.
                if (Hardware.vars.DSOD[ActiveMSO].ACDCMode[0] == 0)
                {
                    toolStripCouple.Text = "AC";
                    toolStripCoupleAC.Checked = true;
                    toolStripCoupleDC.Checked = false;
                }

                // Both flags mark the active unit so that the restored scope and pulse-generator
                // settings are sent to the hardware.
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
                Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringPG = true;
            }
        }

        /// <summary>
        /// Switches to XY display. DataValid is read before the mode change and written back
        /// afterwards, so whatever SetupDispButtonsAndBars and SetupKnobRate do to it does not
        /// last. The timing-mode handlers below follow the same steps.
        /// </summary>
        private void btnXY_Click(object sender, EventArgs e)
        {
            if (Disp.DisplayMode == (int)DispModes.DISP_TDR)
            {
                RestoreSettingsFromBeforeTDR();
            }
            var tmpDataValid = Hardware.vars.DSOD[ActiveMSO].DataValid;
            helpProvider1.SetHelpKeyword(tbTrigWord, "1008");
            Disp.DisplayMode = (int)DispModes.DISP_XY;
            SetupDispButtonsAndBars();
            SetupKnobRate();
            Hardware.vars.DSOD[ActiveMSO].DataValid = tmpDataValid;
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// Switches to FFT display and recalculates the spectrum of every unit from 0 to TotalMSO -
        /// 1, so the plot has data at once.
        /// </summary>
        private void btnFFT_Click(object sender, EventArgs e)
        {
            if (Disp.DisplayMode == (int)DispModes.DISP_TDR)
            {
                RestoreSettingsFromBeforeTDR();
            }
            var tmpDataValid = Hardware.vars.DSOD[ActiveMSO].DataValid;
            helpProvider1.SetHelpKeyword(tbTrigWord, "1009");
            Disp.DisplayMode = (int)DispModes.DISP_FFT;
            SetupDispButtonsAndBars();
            SetupKnobRate();
            for (int cnt = 0; cnt < Hardware.vars.TotalMSO; cnt++)
            {
                CalcFFT(cnt);
                // Every unit gets the DataValid flag saved from ActiveMSO, not its own earlier
                // value.
                Hardware.vars.DSOD[cnt].DataValid = tmpDataValid;
            }
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// LA timing view; the same steps as the XY handler, with its own help keyword.
        /// </summary>
        private void btnTimingLA_Click(object sender, EventArgs e)
        {
            if (Disp.DisplayMode == (int)DispModes.DISP_TDR)
            {
                RestoreSettingsFromBeforeTDR();
            }
            var tmpDataValid = Hardware.vars.DSOD[ActiveMSO].DataValid;
            helpProvider1.SetHelpKeyword(tbTrigWord, "1022");
            Disp.DisplayMode = (int)DispModes.DISP_LA_TIMING;
            SetupDispButtonsAndBars();
            SetupKnobRate();
            Hardware.vars.DSOD[ActiveMSO].DataValid = tmpDataValid;
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// MSO timing view; the same steps as the XY handler.
        /// </summary>
        private void btnTimingMSO_Click(object sender, EventArgs e)
        {
            if (Disp.DisplayMode == (int)DispModes.DISP_TDR)
            {
                RestoreSettingsFromBeforeTDR();
            }
            var tmpDataValid = Hardware.vars.DSOD[ActiveMSO].DataValid;
            helpProvider1.SetHelpKeyword(tbTrigWord, "1008");
            Disp.DisplayMode = (int)DispModes.DISP_MSO_TIMING;
            SetupDispButtonsAndBars();
            SetupKnobRate();
            Hardware.vars.DSOD[ActiveMSO].DataValid = tmpDataValid;
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// DSO timing view; the same steps as the XY handler.
        /// </summary>
        private void btnTimingDSO_Click(object sender, EventArgs e)
        {
            if (Disp.DisplayMode == (int)DispModes.DISP_TDR)
            {
                RestoreSettingsFromBeforeTDR();
            }
            var tmpDataValid = Hardware.vars.DSOD[ActiveMSO].DataValid;
            helpProvider1.SetHelpKeyword(tbTrigWord, "1008");
            Disp.DisplayMode = (int)DispModes.DISP_DSO_TIMING;
            SetupDispButtonsAndBars();
            SetupKnobRate();
            Hardware.vars.DSOD[ActiveMSO].DataValid = tmpDataValid;
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// Runs FFTDlg.FFTR2Dif once for each analog channel of unit UnitNum. Each call takes that
        /// channel's samples and its FFT, averaging and memory buffers, plus the raw offset and
        /// volts-per-bit from Hardware. The DC component comes back through the ref argument into
        /// FFTDCComp[cnt]. A unit with zero channels is left unchanged.
        /// </summary>
        public void CalcFFT(int UnitNum)
        {
            int cnt;
            for (cnt = 0; cnt < Hardware.vars.DSOD[UnitNum].NumDSOCh; cnt++)
            {
                // The sample spacing passed in is sampleInterval divided by RisFactor; for
                // example, 1e-8 with RisFactor 10 gives 1e-9. The division is done in double, so
                // it has no integer truncation.
                FFTDlg.FFTR2Dif(Hardware.vars.DSOD[UnitNum].AnalogData[cnt], Hardware.vars.DSOD[UnitNum].FFTDataRe[cnt], Hardware.vars.DSOD[UnitNum].FFTDataIm[cnt],
                    Hardware.vars.DSOD[UnitNum].FFTAvgRe[cnt], Hardware.vars.DSOD[UnitNum].FFTMemRe[cnt],
                    Hardware.vars.DSOD[UnitNum].FFTDCSuppression, Hardware.CalcOffsetRawValueFromVoltage(timer1, Hardware.vars.DSOD[UnitNum].OffsetDbl[cnt], (byte)cnt, UnitNum), Hardware.vars.DSOD[UnitNum].FFTwindow, Hardware.vars.DSOD[UnitNum].FFTSamples,
                    Hardware.GetVbit(timer1, (byte)cnt, UnitNum), Hardware.vars.DSOD[UnitNum].vDiv[cnt],
                    ref Hardware.vars.DSOD[UnitNum].FFTDCComp[cnt],
                    Hardware.vars.DSOD[UnitNum].FFTMode,
                    (double)(Hardware.vars.sampleInterval / (double)Hardware.vars.RisFactor),
                    Hardware.vars.DSOD[UnitNum].FFTAVGCaptureCount[cnt], Hardware.vars.DSOD[UnitNum].FFTAvgStat[cnt]);
            }
        }

        /// <summary>
        /// Stores the scroll bar position as the display's scroll offset and redraws. Scroll fires
        /// for each step of a drag, so every intermediate position is redrawn.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            helpProvider1.SetHelpKeyword(hScrollBar1, "1011");
            Disp.ScrollPos = hScrollBar1.Value;
            RefreshScreen();
        }
    }
}

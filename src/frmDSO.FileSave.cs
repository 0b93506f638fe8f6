using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class frmDSO : Form
    {
        #region FileSaveBody
        /// <summary>
        /// Writes the current capture to fname in one of three formats chosen by Extension: ".mss"
        /// gets settings only, ".msd" gets settings plus sample tables, and ".csv" gets a short
        /// header plus the same tables. Any other extension writes nothing and creates no file.
        /// Extension is compared case-sensitively, so ".MSD" is ignored.
        /// </summary>
        private void FileSaveBody(string fname, string Extension, bool DataLogMode)
        {
            int i, j;
            // numstr stays empty with a single unit, so section names come out as "[Hardware]",
            // "[TDR]", "[Display]" and "[Data]". With several units each name gets a three-digit
            // suffix, such as "[Hardware002]".
            string numstr = "";

            // Any exception inside this block, including one from opening the file, lands in the
            // catch below and shows the same generic message.
            if (Extension == ".mss" || Extension == ".msd" || Extension == ".csv")
            {
                try
                {
                    // FileMode.Create truncates an existing file of the same name, so a failure
                    // partway through leaves a partial file, not the old one.
                    using (FileStream fsout = System.IO.File.Open(fname, FileMode.Create))
                    {
                    FileInfo fileinfo = new FileInfo(fname);
                    DateTime currtime = System.DateTime.Now;
                    // The title bar shows "File saved" before anything is written, so it also
                    // shows on a save that later fails.
                    this.Text = ModelStg + ": File saved: " + fileinfo.Name;

                    // The writer uses the default UTF-8 encoding. Nothing reaches disk until the
                    // writer is flushed by the Close at the end of the loop.
                    StreamWriter sw = new StreamWriter(fsout);
                        if (Extension == ".mss" || Extension == ".msd")
                        {
                            // Every key is written as "\r\n" followed by the text, so the file
                            // starts with an empty line and ends without a trailing line break. A
                            // reader must tolerate both.
                            sw.Write("\r\n[File]");
                            // The date uses the current culture's format, unlike the cursor and
                            // TDR values, which are fixed to cultureUSFmt.
                            sw.Write("\r\nDate=" + currtime.ToString());
                            sw.Write("\r\nVersion=" + VersionNum);
                            sw.Write("\r\nFileVersion=" + FileVersion);
                            sw.Write("\r\nDataLogMode=" + DataLogMode);


                            // The [MultipleUnits] list is written only when more than one unit is
                            // connected. A reader should treat a missing section as a single unit.
                            if (Hardware.vars.TotalMSO > 1)
                            {
                                sw.Write("\r\n[MultipleUnits]");
                                sw.Write("\r\nTotal=" + Hardware.vars.TotalMSO.ToString());
                                for (i = 0; i < Hardware.vars.TotalMSO; i++)
                                {
                                    // The "{0:D3}" format zero-pads to three digits, for example 7
                                    // becomes "007". More than 999 units would give four digits.
                                    numstr = string.Format("{0:D3}", i);
                                    sw.Write("\r\n[Unit" + numstr + "]");
                                    sw.Write("\r\nModel=" + Hardware.vars.DSOD[i].Model.ToString());
                                    sw.Write("\r\nHW=" + Hardware.vars.DSOD[i].HWRevision.ToString());
                                    sw.Write("\r\nSN=" + Hardware.vars.DSOD[i].SerialNumber.ToString());
                                }
                            }
                        }

                        // One pass per connected unit. Each pass writes that unit's settings
                        // and/or its sample tables, so the sections of one unit stay grouped
                        // together in the file.
                        for (i = 0; i < Hardware.vars.TotalMSO; i++)
                        {
                            if (Extension == ".mss" || Extension == ".msd")
                            {
                                // Recomputing numstr here keeps the section suffix in step with i.
                                // With a single unit it stays empty from its initialisation.
                                if (Hardware.vars.TotalMSO > 1)
                                {
                                    numstr = string.Format("{0:D3}", i);
                                }

                                
                                sw.Write("\r\n[Hardware" + numstr + "]");
                                sw.Write("\r\nModel=" + Hardware.vars.DSOD[i].Model.ToString());
                                sw.Write("\r\nHW=" + Hardware.vars.DSOD[i].HWRevision.ToString());
                                sw.Write("\r\nCaptureTime=" + Hardware.vars.DSOD[i].CaptureTime.ToString());
                                // Hardware.vars.sampleInterval is integral, so the division
                                // truncates.
                                sw.Write("\r\nTime/Division(ns)=" + (Hardware.vars.sampleInterval * Hardware.vars.NumDataPointsPerDivision / Hardware.vars.RisFactor).ToString());
                                sw.Write("\r\nRisFactor=" + (Hardware.vars.RisFactor).ToString());
                                sw.Write("\r\nRate(ns)=" + Hardware.vars.sampleInterval.ToString());
                                sw.Write("\r\nTrigWidth=" + Hardware.vars.DSOD[i].TrigWidth.ToString());
                                sw.Write("\r\nTrigOutSrc=" + Hardware.vars.DSOD[i].TrigOutSrc.ToString());
                                sw.Write("\r\nCaptureMode=" + Hardware.vars.CaptureMode.ToString());
                                sw.Write("\r\nMemSampleInterval(ns)=" + Hardware.vars.sampleIntervalMem.ToString());
                                sw.Write("\r\nMemRisFactor=" + Hardware.vars.RisFactorMem.ToString());
                                // The trigger position is stored as a sample index and written
                                // here in ns. For example, index 500 at a 20 ns interval gives
                                // 10000.
                                sw.Write("\r\nTrigPosition(ns)=" + (Hardware.vars.TrigPosition * Hardware.vars.sampleInterval).ToString());
                                // A channel or DSO mode outside the listed values writes no
                                // TriggerSource line at all, so a reader needs a default for the
                                // missing key.
                                if (Hardware.vars.DSOD[i].TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO)
                                {
                                    if (Hardware.vars.DSOD[i].TrigModeDSO == (int)hwvarType.TrigModeDefines.TRIG_DSO_EDGE)
                                    {
                                        sw.Write("\r\nTriggerSource=DSO");
                                    }
                                    else if (Hardware.vars.DSOD[i].TrigModeDSO == (int)hwvarType.TrigModeDefines.TRIG_DSO_GE)
                                    {
                                        sw.Write("\r\nTriggerSource=DSO_GE");
                                    }
                                    else if (Hardware.vars.DSOD[i].TrigModeDSO == (int)hwvarType.TrigModeDefines.TRIG_DSO_LT)
                                    {
                                        sw.Write("\r\nTriggerSource=DSO_LT");
                                    }
                                }
                                else if (Hardware.vars.DSOD[i].TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO1)
                                {
                                    if (Hardware.vars.DSOD[i].TrigModeDSO == (int)hwvarType.TrigModeDefines.TRIG_DSO_EDGE)
                                    {
                                        sw.Write("\r\nTriggerSource=DSO2");
                                    }
                                    else if (Hardware.vars.DSOD[i].TrigModeDSO == (int)hwvarType.TrigModeDefines.TRIG_DSO_GE)
                                    {
                                        sw.Write("\r\nTriggerSource=DSO2_GE");
                                    }
                                    else if (Hardware.vars.DSOD[i].TrigModeDSO == (int)hwvarType.TrigModeDefines.TRIG_DSO_LT)
                                    {
                                        sw.Write("\r\nTriggerSource=DSO2_LT");
                                    }
                                }
                                else if (Hardware.vars.DSOD[i].TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_LA)
                                {
                                    sw.Write("\r\nTriggerSource=LA");
                                }
                                else if (Hardware.vars.DSOD[i].TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_SER_I2C)
                                {
                                    sw.Write("\r\nTriggerSource=I2C");
                                }
                                else if (Hardware.vars.DSOD[i].TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_SER_SPI)
                                {
                                    sw.Write("\r\nTriggerSource=SPI");
                                }

                                sw.Write("\r\nTrigLevel(mv)=" + Hardware.vars.DSOD[i].TrigLevel[0].ToString());
                                sw.Write("\r\nTrigLevel2(mv)=" + Hardware.vars.DSOD[i].TrigLevel[1].ToString());
                                sw.Write("\r\nTrigWordLA=" + Hardware.vars.DSOD[i].TrigLAWord);

                                // Eight logic channels per unit. Setup.InvertLA and Setup.NameLA
                                // are indexed by unit first, then by channel.
                                for (j = 0; j < 8; j++)
                                {
                                    sw.Write("\r\nLAInvert" + j.ToString() + "=" + Setup.InvertLA[i][j]);
                                }

                                for (j = 0; j < 8; j++)
                                {
                                    sw.Write("\r\nLAChanName" + j.ToString() + "=" + Setup.NameLA[i][j]);
                                }

                                sw.Write("\r\nlathreshold=" + Hardware.vars.DSOD[i].LAThreshold.ToString());

                                // Four SPI and four I2C trigger words are saved per unit. The
                                // arrays must hold at least four entries.
                                for (j = 0; j < 4; j++)
                                {
                                    sw.Write("\r\nSPITrigWord" + j.ToString() + "=" + Hardware.vars.DSOD[i].TrigSpiTrigWords[j]);
                                }

                                for (j = 0; j < 4; j++)
                                {
                                    sw.Write("\r\nI2CTrigWord" + j.ToString() + "=" + Hardware.vars.DSOD[i].TrigI2CTrigWords[j]);
                                }

                                sw.Write("\r\nTrigSPIMode=" + Hardware.vars.DSOD[i].TrigSPIMode.ToString());

                                sw.Write("\r\nVDiv(mv)=" + Hardware.vars.DSOD[i].vDiv[0].ToString());
                                sw.Write("\r\nVDiv2(mv)=" + Hardware.vars.DSOD[i].vDiv[1].ToString());
                                sw.Write("\r\nOffsetVoltage(mv)=" + Hardware.vars.DSOD[i].OffsetDbl[0].ToString());
                                // Whether the second-channel offset line is written depends on
                                // ActiveMSO's channel count, not on unit i's. With mixed units,
                                // the key can appear for a one-channel unit or be missing for a
                                // two-channel unit.
                                if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                                    sw.Write("\r\nOffsetVoltage2(mv)=" + Hardware.vars.DSOD[i].OffsetDbl[1].ToString());

                                // A coupling value that is neither AC nor DC writes no Coupling
                                // line.
                                if (Hardware.vars.DSOD[i].ACDCMode[0] == (int)hwvarType.byteDefines.COUPLE_AC)
                                {
                                    sw.Write("\r\nCoupling=AC");
                                }
                                else if (Hardware.vars.DSOD[i].ACDCMode[0] == (int)hwvarType.byteDefines.COUPLE_DC)
                                {
                                    sw.Write("\r\nCoupling=DC");
                                }

                                if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                                {
                                    if (Hardware.vars.DSOD[i].ACDCMode[1] == (int)hwvarType.byteDefines.COUPLE_AC)
                                    {
                                        sw.Write("\r\nCoupling2=AC");
                                    }
                                    else if (Hardware.vars.DSOD[i].ACDCMode[1] == (int)hwvarType.byteDefines.COUPLE_DC)
                                    {
                                        sw.Write("\r\nCoupling2=DC");
                                    }
                                }

                                // The TrigSlope slots are fixed: 0 and 1 are the two analog
                                // channels, 2 is the logic analyzer, 3 is I2C and 4 is SPI. The
                                // array must hold at least five entries.
                                if (Hardware.vars.DSOD[i].TrigSlope[0] == (int)hwvarType.byteDefines.SLOPE_RISING)
                                {
                                    sw.Write("\r\nTriggerSlopeDSO1=Rising");
                                }
                                else if (Hardware.vars.DSOD[i].TrigSlope[0] == (int)hwvarType.byteDefines.SLOPE_FALLING)
                                {
                                    sw.Write("\r\nTriggerSlopeDSO1=Falling");
                                }

                                if (Hardware.vars.DSOD[i].TrigSlope[1] == (int)hwvarType.byteDefines.SLOPE_RISING)
                                {
                                    sw.Write("\r\nTriggerSlopeDSO2=Rising");
                                }
                                else if (Hardware.vars.DSOD[i].TrigSlope[1] == (int)hwvarType.byteDefines.SLOPE_FALLING)
                                {
                                    sw.Write("\r\nTriggerSlopeDSO2=Falling");
                                }


                                if (Hardware.vars.DSOD[i].TrigSlope[2] == (int)hwvarType.byteDefines.SLOPE_RISING)
                                {
                                    sw.Write("\r\nTriggerSlopeLA=True");
                                }
                                else if (Hardware.vars.DSOD[i].TrigSlope[2] == (int)hwvarType.byteDefines.SLOPE_FALLING)
                                {
                                    sw.Write("\r\nTriggerSlopeLA=False");
                                }

                                if (Hardware.vars.DSOD[i].TrigSlope[3] == (int)hwvarType.byteDefines.SLOPE_RISING)
                                {
                                    sw.Write("\r\nTriggerSlopeI2C=True");
                                }
                                else if (Hardware.vars.DSOD[i].TrigSlope[3] == (int)hwvarType.byteDefines.SLOPE_FALLING)
                                {
                                    sw.Write("\r\nTriggerSlopeI2C=False");
                                }

                                if (Hardware.vars.DSOD[i].TrigSlope[4] == (int)hwvarType.byteDefines.SLOPE_RISING)
                                {
                                    sw.Write("\r\nTriggerSlopeSPI=True");
                                }
                                else if (Hardware.vars.DSOD[i].TrigSlope[4] == (int)hwvarType.byteDefines.SLOPE_FALLING)
                                {
                                    sw.Write("\r\nTriggerSlopeSPI=False");
                                }

                                sw.Write("\r\nProbeAttenuation=" + Hardware.vars.DSOD[i].ProbeAttn[0].ToString());
                                if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                                    sw.Write("\r\nProbeAttenuation2=" + Hardware.vars.DSOD[i].ProbeAttn[1].ToString());
                                // BufferLength is always written as 1000, which matches the analog
                                // and logic loop count below. If the loop count changes, this
                                // value must change with it.
                                sw.Write("\r\nBufferLength=" + 1000.ToString());

                                sw.Write("\r\nPGStartPosition=" + Hardware.vars.DSOD[i].PGStart.ToString());
                                sw.Write("\r\nPGEndPosition=" + Hardware.vars.DSOD[i].PGEnd.ToString());
                                sw.Write("\r\nPGLoop=" + Hardware.vars.DSOD[i].PGLoopCnt.ToString());
                                sw.Write("\r\nPGRate(ns)=" + Hardware.vars.DSOD[i].PGsampleInterval.ToString());
                                // A start mode outside the four listed values writes no
                                // PGStartMode line.
                                if (Hardware.vars.DSOD[i].PGStartMode == (int)hwvarType.PGStartModes.PGStartManualMode)
                                    sw.Write("\r\nPGStartMode=ManualMode");
                                else if (Hardware.vars.DSOD[i].PGStartMode == (int)hwvarType.PGStartModes.PGOff)
                                    sw.Write("\r\nPGStartMode=Off");
                                else if (Hardware.vars.DSOD[i].PGStartMode == (int)hwvarType.PGStartModes.PGSyncWithMSOTrigger)
                                    sw.Write("\r\nPGStartMode=DSOTrig");
                                else if (Hardware.vars.DSOD[i].PGStartMode == (int)hwvarType.PGStartModes.PGSyncWithMSOGoStop)
                                    sw.Write("\r\nPGStartMode=SyncWithMSO");

                                sw.Write("\r\nPGLoopMode=" + Hardware.vars.DSOD[i].PGLoopMode.ToString());
                                sw.Write("\r\nPGOutputEnableBits=" + Hardware.vars.DSOD[i].PGOutputEnable.ToString());
                                sw.Write("\r\npgSPISamplesPerClock=" + Hardware.vars.DSOD[i].pgSPISamplesPerClock.ToString());
                                sw.Write("\r\npgspimode=" + Hardware.vars.DSOD[i].PGSpiMode.ToString());
                                sw.Write("\r\npgspicsactivelow=" + Hardware.vars.DSOD[i].PGSPiCsActiveLow.ToString());
                                sw.Write("\r\npgspicssetinactivebits=" + Hardware.vars.DSOD[i].PGSPiCsSetInactiveSamples.ToString());


                                sw.Write("\r\nFFTwindow=" + Hardware.vars.DSOD[i].FFTwindow.ToString());
                                sw.Write("\r\nFFTMode=" + Hardware.vars.DSOD[i].FFTMode.ToString());
                                sw.Write("\r\nFFTDCSuppression=" + Hardware.vars.DSOD[i].FFTDCSuppression.ToString());
                                // The channel-1 FFT averaging keys have no suffix; the second
                                // channel's below end in 2.
                                sw.Write("\r\nFFTAvgStat=" + Hardware.vars.DSOD[i].FFTAvgStat[0].ToString());
                                sw.Write("\r\nFFTAvgResetCount=" + Hardware.vars.DSOD[i].FFTAvgResetCount[0].ToString());
                                sw.Write("\r\nFFTDispFFTBuf=" + Hardware.vars.DSOD[i].FFTDispFFTBuf[0].ToString());
                                sw.Write("\r\nFFTDispMem=" + Hardware.vars.DSOD[i].FFTDispMem[0].ToString());
                                sw.Write("\r\nFFTDispAvg=" + Hardware.vars.DSOD[i].FFTDispAvg[0].ToString());
                                sw.Write("\r\nFFTMath=" + Hardware.vars.DSOD[i].FFTMath[0].ToString());
                                // The Disp values are global display state, so they are repeated
                                // unchanged in every unit's section.
                                sw.Write("\r\nFFTCustomVertScale=" + Disp.FFTCustomVertScale.ToString());
                                sw.Write("\r\nFFTCustomVertScaleNum=" + Disp.FFTCustomVertScaleNum.ToString());
                                sw.Write("\r\nFFTCustomVertUnits=" + Disp.FFTCustomVertUnits.ToString());

                                if (Hardware.vars.DSOD[i].NumDSOCh > 1)
                                {
                                    sw.Write("\r\nFFTAvgStat2=" + Hardware.vars.DSOD[i].FFTAvgStat[1].ToString());
                                    sw.Write("\r\nFFTAvgResetCount2=" + Hardware.vars.DSOD[i].FFTAvgResetCount[1].ToString());
                                    sw.Write("\r\nFFTDispFFTBuf2=" + Hardware.vars.DSOD[i].FFTDispFFTBuf[1].ToString());
                                    sw.Write("\r\nFFTDispMem2=" + Hardware.vars.DSOD[i].FFTDispMem[1].ToString());
                                    sw.Write("\r\nFFTDispAvg2=" + Hardware.vars.DSOD[i].FFTDispAvg[1].ToString());
                                    sw.Write("\r\nFFTMath2=" + Hardware.vars.DSOD[i].FFTMath[1].ToString());
                                }

                                sw.Write("\r\n[TDR" + numstr + "]");
                                sw.Write("\r\nmode=" + Hardware.vars.DSOD[i].TDRMode.ToString());
                                // TDR velocity is fixed to three decimals in US format so the file
                                // reads back the same under any locale.
                                sw.Write("\r\nvelocity=" + Hardware.vars.DSOD[i].TDRVelocityFactor.ToString("F3", cultureUSFmt));

                                sw.Write("\r\n[Display" + numstr + "]");
                                // The form size and position are the same for every unit, so in a
                                // multi-unit file each Display section repeats them.
                                sw.Write("\r\nWidth=" + this.Width.ToString());
                                sw.Write("\r\nHeight=" + this.Height.ToString());
                                sw.Write("\r\nLeft=" + this.Left.ToString());
                                sw.Write("\r\nTop=" + this.Top.ToString());

                                // Each colour is written as "A,R,G,B" in decimal, for example
                                // "255,0,128,255". The first argument of GetColor selects the
                                // analog channel, 0 or 1, and the second selects the unit.
                                sw.Write("\r\nColorBackground=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.Background).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.Background).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.Background).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.Background).B.ToString());
                                sw.Write("\r\nColorDSO=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSO).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSO).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSO).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSO).B.ToString());
                                sw.Write("\r\nColorDSOmem=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSOMem).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSOMem).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSOMem).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.DSOMem).B.ToString());
                                sw.Write("\r\nColorDSO2=" + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSO).A.ToString() + "," + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSO).R.ToString() + "," + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSO).G.ToString() + "," + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSO).B.ToString());
                                sw.Write("\r\nColorDSOmem2=" + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSOMem).A.ToString() + "," + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSOMem).R.ToString() + "," + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSOMem).G.ToString() + "," + Setup.GetColor(1, i, (int)frmSetup.ColorListDef.DSOMem).B.ToString());
                                sw.Write("\r\nColorLA1=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA0).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA0).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA0).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA0).B.ToString());
                                sw.Write("\r\nColorLA2=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA1).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA1).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA1).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA1).B.ToString());
                                sw.Write("\r\nColorLA3=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA2).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA2).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA2).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA2).B.ToString());
                                sw.Write("\r\nColorLA4=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA3).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA3).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA3).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA3).B.ToString());
                                sw.Write("\r\nColorLA5=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA4).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA4).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA4).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA4).B.ToString());
                                sw.Write("\r\nColorLA6=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA5).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA5).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA5).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA5).B.ToString());
                                sw.Write("\r\nColorLA7=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA6).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA6).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA6).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA6).B.ToString());
                                sw.Write("\r\nColorLA8=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA7).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA7).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA7).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.LA7).B.ToString());


                                // These entries use numeric colour indexes instead of
                                // enumTextColorDex names. Their meaning rests on Setup.GetColor's
                                // indexing, so the numbers must stay in step with it.
                                sw.Write("\r\nColorText=" + Setup.GetColor(0, i, 0).A.ToString() + "," + Setup.GetColor(0, i, 0).R.ToString() + "," + Setup.GetColor(0, i, 0).G.ToString() + "," + Setup.GetColor(0, i, 0).B.ToString());
                                sw.Write("\r\nColorCurA=" + Setup.GetColor(0, i, 1).A.ToString() + "," + Setup.GetColor(0, i, 1).R.ToString() + "," + Setup.GetColor(0, i, 1).G.ToString() + "," + Setup.GetColor(0, i, 1).B.ToString());
                                sw.Write("\r\nColorCurB=" + Setup.GetColor(0, i, 2).A.ToString() + "," + Setup.GetColor(0, i, 2).R.ToString() + "," + Setup.GetColor(0, i, 2).G.ToString() + "," + Setup.GetColor(0, i, 2).B.ToString());
                                sw.Write("\r\nColorTrig=" + Setup.GetColor(0, i, 8).A.ToString() + "," + Setup.GetColor(0, i, 8).R.ToString() + "," + Setup.GetColor(0, i, 8).G.ToString() + "," + Setup.GetColor(0, i, 8).B.ToString());
                                sw.Write("\r\nColorGrid=" + Setup.GetColor(0, i, 3).A.ToString() + "," + Setup.GetColor(0, i, 3).R.ToString() + "," + Setup.GetColor(0, i, 3).G.ToString() + "," + Setup.GetColor(0, i, 3).B.ToString());
                                sw.Write("\r\nColorOffset=" + Setup.GetColor(0, i, 13).A.ToString() + "," + Setup.GetColor(0, i, 13).R.ToString() + "," + Setup.GetColor(0, i, 13).G.ToString() + "," + Setup.GetColor(0, i, 13).B.ToString());
                                sw.Write("\r\nColorBackgroundPGOut=" + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.BackgroundPGOut).A.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.BackgroundPGOut).R.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.BackgroundPGOut).G.ToString() + "," + Setup.GetColor(0, i, (int)frmSetup.ColorListDef.BackgroundPGOut).B.ToString());

                                sw.Write("\r\nColorVGrid=" + Setup.GetColor(0, i, 4).A.ToString() + "," + Setup.GetColor(0, i, 4).R.ToString() + "," + Setup.GetColor(0, i, 4).G.ToString() + "," + Setup.GetColor(0, i, 4).B.ToString());
                                sw.Write("\r\nColorFFT=" + Setup.GetColor(0, i, 19).A.ToString() + "," + Setup.GetColor(0, i, 19).R.ToString() + "," + Setup.GetColor(0, i, 19).G.ToString() + "," + Setup.GetColor(0, i, 19).B.ToString());
                                sw.Write("\r\nColorFFTAVG=" + Setup.GetColor(0, i, 20).A.ToString() + "," + Setup.GetColor(0, i, 20).R.ToString() + "," + Setup.GetColor(0, i, 20).G.ToString() + "," + Setup.GetColor(0, i, 20).B.ToString());
                                sw.Write("\r\nColorFFTMem=" + Setup.GetColor(0, i, 21).A.ToString() + "," + Setup.GetColor(0, i, 21).R.ToString() + "," + Setup.GetColor(0, i, 21).G.ToString() + "," + Setup.GetColor(0, i, 21).B.ToString());
                                sw.Write("\r\nColorFFTMath=" + Setup.GetColor(0, i, 22).A.ToString() + "," + Setup.GetColor(0, i, 22).R.ToString() + "," + Setup.GetColor(0, i, 22).G.ToString() + "," + Setup.GetColor(0, i, 22).B.ToString());

                                // The second-channel FFT colours use channel 1 and indexes 23 to
                                // 26. The first channel uses indexes 19 to 22.
                                sw.Write("\r\nColorFFT2=" + Setup.GetColor(1, i, 23).A.ToString() + "," + Setup.GetColor(1, i, 23).R.ToString() + "," + Setup.GetColor(1, i, 23).G.ToString() + "," + Setup.GetColor(1, i, 23).B.ToString());
                                sw.Write("\r\nColorFFTAVG2=" + Setup.GetColor(1, i, 24).A.ToString() + "," + Setup.GetColor(1, i, 24).R.ToString() + "," + Setup.GetColor(1, i, 24).G.ToString() + "," + Setup.GetColor(1, i, 24).B.ToString());
                                sw.Write("\r\nColorFFTMem2=" + Setup.GetColor(1, i, 25).A.ToString() + "," + Setup.GetColor(1, i, 25).R.ToString() + "," + Setup.GetColor(1, i, 25).G.ToString() + "," + Setup.GetColor(1, i, 25).B.ToString());
                                sw.Write("\r\nColorFFTMath2=" + Setup.GetColor(1, i, 26).A.ToString() + "," + Setup.GetColor(1, i, 26).R.ToString() + "," + Setup.GetColor(1, i, 26).G.ToString() + "," + Setup.GetColor(1, i, 26).B.ToString());

                                // Any unknown scheme value falls through to default and is saved
                                // as "color".
                                switch (Disp.PrintColorScheme)
                                {
                                    case (int)PrnDefs.PrintColorScheme:
                                    default: sw.Write("\r\nprncolormode=color"); break;
                                    case (int)PrnDefs.BW: sw.Write("\r\nprncolormode=bw"); break;
                                    case (int)PrnDefs.UserDef: sw.Write("\r\nprncolormode=userdef"); break;
                                }

                                sw.Write("\r\nTimeOrSamples=" + Disp.TimeOrSamples.ToString());

                                sw.Write("\r\nKnobControlStyle=" + Disp.KnobControlStyle.ToString());

                                sw.Write("\r\nScreenShotFileType=" + Disp.ScreenShotFileType.ToString());
                                sw.Write("\r\nabsolutetime=" + Disp.AbsoluteTime.ToString());
                                sw.Write("\r\nlinethickness=" + Disp.LineThickness.ToString());

                                sw.Write("\r\nMeasurementdisprange=" + Disp.MeasurementDispRange.ToString());
                                // Disp.Measurements is indexed by enumMeasurementNames, so the
                                // enum order decides which flag each key receives.
                                sw.Write("\r\nMeasurementdisptimediv=" + Disp.Measurements[(int)MeasurementDefines.DispTimeDiv].ToString());
                                sw.Write("\r\nMeasurementdispcura=" + Disp.Measurements[(int)MeasurementDefines.DispCurA].ToString());
                                sw.Write("\r\nMeasurementdispcurb=" + Disp.Measurements[(int)MeasurementDefines.DispCurB].ToString());
                                sw.Write("\r\nMeasurementdispcurab=" + Disp.Measurements[(int)MeasurementDefines.DispCurAB].ToString());
                                sw.Write("\r\nMeasurementdispfreq=" + Disp.Measurements[(int)MeasurementDefines.DispFreq].ToString());
                                sw.Write("\r\nMeasurementdispcycles=" + Disp.Measurements[(int)MeasurementDefines.DispCycles].ToString());
                                sw.Write("\r\nMeasurementdispperiod=" + Disp.Measurements[(int)MeasurementDefines.DispPeriod].ToString());
                                sw.Write("\r\nmeasurementdisppulsewidthrising=" + Disp.Measurements[(int)MeasurementDefines.DispPulseWidthRising].ToString());
                                sw.Write("\r\nmeasurementdisppulsewidthfalling=" + Disp.Measurements[(int)MeasurementDefines.DispPulseWidthFalling].ToString());
                                sw.Write("\r\nMeasurementdispmin=" + Disp.Measurements[(int)MeasurementDefines.DispMin].ToString());
                                sw.Write("\r\nMeasurementdispmax=" + Disp.Measurements[(int)MeasurementDefines.DispMax].ToString());
                                sw.Write("\r\nMeasurementdisppeak=" + Disp.Measurements[(int)MeasurementDefines.DispPeak].ToString());
                                sw.Write("\r\nMeasurementdispmean=" + Disp.Measurements[(int)MeasurementDefines.DispMean].ToString());
                                sw.Write("\r\nMeasurementdispmedian=" + Disp.Measurements[(int)MeasurementDefines.DispMedian].ToString());
                                sw.Write("\r\nMeasurementdisprisetime=" + Disp.Measurements[(int)MeasurementDefines.DispRisetime].ToString());
                                sw.Write("\r\nMeasurementdispfalltime=" + Disp.Measurements[(int)MeasurementDefines.DispFalltime].ToString());
                                sw.Write("\r\nMeasurementdispacrms=" + Disp.Measurements[(int)MeasurementDefines.DispACRMS].ToString());
                                sw.Write("\r\nmeasurementdispvat=" + Disp.Measurements[(int)MeasurementDefines.DispVoltageAtCurAt].ToString());
                                sw.Write("\r\nmeasurementdispvbt=" + Disp.Measurements[(int)MeasurementDefines.DispVoltageAtCurBt].ToString());
                                sw.Write("\r\nDispLAPulseWidth=" + Disp.DispLAPulseWidth.ToString());

                                sw.Write("\r\ndisplaycursoravoltage=" + Disp.DispCurAVolt.ToString());
                                sw.Write("\r\ndisplaycursorbvoltage=" + Disp.DispCurBVolt.ToString());
                                sw.Write("\r\ndisplaycursoratime=" + Disp.DispCurATime.ToString());
                                sw.Write("\r\ndisplaycursorbtime=" + Disp.DispCurBTime.ToString());

                                sw.Write("\r\nscrollpos=" + Disp.ScrollPos.ToString());
                                sw.Write("\r\nstatescrollpos=" + Disp.StatelistScrollPos.ToString());
                                sw.Write("\r\nspiscrollpos=" + Disp.SPIScrollPos.ToString());
                                sw.Write("\r\ni2cscrollpos=" + Disp.I2CScrollPos.ToString());
                                sw.Write("\r\ni2caddressbits=" + Disp.I2CAddressDecodeBits.ToString());
                                sw.Write("\r\npgscrollpos=" + Disp.PGScrollPos.ToString());

                                sw.Write("\r\npgselstartaddr=" + Disp.PGSelectionStartAddr.ToString());
                                sw.Write("\r\npgselendaddr=" + Disp.PGSelectionEndAddr.ToString());
                                sw.Write("\r\npgselfirstch=" + Disp.PGSelectionFirstCh.ToString());
                                sw.Write("\r\npgsellastch=" + Disp.PGSelectionLastCh.ToString());
                                sw.Write("\r\nVertScrollPos=" + Disp.VertScrollPos.ToString());
                                sw.Write("\r\nFFTVertZoomDex=" + Disp.FFTVertZoomDex.ToString());
                                sw.Write("\r\nDispDSOMem=" + Disp.DispDSOMem.ToString());
                                sw.Write("\r\nLADispTimingMem=" + Disp.LADispTimingMem.ToString());
                                // The three view flags are taken from the toolbar buttons' checked
                                // state, not from Disp.
                                sw.Write("\r\nLADispStatelist=" + btnStatelist.Checked.ToString());
                                sw.Write("\r\nspidisp=" + btnSPI.Checked.ToString());
                                sw.Write("\r\ni2cdisp=" + btnI2C.Checked.ToString());
                                sw.Write("\r\nDisplayMode=" + Disp.DisplayMode.ToString());

                                sw.Write("\r\nCurAPos=" + Disp.CurAPos.ToString());
                                sw.Write("\r\nCurBPos=" + Disp.CurBPos.ToString());
                                // A unit with one channel writes CurAVolts and CurBVolts. A unit
                                // with two writes keys suffixed "(1)" and "(2)". Any other channel
                                // count writes no converted cursor voltages.
                                if (Hardware.vars.DSOD[i].NumDSOCh == 1)
                                {
                                    sw.Write("\r\nCurAVolts=" + CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, (int)hwvarType.Channels.DSO0, (int)(i)).ToString("F3", cultureUSFmt));
                                    sw.Write("\r\nCurBVolts=" + CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, (int)hwvarType.Channels.DSO0, (int)(i)).ToString("F3", cultureUSFmt));
                                }
                                else if (Hardware.vars.DSOD[i].NumDSOCh == 2)
                                {
                                    sw.Write("\r\nCurAVolts(1)=" + CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, (int)hwvarType.Channels.DSO0, (int)(i)).ToString("F3", cultureUSFmt));
                                    sw.Write("\r\nCurBVolts(1)=" + CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, (int)hwvarType.Channels.DSO0, (int)(i)).ToString("F3", cultureUSFmt));
                                    sw.Write("\r\nCurAVolts(2)=" + CalcVoltageFromRawCursorValue(Disp.CurAVoltsPosDbl, (int)hwvarType.Channels.DSO1, (int)(i)).ToString("F3", cultureUSFmt));
                                    sw.Write("\r\nCurBVolts(2)=" + CalcVoltageFromRawCursorValue(Disp.CurBVoltsPosDbl, (int)hwvarType.Channels.DSO1, (int)(i)).ToString("F3", cultureUSFmt));
                                }


                                // The raw cursor positions are always saved, so the cursors can be
                                // restored without reconverting volts.
                                sw.Write("\r\nCurAVoltsRaw=" + Disp.CurAVoltsPosDbl.ToString("F3", cultureUSFmt));
                                sw.Write("\r\nCurBVoltsRaw=" + Disp.CurBVoltsPosDbl.ToString("F3", cultureUSFmt));

                                //Setup spi bit order lsbf/msbf
                                sw.Write("\r\nSPIBitOrderLSBMSB=" + Disp.SPIBitOrderLSBMSB.ToString());

                                // Zoom style values outside 0 to 4 write no HorzZoomStyle line.
                                switch (Disp.HorzZoomStyle)
                                {
                                    case 0: sw.Write("\r\nHorzZoomStyle=FitToWin"); break;
                                    case 1: sw.Write("\r\nHorzZoomStyle=Zoom1to1"); break;
                                    case 2: sw.Write("\r\nHorzZoomStyle=Zoom1to2Expand"); break;
                                    case 3: sw.Write("\r\nHorzZoomStyle=Zoom1to5Expand"); break;
                                    case 4: sw.Write("\r\nHorzZoomStyle=Zoom1to10Expand"); break;
                                }

                                switch (Disp.HorzZoomStylePG)
                                {
                                    case 0: sw.Write("\r\nHorzZoomStylePG=FitToWin"); break;
                                    case 1: sw.Write("\r\nHorzZoomStylePG=Zoom1to1"); break;
                                    case 2: sw.Write("\r\nHorzZoomStylePG=Zoom1to2Expand"); break;
                                    case 3: sw.Write("\r\nHorzZoomStylePG=Zoom1to5Expand"); break;
                                    case 4: sw.Write("\r\nHorzZoomStylePG=Zoom1to10Expand"); break;
                                }
                            }

                            // The CSV header rows carry three trailing commas, giving them a fixed
                            // column count for spreadsheets. With several units, each unit's
                            // header and table follow one another in the same file with no
                            // separator.
                            if (Extension == ".csv")
                            {
                                sw.Write("\r\nDate," + currtime.ToString() + ",,,");
                                sw.Write("\r\nModel," + Hardware.vars.DSOD[i].Model.ToString() + ",,,");
                                sw.Write("\r\nTime/Division(ns)," + (Hardware.vars.sampleInterval * Hardware.vars.NumDataPointsPerDivision / Hardware.vars.RisFactor).ToString() + ",,,");
                                sw.Write("\r\nSample rate(ns)," + Hardware.vars.sampleInterval.ToString() + ",,,");
                                sw.Write("\r\nTrigger position(ns)," + (Hardware.vars.TrigPosition * Hardware.vars.sampleInterval).ToString() + ",,,");
                                sw.Write("\r\nLA Threshold level," + Hardware.vars.DSOD[i].LAThreshold.ToString() + ",,,");
                                sw.Write("\r\nOffset voltage(mv)," + Hardware.vars.DSOD[i].OffsetDbl[0].ToString() + ",,,");
                            }

                            if (Extension == ".msd" || Extension == ".csv")
                            {
                                // Columns and rows must match. Channel-2 and memory columns are
                                // added under the same conditions in both the header and each row.
                                if (Hardware.vars.DSOD[i].NumDSOCh == 2)
                                {
                                    if (Extension == ".msd")
                                    {
                                        sw.Write("\r\n[Data" + numstr + "]\r\nIndex,Time,DSO(mV),DSO2(mV),LA(decimal),LA(binary),");
                                    }
                                    else if (Extension == ".csv")
                                    {
                                        sw.Write("\r\nIndex,Time,DSO(mV),DSO2(mV),LA(decimal),LA(binary),");
                                    }
                                }
                                else
                                {
                                    if (Extension == ".msd")
                                    {
                                        sw.Write("\r\n[Data" + numstr + "]\r\nIndex,Time,DSO(mV),LA(decimal),LA(binary),");
                                    }
                                    else if (Extension == ".csv")
                                    {
                                        sw.Write("\r\nIndex,Time,DSO(mV),LA(decimal),LA(binary),");
                                    }
                                }

                                // There is one memory header column per channel, matching the
                                // memory values each row carries.
                                if (Disp.DispDSOMem == true)
                                {
                                    if (Hardware.vars.DSOD[i].NumDSOCh == 2)
                                    {
                                        sw.Write("DSO memory(mV),DSO2 memory(mV),");
                                    }
                                    else
                                    {
                                        sw.Write("DSO memory(mV),");
                                    }
                                }

                                if (Disp.LADispTimingMem == true)
                                {
                                    sw.Write("LA memory(decimal),LA memory(binary),");
                                }

                                uint k;

                                // Exactly 1000 samples are written per unit. AnalogVoltageData,
                                // LogicData and their memory arrays must each hold at least 1000
                                // entries.
                                for (k = 0; k < 1000; k++)
                                {
                                    double secs;
                                    string secstr = "        ";
                                    double mids;

                                    // Samples are sampleInterval / RisFactor ns apart, so at RIS
                                    // rates a row time can hold fractions of a ns.
                                    secs = (double)k * Hardware.vars.sampleInterval / Hardware.vars.RisFactor;

                                    // Sample 0's unit is chosen from the sample interval, so the
                                    // first row matches the unit the following rows are likely to
                                    // use.
                                    if (k == 0)
                                    {
                                        if (Hardware.vars.sampleInterval < 1000)
                                        {
                                            secstr = "0ns";
                                        }
                                        else if (Hardware.vars.sampleInterval < 1000000)
                                        {
                                            secstr = "0us";
                                        }
                                        else if (Hardware.vars.sampleInterval < 1000000000)
                                        {
                                            secstr = "0ms";
                                        }
                                        else
                                        {
                                            secstr = " 0s";
                                        }
                                    }
                                    else
                                    {
                                        // The time unit is scaled to stay under 1000. For example,
                                        // 2500 ns prints "2.500us" and 3000000 ns prints
                                        // "3.000ms".
                                        if (secs < 1000)
                                        {
                                            secstr = secs.ToString("F3", cultureUSFmt) + "ns";
                                        }
                                        else
                                        {
                                            if (secs < 1000000)
                                            {
                                                mids = (double)secs / 1000;
                                                secstr = mids.ToString("F3", cultureUSFmt) + "us";
                                            }
                                            else
                                            {
                                                if (secs < 1000000000)
                                                {
                                                    mids = (double)secs / 1000000;
                                                    secstr = mids.ToString("F3", cultureUSFmt) + "ms";
                                                }
                                                else
                                                {
                                                    mids = (double)secs / 1000000000;
                                                    // The seconds suffix is padded to two characters ("s
                                                    // "), so every time cell ends in a two-character
                                                    // unit and PadLeft(9) lines up the column.
                                                    secstr = mids.ToString("F3",cultureUSFmt) + "s ";
                                                }
                                            }
                                        }
                                    }
                                    secstr = secstr.PadLeft(9);

                                    // Each voltage is written relative to its channel offset, in
                                    // mV. For example, a reading of 1250 with an offset of 250 is
                                    // written as 1000.
                                    string numstr1 = "\r\n" + k.ToString() + "," + secstr + "," +
                                        (Hardware.vars.DSOD[i].AnalogVoltageData[0][k] - Hardware.vars.DSOD[i].OffsetDbl[0]).ToString(cultureUSFmt) + ",";

                                    if (Hardware.vars.DSOD[i].NumDSOCh == 2)
                                    {
                                        numstr1 += (Hardware.vars.DSOD[i].AnalogVoltageData[1][k] - Hardware.vars.DSOD[i].OffsetDbl[1]).ToString(cultureUSFmt) + ",";
                                    }

                                    numstr1 += Hardware.vars.DSOD[i].LogicData[k].ToString() + ",";
                                    // The logic byte is also written as eight binary digits, MSB
                                    // first. For example, 0x05 becomes "00000101". Only the low
                                    // eight bits appear.
                                    string binstring = Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 7))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 6))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 5))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 4))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 3))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 2))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 1))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicData[k], 0));
                                    numstr1 += binstring + ",";

                                    if (Disp.DispDSOMem == true)
                                    {
                                        numstr1 += (Hardware.vars.DSOD[i].AnalogVoltageDataMem[0][k] - Hardware.vars.DSOD[i].OffsetDbl[0]).ToString(cultureUSFmt) + ",";
                                        if (Hardware.vars.DSOD[i].NumDSOCh == 2)
                                        {
                                            numstr1 += (Hardware.vars.DSOD[i].AnalogVoltageDataMem[1][k] - Hardware.vars.DSOD[i].OffsetDbl[1]).ToString(cultureUSFmt) + ",";
                                        }
                                    }

                                    if (Disp.LADispTimingMem == true)
                                    {
                                        numstr1 += Hardware.vars.DSOD[i].LogicDataMem[k].ToString() + ",";
                                        binstring = Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 7))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 6))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 5))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 4))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 3))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 2))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 1))
                                                    + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].LogicDataMem[k], 0));
                                        numstr1 += binstring + ",";

                                    }

                                    sw.Write(numstr1);
                                }

                                if (Extension == ".msd")
                                {
                                    sw.Write("\r\n[DataPG" + numstr + "]\r\nIndex,Time,PG(decimal),PG(binary),IOMODE");
                                }
                                else if (Extension == ".csv")
                                {
                                    sw.Write("\r\nIndex,Time,PG(decimal),PG(binary),IOMODE");
                                }


                                // The pattern generator table always has 1024 rows, independent of
                                // the 1000-row capture table. PGData and PGIOMode must hold at
                                // least 1024 entries.
                                for (k = 0; k < 1024; k++)
                                {
                                    long secs;
                                    string secstr = "        ";
                                    double mids;

                                    // Row times come from the generator's own interval, but the
                                    // unit label for row 0 below is chosen from the capture
                                    // interval. That label can therefore differ in unit from the
                                    // rows that follow.
                                    secs = k * Hardware.vars.DSOD[i].PGsampleInterval;

                                    // When the capture interval is 1e9 ns or more, no branch
                                    // matches and row 0 keeps the eight-space placeholder.
                                    if (k == 0)
                                    {
                                        if (Hardware.vars.sampleInterval < 1000)
                                        {
                                            secstr = "0ns";
                                        }
                                        else if (Hardware.vars.sampleInterval < 1000000)
                                        {
                                            secstr = "0us";
                                        }
                                        else if (Hardware.vars.sampleInterval < 1000000000)
                                        {
                                            secstr = " 0ms";
                                        }
                                    }
                                    else
                                    {
                                        if (secs < 1000)
                                        {
                                            secstr = secs.ToString("F3", cultureUSFmt) + "ns";
                                        }
                                        else
                                        {
                                            if (secs < 1000000)
                                            {
                                                mids = (double)secs / 1000;
                                                secstr = mids.ToString("F3", cultureUSFmt) + "us";
                                            }
                                            else
                                            {
                                                if (secs < 1000000000)
                                                {
                                                    mids = (double)secs / 1000000;
                                                    secstr = mids.ToString("F3", cultureUSFmt) + "ms";
                                                }
                                                else
                                                {
                                                    mids = (double)secs / 1000000000;
                                                    secstr = mids.ToString("F3", cultureUSFmt) + "s ";
                                                }
                                            }
                                        }
                                    }
                                    secstr = secstr.PadLeft(9);

                                    string numstr1 = "\r\n" + k.ToString() + "," + secstr + "," +
                                        Hardware.vars.DSOD[i].PGData[k].ToString() + ",";

                                    string binstring = Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 7))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 6))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 5))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 4))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 3))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 2))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 1))
                                                + Convert.ToString(LABitVal(Hardware.vars.DSOD[i].PGData[k], 0));
                                    // The IOMODE column comes from PGIOMode[k] as written, one
                                    // value per generator sample.
                                    numstr1 = numstr1 + binstring + "," + Hardware.vars.DSOD[i].PGIOMode[k].ToString() + ",";

                                    sw.Write(numstr1);
                                }
                            }
                        }
                        // Closing the writer flushes the buffered text. This has to happen before
                        // the stream is closed, or the tail of the file is lost.
                        sw.Close();
                        fsout.Close();

                    }
                }
                catch
                {
                    MessageBox.Show("Error creating file");
                    // When data logging is running, a failed save stops acquisition by clearing
                    // GoStat, so a logging run does not keep failing on every capture.
                    if ((Disp.DataLog == true) && (Hardware.vars.GoStat == 1))
                    {
                        Hardware.vars.GoStat = 0;
                    }
                }

            }

    }
    #endregion




    }
}

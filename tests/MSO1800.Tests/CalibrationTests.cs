/*
 * Each test opens an Instrument for its whole body, drives the main window by clicking its
 * buttons, and pumps until the unit's calibrating flags clear. It then compares the converged
 * values with the unit's true front end, with the text boxes, and with the lines written to
 * caldata.ini. CalData gives the file's path; each run deletes the file first and TakeCalData
 * reads and deletes it, so no file carries over between tests. The probe test alters many settings
 * and runs the modal dialog to check the square wave it shows. It then checks that every setting,
 * and the generator commands sent to the unit, come back as they were.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // The calibrations against the instrument stand-in: the factory calibrations of the CAL option and the
    // probe calibration. The stand-in's true front end (stubs/instrument/Program.cs) is 4.35 mV per code on the
    // x1 input path, 4.20 on the /10 path, offset DAC centre 530 and 7.9 mV per DAC step at 500 mV/div; its ID
    // reports the program's defaults (4.26881, 536, 7.8125).
    public class CalibrationTests
    {
        /// <summary>
        /// The tolerance ranges below are built around these values, so they must change together
        /// with the True constants of the unit model.
        /// </summary>
        const double TrueVbit = 4.35, TrueVbitDiv10 = 4.20, TrueCentre = 530, TrueOffsetVBit = 7.9;

        // The main window as "MSO1800.exe CAL" starts it.
        static MainWindow CalWindow()
        {
            return new MainWindow(calMode: true);
        }

        // caldata.ini as frmDSO_FormClosing names it: the folder of FilePath, '\\', caldata.ini (without
        // MONO_IOMAP a file of that name beside the folder).
        static string CalData(MainWindow w)
        {
            return new FileInfo(w.Get<string>("FilePath")).DirectoryName + "\\caldata.ini";
        }

        static bool OffsetCalibrating(hwvarType.MSO_1800_TYPE u)
        {
            // Calibration counts as running while any of the four offset flags is set; the tests
            // pump until all four are clear.
            return u.CalibrateDSOOffset || u.CalibrateDSOOffsetDiv10 || u.CalibrateDSOOffsetBothStage1 || u.CalibrateDSOOffsetBothDiv10;
        }

        // caldata.ini read and removed.
        static string TakeCalData(string path)
        {
            // The path is the failure message, so a missing file shows where it was looked for.
            Assert.True(File.Exists(path), path);
            string ini = File.ReadAllText(path);
            File.Delete(path);
            return ini;
        }

        [Fact]
        public void CalModeShowsTheCalibrationButtonsAndResultBoxes()
        {
            using (var w = CalWindow())
            {
                // The six buttons and seven text boxes are checked by name; a renamed control
                // fails here with its name as the message.
                foreach (var name in new[] { "btnCalibrate", "btnCalibrate200", "CalOffsetBoth", "btnCalVbit", "btnCalVbit10", "btnCalibrateStop" })
                    Assert.True(w.Get<Button>(name).Visible, name);
                foreach (var name in new[] { "tbCalData", "tbCalData200", "tbCalVbit_CH1", "tbCalVbit10_CH1", "tbCalOffset_CH1", "tbCalOffset10_CH1", "ebSerialNum" })
                    Assert.True(w.Get<TextBox>(name).Visible, name);
            }
        }

        [Fact]
        public void VBitCalibrationConvergesOnTheUnitsGainAndIsWrittenToCaldata()
        {
            using (new Instrument())
            {
                string calData;
                double vbit, vbitDiv10;
                using (var w = CalWindow())
                {
                    calData = CalData(w);
                    // The file is deleted first so that TakeCalData's existence check proves this
                    // run wrote it.
                    File.Delete(calData);

                    // Cal VBit and Cal VBit 10 are both set up at 500 mV/div; the flag, not the range, puts the
                    // unit on the x1 path for vbit and on the /10 path for vbitDiv10.
                    w.Click("btnCalVbit");
                    // Pump's result is asserted, so a calibration that never clears its flag
                    // within the timeout fails the test instead of hanging it.
                    Assert.True(Pump(30000, () => !w.Unit.CalibrateDSOVBit));
                    Assert.Equal(10, w.Unit.CalStage);
                    vbit = w.Unit.vbit[0];
                    // At VD0=500 the unit's gain is TrueVbit*500/500 = 4.35 mV per code, so a 1 %
                    // tolerance allows 4.3065 to 4.3935.
                    Assert.InRange(vbit, TrueVbit * 0.99, TrueVbit * 1.01);
                    Assert.Equal(vbit.ToString("F4"), w.Get<TextBox>("tbCalVbit_CH1").Text);
                    Assert.Equal(500, w.Unit.vDiv[0]);
                    // The CFG line sent to the unit must carry 500 mV/div, CP0=0 and AT0=0 (the x1
                    // path); any OF0 value is accepted.
                    Assert.Matches(" VD0=500 OF0=\\d+ CP0=0 AT0=0 ", Instrument.Log(0));

                    w.Click("btnCalVbit10");
                    Assert.True(Pump(30000, () => !w.Unit.CalibrateDSOVBitDiv10));
                    vbitDiv10 = w.Unit.vbitDiv10[0];
                    Assert.InRange(vbitDiv10, TrueVbitDiv10 * 0.99, TrueVbitDiv10 * 1.01);
                    Assert.Equal(vbitDiv10.ToString("F4"), w.Get<TextBox>("tbCalVbit10_CH1").Text);
                    Assert.Equal(500, w.Unit.vDiv[0]);
                    // The /10 calibration must leave the x1 result untouched.
                    Assert.Equal(vbit, w.Unit.vbit[0]);
                }
                string ini = TakeCalData(calData);
                Assert.Contains("HWSerialNum=12345", ini);
                // VBit is written as ten-thousandths in five digits, for example vbit 4.3512 gives
                // 43512 and the line VBit=43512.
                Assert.Contains("VBit=" + ((int)(vbit * 10000)).ToString("D5"), ini);
                Assert.Contains("VBitDif101=" + vbitDiv10.ToString("F5"), ini);
            }
        }

        [Fact]
        public void OffsetCalibrationConvergesOnTheUnitsCentreAndIsWrittenToCaldata()
        {
            using (new Instrument())
            {
                string calData;
                hwvarType.MSO_1800_TYPE u;
                using (var w = CalWindow())
                {
                    calData = CalData(w);
                    File.Delete(calData);

                    w.Click("btnCalibrate");
                    Assert.True(Pump(30000, () => !OffsetCalibrating(w.Unit)));
                    u = w.Unit;
                    Assert.Equal("Offset calibration done", w.Get<TextBox>("tbCalData").Text);
                    // A centre within one DAC step of 530 is accepted, that is 529 to 531.
                    Assert.InRange(u.OffsetCenterVal[0], TrueCentre - 1, TrueCentre + 1);
                    Assert.Equal(u.OffsetCenterVal[0], u.CalOffsetDacCenter[0]);
                    Assert.True(u.CalOffsetDacTop[0] > u.CalOffsetDacCenter[0] && u.CalOffsetDacBottom[0] < u.CalOffsetDacCenter[0]);
                    // mV per DAC step at the code size in use (vbit not calibrated here).
                    Assert.InRange(u.OffsetVBit[0], TrueOffsetVBit / TrueVbit * u.vbit[0] * 0.99, TrueOffsetVBit / TrueVbit * u.vbit[0] * 1.01);
                    // The box starts with the centre followed by two spaces; what follows is not
                    // checked.
                    Assert.StartsWith(u.OffsetCenterVal[0] + "  ", w.Get<TextBox>("tbCalOffset_CH1").Text);
                    Assert.Equal(0, u.CalStage);

                    // With the new centre 0 V sits at code 512: the sine's mean over its whole cycles.
                    Assert.True(Instrument.Logged(0, "OF0=" + u.OffsetCenterVal[0]));
                    w.Form.GoCap.PerformClick();
                    // GoStat 0 with TriggerCnt 1 means exactly one capture has completed since the
                    // click.
                    Assert.True(Pump(5000, () => w.Vars.GoStat == 0 && w.Unit.TriggerCnt == 1));
                    // One DAC step off the true centre moves the trace by about 7.9/4.35, or 1.8
                    // codes. That is why the mean of 1000 sine samples is allowed anywhere from
                    // 510.5 to 513.5 rather than exactly 512.
                    Assert.InRange(w.Unit.AnalogData[0].Take(1000).Average(n => (double)n), 510.5, 513.5);

                    // Cal Offset both: the x1 path, then the /10 path.
                    w.Click("CalOffsetBoth");
                    Assert.True(Pump(30000, () => !OffsetCalibrating(w.Unit)));
                    u = w.Unit;
                    Assert.InRange(u.OffsetCenterVal[0], TrueCentre - 1, TrueCentre + 1);
                    Assert.InRange(u.OffsetCenterValDiv10[0], TrueCentre - 1, TrueCentre + 1);
                    // Same conversion as the x1 path, with 4.20 mV per code on the /10 path and
                    // the program's vbitDiv10.
                    Assert.InRange(u.OffsetVBitDiv10[0], TrueOffsetVBit / TrueVbitDiv10 * u.vbitDiv10[0] * 0.99, TrueOffsetVBit / TrueVbitDiv10 * u.vbitDiv10[0] * 1.01);
                    Assert.StartsWith(u.OffsetCenterValDiv10[0] + "  ", w.Get<TextBox>("tbCalOffset10_CH1").Text);
                }
                string ini = TakeCalData(calData);
                Assert.Contains("Center=" + u.CalOffsetDacCenter[0].ToString("D3"), ini);
                // Range is the span between the top and bottom DAC values in three digits, for
                // example top 600 and bottom 460 give Range=140.
                Assert.Contains("Range=" + (u.CalOffsetDacTop[0] - u.CalOffsetDacBottom[0]).ToString("D3"), ini);
                Assert.Contains("OffsetCenterVal1=" + u.OffsetCenterVal[0].ToString("D3"), ini);
                Assert.Contains("OffsetVBit1=" + u.OffsetVBit[0].ToString("F3"), ini);
                Assert.Contains("OffsetCenterValDiv101=" + u.OffsetCenterValDiv10[0].ToString("D3"), ini);
                Assert.Contains("OffsetVBitDiv101=" + u.OffsetVBitDiv10[0].ToString("F3"), ini);
            }
        }

        [Fact]
        public void OffsetCalibrationAt200MSaConvergesOnTheSameCentre()
        {
            using (new Instrument())
            {
                string calData;
                hwvarType.MSO_1800_TYPE u;
                using (var w = CalWindow())
                {
                    calData = CalData(w);
                    File.Delete(calData);

                    w.Click("btnCalibrate200");
                    // The 200 MSa run fits over many forced captures, so it gets a longer timeout
                    // than the x1 calibration.
                    Assert.True(Pump(120000, () => !OffsetCalibrating(w.Unit)));
                    u = w.Unit;
                    Assert.InRange(u.OffsetCenterVal200[0], TrueCentre - 1, TrueCentre + 1);
                    Assert.Equal(u.OffsetCenterVal200[0], u.CalOffsetDacCenter200[0]);
                    // The step comes from a fit over forced captures at random phases of the reference:
                    // within 2 % (the spread is about 0.4 %).
                    Assert.InRange(u.OffsetVBit200[0], TrueOffsetVBit / TrueVbit * u.vbit200[0] * 0.98, TrueOffsetVBit / TrueVbit * u.vbit200[0] * 1.02);
                    Assert.Contains("CH1: " + u.OffsetCenterVal200[0] + "  ", w.Get<TextBox>("tbCalData200").Text);
                    // The x1 path's values are left alone.
                    Assert.Equal(536, u.OffsetCenterVal[0]);
                }
                string ini = TakeCalData(calData);
                Assert.Contains("Center200=" + u.CalOffsetDacCenter200[0].ToString("D3"), ini);
                Assert.Contains("Range200=" + (u.CalOffsetDacTop200[0] - u.CalOffsetDacBottom200[0]).ToString("D3"), ini);
            }
        }

        [Fact]
        public void CalibrateStopEndsTheRunAndReleasesTheOffsetDac()
        {
            using (new Instrument())
            using (var w = CalWindow())
            {
                w.Click("btnCalibrate200");
                // Waiting for the progress text "capture 3/" ensures the stop lands in the middle
                // of a run.
                Assert.True(Pump(10000, () => w.Get<TextBox>("tbCalData200").Text.Contains("capture 3/")));
                w.Click("btnCalibrateStop");
                // The stop must take effect at once, without pumping.
                Assert.False(OffsetCalibrating(w.Unit));
                Assert.Equal(0, w.Vars.GoStat);
                // Pumping again checks that no pending capture restarts the run after the stop.
                Pump(500);
                Assert.Equal(0, w.Vars.GoStat);
                Assert.Equal(536, w.Unit.OffsetCenterVal200[0]);

                // The next capture has the offset of the stored calibration again.
                w.Form.GoCap.PerformClick();
                Assert.True(Pump(5000, () => w.Unit.TriggerCnt >= 1));
                string lastCfg = Instrument.Log(0).Split('\n').Last(l => l.StartsWith("CFG "));
                // OF0=536 in the latest CFG line shows that the offset DAC is back at the stored
                // centre rather than at a value the calibration was trying.
                Assert.Contains(" OF0=536 ", lastCfg);
            }
        }

        [Fact]
        public void ProbeCalibrationShowsTheSquareWaveAndRestoresTheSettings()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                // Auto capture as at start-up, a x10 probe at 1 V/div, which shows the whole square, and, to be
                // restored, an offset, AC coupling, another rate and trigger level, and a pattern generator
                // set-up of its own.
                w.Click("toolStripProb10x");
                w.Get<KnobControl.KnobControl>("knobVDiv").Value = 1;
                var offsetKnob = w.Get<KnobControl.KnobControl>("knobOffset");
                offsetKnob.Value = offsetKnob.Value + 3;
                var rateKnob = w.Get<KnobControl.KnobControl>("knobRate");
                rateKnob.Value = rateKnob.Value - 2;
                var levelKnob = w.Get<KnobControl.KnobControl>("knobTriggerLevel");
                levelKnob.Value = levelKnob.Value + 5;
                Assert.Equal(0, w.Unit.ACDCMode[0]);
                // A ref to the array element, so the assignments below change the element held in
                // DSOD itself.
                ref hwvarType.MSO_1800_TYPE u = ref w.Vars.DSOD[0];
                u.PGStart = 16;
                u.PGEnd = 527;
                u.PGsampleInterval = 50;
                u.PGStartMode = 3;
                u.PGLoopMode = 0;
                u.PGOutputEnable = 0x0F;
                u.LAThreshold = 2;
                u.TrigOutSrc = 1;
                // The byte cast wraps, for example i = 37 gives 259, stored as 3; every third step
                // gets I/O mode 0xFF.
                for (int i = 0; i < 1024; i++) { u.PGData[i] = (byte)(i * 7); u.PGIOMode[i] = (byte)(i % 3 == 0 ? 0xFF : 0); }
                var before = w.Unit;
                // ToArray copies the arrays, so later writes to PGData or PGIOMode cannot change
                // the values being compared.
                byte[] pattern = before.PGData.ToArray(), ioMode = before.PGIOMode.ToArray();
                int interval = w.Vars.sampleInterval, points = w.Vars.NumDataPointsPerDivision;
                // The trigger level is read for the current trigger channel, and the same index is
                // used when it is checked after the restore.
                double vDiv = before.vDiv[0], offset = before.OffsetDbl[0], level = before.TrigLevel[before.TrigChan];

                frmCalibrate dialog = null;
                int ticks = 0;
                // Modal clicks the button, waits for the dialog to be visible, then repeats the
                // check until it returns true (throwing after 200 tries) before clicking OK.
                Modal(() => w.Click("btnCalibrateProbe"),
                    () => (dialog = Top<frmCalibrate>()) != null && dialog.Visible,
                    () =>
                    {
                        // Capture runs continuously at offset and trigger level 0 and shows the generator's
                        // 0 / 3.3 V square, top and bottom on the screen (within four divisions of the middle)
                        // and off the ADC limits.
                        if (++ticks > 200) throw new TimeoutException("capture did not go on during the probe calibration");
                        // Returning false waits for at least five captures before the check runs.
                        if (w.Unit.TriggerCnt < 5) return false;
                        var mv = w.Unit.AnalogVoltageData[0].Take(1000).ToArray();
                        var codes = w.Unit.AnalogData[0].Take(1000).ToArray();
                        // The generator's 0 to 3.3 V swing through the x10 probe should show as
                        // about 3300 mV; 3000 to 3600 leaves room for calibration and rounding.
                        Assert.InRange(mv.Max() - mv.Min(), 3000, 3600);
                        Assert.True(mv.Max() < 4 * w.Unit.vDiv[0] && mv.Min() > -4 * w.Unit.vDiv[0]);
                        Assert.True(codes.Min() > 0 && codes.Max() < 1023);
                        // More than 200 samples near each level show that the top and the bottom
                        // are both held, not only crossed by an edge.
                        Assert.True(mv.Count(v => v > mv.Max() - 100) > 200 && mv.Count(v => v < mv.Min() + 100) > 200);
                        // Bit 7 of the logic data must be both high and low within the same 1000
                        // samples.
                        Assert.Contains(w.Unit.LogicData.Take(1000), b => (b & 0x80) != 0);
                        Assert.Contains(w.Unit.LogicData.Take(1000), b => (b & 0x80) == 0);
                        Assert.Equal(1, w.Vars.GoStat);
                        // The dialog runs with offset and trigger level 0; the changed values are
                        // restored after it closes.
                        Assert.Equal(0, w.Unit.OffsetDbl[0]);
                        Assert.Equal(0, w.Unit.TrigLevel[0]);
                        return true;
                    },
                    () => { Control<Button>(dialog, "btnOK").PerformClick(); return true; });
                // During the dialog the generator is set to loop continuously (loopmode 1), run
                // while armed (startmode 1), step every 20000 ns and enable all eight outputs
                // (255).
                Assert.Matches(@"\nPGC 1 \d+ 1 20000 255\n", Instrument.Log(0));

                // Pumping first lets the restore complete before the values are read.
                Pump(200);
                var after = w.Unit;
                Assert.Equal(vDiv, after.vDiv[0]);
                Assert.Equal(offset, after.OffsetDbl[0]);
                Assert.Equal(0, after.ACDCMode[0]);
                Assert.Equal(interval, w.Vars.sampleInterval);
                Assert.Equal(points, w.Vars.NumDataPointsPerDivision);
                Assert.Equal(level, after.TrigLevel[after.TrigChan]);
                // Capture is stopped after the dialog closes.
                Assert.Equal(0, w.Vars.GoStat);
                Assert.Equal(16, after.PGStart);
                Assert.Equal(527, after.PGEnd);
                Assert.Equal(50, after.PGsampleInterval);
                Assert.Equal(3, after.PGStartMode);
                Assert.Equal(0, after.PGLoopMode);
                Assert.Equal(0x0F, after.PGOutputEnable);
                Assert.Equal(2, after.LAThreshold);
                Assert.Equal(1, after.TrigOutSrc);
                Assert.Equal(pattern, after.PGData);
                Assert.Equal(ioMode, after.PGIOMode);
                // The unit has the restored generator set-up again.
                Assert.True(Instrument.Logged(0, "PGD 16 527"));
                string log = Instrument.Log(0);
                Assert.StartsWith("PGC 0 ", log.Split('\n').Last(l => l.StartsWith("PGC ")));
                // The last PGC restores startmode 3, an interval of 50 and enable mask 0x0F, which
                // is 15.
                Assert.EndsWith(" 3 50 15", log.Split('\n').Last(l => l.StartsWith("PGC ")));
                Assert.Contains(" TO=1", log.Split('\n').Last(l => l.StartsWith("CFG ")));
            }
        }
    }
}

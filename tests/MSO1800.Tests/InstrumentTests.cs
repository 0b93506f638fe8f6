/*
 * Runs the main window against simulated units started by an Instrument object, created in each
 * test before the window so the driver finds unit 0 on its serial port. Settings go in through
 * knobs, buttons and dialogs (Modal with Top and Control), or by setting driver fields to what a
 * startup option would leave. Captures are awaited with Capture or Pump. Results are read from the
 * window's data and from the unit's command log through Instrument.Logged. The nested using blocks
 * dispose the window before the Instrument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // The main window's jobs against the instrument stand-in, through the driver's serial path.
    public class InstrumentTests
    {
        /// <summary>
        /// Span of the first 1000 samples, in millivolts.
        /// </summary>
        static double PeakToPeak(double[] mv) { return mv.Take(1000).Max() - mv.Take(1000).Min(); }

        [Fact]
        public void UnitIsFoundAndShownInSetup()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                Assert.Equal(1, w.Vars.TotalMSO);
                Assert.Equal(w.Vars.HARDWARE_FOUND, w.Unit.HardwareStatus);
                // The serial the unit reports; the data-logging test looks for the same number in
                // file names.
                Assert.Equal(12345, (int)w.Unit.SerialNumber);
                // The check returns false while Top finds no frmSetup, and true once it has read
                // the labels and closed the dialog.
                Modal(() => w.Click("menuDropDownSetup"), () =>
                {
                    var setup = Top<frmSetup>();
                    if (setup == null) return false;
                    Assert.Equal("Hardware detected", Control<Label>(setup, "lbStatus").Text);
                    // The port shown is unit 0's pseudo-terminal path.
                    Assert.Equal("/tmp/mso19-0", Control<Label>(setup, "lbPortStg").Text);
                    setup.Close();
                    return true;
                });
            }
        }

        [Fact]
        public void AutoCapturesTheSineAtTheVDivAndOffsetSet()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(3));
                // The stand-in's 1 V sine, within its calibration error.
                Assert.InRange(PeakToPeak(w.Unit.AnalogVoltageData[0]), 1800, 2200);
                // Span in raw codes at the starting V/div, the base of the ratio below.
                double codes = w.Unit.AnalogData[0].Take(1000).Max() - w.Unit.AnalogData[0].Take(1000).Min();

                // Knob position 4 is 250 mV/div, as the VD0=250 log check confirms, so the code
                // span should about double.
                w.Get<KnobControl.KnobControl>("knobVDiv").Value = 4;
                var offset = w.Get<KnobControl.KnobControl>("knobOffset");
                offset.Value = offset.Value + 2;
                Assert.True(w.Capture(3));
                Assert.InRange((w.Unit.AnalogData[0].Take(1000).Max() - w.Unit.AnalogData[0].Take(1000).Min()) / codes, 1.8, 2.2);
                double mean = w.Unit.AnalogVoltageData[0].Take(1000).Average();
                // The mean must land within 60 mV of the offset the knob set.
                Assert.InRange(mean, w.Unit.OffsetDbl[0] - 60, w.Unit.OffsetDbl[0] + 60);
                Assert.True(Instrument.Logged(0, "VD0=250"));
            }
        }

        [Fact]
        public void NormalWaitsForTheTriggerWhereAutoForcesAndSingleStops()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                var level = w.Get<KnobControl.KnobControl>("knobTriggerLevel");
                // At the knob's top the level is never reached in 1.5 s, so Normal mode counts no
                // trigger.
                level.Value = level.Maximum;
                w.Get<Button>("btnNormal").PerformClick();
                w.Form.GoCap.PerformClick();
                Pump(1500);
                Assert.Equal(0, w.Unit.TriggerCnt);

                // Switching to Auto while capture runs must give captures anyway, and the log must
                // show a FORCE command.
                w.Get<Button>("btnAuto").PerformClick();
                Assert.True(w.Capture(2));
                Assert.True(Instrument.Logged(0, "FORCE"));

                w.Form.GoCap.PerformClick();
                // Capture is stopped first; the level returns to half the knob's range before
                // Single mode starts.
                level.Value = level.Maximum / 2;
                w.Get<Button>("btnSingle").PerformClick();
                w.Form.GoCap.PerformClick();
                // Single mode ends capture by itself: GoStat goes back to 0 after exactly one
                // trigger.
                Assert.True(Pump(5000, () => w.Vars.GoStat == 0));
                Assert.Equal(1, w.Unit.TriggerCnt);
            }
        }

        [Fact]
        public void TheWOptionIsWaitedBeforeTheRecordAndW0StillCaptures()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                w.Vars.DSOD[0].ReadRawWait = 50;    // as W50 leaves it
                w.Form.GoCap.PerformClick();
                // The longest pass of the message loop holds the timer tick that read a record.
                var watch = Stopwatch.StartNew();
                // Pump calls the lambda on each pass, and each call records the gap since the
                // previous one; calls at 10, 75 and 90 ms give a longest gap of 65.
                long last = 0, longest = 0;
                Assert.True(Pump(5000, () =>
                {
                    longest = Math.Max(longest, watch.ElapsedMilliseconds - last);
                    last = watch.ElapsedMilliseconds;
                    return w.Unit.TriggerCnt >= 3;
                }));
                // A read that waits ReadRawWait of 50 ms must show up as a pass of at least 50 ms.
                Assert.True(longest >= 50, longest + " ms");

                w.Vars.DSOD[0].ReadRawWait = 0;     // as W0 leaves it
                // With no wait, ten captures must still arrive and the unit must still count as
                // found.
                Assert.True(w.Capture(10));
                Assert.Equal(w.Vars.HARDWARE_FOUND, w.Unit.HardwareStatus);
            }
        }

        [Fact]
        public void Avg1Reset10AveragesTenCapturesThenStartsAgain()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                // Never triggered: auto mode forces each capture, at a random phase of the sine.
                var level = w.Get<KnobControl.KnobControl>("knobTriggerLevel");
                level.Value = level.Maximum;
                w.Vars.DSOD[0].Average[0] = true;    // as AVG1RESET10 leaves them
                w.Vars.DSOD[0].AverageResetAfterNum[0] = 10;
                w.Form.GoCap.PerformClick();
                // Indexed 1 to 11 by trigger count; slot 0 stays unused.
                var pp = new double[12];
                for (int n = 1; n <= 11; n++)
                {
                    // Each wait is for exactly the nth trigger, so each span belongs to capture n.
                    Assert.True(Pump(5000, () => w.Unit.TriggerCnt == n));
                    pp[n] = PeakToPeak(w.Unit.AnalogVoltageData[0]);
                }
                // Ten sines at random phases average towards their mean; the eleventh capture stands alone.
                Assert.True(pp[10] < 0.9 * pp[1]);
                // Averaging restarted after ten captures, so the eleventh must be within 5% of the
                // first.
                Assert.InRange(pp[11], 0.95 * pp[1], 1.05 * pp[1]);
            }
        }

        [Fact]
        public void FilterOffLeavesTheSamplesUnsmoothed()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                // 10 ms/div: ten samples per cycle of the sine, which the filter (on by default) flattens.
                w.Get<KnobControl.KnobControl>("knobRate").Value = Array.IndexOf(frmDSO.Disp.TimeDivList, 10000000);
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                double filtered = PeakToPeak(w.Unit.AnalogVoltageData[0]);
                frmDSO.Disp.AnalogDataFilter = false;    // as FILTEROFF leaves it
                Assert.True(w.Capture(1));
                // The filtered span must be 80 to 95% of the unfiltered one, e.g. 1700 mV against
                // 2000.
                Assert.InRange(filtered / PeakToPeak(w.Unit.AnalogVoltageData[0]), 0.8, 0.95);
            }
        }

        [Fact]
        public void ShortTriggerWordsArePaddedOnTheLeft()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                w.Click("TrigSourceLA");
                w.Get<TextBox>("tbTrigWord").Text = "1";    // "lsb" is at the right: channel 0 high
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                // TrigPosition is the sample index of the trigger: channel 0 is low just before it
                // and high at it.
                int tp = w.Vars.TrigPosition;
                Assert.Equal(1, w.Unit.LogicData[tp] & 1);
                Assert.Equal(0, w.Unit.LogicData[tp - 1] & 1);

                // A short SPI word goes out as the program reads it back from a file: X on the left.
                w.Form.GoCap.PerformClick();
                // Capture was stopped just above; the source and word are set before it restarts.
                w.Click("TrigSourceSPI");
                w.Get<TextBox>("tbSerialWd1").Text = "10";
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                Assert.True(Instrument.Logged(0, "SPIW=XXXXXX10,"));
            }
        }

        [Fact]
        public void PatternFromTheEditorComesBackOnTheLogicAnalyser()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                // Addresses 0 to 1024 on channels 0 to 7 are set low, then channels 4 to 7 high,
                // so every step reads 0xF0; all outputs are enabled before closing.
                Modal(() => w.Click("toolStripEditPG"),
                    () =>
                    {
                        var editor = Top<PGEdit>();
                        if (editor == null) return false;
                        frmDSO.Disp.PGSelectionStartAddr = 0;
                        frmDSO.Disp.PGSelectionEndAddr = 1024;
                        frmDSO.Disp.PGSelectionFirstCh = 0;
                        frmDSO.Disp.PGSelectionLastCh = 7;
                        Control<Button>(editor, "btnLow").PerformClick();
                        frmDSO.Disp.PGSelectionFirstCh = 4;
                        Control<Button>(editor, "btnHigh").PerformClick();
                        foreach (var box in Control<CheckBox[]>(editor, "chkEnable")) box.Checked = true;
                        Control<ComboBox>(editor, "cbStartMode").SelectedIndex = 1;
                        Control<Button>(editor, "btnClose").PerformClick();
                        return true;
                    });
                // The pattern reaches the unit as a PGD command before any capture starts.
                Assert.True(Instrument.Logged(0, "PGD "));
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(2));
                // Each of the first 1000 logic samples must read back the edited 0xF0.
                Assert.All(w.Unit.LogicData.Take(1000), b => Assert.Equal(0xF0, b));
            }
        }

        [Fact]
        public void PatternManualGoAndStop()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                Modal(() => w.Click("toolStripEditPG"), () =>
                {
                    var editor = Top<PGEdit>();
                    if (editor == null) return false;
                    Control<ComboBox>(editor, "cbStartMode").SelectedIndex = 3;
                    Control<CheckBox>(editor, "chkLoop").Checked = true;
                    Control<Button>(editor, "btnClose").PerformClick();
                    return true;
                });
                var button = w.Get<Button>("btnPG_GO_STOP");
                // The button toggles: the first click sets GoStatPG to 1 and sends PGGO, the
                // second clears it and sends a PGC 0 command.
                button.PerformClick();
                Assert.Equal(1, w.Vars.GoStatPG);
                Assert.True(Instrument.Logged(0, "PGGO"));
                button.PerformClick();
                Assert.Equal(0, w.Vars.GoStatPG);
                Assert.True(Instrument.Logged(0, "PGC 0 "));
            }
        }

        [Fact]
        public void DataLoggingWritesAFilePerCapture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mso1800-datalog");
            // Removed first, so the files counted below come from this run.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            using (new Instrument())
            using (var w = new MainWindow())
            {
                // frmDSO.Disp is static, so logging is switched off again after capture stops.
                frmDSO.Disp.DataLog = true;
                frmDSO.Disp.DataLogFolderName = folder;
                frmDSO.Disp.DataLogFileName = "log";
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(3));
                w.Form.GoCap.PerformClick();
                frmDSO.Disp.DataLog = false;
            }
            // Without MONO_IOMAP the program's "folder\\name" lands beside the folder.
            var files = Directory.GetFiles(Path.GetTempPath(), "mso1800-datalog*log_12345*").Concat(Directory.GetFiles(folder, "log_12345*")).ToList();
            // At least one file for each of the three captures awaited.
            Assert.True(files.Count >= 3);
            // The first file found must hold a [Hardware] section.
            Assert.Contains("[Hardware]", File.ReadAllText(files[0]));
            foreach (var f in files) File.Delete(f);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [Fact]
        public void ClosingTurnsTheLedOffAndClosesThePort()
        {
            using (new Instrument())
            {
                // No using block, so the port can still be checked after Dispose.
                var w = new MainWindow();
                var port = w.Vars.serialPort1[0];
                Assert.True(port.IsOpen);
                w.Dispose();
                Assert.False(port.IsOpen);
                // Closing the window sends LED 0 to the unit.
                Assert.True(Instrument.Logged(0, "LED 0"));
            }
        }

        [Fact]
        public void UnitThatStopsAnsweringSetsUsbErrorWithoutHangingTheWindow()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                // SIGSTOP freezes the unit's process, so it stops answering without closing its
                // pseudo-terminal.
                Instrument.Signal("STOP", 0);
                try
                {
                    var watch = Stopwatch.StartNew();
                    Assert.True(Pump(5000, () => w.Vars.USBError));
                    Pump(500);
                    // USBError must be set and 500 ms more pumped in under 5 s in all, which fails
                    // if a read blocks the window's thread.
                    Assert.True(watch.ElapsedMilliseconds < 5000);
                }
                finally
                {
                    // In finally, so the unit is resumed even when an assert fails.
                    Instrument.Signal("CONT", 0);
                }
            }
        }

        [Fact]
        public void ExitAfterCaptureExits()
        {
            using (new Instrument())
            {
                string exe = new Uri(typeof(frmDSO).Assembly.CodeBase).LocalPath;
                // The program's own executable runs in a separate mono process with the GO and
                // EXITAFTERCAPTURE arguments.
                var run = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" GO EXITAFTERCAPTURE") { UseShellExecute = false });
                bool exited = run.WaitForExit(30000);
                // Killed after 30 s so a run that never exits doesn't outlive the test; the RD
                // command in the log shows it talked to the unit.
                if (!exited) run.Kill();
                Assert.True(exited);
                Assert.True(Instrument.Logged(0, "RD"));
            }
        }
    }
}

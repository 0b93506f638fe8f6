using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // Faults once found in the jobs, each checked through the job's own code.
    public class RegressionTests
    {
        // A folder of its own: the window writes its settings beside the last file opened.
        static void InFolder(Action<string> body)
        {
            string folder = Path.Combine(Path.GetTempPath(), "mso1800-saved");
            Directory.CreateDirectory(folder);
            try { body(folder); }
            finally { Directory.Delete(folder, true); }
        }

        static byte[] Pixels(Size size, Action<Graphics> draw)
        {
            using (var bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    draw(g);
                }
                var data = bmp.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var bytes = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                bmp.UnlockBits(data);
                return bytes;
            }
        }

        // An .msd file opens back the DSO memory, capture time, trigger colour, fall-time
        // flag, Holdoff delay and FFT average (with its tick) it was saved with, and its data counts as valid.
        [Fact]
        public void MsdFileOpensBackWhatItSaved()
        {
            InFolder(folder =>
            {
                string file = Path.Combine(folder, "saved.msd");
                using (var w = new MainWindow())
                {
                    w.Form.GoCap.PerformClick();
                    Assert.True(w.Capture(1));
                    w.Form.GoCap.PerformClick();
                    w.Click("copyDSODataToMemoryToolStripMenuItem");
                    w.Click("displayDSOMemoryToolStripMenuItem");
                    var memory = (double[])w.Unit.AnalogVoltageDataMem[0].Clone();
                    string captureTime = w.Unit.CaptureTime;
                    var trigColour = Color.FromArgb(255, 10, 200, 30);
                    w.Form.Setup.SetColor(0, (byte)frmSetup.ColorListDef.Trig, trigColour);
                    frmDSO.Disp.Measurements[(int)frmDSO.MeasurementDefines.DispFalltime] = true;
                    var delay = w.Get<ComboBox>("cbTrigDelay");
                    delay.SelectedIndex = 2;
                    int trigPosition = w.Vars.TrigPosition;
                    w.Click("FFToolStripAvgOn");
                    w.Call("FileSaveBody", file, ".msd", false);

                    Array.Clear(w.Unit.AnalogVoltageDataMem[0], 0, 1000);
                    w.Form.Setup.SetColor(0, (byte)frmSetup.ColorListDef.Trig, Color.Red);
                    frmDSO.Disp.Measurements[(int)frmDSO.MeasurementDefines.DispFalltime] = false;
                    delay.SelectedIndex = 5;
                    w.Click("FFToolStripAvgOn");
                    w.Form.FileOpenBody(file);

                    for (int i = 0; i < 1000; i++)
                        Assert.Equal(memory[i], w.Unit.AnalogVoltageDataMem[0][i], 3);
                    Assert.NotEqual("", captureTime);
                    Assert.Equal(captureTime, w.Unit.CaptureTime);
                    Assert.Equal(trigColour.ToArgb(), w.Form.Setup.GetColor(0, 0, (byte)frmSetup.ColorListDef.Trig).ToArgb());
                    Assert.True(frmDSO.Disp.Measurements[(int)frmDSO.MeasurementDefines.DispFalltime]);
                    Assert.Equal(2, delay.SelectedIndex);
                    Assert.Equal(trigPosition, w.Vars.TrigPosition);
                    Assert.True(w.Unit.DataValid);
                    Assert.True(w.Unit.FFTAvgStat[0]);
                    Assert.True(w.Get<ToolStripMenuItem>("FFToolStripAvgOn").Checked);
                }
            });
        }

        // A two-channel unit's .msd file opens back channel 2's trace and memory, and each
        // channel's FFT average state under its own keys.
        [Fact]
        public void TwoChannelMsdFileOpensBackChannelTwo()
        {
            InFolder(folder =>
            {
                string file = Path.Combine(folder, "saved.msd");
                using (var w = new MainWindow())
                {
                    w.Vars.DSOD[0].NumDSOCh = 2;
                    frmDSO.Disp.DispDSOMem = true;
                    var u = w.Unit;
                    for (int i = 0; i < 1000; i++)
                    {
                        u.AnalogVoltageData[1][i] = u.OffsetDbl[1] + i % 200;
                        u.AnalogVoltageDataMem[1][i] = u.OffsetDbl[1] - i % 300;
                    }
                    u.FFTAvgStat[0] = false;
                    u.FFTAvgStat[1] = true;
                    u.FFTAvgResetCount[0] = 3;
                    u.FFTAvgResetCount[1] = 7;
                    w.Call("FileSaveBody", file, ".msd", false);

                    Array.Clear(u.AnalogVoltageData[1], 0, 1000);
                    Array.Clear(u.AnalogVoltageDataMem[1], 0, 1000);
                    w.Form.FileOpenBody(file);

                    for (int i = 0; i < 1000; i++)
                    {
                        Assert.Equal(u.OffsetDbl[1] + i % 200, u.AnalogVoltageData[1][i], 3);
                        Assert.Equal(u.OffsetDbl[1] - i % 300, u.AnalogVoltageDataMem[1][i], 3);
                    }
                    Assert.False(u.FFTAvgStat[0]);
                    Assert.True(u.FFTAvgStat[1]);
                    Assert.Equal(3, u.FFTAvgResetCount[0]);
                    Assert.Equal(7, u.FFTAvgResetCount[1]);
                }
            });
        }

        // The X-Y view scrolled right ends its trace on its last sample, whatever an earlier frame drew.
        [Fact]
        public void XyTraceScrolledEndsOnItsOwnLastSample()
        {
            using (var w = new MainWindow())
            {
                var u = w.Unit;
                Action<bool> fill = ramp =>
                {
                    for (int i = 0; i < 1024; i++)
                    {
                        u.AnalogVoltageData[0][i] = ramp ? i - 500 : 1000;
                        u.AnalogVoltageData[1][i] = ramp ? 0 : 1000;
                    }
                };
                Func<int, byte[]> draw = scroll => Pixels(new Size(400, 400), g => w.Form.DisplayXYBody(g, 0, 0, 400, 400, 1.0, scroll, false, Pens.Black, Brushes.Black, 0));
                fill(false);
                draw(0);
                fill(true);
                var afterOther = draw(500);
                draw(0);
                Assert.True(afterOther.SequenceEqual(draw(500)));
            }
        }

        // The measurement readouts, set to the range between the time cursors, measure only those
        // samples (the mean and AC RMS both ends) and take the channel's offset out. The trace is a
        // trapezoid raised by the offset: 0 to 1000 mV, period 100 samples, rising over samples 0 to
        // 10 and falling over 30 to 40, with one wild sample before cursor A. Times are shown in
        // samples; edges are timed from 20 % to 80 %. Each value sits below its label, after the two
        // trigger rows.
        [Fact]
        public void MeasurementReadoutsShowTheCursorRangeLessTheOffset()
        {
            using (var w = new MainWindow())
            {
                var knob = w.Get<KnobControl.KnobControl>("knobOffset");
                knob.Value = knob.Value + 4;
                double offset = w.Unit.OffsetDbl[0];
                Assert.NotEqual(0, offset);
                var trace = w.Unit.AnalogVoltageData[0];
                for (int i = 0; i < trace.Length; i++)
                {
                    int p = i % 100;
                    trace[i] = offset + (p < 10 ? p * 100 : p < 30 ? 1000 : p < 40 ? 1000 - (p - 30) * 100 : 0);
                }
                var shown = new[] { frmDSO.MeasurementDefines.DispPeriod, frmDSO.MeasurementDefines.DispRisetime, frmDSO.MeasurementDefines.DispFalltime,
                    frmDSO.MeasurementDefines.DispACRMS, frmDSO.MeasurementDefines.DispMin, frmDSO.MeasurementDefines.DispMax, frmDSO.MeasurementDefines.DispMean };
                // AC RMS about the 500 mV middle: the square root of 217000 mV².
                string[] values = { "100", "6", "6", "465.833mv", "0.000mv", "1000.000mv", "300.000mv" };
                for (int i = 0; i < frmDSO.Disp.Measurements.Length; i++)
                    frmDSO.Disp.Measurements[i] = shown.Contains((frmDSO.MeasurementDefines)i);
                frmDSO.Disp.MeasurementDispRange = 1;
                frmDSO.Disp.CurAPos = 100;
                frmDSO.Disp.CurBPos = 399;
                frmDSO.Disp.TimeOrSamples = 'S';
                frmDSO.Disp.DispDSOMem = false;

                var area = frmDSO.Disp.DataDSOArea;
                var pen = w.Form.Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.hGrid);
                var brush = w.Form.Setup.GetBrush(0, 0, 9);
                int h = frmDSO.Disp.FontText.Height, left = area.Left - frmDSO.Disp.MarginLeft;
                foreach (double wild in new[] { -5000, 5000 })
                {
                    trace[0] = offset + wild;
                    using (var screen = Render(w.Form.ClientSize, g => w.Form.DisplayDSOGrid(g, area.Left, area.Top, area.Width, area.Height, frmDSO.Disp.HorzZoomFactor, 0, frmDSO.Disp.DivWidth, frmDSO.Disp.DivHeight, pen, pen, pen, Brushes.Black)))
                        for (int row = 0; row < values.Length; row++)
                            Assert.True(Shows(screen, left, area.Top + (2 * row + 3) * h, frmDSO.Disp.MarginLeft, values[row], brush, Color.White), shown[row] + ": " + values[row]);
                }
            }
        }

        // The .fft export labels each value column, and row i holds bin i (kept at [i + 1]).
        [Fact]
        public void FftExportLabelsEachColumnAndPairsEachFrequencyWithItsBin()
        {
            InFolder(folder =>
            {
                string file = Path.Combine(folder, "saved.fft");
                using (var w = new MainWindow())
                {
                    var u = w.Unit;
                    u.FFTDispFFTBuf[0] = u.FFTDispAvg[0] = true;
                    u.FFTDispMem[0] = false;
                    u.FFTMath[0] = 0;
                    for (int k = 0; k < u.FFTDataRe[0].Length; k++)
                    {
                        u.FFTDataRe[0][k] = k;
                        u.FFTAvgRe[0][k] = 1000 + k;
                    }
                    w.Call("FileSaveBodyFFT", file, ".fft");

                    var lines = File.ReadAllLines(file).SkipWhile(l => !l.StartsWith("Index,")).ToArray();
                    var header = lines[0].Split(',');
                    Assert.StartsWith("FFT(", header[2]);
                    Assert.StartsWith("FFT AVG(", header[3]);
                    Assert.Equal(513, lines.Length);
                    foreach (int bin in new[] { 0, 1, 511 })
                    {
                        var row = lines[bin + 1].Split(',');
                        Assert.Equal(header.Length, row.Length);
                        Assert.Equal((bin + 1).ToString(), row[2]);
                        Assert.Equal((1000 + bin + 1).ToString(), row[3]);
                    }
                }
            });
        }

        // The FFT cursor readout shows the bin plotted under the cursor ([CurAPos + 1]).
        [Fact]
        public void FftCursorReadoutShowsThePlottedBin()
        {
            using (var w = new MainWindow())
            {
                var u = w.Unit;
                u.FFTDispFFTBuf[0] = true;
                u.FFTDispAvg[0] = u.FFTDispMem[0] = false;
                u.FFTMath[0] = 0;
                frmDSO.Disp.CurAPos = 100;
                frmDSO.Disp.CurBPos = 300;
                var pen = w.Form.Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.hGrid);
                var size = new Size(300, w.Get<HScrollBar>("hScrollBar1").Top);
                Func<int, byte[]> readout = bin =>
                {
                    Array.Clear(u.FFTDataRe[0], 0, u.FFTDataRe[0].Length);
                    if (bin >= 0) u.FFTDataRe[0][bin] = 0.5;
                    return Pixels(size, g => w.Call("DisplayFFTMeasurements", g, frmDSO.Disp.MarginLeft, 0, 0, 0, 0, 1.0, 0, 1.0, "V", 1.0, 0.1, pen, pen, -1.0));
                };
                var none = readout(-1);
                Assert.False(none.SequenceEqual(readout(101)));
                Assert.True(none.SequenceEqual(readout(100)));
            }
        }

        // The linear FFT auto scale fits the largest of the traces shown.
        [Fact]
        public void FftAutoScaleFitsTheLargestTraceShown()
        {
            using (var w = new MainWindow())
            {
                var u = w.Unit;
                w.Vars.DSOD[0].FFTMode = (int)hwvarType.FFTModeTypes.FFTMag;
                frmDSO.Disp.FFTVertZoomDex = 0;
                u.FFTMath[0] = 0;
                u.FFTDispAvg[0] = false;
                Array.Clear(u.FFTDataRe[0], 0, u.FFTDataRe[0].Length);
                Array.Clear(u.FFTMemRe[0], 0, u.FFTMemRe[0].Length);
                u.FFTDataRe[0][5] = 0.01;
                u.FFTMemRe[0][5] = 0.3;
                // 0.3 V over 8 divisions needs 50 mV/div.
                foreach (bool fftShown in new[] { false, true })
                {
                    u.FFTDispFFTBuf[0] = fftShown;
                    u.FFTDispMem[0] = true;
                    double fact = 0, mult = 1, vdiv = 0;
                    string units = "";
                    w.Form.CalcFFTFactBody(ref fact, 8, ref mult, ref units, ref vdiv, 50, 0);
                    Assert.Equal(50, vdiv, 9);
                    Assert.Equal("mV", units);
                }
            }
        }

        // At RIS rates samples are sampleInterval / RisFactor ns apart, in the frequency
        // readout and in the CSV export.
        [Fact]
        public void RisRatesUseTheFractionalSampleSpacing()
        {
            InFolder(folder =>
            {
                string file = Path.Combine(folder, "saved.csv");
                using (var w = new MainWindow())
                {
                    w.Get<KnobControl.KnobControl>("knobRate").Value = Array.IndexOf(frmDSO.Disp.TimeDivList, 50);
                    Assert.Equal(10, w.Vars.RisFactor);
                    w.Call("FileSaveBody", file, ".csv", false);
                    var lines = File.ReadAllLines(file);
                    Assert.Contains("Time/Division(ns),50,,,", lines);
                    Assert.Equal("5.000ns", lines.First(l => l.StartsWith("10,")).Split(',')[1].Trim());

                    // A square wave of period 100 samples is 20 MHz, one of 50 samples 40 MHz.
                    for (int i = 0; i < frmDSO.Disp.Measurements.Length; i++) frmDSO.Disp.Measurements[i] = false;
                    frmDSO.Disp.Measurements[(int)frmDSO.MeasurementDefines.DispFreq] = true;
                    frmDSO.Disp.MeasurementDispRange = 0;
                    var area = frmDSO.Disp.DataDSOArea;
                    var pen = w.Form.Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.hGrid);
                    Func<int, byte[]> readout = period =>
                    {
                        for (int i = 0; i < 1024; i++)
                            w.Unit.AnalogVoltageData[0][i] = w.Unit.OffsetDbl[0] + ((i / (period / 2)) % 2 == 0 ? 0 : 1000);
                        return Pixels(w.Form.ClientSize, g => w.Form.DisplayDSOGrid(g, area.Left, area.Top, area.Width, area.Height, frmDSO.Disp.HorzZoomFactor, 0, frmDSO.Disp.DivWidth, frmDSO.Disp.DivHeight, pen, pen, pen, Brushes.Black));
                    };
                    Assert.False(readout(100).SequenceEqual(readout(50)));
                }
            });
        }

        // Auto setup centres a signal whose middle sits above 0 V (the demo mode's sine has 300 mV DC,
        // which DC coupling passes).
        [Fact]
        public void AutoSetupCentresASignalAboveZero()
        {
            using (var w = new MainWindow())
            {
                w.Click("toolStripCoupleDC");
                w.Click("btnAutoSetup");
                Assert.True(Pump(20000, () => !w.Get<bool>("AutoSetupMode")));
                var trace = w.Unit.AnalogVoltageData[0].Take(1000);
                double middle = (trace.Max() + trace.Min()) / 2;
                double step = w.Unit.OffsetList[0][1] - w.Unit.OffsetList[0][0];
                Assert.InRange(middle, -step, step);
            }
        }

        // Re-selecting the DSO source keeps a falling pulse-width trigger and its
        // shortest width (3 samples, list entry 0).
        [Fact]
        public void PulseWidthTriggerSurvivesReselectingTheSource()
        {
            using (var w = new MainWindow())
            {
                var width = w.Get<ComboBox>("cbPulseWidth");
                w.Click("TrigEdgeFallingWGE");
                Assert.Equal(0, width.SelectedIndex);
                Assert.Equal(3 * w.Vars.sampleInterval, w.Unit.TrigWidth);
                w.Click("TrigSourceLA");
                w.Click("TrigEdgeFT");
                w.Click("TrigSourceDSO");
                Assert.Equal(0, w.Unit.TrigChan);
                Assert.Equal(1, w.Unit.TrigModeDSO);
                Assert.Equal(1, w.Unit.TrigSlope[0]);
                Assert.Equal(0, width.SelectedIndex);
                Assert.Equal(3 * w.Vars.sampleInterval, w.Unit.TrigWidth);
            }
        }

        // Entering TDR again shows the VOP list once with the chosen value, and leaving
        // TDR gives back the pattern generator loop mode.
        [Fact]
        public void TdrKeepsItsVopListAndRestoresTheLoopMode()
        {
            using (var w = new MainWindow())
            {
                w.Vars.DSOD[0].PGLoopMode = (byte)hwvarType.PGLoopModes.PGLoop;
                var vop = w.Get<ToolStripComboBox>("toolStripComboBoxVOP");
                w.Click("btnTDR");
                vop.SelectedIndex = 99 - 58;
                w.Click("btnTimingDSO");
                Assert.Equal((byte)hwvarType.PGLoopModes.PGLoop, w.Unit.PGLoopMode);
                w.Click("btnTDR");
                Assert.Equal(99, vop.Items.Count);
                Assert.Equal("58", vop.SelectedItem);
                Assert.Equal(0.58, w.Unit.TDRVelocityFactor, 9);
                w.Click("btnTimingDSO");
            }
        }

        // Inverting LA channel n flips its own character of the trigger word, which is typed
        // MSB first (channel 0 is the last character).
        [Fact]
        public void LaInvertFlipsTheChannelsOwnTriggerCharacter()
        {
            using (var w = new MainWindow())
            {
                w.Vars.DSOD[0].TrigLAWord = "1XXXXX10";
                Control<CheckBox>(w.Form.Setup, "Invert1").Checked = true;
                Assert.Equal("1XXXXX11", w.Unit.TrigLAWord);
                Control<CheckBox>(w.Form.Setup, "Invert2").Checked = true;
                Assert.Equal("1XXXXX01", w.Unit.TrigLAWord);
                Control<CheckBox>(w.Form.Setup, "Invert8").Checked = true;
                Assert.Equal("0XXXXX01", w.Unit.TrigLAWord);
            }
        }

        // Opening Setup, with a channel stored as inverted (as a file opens it), leaves that
        // channel's data as it is.
        [Fact]
        public void OpeningSetupKeepsTheDataOfAnInvertedChannel()
        {
            using (var w = new MainWindow())
            {
                w.Form.Setup.InvertLA[0][0] = true;
                var data = (byte[])w.Unit.LogicData.Clone();
                Modal(() => w.Click("menuDropDownSetup"), () =>
                {
                    var setup = Top<frmSetup>();
                    if (setup == null || !setup.Visible) return false;
                    setup.BeginInvoke((Action)(() => setup.Close()));
                    return true;
                });
                Assert.True(Control<CheckBox>(w.Form.Setup, "Invert1").Checked);
                Assert.Equal(data, w.Unit.LogicData);
            }
        }

        // The ticks on the horizontal grid lines are sized from the division width.
        [Fact]
        public void HorizontalGridTicksFollowTheDivisionWidth()
        {
            using (var w = new MainWindow())
            {
                Assert.NotEqual(frmDSO.Disp.DivWidth, frmDSO.Disp.DivHeight);
                var pens = (Pen[][])typeof(frmSetup).GetField("myPenList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(w.Form.Setup);
                Assert.Equal(frmDSO.Disp.DivWidth / 13.0, pens[0][(int)frmSetup.ColorListDef.hGrid].DashPattern[0], 3);
            }
        }

        // Printing the entire buffer zoomed 1:2, 1:5 or 1:10 puts page width / zoom points on
        // each page and enough pages for all 1000 points (the plan is made before the print dialog).
        [Fact]
        public void PrintSplitsTheBufferIntoPagesAtEveryZoom()
        {
            using (var w = new MainWindow())
            {
                foreach (var zoom in new[] { Tuple.Create("Zoom1to2", 2), Tuple.Create("Zoom1to5", 5), Tuple.Create("Zoom1to10", 10) })
                {
                    w.Click(zoom.Item1);
                    int pageWidth = frmDSO.Disp.DataArea.Width - (frmDSO.Disp.MarginLeft + frmDSO.Disp.MarginRight);
                    Modal(() => w.Click("printToolStripButton"), () =>
                    {
                        var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        if (dialog == null) return false;
                        dialog.BeginInvoke((Action)(() => dialog.Close()));
                        return true;
                    });
                    Assert.Equal(pageWidth / zoom.Item2, frmDSO.Disp.PrintPointsPerPage);
                    Assert.True(frmDSO.Disp.PrintNumPages * frmDSO.Disp.PrintPointsPerPage >= 1000);
                }
            }
        }

        // "Window" on the cursor time bars, scrolled to the right end, moves the cursor instead of
        // throwing. Holding A or B and clicking the plot there sets the time bar the same way; the key
        // is read from the X server's keymap (stubs/user32), which no test here holds down.
        [Fact]
        public void CursorWindowItemWorksScrolledToTheEnd()
        {
            using (var w = new MainWindow())
            {
                w.Click("Zoom1to1");
                var bar = w.Get<HScrollBar>("hScrollBar1");
                bar.Value = bar.Maximum - bar.LargeChange + 1;
                w.Call("hScrollBar1_Scroll", bar, new ScrollEventArgs(ScrollEventType.EndScroll, bar.Value));
                Assert.True(frmDSO.Disp.ScrollPos + w.Vars.NumDataPointsPerDivision > 1000);
                foreach (var cursor in new[] { Tuple.Create("contextMenuStripCurATime", "sbTimeCurA"), Tuple.Create("contextMenuStripsbTimeCurB", "sbTimeCurB") })
                {
                    var menu = w.Get<ContextMenuStrip>(cursor.Item1);
                    var window = menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Window");
                    w.Call(cursor.Item1 + "_ItemClicked", menu, new ToolStripItemClickedEventArgs(window));
                    Assert.Equal(1000, w.Get<ScrollBar>(cursor.Item2).Value);
                }
                Assert.Equal(1000, frmDSO.Disp.CurAPos);
                Assert.Equal(1000, frmDSO.Disp.CurBPos);
            }
        }
    }
}

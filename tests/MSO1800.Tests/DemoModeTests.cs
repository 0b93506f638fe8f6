/*
 * Drives the main window with no Instrument object running, so every test here works on the
 * program's demo unit. A MainWindow wrapper reaches controls by name with Get, private handlers
 * and methods through Call, and shared state through Vars, Unit and the static frmDSO.Disp. Most
 * tests start capture with GoCap, require Capture(n) to return true, then read Unit's sample
 * arrays. The mouse tests call the form's handlers directly with built MouseEventArgs rather than
 * sending real input.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MSO1800.Tests
{
    // The main window's jobs with no instrument attached: the program's own demo mode.
    public class DemoModeTests
    {
        [Fact]
        public void StartsInDemoModeWithOneUnit()
        {
            // No Instrument object is created, so the driver finds no unit; the checks below
            // require exactly one unit, in demo mode.
            using (var w = new MainWindow())
            {
                Assert.Equal(1, w.Vars.TotalMSO);
                Assert.Equal(w.Vars.HARDWARE_DEMO_MODE, w.Unit.HardwareStatus);
                Assert.StartsWith("MSO-19", w.Form.Text);
            }
        }

        /// <summary>
        /// Span of the first 1000 raw ADC codes. Subtracting two ushort values gives an int, so a
        /// small maximum can't wrap around.
        /// </summary>
        static double PeakToPeak(ushort[] codes) { return codes.Take(1000).Max() - codes.Take(1000).Min(); }

        [Fact]
        public void GoCapturesFollowTheVDivAndOffsetKnobs()
        {
            using (var w = new MainWindow())
            {
                var vdiv = w.Get<KnobControl.KnobControl>("knobVDiv");
                var offset = w.Get<KnobControl.KnobControl>("knobOffset");
                // GoCap toggles capture: this click starts it, and the last click in the test
                // stops it.
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(2));
                // Baseline span at the starting 500 mV/div, which the ratio below divides by.
                double wide = PeakToPeak(w.Unit.AnalogData[0]);
                Assert.Equal(500, w.Unit.vDiv[0]);

                // Half the V/div doubles the trace's height in ADC codes.
                vdiv.Value = 4;
                // Knob position 4 is 250 mV/div; the 1.6 to 2.4 range leaves slack around the
                // ideal ratio of 2.
                Assert.Equal(250, w.Unit.vDiv[0]);
                Assert.True(w.Capture(2));
                Assert.InRange(PeakToPeak(w.Unit.AnalogData[0]) / wide, 1.6, 2.4);

                // Four steps up the offset knob must give a nonzero offset, which the next
                // capture's mean is checked against.
                offset.Value = offset.Value + 4;
                Assert.NotEqual(0, w.Unit.OffsetDbl[0]);
                Assert.True(w.Capture(2));
                double mean = w.Unit.AnalogVoltageData[0].Take(1000).Average();
                // The sine's swings average out over 1000 samples, so the mean must lie within 20%
                // of the offset; for an offset of 400 mV that is 320 to 480. Math.Abs keeps the
                // range in order when the offset is negative.
                Assert.InRange(mean, w.Unit.OffsetDbl[0] - Math.Abs(w.Unit.OffsetDbl[0]) * 0.2, w.Unit.OffsetDbl[0] + Math.Abs(w.Unit.OffsetDbl[0]) * 0.2);

                w.Form.GoCap.PerformClick();
                // No new trigger during 200 ms of pumped messages shows the second click really
                // stopped capture.
                int count = w.Unit.TriggerCnt;
                MainWindow.Pump(200);
                Assert.Equal(count, w.Unit.TriggerCnt);
            }
        }

        [Fact]
        public void CursorADragsWithTheMouse()
        {
            using (var w = new MainWindow())
            {
                var area = frmDSO.Disp.DataDSOArea;
                // Cursor A's screen x is its sample position less the scroll position, times the
                // horizontal zoom, from the plot's left edge; e.g. CurAPos 600, ScrollPos 100,
                // zoom 0.5 gives area.X + 250.
                int x = area.X + (int)((frmDSO.Disp.CurAPos - frmDSO.Disp.ScrollPos) * frmDSO.Disp.HorzZoomFactor);
                int y = area.Y + area.Height / 4;
                // Press, move and release are called in the order a drag raises them; only the
                // move has a click count of 0.
                w.Call("frmDSO_MouseDown", w.Form, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                w.Call("frmDSO_MouseMove", w.Form, new MouseEventArgs(MouseButtons.Left, 0, x + 50, y, 0));
                w.Call("frmDSO_MouseUp", w.Form, new MouseEventArgs(MouseButtons.Left, 1, x + 50, y, 0));
                // Recomputed the same way after the drop, the cursor must sit within 2 pixels of
                // the release point, allowing for the int truncation.
                Assert.Equal(x + 50, area.X + (int)((frmDSO.Disp.CurAPos - frmDSO.Disp.ScrollPos) * frmDSO.Disp.HorzZoomFactor), 2.0);
            }
        }

        // Volt cursor A, put at the bottom from its scroll bar's menu, is drawn on the bottom edge of
        // the plot; picked up there with the mouse and dropped one division above the centre line,
        // it reads one V/div (500 mV). The press is away from the time cursors and trigger position.
        [Fact]
        public void VoltCursorDragsWithTheMouseAndReadsWhereItIsDropped()
        {
            using (var w = new MainWindow())
            {
                var menu = w.Get<ContextMenuStrip>("contextMenuStripsbVoltCurA");
                // First throws if the menu has no item whose text is Bottom.
                w.Call("contextMenuStripsbVoltCurA_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Bottom")));
                var area = frmDSO.Disp.DataDSOArea;
                // Screen x of the trigger position and both time cursors, mapped as in the test
                // above; the query is re-evaluated each time it is used.
                var marks = new[] { w.Vars.TrigPosition, frmDSO.Disp.CurAPos, frmDSO.Disp.CurBPos }.Select(p => area.X + (p - frmDSO.Disp.ScrollPos) * frmDSO.Disp.HorzZoomFactor);
                // First column, 20 pixels in from either side, that is more than 8 pixels from all
                // three marks, so the press picks up only the volt cursor.
                int x = Enumerable.Range(area.Left + 20, area.Width - 40).First(px => marks.All(m => Math.Abs(px - m) > 8));
                int y = area.Top + area.Height / 2 - (int)frmDSO.Disp.DivHeight;
                // Pressed one pixel inside the bottom edge, where the cursor was drawn.
                w.Call("frmDSO_MouseDown", w.Form, new MouseEventArgs(MouseButtons.Left, 1, x, area.Bottom - 1, 0));
                w.Call("frmDSO_MouseMove", w.Form, new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
                w.Call("frmDSO_MouseUp", w.Form, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                // The raw cursor value is converted to millivolts; the ±20 mV tolerance absorbs
                // pixel rounding.
                Assert.Equal(500, (double)w.Call("CalcVoltageFromRawCursorValue", frmDSO.Disp.CurAVoltsPosDbl, (byte)0, 0), 20.0);
            }
        }

        [Fact]
        public void ViewButtonsSwitchTheDisplayMode()
        {
            using (var w = new MainWindow())
            {
                // Each button is paired with the DisplayMode it must set; btnTimingDSO comes again
                // last, to check the switch back out of TDR.
                foreach (var view in new[] { Tuple.Create("btnTimingLA", 0), Tuple.Create("btnTimingDSO", 1), Tuple.Create("btnFFT", 2), Tuple.Create("btnTimingMSO", 3), Tuple.Create("btnTDR", 4), Tuple.Create("btnTimingDSO", 1) })
                {
                    w.Click(view.Item1);
                    Assert.Equal(view.Item2, frmDSO.Disp.DisplayMode);
                    // Refresh repaints at once, so the drawing code for each mode runs as well.
                    w.Form.Refresh();
                }
            }
        }

        [Fact]
        public void SavedSettingsFileOpensBackSettingsAndData()
        {
            // The window keeps its settings beside the last file opened, so the file gets a folder of its own.
            string folder = Path.Combine(Path.GetTempPath(), "mso1800-test");
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "saved.msd");
            using (var w = new MainWindow())
            {
                var vdiv = w.Get<KnobControl.KnobControl>("knobVDiv");
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                w.Form.GoCap.PerformClick();
                vdiv.Value = 3;
                double savedVDiv = w.Unit.vDiv[0];
                // Copied so the later capture can't change the expected values.
                var logic = (byte[])w.Unit.LogicData.Clone();
                var analog = (double[])w.Unit.AnalogVoltageData[0].Clone();
                w.Call("FileSaveBody", file, ".msd", false);

                // New V/div and new data make sure the values checked below can only have come
                // from the file.
                vdiv.Value = 6;
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                w.Form.GoCap.PerformClick();
                w.Form.FileOpenBody(file);

                Assert.Equal(3, vdiv.Value);
                Assert.Equal(savedVDiv, w.Unit.vDiv[0]);
                Assert.Equal(logic.Take(1000), w.Unit.LogicData.Take(1000));
                // Analog samples are doubles and are compared to 3 decimal places; the logic bytes
                // above must match exactly.
                for (int i = 0; i < 1000; i++)
                    Assert.Equal(analog[i], w.Unit.AnalogVoltageData[0][i], 3);
            }
            // Recursive, since the window's settings file sits in the folder as well.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DecoderWindowsOpenAndDecodeTheCapture()
        {
            using (var w = new MainWindow())
            {
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                // Stopped first, so the decoders read one finished capture.
                w.Form.GoCap.PerformClick();

                w.Click("btnI2C");
                Assert.Contains(w.Unit.I2CDecodedData, code => code == 2);
                Assert.Contains(w.Unit.I2CDecodedData, code => code == 1);
                w.Click("btnSPI");
                // One nonzero SPI byte is enough to show the decoder ran on the capture.
                Assert.Contains(w.Unit.SPIDecodedSIData, b => b != 0);
                w.Click("btnStatelist");
                // ToList copies the form collection, so forms opening or closing during a repaint
                // can't change it mid-loop; each decoder window's drawing code runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Refresh();
                Assert.Single(Application.OpenForms.OfType<I2C>());
                Assert.Single(Application.OpenForms.OfType<SpiDecoderForm>());
                Assert.Single(Application.OpenForms.OfType<Statelist>());
                // Each button is clicked again with its form open; the test requires only that
                // this throws nothing.
                w.Click("btnI2C");
                w.Click("btnSPI");
                w.Click("btnStatelist");
            }
        }

        [Fact]
        public void AutoSetupCompletesInDemoMode()
        {
            using (var w = new MainWindow())
            {
                var rate = w.Get<KnobControl.KnobControl>("knobRate");
                w.Click("btnAutoSetup");
                // The flag is read right after the click, before any pumping, so it must already
                // be set.
                Assert.True(w.Get<bool>("AutoSetupMode"));
                Assert.True(MainWindow.Pump(20000, () => !w.Get<bool>("AutoSetupMode")));
                // It ends with the trace 3 to 7 divisions high and a slower rate, so that cycles show.
                var trace = w.Unit.AnalogVoltageData[0].Take(1000);
                Assert.InRange(trace.Max() - trace.Min(), 3 * w.Unit.vDiv[0], 7 * w.Unit.vDiv[0]);
                Assert.True(rate.Value < 13);
            }
        }
    }
}

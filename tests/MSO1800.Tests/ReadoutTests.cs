using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // Readouts of the main window and its lists that showed a wrong value or ended the program.
    public class ReadoutTests
    {
        // Measurements over "Cursor A to T" with a Holdoff delay, whose trigger sits before the record.
        [Fact]
        public void CursorToTriggerMeasurementsDrawWithAHoldoffDelay()
        {
            using (var w = new MainWindow())
            {
                w.Get<ComboBox>("cbTrigDelay").SelectedIndex = 2;
                Assert.True(w.Vars.TrigPosition < 0);
                frmDSO.Disp.MeasurementDispRange = 2;
                try
                {
                    var area = frmDSO.Disp.DataDSOArea;
                    var pen = w.Form.Setup.GetPen(0, 0, (byte)frmSetup.ColorListDef.hGrid);
                    using (var bmp = new Bitmap(w.Form.ClientSize.Width, w.Form.ClientSize.Height))
                    using (var g = Graphics.FromImage(bmp))
                        w.Form.DisplayDSOGrid(g, area.Left, area.Top, area.Width, area.Height, frmDSO.Disp.HorzZoomFactor, 0, frmDSO.Disp.DivWidth, frmDSO.Disp.DivHeight, pen, pen, pen, Brushes.Black);
                }
                finally { frmDSO.Disp.MeasurementDispRange = 0; }
            }
        }

        // The I2C list names the address byte of the simulated write to 0x50 (7-bit mode) a write.
        [Fact]
        public void I2CListMarksTheAddressOfAWriteAsWrite()
        {
            using (var w = new MainWindow())
            {
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                w.Form.GoCap.PerformClick();
                w.Click("btnI2C");
                var data = w.Unit.I2CDecodedData;
                int start = Array.IndexOf(data, (ushort)1);
                int ack = Array.IndexOf(data, (ushort)15, start);
                string address = "";
                frmDSO.I2CDlg.I2CSubtotalBits(data, ack, ref address, true, 7);
                Assert.Equal("(0x50) Write", address);
                w.Click("btnI2C");
            }
        }

        // At 50 ns/div (RIS) the pulse-width list labels each entry with the width it stores.
        [Fact]
        public void PulseWidthListAtRisRatesShowsTheStoredWidth()
        {
            using (var w = new MainWindow())
            {
                w.Click("TrigEdgeRisingWGE");
                w.Get<KnobControl.KnobControl>("knobRate").Value = Array.IndexOf(frmDSO.Disp.TimeDivList, 50);
                Assert.Equal(10, w.Vars.RisFactor);
                var list = w.Get<ComboBox>("cbPulseWidth");
                list.SelectedIndex = list.Items.Count - 1;
                Assert.Equal(1275, w.Unit.TrigWidth);
                Assert.Equal("1.275uS", list.SelectedItem);
            }
        }

        // Average > On after some captures in FFT view starts the average from the live spectrum.
        [Fact]
        public void FftAverageSwitchedOnFollowsTheLiveSpectrum()
        {
            using (var w = new MainWindow())
            {
                w.Click("btnFFT");
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(10));
                w.Click("FFToolStripAvgOn");
                Assert.True(w.Capture(2));
                w.Form.GoCap.PerformClick();
                int n = w.Unit.FFTSamples;
                Assert.InRange(w.Unit.FFTAvgRe[0].Take(n).Max() / w.Unit.FFTDataRe[0].Take(n).Max(), 0.5, 2);
                w.Click("btnTimingDSO");
            }
        }

        // Min and max take both ends of their range and nothing outside it; rise and fall times
        // average every edge, whichever sample lands nearest the threshold on each.
        [Fact]
        public void MeasurementsTakeBothEndsOfTheRangeAndEveryEdge()
        {
            using (var w = new MainWindow())
            {
                var m = w.Form.MeasureSetup;
                Assert.Equal(1, m.GetMin(new double[] { -100, 5, 3, 4, 1, -100 }, 1, 4, 0));
                Assert.Equal(8, m.GetMax(new double[] { 100, 5, 3, 4, 8, 100 }, 1, 4, 0));
                // Edges of 2 and 4 samples, crossing the 200 / 800 thresholds 10 and then 90 away.
                var rise = new double[] { 0, 210, 500, 850, 850, 0, 290, 400, 500, 700, 850, 850 };
                var fall = new double[] { 1000, 790, 500, 100, 100, 1000, 710, 600, 500, 300, 100, 100 };
                Assert.Equal(3, m.GetRiseT(rise, 0, rise.Length - 1, 200, 800, 0));
                Assert.Equal(3, m.GetFallT(fall, 0, fall.Length - 1, 200, 800, 0));
            }
        }

        // The printed settings column names the A2 trigger by its mode: level and slope, or the
        // pulse width.
        [Fact]
        public void PrintedTriggerOfA2FollowsItsMode()
        {
            using (var w = new MainWindow())
            {
                w.Vars.DSOD[0].TrigChan = 1;
                // The settings column, on a background no text colour has.
                Func<byte, Bitmap> page = mode =>
                {
                    w.Vars.DSOD[0].TrigModeDSO = mode;
                    return Render(new Size(200, 1100), g => w.Call("Doc_PrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null)), Color.FromArgb(1, 2, 3));
                };
                using (var level = page(0))
                using (var width = page(1))
                    Assert.Contains(Enumerable.Range(0, 200 * 1100), i => level.GetPixel(i % 200, i / 200) != width.GetPixel(i % 200, i / 200));
            }
        }

        // One click on the up arrow of a volt cursor bar, as mono raises it (Scroll twice, OldValue -1),
        // moves the cursor one step.
        [Fact]
        public void VoltCursorArrowMovesTheCursorOneStep()
        {
            using (var w = new MainWindow())
            {
                foreach (var name in new[] { "sbVoltCurA", "sbVoltCurB" })
                {
                    var bar = w.Get<VScrollBar>(name);
                    frmDSO.Disp.CurAVoltsPosDbl = frmDSO.Disp.CurBVoltsPosDbl = bar.Value = 500;
                    var press = new MouseEventArgs(MouseButtons.Left, 1, bar.Width / 2, 2, 0);
                    foreach (var raise in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { press });
                    double cursor = name == "sbVoltCurA" ? frmDSO.Disp.CurAVoltsPosDbl : frmDSO.Disp.CurBVoltsPosDbl;
                    Assert.Equal(500 - bar.SmallChange, cursor);
                }
            }
        }
    }
}

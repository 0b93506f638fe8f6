/*
 * Drives the main window with two units attached, through the MainWindow helpers. Each test builds
 * Instrument(2) before the window, so the window's start finds both units, and the nested usings
 * dispose the window first. Units are picked with the rdMSO radio buttons, and GoCap runs capture
 * until both units' TriggerCnt advance. Results are read per unit from Vars.DSOD, from pixels
 * drawn by the window's own drawing methods, from a saved .msd file, or from Setup's controls
 * worked through Modal. The tests run one at a time because they share frmDSO.Disp and the
 * settings files.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // Two stand-in units on one PC: found and captured together, the unit selector, the header
    // table, the LA unit scroll bar, a section per unit in .msd files and Setup's unit selectors.
    public class MultiUnitTests
    {
        static void Select(MainWindow w, int unit)
        {
            // PerformClick raises the radio button's Click, which also checks it, as a user's
            // click would.
            w.Get<RadioButton>("rdMSO" + unit).PerformClick();
            // The 50 ms pump lets the selection's queued messages run before the caller reads or
            // sets the knobs.
            Pump(50);
        }

        static void CaptureBoth(MainWindow w)
        {
            // The counts are read before Go, so triggers from an earlier run don't count; e.g.
            // counts 3 and 0 must reach 5 and 2.
            int start0 = w.Vars.DSOD[0].TriggerCnt, start1 = w.Vars.DSOD[1].TriggerCnt;
            // Go is clicked only when capture is stopped, so a run that is already going is not
            // toggled off.
            if (w.Vars.GoStat == 0) w.Form.GoCap.PerformClick();
            // Waits up to 5 s for two more triggers on each unit, so both have fresh data and not
            // just one.
            Assert.True(Pump(5000, () => w.Vars.DSOD[0].TriggerCnt >= start0 + 2 && w.Vars.DSOD[1].TriggerCnt >= start1 + 2));
            // The second click stops capture, so the data stays fixed while the caller asserts on
            // it.
            w.Form.GoCap.PerformClick();
            // The 200 ms pump lets the stop and any pending timer tick finish before the data is
            // read.
            Pump(200);
        }

        // A click on the up (or down) arrow of the LA unit scroll bar, as the mouse gives it.
        static void ScrollLA(MainWindow w, bool down)
        {
            var bar = w.Get<VScrollBar>("vScrollBarLA");
            // The point is at mid-width and 4 pixels inside the top or bottom edge, over an arrow;
            // e.g. a bar 80 pixels high gets y = 76 for down.
            var at = new MouseEventArgs(MouseButtons.Left, 1, bar.Width / 2, down ? bar.Height - 4 : 4, 0);
            // Control's protected OnMouseDown and OnMouseUp are called through reflection, down
            // then up, to give the bar a full press as the mouse would.
            foreach (var handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { at });
            Pump(50);
        }

        // The parts of mono's colour dialog (its window, its OK button).
        static T Picker<T>(ColorDialog picker, string name)
        {
            // Walks from the dialog's own type up through its base types, because DeclaredOnly
            // finds only the fields a type declares itself; the first type that declares the name
            // wins.
            for (var t = picker.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(picker);
            }
            // Running out of base types without a match throws, so a missing field fails the test
            // at once.
            throw new MissingFieldException(name);
        }

        [Fact]
        public void BothUnitsAreFoundAndGoCapturesOnBoth()
        {
            // The window is created after Instrument so its start-up search finds both units.
            using (new Instrument(2))
            using (var w = new MainWindow())
            {
                Assert.Equal(2, w.Vars.TotalMSO);
                for (int u = 0; u < 2; u++)
                {
                    Assert.Equal(w.Vars.HARDWARE_FOUND, w.Vars.DSOD[u].HardwareStatus);
                    Assert.Equal(12345 + u, (int)w.Vars.DSOD[u].SerialNumber);
                    Assert.Equal("/tmp/mso19-" + u, w.Vars.DSOD[u].CommPortStg);
                    Assert.True(w.Get<RadioButton>("rdMSO" + u).Visible);
                }
                // With two units, the third selector must stay hidden.
                Assert.False(w.Get<RadioButton>("rdMSO2").Visible);
                Assert.True(w.Get<VScrollBar>("vScrollBarLA").Visible);

                CaptureBoth(w);
                for (int u = 0; u < 2; u++)
                {
                    // Instrument.Logged checks that "RD" appears in unit u's command log.
                    Assert.True(Instrument.Logged(u, "RD"));
                    var mv = w.Vars.DSOD[u].AnalogVoltageData[0].Take(1000);
                    // Max minus min over the first 1000 samples of channel 0 must fall between
                    // 1800 and 2200; e.g. samples from -1000 to +1000 give 2000.
                    Assert.InRange(mv.Max() - mv.Min(), 1800, 2200);
                    Assert.True(w.Vars.DSOD[u].DataValid);
                }

                // Single stops once both units have triggered.
                w.Get<Button>("btnSingle").PerformClick();
                // With Single pressed, Go must stop by itself once both units have triggered, and
                // each count must be exactly 1, so the counts start over at 0 when Go starts.
                w.Form.GoCap.PerformClick();
                Assert.True(Pump(5000, () => w.Vars.GoStat == 0));
                Assert.Equal(1, w.Vars.DSOD[0].TriggerCnt);
                Assert.Equal(1, w.Vars.DSOD[1].TriggerCnt);
            }
        }

        // The selector chooses the unit the knobs set; each unit keeps its own trigger level when the
        // other is selected (the other units' trigger lists are built from their own V/div and offset).
        [Fact]
        public void SelectorSwitchesTheUnitTheKnobsSet()
        {
            using (new Instrument(2))
            using (var w = new MainWindow())
            {
                var vdiv = w.Get<KnobControl.KnobControl>("knobVDiv");
                var level = w.Get<KnobControl.KnobControl>("knobTriggerLevel");
                // Unit 0's knob position is recorded so it can be compared after switching back to
                // unit 0.
                int vdiv0 = vdiv.Value;
                Select(w, 1);
                // The knobs are set directly with unit 1 selected, and the asserts that follow
                // check that only unit 1's vDiv and TrigLevel change, while unit 0 stays at 500.
                vdiv.Value = 4;
                level.Value = 20;
                Assert.Equal(250, w.Vars.DSOD[1].vDiv[0]);
                Assert.Equal(500, w.Vars.DSOD[0].vDiv[0]);
                Assert.Equal(250, w.Vars.DSOD[1].TrigLevel[0]);
                // Go sends the settings, so unit 1's log must hold VD0=250 and unit 0's must not;
                // the next click stops capture.
                w.Form.GoCap.PerformClick();
                Assert.True(Instrument.Logged(1, "VD0=250"));
                Assert.DoesNotContain("VD0=250", Instrument.Log(0));
                w.Form.GoCap.PerformClick();

                // Switching units must reload the knobs from that unit's own values each way, and
                // unit 0's trigger level must stay at 0 throughout.
                Select(w, 0);
                Assert.Equal(vdiv0, vdiv.Value);
                Assert.Equal(0, w.Vars.DSOD[0].TrigLevel[0]);
                Select(w, 1);
                Assert.Equal(4, vdiv.Value);
                Assert.Equal(20, level.Value);
                Assert.Equal(250, w.Vars.DSOD[1].TrigLevel[0]);
                Assert.Equal(0, w.Vars.DSOD[0].TrigLevel[0]);
            }
        }

        // Trigger count and time, V/div, offset and cursor volts per unit, in the unit's own column;
        // every measurement label on its own row.
        [Fact]
        public void HeaderTableShowsEachUnitsValues()
        {
            using (new Instrument(2))
            using (var w = new MainWindow())
            {
                Select(w, 1);
                w.Get<KnobControl.KnobControl>("knobVDiv").Value = 4;
                var offset = w.Get<KnobControl.KnobControl>("knobOffset");
                // Moving the offset two steps makes the two units' offsets differ; the final
                // assertion checks this.
                offset.Value = offset.Value + 2;
                CaptureBoth(w);
                // Turns on three measurements by index so their labels get rows, then runs
                // CalcDataAreaSize again at the current size so the area is computed with them on.
                frmDSO.Disp.Measurements[13] = frmDSO.Disp.Measurements[5] = frmDSO.Disp.Measurements[17] = true;
                w.Form.CalcDataAreaSize(w.Form.Width, w.Form.Height);

                var area = frmDSO.Disp.MultiMSODispArea;
                // Rows start below the selectors and are one font line apart; column 0 holds
                // labels up to unit 0's selector, and each unit's column starts at its selector
                // and is as wide as the gap between the two selectors.
                int h = frmDSO.Disp.FontText.Height, top = area.Y + w.Get<RadioButton>("rdMSO0").Height;
                int[] left = { area.Left, w.Get<RadioButton>("rdMSO0").Left, w.Get<RadioButton>("rdMSO1").Left };
                int width = left[2] - left[1];
                var background = w.Form.Setup.GetColor(0, 0, (byte)frmSetup.ColorListDef.Background);
                // The body is drawn on the Setup background into a bitmap that reaches the area's
                // bottom-right corner, so Shows can compare each cell against the text drawn alone
                // on the same background.
                using (var screen = Render(new Size(area.Right, area.Bottom), g => w.Call("DisplayMultiMSOBody", g), background))
                {
                    var text = w.Form.Setup.GetBrush(0, 0, (byte)frmSetup.ColorListDef.Text);
                    string[] labels = { "Trigger", "V/Div", "Offset", "Cursor A", "Cursor B", "Cursor A-B", "Period", "Width Falling" };
                    // Label rows 3 to 5, the cursor rows, are skipped; every other label must
                    // appear in column 0 in this order.
                    for (int row = 0; row < labels.Length; row++)
                        if (row < 3 || row > 5)
                            Assert.True(Shows(screen, left[0], top + row * h, left[1] - left[0], labels[row], text, background), labels[row]);

                    // The capture time is formatted with the de-DE long time pattern, e.g.
                    // 14:05:09.
                    var culture = new CultureInfo("de-DE");
                    for (int u = 0; u < 2; u++)
                    {
                        var d = w.Vars.DSOD[u];
                        var brush = w.Form.Setup.GetBrush(0, u, (byte)frmSetup.ColorListDef.DSO);
                        // Converts a raw cursor position to a voltage for channel 0 of unit u
                        // through the window's own method; the unit's offset is added, and the
                        // result is shown to one decimal place in mV.
                        Func<double, double> volts = raw => (double)w.Call("CalcVoltageFromRawCursorValue", raw, (byte)0, u);
                        string[] values =
                        {
                            "[" + d.TriggerCnt + "] " + d.CaptureTimeDT.ToString("T", culture),
                            d.vDiv[0] + "mV/Div",
                            d.OffsetDbl[0] + "mV",
                            string.Format("{0:F1}", volts(frmDSO.Disp.CurAVoltsPosDbl) + d.OffsetDbl[0]) + "mV",
                            string.Format("{0:F1}", volts(frmDSO.Disp.CurBVoltsPosDbl) + d.OffsetDbl[0]) + "mV",
                        };
                        for (int row = 0; row < values.Length; row++)
                        {
                            // Cursor A and B rows use that unit's CurA and CurB colours, and the
                            // other rows use its DSO colour.
                            var b = row == 3 ? w.Form.Setup.GetBrush(0, u, (byte)frmSetup.ColorListDef.CurA)
                                : row == 4 ? w.Form.Setup.GetBrush(0, u, (byte)frmSetup.ColorListDef.CurB) : brush;
                            Assert.True(Shows(screen, left[u + 1], top + row * h, width, values[row], b, background), "unit " + u + ": " + values[row]);
                        }
                    }
                    // Ensures the columns did not pass only because both units had the same
                    // offset.
                    Assert.NotEqual(w.Vars.DSOD[0].OffsetDbl[0], w.Vars.DSOD[1].OffsetDbl[0]);
                }
            }
        }

        // The LA block starts at the unit the scroll bar picks, and each unit's traces are drawn with
        // the pen of that unit's own data state.
        [Fact]
        public void LaBlockScrollsBetweenUnits()
        {
            using (new Instrument(2))
            using (var w = new MainWindow())
            {
                CaptureBoth(w);
                Select(w, 0);
                // After the capture, selecting unit 0 leaves its DataValid false while unit 1's
                // stays true, so the two units are in different data states.
                Assert.False(w.Vars.DSOD[0].DataValid);
                Assert.True(w.Vars.DSOD[1].DataValid);
                // Each call draws the whole client area through DisplayBody on a white background.
                Func<Bitmap> screen = () => Render(w.Form.ClientSize, g => w.Call("DisplayBody", g, (byte)0));
                var la = frmDSO.Disp.DataLAArea;
                // Disp outlives the window in this test process: down and up again puts unit 0 on top.
                ScrollLA(w, true);
                ScrollLA(w, false);
                Assert.Equal(0, frmDSO.Disp.VertScrollPosLA);

                // One step down puts unit 1 at the top of the LA block.
                ScrollLA(w, true);
                Assert.Equal(1, frmDSO.Disp.VertScrollPosLA);
                using (var bmp = screen())
                {
                    var valid = w.Form.Setup.GetPen(0, 1, (byte)frmSetup.ColorListDef.LA0).Color.ToArgb();
                    bool drawn = false;
                    // Searches the first nine trace heights of the LA area, starting one pixel
                    // right of its left edge, for any pixel in unit 1's LA0 pen colour; both loops
                    // stop at the first match.
                    for (int y = la.Top; y < la.Top + 9 * frmDSO.Disp.vertLATraceHeight && !drawn; y++)
                        for (int x = la.Left + 1; x < la.Right && !drawn; x++)
                            drawn = bmp.GetPixel(x, y).ToArgb() == valid;
                    Assert.True(drawn, "unit 1 traced with its valid-data pen");
                }

                // A step down at the last unit stays at 1 and a step up returns to 0, so with two
                // units the position stays within 0 to 1.
                ScrollLA(w, true);
                Assert.Equal(1, frmDSO.Disp.VertScrollPosLA);
                ScrollLA(w, false);
                Assert.Equal(0, frmDSO.Disp.VertScrollPosLA);
            }
        }

        // A saved .msd has a section per unit and opens back into the same units; opened with fewer
        // units attached, the extra sections stay within the connected ones.
        [Fact]
        public void MsdFileHoldsASectionPerUnitAndOpensBack()
        {
            // The file gets its own temp folder, which the finally block deletes with its contents
            // even when an assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), "mso1800-multi");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "two.msd");
            try
            {
                using (new Instrument(2))
                using (var w = new MainWindow())
                {
                    Select(w, 1);
                    var vdiv = w.Get<KnobControl.KnobControl>("knobVDiv");
                    vdiv.Value = 4;
                    CaptureBoth(w);
                    // Channel 0 of both units is copied before saving, because the buffers are
                    // cleared below to show that opening the file restores them.
                    var data = new[] { 0, 1 }.Select(u => (double[])w.Vars.DSOD[u].AnalogVoltageData[0].Clone()).ToArray();
                    w.Call("FileSaveBody", file, ".msd", false);

                    string text = File.ReadAllText(file);
                    foreach (var key in new[] { "[MultipleUnits]", "Total=2", "[Unit000]", "SN=12345", "[Unit001]", "SN=12346",
                        "[Hardware000]", "[Hardware001]", "[Display000]", "[Display001]", "[Data000]", "[Data001]" })
                        Assert.Contains(key, text);
                    // Returns the text from a section header up to the next CRLF line that starts
                    // with "[", so each check sees only that section.
                    Func<string, string> section = name => text.Substring(text.IndexOf(name)).Split(new[] { "\r\n[" }, StringSplitOptions.None)[0];
                    Assert.Contains("VDiv(mv)=500", section("[Hardware000]"));
                    Assert.Contains("VDiv(mv)=250", section("[Hardware001]"));

                    // Moving the knob and zeroing the samples means every value that matches
                    // afterwards must have come from the file.
                    vdiv.Value = 5;
                    for (int u = 0; u < 2; u++) Array.Clear(w.Vars.DSOD[u].AnalogVoltageData[0], 0, 1000);
                    w.Form.FileOpenBody(file);

                    Assert.Equal(500, w.Vars.DSOD[0].vDiv[0]);
                    Assert.Equal(250, w.Vars.DSOD[1].vDiv[0]);
                    for (int u = 0; u < 2; u++)
                    {
                        Assert.Equal(12345 + u, (int)w.Vars.DSOD[u].SerialNumber);
                        Assert.True(w.Vars.DSOD[u].DataValid);
                        // Each sample must match the saved copy after rounding to three decimal
                        // places.
                        for (int i = 0; i < 1000; i++)
                            Assert.Equal(data[u][i], w.Vars.DSOD[u].AnalogVoltageData[0][i], 3);
                    }
                }
                // This window has no Instrument and finds one unit; after opening the two-unit
                // file, unit 0 holds 250, the value saved under Unit001, while the unused DSOD[1]
                // entry keeps its own vDiv.
                using (var w = new MainWindow())
                {
                    Assert.Equal(1, w.Vars.TotalMSO);
                    double spare = w.Vars.DSOD[1].vDiv[0];
                    w.Form.FileOpenBody(file);
                    Assert.Equal(spare, w.Vars.DSOD[1].vDiv[0]);
                    Assert.Equal(250, w.Vars.DSOD[0].vDiv[0]);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // Setup's unit selectors (Colors and Logic Analyzer tabs) pick the unit whose colours and
        // channel names are edited.
        [Fact]
        public void SetupSelectorsEditThatUnitsColoursAndLaNames()
        {
            using (new Instrument(2))
            using (var w = new MainWindow())
            {
                var colour = Color.FromArgb(255, 20, 140, 220);
                // Unit 0's first LA name and DSO colour are kept, to show later that editing unit
                // 1 left them unchanged.
                string name0 = w.Form.Setup.NameLA[0][0];
                var colour0 = w.Form.Setup.GetColor(0, 0, (byte)frmSetup.ColorListDef.DSO);
                // Three steps run on Modal's timer: select unit 1 and rename an LA channel; pick a
                // colour in the DSO colour dialog; then switch back to unit 0, check its values
                // and close Setup.
                Modal(() => w.Click("menuDropDownSetup"),
                    () =>
                    {
                        var setup = Top<frmSetup>();
                        if (setup == null) return false;
                        var units = Control<ComboBox>(setup, "cbMSOSelect");
                        Assert.Equal(new[] { "12345", "12346" }, units.Items.Cast<object>().Select(o => o.ToString()));
                        // Choosing a unit on the Colors tab must move the Logic Analyzer tab's
                        // selector too.
                        units.SelectedIndex = 1;
                        Assert.Equal(1, Control<ComboBox>(setup, "cbMSOSelectLATab").SelectedIndex);
                        Control<TextBox>(setup, "tbLAName1").Text = "clk1";
                        // The colour button is clicked through BeginInvoke so this tick returns
                        // before the colour dialog's modal loop starts.
                        setup.BeginInvoke((Action)(() => Control<Button>(setup, "btnColorDSO").PerformClick()));
                        return true;
                    },
                    () =>
                    {
                        var picker = Control<ColorDialog>(Top<frmSetup>(), "colorDlgDSO");
                        var dialog = Picker<Form>(picker, "form");
                        // The step waits until the dialog's window is visible, then sets the
                        // colour and queues a click on its OK button.
                        if (!dialog.Visible) return false;
                        picker.Color = colour;
                        dialog.BeginInvoke((Action)(() => Picker<Button>(picker, "okButton").PerformClick()));
                        return true;
                    },
                    () =>
                    {
                        var setup = Top<frmSetup>();
                        // The step waits until the colour dialog has closed before it switches
                        // units.
                        if (Picker<Form>(Control<ColorDialog>(setup, "colorDlgDSO"), "form").Visible) return false;
                        Control<ComboBox>(setup, "cbMSOSelectLATab").SelectedIndex = 0;
                        Assert.Equal(0, Control<ComboBox>(setup, "cbMSOSelect").SelectedIndex);
                        Assert.Equal(name0, Control<TextBox>(setup, "tbLAName1").Text);
                        Assert.Equal(colour0, Control<Button>(setup, "btnColorDSO").BackColor);
                        setup.Close();
                        return true;
                    });
                // After Setup closes, its stored values must show the edits on unit 1 only.
                // Colours are compared by ToArgb because Color equality also compares how a colour
                // was made, e.g. named or FromArgb.
                Assert.Equal("clk1", w.Form.Setup.NameLA[1][0]);
                Assert.Equal(name0, w.Form.Setup.NameLA[0][0]);
                Assert.Equal(colour.ToArgb(), w.Form.Setup.GetColor(0, 1, (byte)frmSetup.ColorListDef.DSO).ToArgb());
                Assert.Equal(colour0.ToArgb(), w.Form.Setup.GetColor(0, 0, (byte)frmSetup.ColorListDef.DSO).ToArgb());
            }
        }
    }
}

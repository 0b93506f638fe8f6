using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // The main window's controls after view changes, auto setup, key presses and Setup's function generator.
    public class ControlTests
    {
        [Fact]
        public void LeavingTdrPutsTheKnobsAndCouplingBack()
        {
            // On the unit: starting capture in TDR sets TDR up again.
            using (new Instrument())
            using (var w = new MainWindow())
            {
                var knobs = new[] { "knobRate", "knobOffset", "knobTriggerLevel" }.Select(n => w.Get<KnobControl.KnobControl>(n)).ToArray();
                var before = knobs.Select(k => k.Value).ToArray();
                double level = w.Unit.TrigLevel[0];
                // Left once stopped and once while capture runs.
                foreach (bool capturing in new[] { false, true })
                {
                    w.Click("btnTDR");
                    if (capturing) w.Form.GoCap.PerformClick();
                    w.Click("btnTimingMSO");
                    Assert.Equal(before, knobs.Select(k => k.Value).ToArray());
                    Assert.Equal(level, w.Unit.TrigLevel[0]);
                    Assert.Equal("AC", w.Get<ToolStripItem>("toolStripCouple").Text);
                    Assert.Equal(0, w.Unit.ACDCMode[0]);
                }
                // TDR chosen again while in TDR still leaves to the settings from before.
                w.Click("btnTDR");
                w.Click("btnTDR");
                w.Click("btnTimingMSO");
                Assert.Equal(before, knobs.Select(k => k.Value).ToArray());
            }
        }

        // A trigger delay keeps its time when the rate knob turns, comes back as it was on the rate
        // it was set at, and one past the list's end stays on the last entry.
        [Fact]
        public void TriggerDelayFollowsTheRateKnob()
        {
            using (var w = new MainWindow())
            {
                var rate = w.Get<KnobControl.KnobControl>("knobRate");
                var delay = w.Get<ComboBox>("cbTrigDelay");
                Action<int> choose = index =>
                {
                    delay.SelectedIndex = index;
                    w.Call("cbTrigDelay_SelectionChangeCommitted", delay, EventArgs.Empty);
                };
                rate.Value = 12;
                Assert.Equal(1000, w.Vars.sampleInterval);
                choose(10);
                Assert.Equal(-9 * 100 - 1024, w.Vars.TrigPosition);
                rate.Value = 13;
                Assert.Equal(-18 * 100 - 1024, w.Vars.TrigPosition);
                Assert.Equal(19, delay.SelectedIndex);
                rate.Value = 12;
                Assert.Equal(-9 * 100 - 1024, w.Vars.TrigPosition);
                choose(delay.Items.Count - 1);
                rate.Value = 13;
                Assert.Equal(-100 * 100 - 1024, w.Vars.TrigPosition);
                rate.Value = 14;
                Assert.Equal(delay.Items.Count - 1, delay.SelectedIndex);
            }
        }

        [Fact]
        public void AutoSetupDuringCaptureFitsTheSineAndThenStops()
        {
            using (var w = new MainWindow())
            {
                // Capture has run past the trigger count that ends auto setup.
                w.Form.GoCap.PerformClick();
                Assert.True(Pump(10000, () => w.Unit.TriggerCnt > 50));
                w.Click("btnAutoSetup");
                Assert.True(Pump(10000, () => !w.Get<bool>("AutoSetupMode")));
                // At least three cycles of the demo's 1 kHz sine over the ten divisions.
                Assert.True(frmDSO.Disp.TimeDivList[w.Get<KnobControl.KnobControl>("knobRate").Value] * 10 >= 3000000);
                // It ends stopped, as the button shows.
                Assert.Equal(0, w.Vars.GoStat);
                int count = w.Unit.TriggerCnt;
                Pump(300);
                Assert.Equal(count, w.Unit.TriggerCnt);
            }
        }

        // A key press as mono's X11 driver hands it on: WM_KEYDOWN to the control holding the focus. The program's
        // message loop (Application.Run) makes the character (WM_CHAR) from it and offers both to the window's
        // mnemonics before the control gets them.
        static void Press(Form form, Keys key)
        {
            Func<Control, Control> focused = null;
            focused = k => k.Focused ? k : k.Controls.Cast<Control>().Select(focused).FirstOrDefault(f => f != null);
            typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
                .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4)
                .Invoke(null, new object[] { focused(form).Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero });
            var loop = new ApplicationContext();
            var stop = new Timer { Interval = 100 };
            stop.Tick += (s, e) =>
            {
                // A dialog the key opened would hold the loop: it is closed first.
                var dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
                dialogs.ForEach(f => f.Close());
                if (dialogs.Count > 0) return;
                stop.Stop();
                loop.ExitThread();
            };
            stop.Start();
            Application.Run(loop);
        }

        [Fact]
        public void KeypadKeysReachTheWindowButNotFromTheTriggerWordBox()
        {
            using (var w = new MainWindow())
            {
                Press(w.Form, Keys.G);
                Assert.Equal(1, w.Vars.GoStat);
                Press(w.Form, Keys.F5);
                Assert.Equal(0, w.Vars.GoStat);
                // o and l are the offset and trigger level shortcuts, not the toolbar's Open and Help.
                var offset = w.Get<KnobControl.KnobControl>("knobOffset").Value;
                var level = w.Get<KnobControl.KnobControl>("knobTriggerLevel").Value;
                Press(w.Form, Keys.O);
                Press(w.Form, Keys.L);
                Assert.NotEqual(offset, w.Get<KnobControl.KnobControl>("knobOffset").Value);
                Assert.NotEqual(level, w.Get<KnobControl.KnobControl>("knobTriggerLevel").Value);

                // '0' typed into the LA trigger word is a bit of the word, not GO.
                w.Get<ToolStripItem>("TrigSourceLA").PerformClick();
                var word = w.Get<TextBox>("tbTrigWord");
                word.Focus();
                Press(w.Form, Keys.D0);
                Assert.Equal(0, w.Vars.GoStat);
                Assert.StartsWith("0", word.Text);
            }
        }

        static void Setup(MainWindow w, Action<frmSetup> work)
        {
            Modal(() => w.Click("menuDropDownSetup"), () =>
            {
                var setup = Top<frmSetup>();
                if (setup == null) return false;
                Control<TabControl>(setup, "tabSetup").SelectedTab = Control<TabPage>(setup, "tabMisc");
                work(setup);
                Control<Button>(setup, "button1").PerformClick();
                return true;
            });
        }

        [Fact]
        public void FunctionGeneratorWaveformChosenLaterGoesOut()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                // Out connector "Function generator" with the saw, captured; then the triangle, which must go out.
                Setup(w, s => { Control<ComboBox>(s, "cgOutConnectorMode").SelectedIndex = 1; Control<Button>(s, "btnFuncSaw").PerformClick(); });
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                w.Form.GoCap.PerformClick();
                Setup(w, s => Control<Button>(s, "btnFuncTriangle").PerformClick());
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                Assert.True(Instrument.Logged(0, "PGD 0 1023 " + string.Concat(w.Unit.PGData.Take(8).Select(b => b.ToString("X2")))));
            }
        }

        [Fact]
        public void TdrStepRisesFromLowToHigh()
        {
            using (new Instrument())
            using (var w = new MainWindow())
            {
                w.Click("btnTDR");
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(2));
                // A1 follows the pattern generator's bit 7: 0 V, then its high level (330 mV on the stand-in).
                var mv = w.Unit.AnalogVoltageData[0].Take(1000).ToList();
                Assert.InRange(mv.Max() - mv.Min(), 250, 400);
            }
        }
    }
}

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
            using (var w = new MainWindow())
            {
                var knobs = new[] { "knobRate", "knobOffset", "knobTriggerLevel" }.Select(n => w.Get<KnobControl.KnobControl>(n)).ToArray();
                var before = knobs.Select(k => k.Value).ToArray();
                double level = w.Unit.TrigLevel[0];
                w.Click("btnTDR");
                w.Click("btnTimingMSO");
                Assert.Equal(before, knobs.Select(k => k.Value).ToArray());
                Assert.Equal(level, w.Unit.TrigLevel[0]);
                Assert.Equal("AC", w.Get<ToolStripItem>("toolStripCouple").Text);
            }
        }
    }
}

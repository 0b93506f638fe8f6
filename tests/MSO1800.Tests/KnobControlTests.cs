using Xunit;

namespace MSO1800.Tests
{
    // The knob behaviour the main window relies on.
    public class KnobControlTests
    {
        [Fact]
        public void ValueStaysInRangeAndEveryChangeIsReported()
        {
            var knob = new KnobControl.KnobControl();
            knob.Minimum = 0;
            knob.Maximum = 10;
            int raised = 0;
            knob.ValueChanged += sender => raised++;
            knob.Value = 4;
            knob.Value = 4;
            Assert.Equal(1, raised);
            knob.Value = 25;
            Assert.Equal(10, knob.Value);
            knob.Value = -3;
            Assert.Equal(0, knob.Value);
            Assert.Equal(3, raised);
        }
    }
}

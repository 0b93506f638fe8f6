// mso19multi - the driver of the MSO-19 instrument (oscilloscope, logic analyser, pattern
// generator on one USB-serial port per unit). It detects the attached units (SearchReg), converts
// between raw ADC codes and millivolts (VoltageConvert, GetVbit, CalcOffsetRawValueFromVoltage)
// and, with no instrument attached, produces the demo capture (SimulateData; ReadSerial in demo
// mode). All per-unit state lives in vars.DSOD[unit]. The instrument's command set will be
// documented here when the serial path is added.
//
// Conversion model: an analog sample is a 10-bit code 0..1023; code 512 is 0 V and a higher
// code is a lower voltage. GetVbit is the size of one code in mV at the ADC, before the probe
// attenuation. AnalogVoltageData holds the on-screen voltage, probe tip plus channel offset:
//     mV  = (512 - code) * GetVbit * ProbeAttn
//     code = 512 - mV / (GetVbit * ProbeAttn), rounded and clamped to 0..1023
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace MSO1800
{
    public class mso19multi
    {
        public hwvarType vars;
        public frmDSO frm1;

        private const double RawZero = 512;             // code of 0 V
        private const double CalRangeMvPerDiv = 500;    // ADC-side V/div the vbit* values refer to
        private const double Div10AboveMvPerDiv = 250;  // larger ADC-side ranges use the /10 input attenuator
        private const double DefaultVbit = 4.26881;     // hwvarType's uncalibrated vbit
        private const int FastSampleInterval = 5;       // ns; the 200 MSa/s (and RIS) converter path
        private const int BufLen = (int)hwvarType.Defines.MaxBufLenHardware;

        private readonly Random noise = new Random();
        private int demoFrame;      // counts demo captures; the logic data carries it

        public mso19multi()
        {
            vars = new hwvarType();
        }

        private bool Found(int unit)
        {
            return vars.DSOD[unit].HardwareStatus == vars.HARDWARE_FOUND;
        }

        #region Detection

        public void SearchReg(Timer t)
        {
            // The registry search for the instrument's USB-serial ports goes here.

            // No instrument: one simulated unit.
            vars.TotalMSO = 1;
            vars.DSOD[0].HardwareStatus = vars.HARDWARE_DEMO_MODE;
        }

        #endregion

        #region Conversions

        /// <summary>
        /// mV per ADC code for the channel's current range, before probe attenuation. The front
        /// end's gain follows V/div, so every range spans the same codes per division; the vbit*
        /// calibration values hold the code size referred to the 500 mV/div range. The 200 MSa/s
        /// path (sample interval 5 ns, also used by RIS) has its own values (vbit200*), and ranges
        /// above 250 mV/div at the ADC go through the /10 attenuator (*Div10). Never returns 0.
        /// </summary>
        public double GetVbit(Timer t, byte ch, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            double range = d.vDiv[ch] / d.ProbeAttn[ch];
            bool div10 = range > Div10AboveMvPerDiv;
            double cal;
            if (vars.sampleInterval <= FastSampleInterval)
                cal = div10 ? d.vbit200Div10[ch] : d.vbit200[ch];
            else
                cal = div10 ? d.vbitDiv10[ch] : d.vbit[ch];
            if (!(cal > 0))
                cal = DefaultVbit;
            return cal * range / CalRangeMvPerDiv;
        }

        /// <summary>
        /// The raw code at which a trace sits for the given on-screen voltage, e.g. the channel
        /// offset: the FFT takes (this - AnalogData[i]) * GetVbit as the input voltage.
        /// </summary>
        public ushort CalcOffsetRawValueFromVoltage(Timer t, double millivolts, byte ch, int unit)
        {
            return RawFromMillivolts(millivolts, GetVbit(t, ch, unit) * vars.DSOD[unit].ProbeAttn[ch]);
        }

        /// <summary>
        /// Fills AnalogVoltageData (on-screen mV, offset included) from AnalogData for every
        /// channel of the unit.
        /// </summary>
        public void VoltageConvert(Timer t, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            for (byte ch = 0; ch < d.NumDSOCh; ch++)
            {
                double mvPerCode = GetVbit(t, ch, unit) * d.ProbeAttn[ch];
                for (int i = 0; i < BufLen; i++)
                {
                    d.AnalogVoltageData[ch][i] = (RawZero - d.AnalogData[ch][i]) * mvPerCode;
                }
            }
        }

        private static ushort RawFromMillivolts(double millivolts, double mvPerCode)
        {
            double raw = Math.Round(RawZero - millivolts / mvPerCode);
            return (ushort)Math.Max(0, Math.Min(hwvarType.ADCMAX, raw));
        }

        #endregion

        #region Demo capture

        /// <summary>
        /// One demo capture from the current settings. A1 carries a 1 kHz sine whose amplitude
        /// drifts slowly, A2 (two-channel units) a 500 Hz triangle; both have a DC level that
        /// only DC coupling passes. Samples are taken every sampleInterval / RisFactor ns, the
        /// chosen edge of the trigger channel crosses the trigger level at sample TrigPosition
        /// (free run when the level is outside the signal or the trigger is a logic one), the
        /// probe attenuation, offset and ADC quantisation are applied. LogicData carries SPI,
        /// I2C and a counter (see DemoLogic). Always returns true.
        /// </summary>
        public bool SimulateData(Timer t, ref string message, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            DateTime now = DateTime.Now;
            double dt = vars.sampleInterval / (double)Math.Max(1, vars.RisFactor) * 1e-9;
            double amp = 800 * (1 + 0.2 * Math.Sin(2 * Math.PI * now.TimeOfDay.TotalSeconds / 8));

            // Time of sample 0: the trigger edge lands on sample TrigPosition, otherwise the
            // phase is wherever the running clock is (a rolling, untriggered trace).
            double t0 = double.NaN;
            int trigCh = d.TrigChan;
            if (trigCh == (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO || trigCh == (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO1)
            {
                bool falling = d.TrigSlope[trigCh] == (byte)hwvarType.byteDefines.SLOPE_FALLING;
                t0 = FindEdge(trigCh, d.TrigLevel[trigCh], falling, amp, IsDC(d.ACDCMode, trigCh)) - vars.TrigPosition * dt;
            }
            bool triggered = !double.IsNaN(t0);
            if (!triggered)
                t0 = (now.Ticks % TimeSpan.TicksPerSecond) / (double)TimeSpan.TicksPerSecond;

            for (byte ch = 0; ch < d.NumDSOCh; ch++)
            {
                double mvPerCode = GetVbit(t, ch, unit) * d.ProbeAttn[ch];
                bool dc = IsDC(d.ACDCMode, ch);
                for (int i = 0; i < BufLen; i++)
                {
                    double mv = DemoSignal(ch, t0 + i * dt, amp, dc) + d.OffsetDbl[ch] + (noise.NextDouble() - 0.5) * 2 * mvPerCode;
                    d.AnalogData[ch][i] = RawFromMillivolts(mv, mvPerCode);
                }
            }
            VoltageConvert(t, unit);

            demoFrame++;
            for (int i = 0; i < BufLen; i++)
            {
                d.LogicData[i] = DemoLogic(i, demoFrame);
            }

            d.CaptureTimeDT = now;
            d.CaptureTime = now.ToString();
            d.DataValid = true;
            message = "Simulated: A1 1 kHz sine" + (d.NumDSOCh > 1 ? ", A2 500 Hz triangle" : "")
                + "; LA0-3 SPI, LA4-5 I2C, LA6-7 counter" + (triggered ? "" : "; free run");
            return true;
        }

        private static bool IsDC(byte[] acdcMode, int ch)
        {
            return acdcMode[ch] == (byte)hwvarType.byteDefines.COUPLE_DC;
        }

        /// <summary>
        /// The demo input at the probe tip in mV at time tt (s), without noise.
        /// </summary>
        private static double DemoSignal(int ch, double tt, double amp, bool dc)
        {
            if (ch == 0)
                return (dc ? 300 : 0) + amp * Math.Sin(2 * Math.PI * 1000 * tt);
            double phase = tt * 500 - Math.Floor(tt * 500);
            return (dc ? -200 : 0) + 0.6 * amp * (4 * Math.Abs(phase - 0.5) - 1);
        }

        /// <summary>
        /// The first time (s) within 2 ms, one period of the slowest demo signal, at which the
        /// channel crosses level on the given edge; NaN when it never does.
        /// </summary>
        private static double FindEdge(int ch, double level, bool falling, double amp, bool dc)
        {
            const int steps = 2000;
            const double step = 2e-3 / steps;
            double prev = DemoSignal(ch, 0, amp, dc);
            for (int k = 1; k <= steps; k++)
            {
                double v = DemoSignal(ch, k * step, amp, dc);
                if (falling ? (prev > level && v <= level) : (prev < level && v >= level))
                    return (k - 1 + (level - prev) / (v - prev)) * step;
                prev = v;
            }
            return double.NaN;
        }

        /// <summary>
        /// Demo logic sample i, laid out as the decoders read it. LA0-3 = CS, SCLK, SDI, SDO: an
        /// SPI mode 0 frame of 16 bits, MSB first, every 256 samples (8 samples per bit). LA4-5 =
        /// SCL, SDA: an I2C write of one byte to address 0x50 every 512 samples. LA6-7: a binary
        /// counter stepping every 8 samples. The data bytes carry the capture number.
        /// </summary>
        private static byte DemoLogic(int i, int frame)
        {
            int v = ((i >> 3) & 3) << 6;

            int s = i % 256 - 20;       // SPI: CS low for s = 0..135, clocks at s = 4..131
            if (s < 0 || s >= 136)
            {
                v |= 1;
            }
            else
            {
                int word = ((0x90 + i / 256) << 8) | (frame & 0xff);
                int k = Math.Max(0, Math.Min(127, s - 4));
                int bit = 15 - k / 8;
                if (s >= 4 && s < 132 && k % 8 >= 4) v |= 2;
                if (((word >> bit) & 1) != 0) v |= 4;
                if (((word >> bit) & 1) == 0) v |= 8;     // SDO answers with the complement
            }

            bool scl = true, sda = true;
            int q = i % 512 - 40;       // I2C: start at q = 0..3, 18 bits of 8 samples, stop at q = 148..155
            int seq = (0xa0 << 10) | ((frame & 0xff) << 1);   // address+W, ACK, data, ACK
            if (q >= 0 && q < 4)
            {
                sda = false;
            }
            else if (q >= 4 && q < 148)
            {
                int b = (q - 4) / 8, h = (q - 4) % 8;
                scl = h >= 4;
                if (h == 0) b--;        // SDA changes one sample after SCL falls
                sda = b >= 0 && ((seq >> (17 - b)) & 1) != 0;
            }
            else if (q >= 148 && q < 156)
            {
                scl = q - 148 >= 2;
                sda = q - 148 >= 5;
            }
            if (scl) v |= 16;
            if (sda) v |= 32;
            return (byte)v;
        }

        #endregion

        #region Capture

        /// <summary>
        /// Per-tick poll. With no instrument it delivers a demo capture as the instrument would:
        /// the settings count as applied, TriggerCnt is counted and CaptureDone is set, so auto
        /// setup also runs in demo mode.
        /// </summary>
        public void ReadSerial(SerialPort port, Timer t, int unit)
        {
            if (Found(unit)) return;
            string message = "";
            SimulateData(t, ref message, unit);
            vars.DSOD[unit].HardwareNeedsConfiguringMSO = false;
            vars.DSOD[unit].HardwareNeedsConfiguringPG = false;
            vars.DSOD[unit].HardwareNeedsConfiguringDAC = false;
            vars.DSOD[unit].TriggerCnt++;
            vars.CaptureDone[unit] = 1;
        }

        // GO and STOP act on every unit. Units are found from 0 up, so unit 0 not found means none.
        public void GoHit(Timer t)
        {
            if (!Found(0)) return;
        }

        public void StopHit(Timer t)
        {
            if (!Found(0)) return;
        }

        public void ResetFSM(SerialPort port, Timer t, int hwStatus, byte ctlBase, int unit)
        {
            if (hwStatus != vars.HARDWARE_FOUND) return;
        }

        public void DSOGoLoop(SerialPort port, Timer t, int unit)
        {
            if (!Found(unit)) return;
        }

        public void ForceCaptureForAutoMode(SerialPort port, Timer t, int hwStatus, byte ctlBase, int unit)
        {
            if (hwStatus != vars.HARDWARE_FOUND) return;
        }

        public void LEDOff(SerialPort port, Timer t, int unit)
        {
            if (!Found(unit)) return;
        }

        #endregion

        #region Pattern generator and threshold

        public void PatternManualGO(SerialPort port, Timer t, int unit)
        {
            if (!Found(unit)) return;
        }

        public void PGSendDataToMSO(SerialPort port, Timer t, int unit)
        {
            if (!Found(unit)) return;
        }

        public void ConfigureHardwarePGBody(SerialPort port, Timer t, byte loopMode, byte loopCount, byte startMode, int unit)
        {
            if (!Found(unit)) return;
        }

        public void ConfigureThresholdLevel(ref string buffer, int unit)
        {
            if (!Found(unit)) return;
        }

        public void SerialWrite(SerialPort port, Timer t, string data, int hwStatus)
        {
            if (hwStatus != vars.HARDWARE_FOUND) return;
        }

        #endregion

        #region Calibration

        public void CalVdivBody(Timer t, int millivolts, int divider, byte ch, int unit)
        {
            if (!Found(unit)) return;
        }

        public void CalBody(Timer t, byte ch, int unit)
        {
            if (!Found(unit)) return;
        }

        public void CalBody200(Timer t, int unit)
        {
            if (!Found(unit)) return;
        }

        /// <summary>
        /// One mV-per-code reading (referred to 500 mV/div, like vbit) for the calibration in
        /// progress. Without a measurement it is the value being calibrated, so the caller's
        /// running mean keeps it.
        /// </summary>
        public double CalVBit(byte ch, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            if (d.CalibrateDSOVBitDiv10) return d.vbitDiv10[ch];
            if (d.CalibrateDSOVBit200) return d.vbit200[ch];
            return d.vbit[ch];
        }

        #endregion
    }
}

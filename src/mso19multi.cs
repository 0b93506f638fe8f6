// mso19multi - the driver of the MSO-19 instrument (oscilloscope, logic analyser, pattern
// generator on one USB-serial port per unit). It detects the attached units (SearchReg), talks to
// them over their serial ports with the command set below, converts between raw ADC codes and
// millivolts (VoltageConvert, GetVbit, CalcOffsetRawValueFromVoltage) and, with no instrument
// attached, produces the demo capture (SimulateData; ReadSerial in demo mode). All per-unit state
// lives in vars.DSOD[unit].
//
// Command set (460800 8N1; host sends ASCII lines "CMD arg ...\n", fields separated by one space;
// only ID, ST and RD reply; unknown lines are ignored; numbers decimal):
//   ID              -> "MSO19 <model> <hwrev> <serial> <channels> <vbit> <vbitDiv10> <offsetCenter> <offsetVBit>"
//                      (the last four are the stored calibration, '.' decimal separator)
//   RESET              capture state machine to idle, a pending capture is dropped
//   CFG k=v ...        acquisition settings, any subset, kept until changed:
//                      SI sample interval ns; RIS factor 1/5/10 (spacing SI/RIS); TP trigger sample
//                      index in the 1024 record (<0: delay); TC trigger channel 0 A1 1 A2 2 LA 3 I2C
//                      4 SPI; TM 0 edge 1 width >= 2 width <; SL 0 rising 1 falling; TL level as ADC
//                      code; TW width in samples; LAW 8 chars 0/1/X, char i = bit i; SPIW, I2CW four
//                      8-char words joined by ','; SPIM 0..3; per channel n: VDn ADC-side mV/div
//                      (V/div / probe), OFn offset DAC code, CPn 0 AC 128 DC; TO trigger out 0..3
//                      ATn input path of channel n: 0 x1, 1 through the /10 attenuator
//   ARM <mode>         start a capture (0 normal, 1 auto, 2 single; the host forces in auto)
//   FORCE              complete the armed capture now
//   ST              -> "ST <s>": 0 idle, 1 armed, 2 capture complete
//   RD              -> "RD <n>" then, per channel, n codes (2 bytes LE), then n logic bytes; unit goes idle
//   PGD <start> <end> <hex>   pattern window and the 1024-byte pattern as 2048 hex digits
//   PGC <loopmode> <loopcnt> <startmode> <interval ns> <enable mask>   PG control (startmode 0 stops)
//   PGGO               start the pattern now
//   TH <code>          logic threshold DAC code 0..255
//   LED <0/1>          front LED
// DSOCtlBase is not used by this command set and is set to 0 for every unit found.
//
// Conversion model: an analog sample is a 10-bit code 0..1023; code 512 is 0 V and a higher
// code is a lower voltage. GetVbit is the size of one code in mV at the ADC, before the probe
// attenuation. AnalogVoltageData holds the on-screen voltage, probe tip plus channel offset:
//     mV  = (512 - code) * GetVbit * ProbeAttn
//     code = 512 - mV / (GetVbit * ProbeAttn), rounded and clamped to 0..1023
// The offset DAC code sent for an offset of OffsetDbl mV is
//     OF = OffsetCenterVal + (OffsetDbl / ProbeAttn) / (OffsetVBit * VD / 500),  VD = vDiv / ProbeAttn
// except while an offset calibration runs, when it is the code the calibration holds the channel
// at (see the Calibration region: its reference signal and how each calibration steps).
using System;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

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
        private const double DemoMv = 800;              // amplitude of the demo sine
        private const int BufLen = (int)hwvarType.Defines.MaxBufLenHardware;

        private const int MaxUnits = (int)hwvarType.Defines.MaxMSOs;
        private const string FtdiKey = @"SYSTEM\CurrentControlSet\Enum\FTDIBUS";
        private const int AutoForceMs = 100;        // auto mode: force when not triggered this long after ARM

        // TH code per LAThreshold index (1.2, 1.5, 1.8, 2.5, 3.0, 3.3/5 V logic): the threshold is half
        // the logic level on a DAC spanning 0..3.3 V in 255 steps, code = round(255 * V / 2 / 3.3).
        // Indexes past the list (TDR stores 8) use the last entry.
        private static readonly byte[] ThresholdCodes = { 46, 58, 70, 97, 116, 128 };

        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private readonly Random noise = new Random();
        private int demoFrame;      // counts demo captures; the logic data carries it

        private readonly bool[] linkDown = new bool[MaxUnits];       // a read or write failed: unit no longer polled
        private readonly DateTime[] armedAt = new DateTime[MaxUnits];
        private readonly bool[] forced = new bool[MaxUnits];         // FORCE sent for the current ARM
        private readonly int[,] avgCount = new int[MaxUnits, MaxCh];           // captures in the channel's average
        private readonly double[,][] avgMean = new double[MaxUnits, MaxCh][];  // the average, in codes

        public mso19multi()
        {
            vars = new hwvarType();
        }

        private bool Found(int unit)
        {
            return vars.DSOD[unit].HardwareStatus == vars.HARDWARE_FOUND;
        }

        #region Detection

        /// <summary>
        /// Each FTDIBUS entry (VID_0403+PID_xxxx+serial) gives a port name; the port is opened and
        /// the unit asked for its ID. Units found fill DSOD[0..TotalMSO-1]; entries whose port does
        /// not open or answer are skipped. No unit: one simulated unit (demo mode).
        /// </summary>
        public void SearchReg(Timer t)
        {
            int found = 0;
            try
            {
                using (RegistryKey ftdi = Registry.LocalMachine.OpenSubKey(FtdiKey))
                {
                    string[] names = ftdi == null ? new string[0] : ftdi.GetSubKeyNames();
                    Array.Sort(names, StringComparer.Ordinal);
                    foreach (string name in names)
                    {
                        if (found >= MaxUnits) break;
                        string[] parts = name.Split('+');
                        int pid;
                        if (parts.Length < 3 || !parts[1].StartsWith("PID_", StringComparison.OrdinalIgnoreCase)
                            || !int.TryParse(parts[1].Substring(4), NumberStyles.HexNumber, Inv, out pid))
                            continue;
                        string portName;
                        using (RegistryKey dp = ftdi.OpenSubKey(name + @"\0000\Device Parameters"))
                            portName = dp == null ? null : dp.GetValue("PortName") as string;
                        if (string.IsNullOrEmpty(portName)) continue;
                        if (Identify(found, portName))
                        {
                            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[found];
                            d.USBPID = pid;
                            d.FullSerialNumberString = parts[2];
                            found++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable registry counts as no further units.
            }

            if (found > 0)
            {
                vars.TotalMSO = found;
                return;
            }
            // No instrument: one simulated unit.
            vars.TotalMSO = 1;
            vars.DSOD[0].HardwareStatus = vars.HARDWARE_DEMO_MODE;
        }

        /// <summary>
        /// Opens portName on serialPort1[unit], sends ID and, on a valid reply, fills the unit's
        /// identity and calibration and marks it found. The port is left open only then.
        /// </summary>
        private bool Identify(int unit, string portName)
        {
            SerialPort port = vars.serialPort1[unit];
            try
            {
                port.PortName = portName;
                port.Encoding = Latin1;
                port.Open();
                port.DiscardInBuffer();
                WriteLine(port, "ID");
                string[] f = port.ReadLine().Trim().Split(' ');
                if (f.Length < 9 || f[0] != "MSO19") throw new FormatException();

                byte model = byte.Parse(f[1], Inv), hwRev = byte.Parse(f[2], Inv);
                int serial = int.Parse(f[3], Inv), channels = int.Parse(f[4], Inv);
                double vbit = double.Parse(f[5], Inv), vbitDiv10 = double.Parse(f[6], Inv);
                ushort centre = (ushort)Math.Round(double.Parse(f[7], Inv));
                double offsetVBit = double.Parse(f[8], Inv);
                WriteLine(port, "LED 1");

                ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
                d.Model = model;
                d.HWRevision = hwRev;
                d.SerialNumber = serial;
                d.NumDSOCh = (byte)Math.Max(1, Math.Min((int)hwvarType.Defines.MaxDSOChan, channels));
                for (int ch = 0; ch < (int)hwvarType.Defines.MaxDSOChan; ch++)
                {
                    d.vbit[ch] = vbit;
                    d.vbitDiv10[ch] = vbitDiv10;
                    d.OffsetCenterVal[ch] = centre;
                    d.OffsetVBit[ch] = offsetVBit;
                }
                d.SerialNumberStg = d.SerialNumber.ToString(Inv);
                d.CommPortStg = portName;
                d.DSOCtlBase = 0;
                d.HardwareStatus = vars.HARDWARE_FOUND;
                linkDown[unit] = false;
                return true;
            }
            catch (Exception)
            {
                try { if (port.IsOpen) port.Close(); } catch (Exception) { }
                return false;
            }
        }

        #endregion

        #region Conversions

        /// <summary>
        /// mV per ADC code for the channel's current range, before probe attenuation. The front
        /// end's gain follows V/div, so every range spans the same codes per division; the vbit*
        /// calibration values hold the code size referred to the 500 mV/div range. The 200 MSa/s
        /// path (sample interval 5 ns, also used by RIS) has its own values (vbit200*), and the /10
        /// input path its own (*Div10, see Div10). Never returns 0.
        /// </summary>
        public double GetVbit(Timer t, byte ch, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            double range = d.vDiv[ch] / d.ProbeAttn[ch];
            double cal = VbitOf(ref d, vars.sampleInterval <= FastSampleInterval, Div10(ref d, ch))[ch];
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
            return ClampDac(RawZero - millivolts / mvPerCode);
        }

        // The input path of the channel: the /10 attenuator for ranges above 250 mV/div at the ADC,
        // except while a calibration runs, when its flag names the path whatever the range.
        private static bool Div10(ref hwvarType.MSO_1800_TYPE d, byte ch)
        {
            if (d.CalibrateDSOOffset || d.CalibrateDSOOffsetDiv10)
                return d.CalibrateDSOOffsetDiv10;
            if (d.CalibrateDSOVBit || d.CalibrateDSOVBitDiv10 || d.CalibrateDSOVBit200)
                return d.CalibrateDSOVBitDiv10;
            return d.vDiv[ch] / d.ProbeAttn[ch] > Div10AboveMvPerDiv;
        }

        #endregion

        #region Demo capture

        /// <summary>
        /// One demo capture from the current settings. A1 carries a 1 kHz sine of DemoMv amplitude
        /// with a DC level that only DC coupling passes. Samples are taken every sampleInterval /
        /// RisFactor ns, the chosen edge of A1 crosses the trigger level at sample TrigPosition
        /// (free run when the level is outside the signal or the trigger is not A1), the
        /// probe attenuation, offset and ADC quantisation are applied. LogicData carries SPI,
        /// I2C and a counter (see DemoLogic). Always returns true.
        /// </summary>
        public bool SimulateData(Timer t, ref string message, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            DateTime now = DateTime.Now;
            double dt = vars.sampleInterval / (double)Math.Max(1, vars.RisFactor) * 1e-9;

            // Time of sample 0: the trigger edge lands on sample TrigPosition, otherwise the
            // phase is wherever the running clock is (a rolling, untriggered trace).
            double t0 = double.NaN;
            if (d.TrigChan == (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO)
            {
                bool falling = d.TrigSlope[0] == (byte)hwvarType.byteDefines.SLOPE_FALLING;
                t0 = FindEdge(d.TrigLevel[0], falling, IsDC(d.ACDCMode, 0)) - vars.TrigPosition * dt;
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
                    double mv = DemoSignal(t0 + i * dt, dc) + d.OffsetDbl[ch] + (noise.NextDouble() - 0.5) * 2 * mvPerCode;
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
            message = "Simulated: A1 1 kHz sine; LA0-3 SPI, LA4-5 I2C, LA6-7 counter" + (triggered ? "" : "; free run");
            return true;
        }

        private static bool IsDC(byte[] acdcMode, int ch)
        {
            return acdcMode[ch] == (byte)hwvarType.byteDefines.COUPLE_DC;
        }

        /// <summary>
        /// The demo input at the probe tip in mV at time tt (s), without noise.
        /// </summary>
        private static double DemoSignal(double tt, bool dc)
        {
            return (dc ? 300 : 0) + DemoMv * Math.Sin(2 * Math.PI * 1000 * tt);
        }

        /// <summary>
        /// The first time (s) within 2 ms, two periods of the demo sine, at which it crosses
        /// level on the given edge; NaN when it never does.
        /// </summary>
        private static double FindEdge(double level, bool falling, bool dc)
        {
            const int steps = 2000;
            const double step = 2e-3 / steps;
            double prev = DemoSignal(0, dc);
            for (int k = 1; k <= steps; k++)
            {
                double v = DemoSignal(k * step, dc);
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
        /// Per-tick poll. With an instrument: ST, and on "ST 2" RD into AnalogData / LogicData,
        /// filtered and averaged (FilterAndAverage), converted, with TriggerCnt, DataValid,
        /// CaptureTime(DT) and CaptureDone set; in auto mode a capture still waiting AutoForceMs
        /// after ARM is forced. After RD it waits DSOD[0].ReadRawWait ms (the W options, default
        /// 21) before reading the raw record; each read waits at most the port's time-out; a
        /// failure sets USBError and stops polling the unit. With no instrument it delivers a demo
        /// capture as the instrument would: the settings count as applied, TriggerCnt is counted
        /// and CaptureDone is set, so auto setup also runs in demo mode.
        /// </summary>
        public void ReadSerial(SerialPort port, Timer t, int unit)
        {
            if (Found(unit))
            {
                if (Ready(port, unit) && vars.CaptureDone[unit] != 1)
                    PollUnit(port, t, unit);
                return;
            }
            string message = "";
            SimulateData(t, ref message, unit);
            vars.DSOD[unit].HardwareNeedsConfiguringMSO = false;
            vars.DSOD[unit].HardwareNeedsConfiguringPG = false;
            vars.DSOD[unit].HardwareNeedsConfiguringDAC = false;
            vars.DSOD[unit].TriggerCnt++;
            vars.CaptureDone[unit] = 1;
        }

        private void PollUnit(SerialPort port, Timer t, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            try
            {
                WriteLine(port, "ST");
                string[] st = ReadReply(port);
                int status;
                if (st.Length < 2 || st[0] != "ST" || !int.TryParse(st[1], NumberStyles.Integer, Inv, out status))
                    throw new FormatException("ST reply");
                vars.TriggerStatVal = (byte)status;

                if (status == 1)
                {
                    if (vars.CaptureMode == (byte)hwvarType.byteDefines.CAPTURE_AUTO && !forced[unit]
                        && (DateTime.Now - armedAt[unit]).TotalMilliseconds >= AutoForceMs)
                        ForceCaptureForAutoMode(port, t, d.HardwareStatus, d.DSOCtlBase, unit);
                    return;
                }
                if (status != 2) return;

                WriteLine(port, "RD");
                if (vars.DSOD[0].ReadRawWait > 0) System.Threading.Thread.Sleep(vars.DSOD[0].ReadRawWait);
                string[] rd = ReadReply(port);
                int n;
                if (rd.Length < 2 || rd[0] != "RD" || !int.TryParse(rd[1], NumberStyles.Integer, Inv, out n) || n < 1 || n > BufLen)
                    throw new FormatException("RD reply");
                byte[] rec = new byte[n * (2 * d.NumDSOCh + 1)];
                ReadExactly(port, rec);

                int k = 0;
                for (byte ch = 0; ch < d.NumDSOCh; ch++)
                {
                    for (int i = 0; i < n; i++, k += 2)
                        d.AnalogData[ch][i] = (ushort)Math.Min(hwvarType.ADCMAX, rec[k] | rec[k + 1] << 8);
                    FilterAndAverage(unit, ch, n);
                }
                Array.Copy(rec, k, d.LogicData, 0, n);
                VoltageConvert(t, unit);

                DateTime now = DateTime.Now;
                d.CaptureTimeDT = now;
                d.CaptureTime = now.ToString();
                d.DataValid = true;
                d.TriggerCnt++;
                vars.CaptureDone[unit] = 1;
            }
            catch (Exception)
            {
                Fail(unit);
            }
        }

        /// <summary>
        /// The channel's captured codes as the program asks for them: unless FILTEROFF
        /// (Disp.AnalogDataFilter) each sample is the mean of itself and its two neighbours;
        /// with Average[ch] (AVG1, AVG2) the codes are the mean of the captures since GO or the
        /// last configuration sent, starting again after AverageResetAfterNum[ch] captures
        /// (AVG1RESET10, AVG2RESET10) when that is not 0.
        /// </summary>
        private void FilterAndAverage(int unit, byte ch, int n)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            ushort[] a = d.AnalogData[ch];
            if (frmDSO.Disp.AnalogDataFilter)
            {
                for (int i = 1, prev = a[0]; i < n - 1; i++)
                {
                    int cur = a[i];
                    a[i] = (ushort)((prev + cur + a[i + 1] + 1) / 3);
                    prev = cur;
                }
            }
            if (!d.Average[ch]) return;
            if (d.AverageResetAfterNum[ch] > 0 && avgCount[unit, ch] >= d.AverageResetAfterNum[ch])
                avgCount[unit, ch] = 0;
            int m = ++avgCount[unit, ch];
            double[] mean = avgMean[unit, ch] ?? (avgMean[unit, ch] = new double[BufLen]);
            for (int i = 0; i < n; i++)
            {
                mean[i] = m == 1 ? a[i] : mean[i] + (a[i] - mean[i]) / m;
                a[i] = ClampDac(mean[i]);
            }
        }

        // GO and STOP act on every unit. Units are found from 0 up, so unit 0 not found means none.
        public void GoHit(Timer t)
        {
            if (!Found(0)) return;
            for (int u = 0; u < vars.TotalMSO; u++)
            {
                if (!Found(u)) continue;
                vars.DSOD[u].TriggerCnt = 0;
                vars.DSOD[u].DataValid = false;
                vars.CaptureDone[u] = 0;
                for (int ch = 0; ch < MaxCh; ch++) avgCount[u, ch] = 0;
                SerialPort port = vars.serialPort1[u];
                if (!Ready(port, u)) continue;
                try { port.DiscardInBuffer(); }
                catch (Exception) { Fail(u); continue; }
                DSOGoLoop(port, t, u);
            }
            t.Start();
        }

        public void StopHit(Timer t)
        {
            if (!Found(0)) return;
            for (int u = 0; u < vars.TotalMSO; u++)
                ResetFSM(vars.serialPort1[u], t, vars.DSOD[u].HardwareStatus, vars.DSOD[u].DSOCtlBase, u);
            t.Stop();
        }

        public void ResetFSM(SerialPort port, Timer t, int hwStatus, byte ctlBase, int unit)
        {
            if (hwStatus != vars.HARDWARE_FOUND || !Ready(port, unit)) return;
            Send(port, unit, "RESET");
        }

        /// <summary>
        /// Sends whatever configuration is flagged (CFG, PGD + PGC, TH), clears those flags, then
        /// arms the unit in the current capture mode.
        /// </summary>
        public void DSOGoLoop(SerialPort port, Timer t, int unit)
        {
            if (!Ready(port, unit)) return;
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            if (d.HardwareNeedsConfiguringMSO)
            {
                if (!Send(port, unit, BuildCfg(t, unit))) return;
                d.HardwareNeedsConfiguringMSO = false;
                for (int ch = 0; ch < MaxCh; ch++) avgCount[unit, ch] = 0;      // the codes change meaning
            }
            if (d.HardwareNeedsConfiguringPG)
            {
                if (!Send(port, unit, BuildPgd(unit)) || !Send(port, unit, BuildPgc(unit, d.PGLoopMode, d.PGLoopCnt, d.PGStartMode))) return;
                d.HardwareNeedsConfiguringPG = false;
            }
            if (d.HardwareNeedsConfiguringDAC)
            {
                string th = "";
                ConfigureThresholdLevel(ref th, unit);
                if (!Send(port, unit, th.TrimEnd('\n'))) return;
                d.HardwareNeedsConfiguringDAC = false;
            }
            if (Send(port, unit, "ARM " + vars.CaptureMode.ToString(Inv)))
            {
                armedAt[unit] = DateTime.Now;
                forced[unit] = false;
            }
        }

        public void ForceCaptureForAutoMode(SerialPort port, Timer t, int hwStatus, byte ctlBase, int unit)
        {
            if (hwStatus != vars.HARDWARE_FOUND || !Ready(port, unit)) return;
            forced[unit] = Send(port, unit, "FORCE");
        }

        public void LEDOff(SerialPort port, Timer t, int unit)
        {
            if (!Ready(port, unit)) return;
            Send(port, unit, "LED 0");
        }

        /// <summary>
        /// The CFG line for the unit's current settings: every key of the command set.
        /// </summary>
        private string BuildCfg(Timer t, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            int ris = Math.Max(1, vars.RisFactor);
            double spacing = Math.Max(1, vars.sampleInterval) / (double)ris;
            int tc = d.TrigChan;
            byte levelCh = (byte)(tc == (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO1 ? 1 : 0);

            var sb = new StringBuilder("CFG");
            Key(sb, "SI", vars.sampleInterval);
            Key(sb, "RIS", ris);
            Key(sb, "TP", vars.TrigPosition);
            Key(sb, "TC", tc);
            Key(sb, "TM", d.TrigModeDSO);
            Key(sb, "SL", d.TrigSlope[tc]);
            Key(sb, "TL", CalcOffsetRawValueFromVoltage(t, d.TrigLevel[levelCh] + d.OffsetDbl[levelCh], levelCh, unit));
            Key(sb, "TW", (int)Math.Max(1, Math.Min(BufLen - 1, Math.Round(d.TrigWidth / spacing))));
            // The LA word is typed most significant channel first; a short one is padded with X on
            // the left, as the program pads it. LAW sends char i = bit i.
            char[] law = TrigWord(d.TrigLAWord?.PadLeft(8, 'X')).ToCharArray();
            Array.Reverse(law);
            sb.Append(" LAW=").Append(law);
            sb.Append(" SPIW=").Append(TrigWords(d.TrigSpiTrigWords));
            sb.Append(" I2CW=").Append(TrigWords(d.TrigI2CTrigWords));
            Key(sb, "SPIM", d.TrigSPIMode);
            for (byte ch = 0; ch < d.NumDSOCh; ch++)
            {
                double range = d.vDiv[ch] / d.ProbeAttn[ch];
                double offsetStep = d.OffsetVBit[ch] * range / CalRangeMvPerDiv;
                int calDac = CalOffsetDac(unit, ch);
                double of = calDac >= 0 ? calDac : Math.Round(d.OffsetCenterVal[ch] + d.OffsetDbl[ch] / d.ProbeAttn[ch] / offsetStep);
                Key(sb, "VD" + ch, (int)Math.Round(range));
                Key(sb, "OF" + ch, ClampDac(of));
                Key(sb, "CP" + ch, d.ACDCMode[ch]);
                Key(sb, "AT" + ch, Div10(ref d, ch) ? 1 : 0);
            }
            Key(sb, "TO", d.TrigOutSrc);
            return sb.ToString();
        }

        private static void Key(StringBuilder sb, string key, int value)
        {
            sb.Append(' ').Append(key).Append('=').Append(value.ToString(Inv));
        }

        // An 8-char trigger word of 0/1/X as typed; missing or other chars are X.
        private static string TrigWord(string w)
        {
            var c = new char[8];
            for (int i = 0; i < 8; i++)
            {
                char x = w != null && i < w.Length ? char.ToUpperInvariant(w[i]) : 'X';
                c[i] = x == '0' || x == '1' ? x : 'X';
            }
            return new string(c);
        }

        // The four SPI or I2C words; a short one is padded with X on the left, as the program pads it.
        private static string TrigWords(string[] words)
        {
            var w = new string[4];
            for (int i = 0; i < 4; i++)
                w[i] = TrigWord(words != null && i < words.Length ? words[i]?.PadLeft(8, 'X') : null);
            return string.Join(",", w);
        }

        #endregion

        #region Pattern generator and threshold

        public void PatternManualGO(SerialPort port, Timer t, int unit)
        {
            if (!Ready(port, unit)) return;
            Send(port, unit, "PGGO");
        }

        /// <summary>
        /// Uploads the pattern and its window (PGD) and the PG control (PGC), and clears the PG flag.
        /// When the acquisition settings are flagged too, they (trigger-out source included) go
        /// first; that flag stays set so the capture path still resets and re-arms with them.
        /// PGIOMode has no place in the command set and is not sent.
        /// </summary>
        public void PGSendDataToMSO(SerialPort port, Timer t, int unit)
        {
            if (!Ready(port, unit)) return;
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            if (d.HardwareNeedsConfiguringMSO && !Send(port, unit, BuildCfg(t, unit))) return;
            if (Send(port, unit, BuildPgd(unit)) && Send(port, unit, BuildPgc(unit, d.PGLoopMode, d.PGLoopCnt, d.PGStartMode)))
                d.HardwareNeedsConfiguringPG = false;
        }

        public void ConfigureHardwarePGBody(SerialPort port, Timer t, byte loopMode, byte loopCount, byte startMode, int unit)
        {
            if (!Ready(port, unit)) return;
            Send(port, unit, BuildPgc(unit, loopMode, loopCount, startMode));
        }

        /// <summary>
        /// Appends the threshold-DAC command for LAThreshold (see ThresholdCodes) to buffer.
        /// </summary>
        public void ConfigureThresholdLevel(ref string buffer, int unit)
        {
            if (!Found(unit)) return;
            int index = Math.Min(vars.DSOD[unit].LAThreshold, ThresholdCodes.Length - 1);
            buffer += "TH " + ThresholdCodes[index].ToString(Inv) + "\n";
        }

        /// <summary>
        /// Writes data one byte per character (Latin-1), so characters above 127 are kept.
        /// </summary>
        public void SerialWrite(SerialPort port, Timer t, string data, int hwStatus)
        {
            int unit = Array.IndexOf(vars.serialPort1, port);
            if (hwStatus != vars.HARDWARE_FOUND || unit < 0 || unit >= MaxUnits || !Ready(port, unit) || string.IsNullOrEmpty(data)) return;
            try
            {
                byte[] b = Latin1.GetBytes(data);
                port.Write(b, 0, b.Length);
            }
            catch (Exception)
            {
                Fail(unit);
            }
        }

        private string BuildPgd(int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            int start = Math.Max(0, Math.Min(BufLen - 1, d.PGStart));
            int end = Math.Max(start, Math.Min(BufLen - 1, d.PGEnd));
            var sb = new StringBuilder("PGD " + start.ToString(Inv) + " " + end.ToString(Inv) + " ", 16 + 2 * BufLen);
            for (int i = 0; i < BufLen; i++)
                sb.Append(d.PGData[i].ToString("X2", Inv));
            return sb.ToString();
        }

        private string BuildPgc(int unit, byte loopMode, byte loopCount, byte startMode)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            int count = Math.Max(1, Math.Min((int)hwvarType.PGLoopModes.maxLoopCount, (int)loopCount));
            return string.Format(Inv, "PGC {0} {1} {2} {3} {4}", loopMode, count, startMode, d.PGsampleInterval, d.PGOutputEnable);
        }

        #endregion

        #region Serial link

        // A unit the I/O methods may talk to: found, port open, link not failed.
        private bool Ready(SerialPort port, int unit)
        {
            return unit >= 0 && unit < MaxUnits && Found(unit) && port != null && port.IsOpen && !linkDown[unit];
        }

        private static void WriteLine(SerialPort port, string line)
        {
            byte[] b = Latin1.GetBytes(line + "\n");
            port.Write(b, 0, b.Length);
        }

        // Writes one command line; a failure marks the link down and returns false.
        private bool Send(SerialPort port, int unit, string line)
        {
            try
            {
                WriteLine(port, line);
                return true;
            }
            catch (Exception)
            {
                Fail(unit);
                return false;
            }
        }

        private void Fail(int unit)
        {
            vars.USBError = true;
            linkDown[unit] = true;
        }

        // One reply line, split at spaces.
        private static string[] ReadReply(SerialPort port)
        {
            return port.ReadLine().Trim().Split(' ');
        }

        // Fills buf from the port, or throws TimeoutException when the unit pauses longer than the time-out.
        private static void ReadExactly(SerialPort port, byte[] buf)
        {
            for (int got = 0; got < buf.Length;)
                got += port.Read(buf, got, buf.Length - got);
        }

        #endregion

        #region Calibration

        // The calibration reference: the signal at the channel input while the factory calibrations
        // run. The instrument stand-in's A1 is a 1 kHz sine of 1000 mV amplitude (2000 mV peak to
        // peak at the ADC, x1 probe, no DC level), and the driver takes that sine as its documented
        // reference: the offset calibration uses its DC level as 0 V, the V-bit calibration its
        // peak to peak. A real unit is calibrated against its own reference, with these two
        // constants set to it.
        private const double CalRefHz = 1000;
        private const double CalRefMvPP = 2000;

        private const int CalHeadroomCodes = 40;    // codes a range must leave free at each end of the reference
        private const int CalGuardCodes = 8;        // codes kept free when the offset step is chosen
        private const int CalMaxStep = 100;         // largest offset DAC step between measurement points
        private const int CalFitCaptures = 48;      // captures per point when a record holds less than a cycle
        private const int CalMaxMoves = 8;          // offset moves allowed to bring the reference off the ADC limits
        private const int CalTopBottomCodes = 200;  // CalOffsetDacTop/Bottom put 0 V this many codes off mid scale

        // The points of the offset calibration, one per CalStage (the callers start it at 1; 0 when
        // no offset calibration runs): the offset DAC at the start value, the start value plus and
        // minus a step, then at the centre those three give.
        private const byte StageStart = 1, StagePlus = 2, StageMinus = 3, StageCheck = 4;

        // One offset calibration in progress: CalVdivBody starts it, CalBody / CalBody200 step it
        // once per capture.
        private sealed class OffsetCalRun
        {
            public bool Fast;               // 200 MSa/s path (sample interval 5 ns): the *200 fields
            public bool Div10;              // /10 input path: the *Div10 fields
            public byte[] Chans;            // the channels calibrated, all measured on each capture
            public int Millivolts, Divisions;
            public int Window;              // samples holding whole reference cycles; 0: the record holds less than one
            public double Shrink;           // Window 0: a record's mean over its sine, sin(h)/h, h = half its phase span
            public double SlopeScale;       // Window 0: slope (codes per sample) to the mean's units
            public int PerPoint;            // captures per measurement point
            public int Taken;               // captures folded into the current point
            public DateTime Last;           // capture time of the last capture folded in
            public int Step;                // offset DAC step of the plus and minus points
            public int Moves;
            public readonly int[] Start = new int[MaxCh];       // DAC code of the start point
            public readonly int[] Check = new int[MaxCh];       // DAC code of the check point
            public readonly double[] K = new double[MaxCh];     // codes per DAC step (a higher DAC code gives a lower code)
            public readonly double[] Lo = new double[MaxCh], Hi = new double[MaxCh], Sum = new double[MaxCh];
            public readonly int[] N = new int[MaxCh];
            // Window 0: sums of the circle fit over the captures (y mean level, r = y^2 + slope^2)
            public readonly double[] Sy = new double[MaxCh], Syy = new double[MaxCh], Sr = new double[MaxCh], Syr = new double[MaxCh];
            public readonly int[] M = new int[MaxCh];
            public readonly double[,] Code = new double[MaxCh, StageCheck + 1];   // 0 V code measured at each point
        }

        private const int MaxCh = (int)hwvarType.Defines.MaxDSOChan;
        private readonly OffsetCalRun[] offsetCal = new OffsetCalRun[MaxUnits];

        /// <summary>
        /// Prepares the channel for the calibration step the caller has set up (flags, sample
        /// interval, coupling, CalStage). millivolts is the calibration reference's peak to peak
        /// (2000: CalRefMvPP) and millivolts / divisions the V/div asked for. The channel goes to
        /// a range at which the reference stays CalHeadroomCodes off both ADC limits: the range it
        /// has if that one qualifies, else the qualifying range nearest the one asked for (the
        /// largest when none does). The V/div knob follows. The flag, not the range, picks the
        /// input path calibrated (Div10). It starts the offset calibration: the channel (every
        /// channel of the unit on the 200 MSa/s path and for Cal Offset both) is held at the
        /// offset DAC code the path's calibration gives for 0 V, with CalStage at the first point.
        /// </summary>
        public void CalVdivBody(Timer t, int millivolts, int divisions, byte ch, int unit)
        {
            if (!Found(unit)) return;
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            bool fast = vars.sampleInterval <= FastSampleInterval;
            if (!(d.CalibrateDSOOffset || d.CalibrateDSOOffsetDiv10)) return;

            var run = new OffsetCalRun { Fast = fast, Div10 = d.CalibrateDSOOffsetDiv10, Millivolts = millivolts, Divisions = divisions };
            bool all = fast || d.CalibrateDSOOffsetBothStage1 || d.CalibrateDSOOffsetBothDiv10;
            run.Chans = new byte[all ? d.NumDSOCh : 1];
            for (int i = 0; i < run.Chans.Length; i++)
                run.Chans[i] = all ? (byte)i : ch;

            // Whole reference cycles in the record give the 0 V code as their mean. A shorter record
            // is a piece of the sine, DC + A sin(phase): its mean level y and its least-squares slope
            // (scaled to the same units, a quarter cycle ahead) give a point y, q on a circle round
            // (DC, 0). The centre is fitted over several captures, each at another phase of the
            // reference (the captures are forced). The mean over the piece and the slope shrink
            // the sine by sin(h)/h and 3(sin h - h cos h)/h^3 (h half the piece's phase span); the
            // slope is scaled so that both shrink alike and the points stay on a circle.
            double dt = Math.Max(1, vars.sampleInterval) / (double)Math.Max(1, vars.RisFactor);
            double perCycle = 1e9 / CalRefHz / dt;
            int cycles = (int)(BufLen / perCycle);
            run.Window = cycles >= 1 ? (int)Math.Min(BufLen, Math.Round(cycles * perCycle)) : 0;
            run.PerPoint = cycles >= 1 ? 1 : CalFitCaptures;
            double w = 2 * Math.PI / perCycle, h = w * BufLen / 2;
            run.Shrink = Math.Sin(h) / h;
            run.SlopeScale = run.Shrink / (w * 3 * (Math.Sin(h) - h * Math.Cos(h)) / (h * h * h));

            foreach (byte c in run.Chans)
            {
                d.ACDCMode[c] = (byte)hwvarType.byteDefines.COUPLE_DC;
                SetCalRange(unit, c, millivolts, divisions, run.Fast, run.Div10);
                double vbit = VbitOf(ref d, run.Fast, run.Div10)[c], step = OffsetVBitOf(ref d, run.Fast, run.Div10)[c];
                run.K[c] = vbit > 0 && step > 0 ? step / vbit : 7.8125 / DefaultVbit;
                run.Start[c] = ClampDac(CentreOf(ref d, run.Fast, run.Div10)[c]);
            }
            offsetCal[unit] = run;
            SetPoint(run, unit, StageStart);
            ShowCalProgress(run, unit);
        }

        /// <summary>
        /// One step of the offset calibration per capture (sample intervals above 5 ns): the
        /// capture is folded into the current point and, when the point is complete, the next
        /// point is set up, until the check point gives the result; see OffsetCalStep.
        /// </summary>
        public void CalBody(Timer t, byte ch, int unit)
        {
            if (!Found(unit)) return;
            OffsetCalStep(t, ch, false, unit);
        }

        /// <summary>
        /// CalBody for the 200 MSa/s path: every channel of the unit, results in the *200 fields
        /// and tbCalData200.
        /// </summary>
        public void CalBody200(Timer t, int unit)
        {
            if (!Found(unit)) return;
            OffsetCalStep(t, vars.DSOD[unit].ActiveCh, true, unit);
        }

        /// <summary>
        /// Offset calibration, one capture per call. Points (CalStage): the offset DAC at the
        /// path's current centre, that plus and minus a step as large as the reference's headroom
        /// allows, then at the centre those three give; each point measures the code of 0 V (the
        /// reference's DC level). The slope gives the codes per DAC step, the check point the
        /// DAC code that puts 0 V at code 512. Results: OffsetCenterVal*, OffsetVBit* (mV per DAC
        /// step referred to 500 mV/div: codes per step times the code size in use, so run the
        /// V-bit calibration first), CalOffsetDacCenter/Top/Bottom (0 V at 512, 312, 712) and
        /// OffsetDacVal*, shown in tbCalOffset_CHn / tbCalOffset10_CHn / tbCalData200 with the
        /// progress in tbCalData / tbCalData200. While it runs the configuration sends the held
        /// DAC code (CalOffsetDac); each step re-arms with GO and forces the capture. At the end
        /// (or when the reference cannot be measured) the flags and CalStage are cleared, except
        /// that Cal Offset both goes on with the /10 path before that.
        /// </summary>
        private void OffsetCalStep(Timer t, byte ch, bool fast, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            OffsetCalRun run = offsetCal[unit];
            if (run == null || run.Fast != fast || run.Div10 != d.CalibrateDSOOffsetDiv10)
            {
                // Not started by CalVdivBody: start now; this capture was not taken for it.
                CalVdivBody(t, (int)CalRefMvPP, fast ? 5 : 10, ch, unit);
                ReArm(t, unit);
                return;
            }
            if (d.CaptureTimeDT != run.Last)
            {
                run.Last = d.CaptureTimeDT;
                foreach (byte c in run.Chans)
                    Fold(run, d.AnalogData[c], c);
                if (++run.Taken >= run.PerPoint && !NextPoint(t, run, ch, unit))
                    return;
                ShowCalProgress(offsetCal[unit], unit);     // Cal Offset both may have started the /10 run
            }
            ReArm(t, unit);
        }

        private static void Fold(OffsetCalRun run, ushort[] data, byte c)
        {
            int n = run.Window > 0 ? run.Window : BufLen;
            double lo = run.N[c] == 0 ? double.MaxValue : run.Lo[c], hi = run.N[c] == 0 ? double.MinValue : run.Hi[c], sum = 0;
            for (int i = 0; i < n; i++)
            {
                lo = Math.Min(lo, data[i]);
                hi = Math.Max(hi, data[i]);
                sum += data[i];
            }
            run.Lo[c] = lo;
            run.Hi[c] = hi;
            run.Sum[c] += sum;
            run.N[c] += n;
            if (run.Window > 0) return;

            double mid = (n - 1) / 2.0, y = sum / n, sxy = 0, sxx = 0;
            for (int i = 0; i < n; i++)
            {
                sxy += (i - mid) * (data[i] - y);
                sxx += (i - mid) * (i - mid);
            }
            double q = sxy / sxx * run.SlopeScale, r = y * y + q * q;
            run.Sy[c] += y;
            run.Syy[c] += y * y;
            run.Sr[c] += r;
            run.Syr[c] += y * r;
            run.M[c]++;
        }

        // The code of 0 V at the point just completed, and the codes of the reference's trough
        // and crest (lo, hi); NaN when the captures' phases hardly differ (not forced).
        private static double ZeroCode(OffsetCalRun run, byte c, out double lo, out double hi)
        {
            lo = run.Lo[c];
            hi = run.Hi[c];
            if (run.Window > 0) return run.Sum[c] / run.N[c];
            // Least squares of r = 2 DC y + (A^2 - DC^2) over the captures.
            int m = run.M[c];
            double spread = m * run.Syy[c] - run.Sy[c] * run.Sy[c];
            if (!(spread > m * m)) return double.NaN;
            double dc = (m * run.Syr[c] - run.Sy[c] * run.Sr[c]) / (2 * spread);
            double radius = Math.Sqrt(Math.Max(0, (run.Sr[c] - 2 * dc * run.Sy[c]) / m + dc * dc));
            lo = dc - radius / run.Shrink;
            hi = dc + radius / run.Shrink;
            return dc;
        }

        private static double ZeroCode(OffsetCalRun run, byte c)
        {
            double lo, hi;
            return ZeroCode(run, c, out lo, out hi);
        }

        private static bool Clipped(OffsetCalRun run, byte c)
        {
            return run.Lo[c] <= 0 || run.Hi[c] >= hwvarType.ADCMAX;
        }

        // Evaluates the point just completed and sets up the next; false when the run has ended.
        private bool NextPoint(Timer t, OffsetCalRun run, byte ch, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            byte stage = d.CalStage;
            bool clipped = false;
            foreach (byte c in run.Chans)
                clipped |= Clipped(run, c);

            if (stage == StagePlus || stage == StageMinus)
            {
                if (clipped)
                {
                    // The step took the reference onto an ADC limit: a smaller one.
                    run.Step /= 2;
                    if (run.Step < 2) return EndOffsetCal(run, unit, "no room to step the offset DAC");
                    SetPoint(run, unit, StagePlus);
                    return true;
                }
                foreach (byte c in run.Chans)
                    if (double.IsNaN(run.Code[c, stage] = ZeroCode(run, c))) return EndOffsetCal(run, unit, NotForced);
                if (stage == StagePlus)
                {
                    SetPoint(run, unit, StageMinus);
                    return true;
                }
                foreach (byte c in run.Chans)
                {
                    double k = (run.Code[c, StageMinus] - run.Code[c, StagePlus]) / (2.0 * run.Step);
                    if (!(k > 0.05)) return EndOffsetCal(run, unit, "the offset DAC does not move CH" + (c + 1));
                    run.K[c] = k;
                    double atStart = (run.Code[c, StageStart] + run.Code[c, StagePlus] + run.Code[c, StageMinus]) / 3;
                    run.Check[c] = ClampDac(run.Start[c] + (atStart - RawZero) / k);
                }
                SetPoint(run, unit, StageCheck);
                return true;
            }

            if (stage == StageCheck)
            {
                if (clipped) return EndOffsetCal(run, unit, "the reference reaches the ADC limits");
                foreach (byte c in run.Chans)
                    if (double.IsNaN(run.Code[c, StageCheck] = ZeroCode(run, c))) return EndOffsetCal(run, unit, NotForced);
                foreach (byte c in run.Chans)
                    CommitOffsetCal(t, run, c, unit);
                if (!run.Fast && !run.Div10 && d.CalibrateDSOOffsetBothStage1)
                {
                    // Cal Offset both: the /10 input path follows, on the same channels.
                    d.CalibrateDSOOffsetBothStage1 = false;
                    d.CalibrateDSOOffsetBothDiv10 = true;
                    d.CalibrateDSOOffset = false;
                    d.CalibrateDSOOffsetDiv10 = true;
                    d.CalStage = StageStart;
                    CalVdivBody(t, run.Millivolts, run.Divisions, ch, unit);
                    return true;
                }
                return EndOffsetCal(run, unit, null);
            }

            // StageStart (or a CalStage changed from outside): the reference must be clear of both
            // ADC limits before the step can be chosen.
            bool moved = false;
            foreach (byte c in run.Chans)
            {
                bool low = run.Lo[c] <= 0, high = run.Hi[c] >= hwvarType.ADCMAX;
                if (low && high) return EndOffsetCal(run, unit, "the reference does not fit the ADC range");
                if (low || high)
                {
                    // Codes at 1023 are below the range: a higher DAC code raises the trace.
                    int move = (int)Math.Max(1, Math.Ceiling(CalHeadroomCodes / run.K[c]));
                    run.Start[c] = ClampDac(run.Start[c] + (high ? move : -move));
                    moved = true;
                }
            }
            if (moved)
            {
                if (++run.Moves > CalMaxMoves) return EndOffsetCal(run, unit, "the reference stays on the ADC limits");
                SetPoint(run, unit, StageStart);
                return true;
            }
            int step = CalMaxStep;
            foreach (byte c in run.Chans)
            {
                double lo, hi;
                if (double.IsNaN(run.Code[c, StageStart] = ZeroCode(run, c, out lo, out hi))) return EndOffsetCal(run, unit, NotForced);
                double room = Math.Min(lo, hwvarType.ADCMAX - hi) - CalGuardCodes;
                step = Math.Min(step, (int)Math.Floor(room / run.K[c]));
            }
            if (step < 2) return EndOffsetCal(run, unit, "no room to step the offset DAC");
            run.Step = step;
            SetPoint(run, unit, StagePlus);
            return true;
        }

        private const string NotForced = "the captures do not differ in phase";

        // Sets CalStage and the DAC code of each channel for the point, and clears the point's sums.
        private void SetPoint(OffsetCalRun run, int unit, byte stage)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            d.CalStage = stage;
            run.Taken = 0;
            foreach (byte c in run.Chans)
            {
                int dac = stage == StagePlus ? run.Start[c] + run.Step
                    : stage == StageMinus ? run.Start[c] - run.Step
                    : stage == StageCheck ? run.Check[c] : run.Start[c];
                (run.Fast ? d.OffsetDacVal200 : d.OffsetDacVal)[c] = ClampDac(dac);
                run.N[c] = run.M[c] = 0;
                run.Sum[c] = run.Sy[c] = run.Syy[c] = run.Sr[c] = run.Syr[c] = 0;
            }
            d.HardwareNeedsConfiguringMSO = true;
        }

        // Stores the channel's result from the check point.
        private void CommitOffsetCal(Timer t, OffsetCalRun run, byte c, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            double k = run.K[c];
            ushort centre = ClampDac(run.Check[c] + (run.Code[c, StageCheck] - RawZero) / k);
            double zeroAt = run.Code[c, StageCheck] - k * (centre - run.Check[c]);
            double range = d.vDiv[c] / d.ProbeAttn[c];
            double mvPerStep = k * GetVbit(t, c, unit) * CalRangeMvPerDiv / range;
            ushort top = ClampDac(centre + CalTopBottomCodes / k), bottom = ClampDac(centre - CalTopBottomCodes / k);

            CentreOf(ref d, run.Fast, run.Div10)[c] = centre;
            OffsetVBitOf(ref d, run.Fast, run.Div10)[c] = mvPerStep;
            (run.Fast ? d.OffsetDacVal200 : d.OffsetDacVal)[c] = centre;
            if (!run.Div10)
            {
                (run.Fast ? d.CalOffsetDacCenter200 : d.CalOffsetDacCenter)[c] = centre;
                (run.Fast ? d.CalOffsetDacTop200 : d.CalOffsetDacTop)[c] = top;
                (run.Fast ? d.CalOffsetDacBottom200 : d.CalOffsetDacBottom)[c] = bottom;
            }
            if (frm1 == null || unit != frmDSO.ActiveMSO) return;
            string text = string.Format("{0}  {1:F3} mV/step  (0 V at {2:F1})", centre, mvPerStep, zeroAt);
            if (run.Fast)
                frm1.tbCalData200.Text = (c == run.Chans[0] ? "200 MSa/s" : frm1.tbCalData200.Text) + "  CH" + (c + 1) + ": " + text;
            else if (run.Div10)
                (c == 0 ? frm1.tbCalOffset10_CH1 : frm1.tbCalOffset10_CH2).Text = text;
            else
                (c == 0 ? frm1.tbCalOffset_CH1 : frm1.tbCalOffset_CH2).Text = text;
        }

        // Ends the run, done (why null) or not; the channels go back to the offset their
        // calibration gives at the next configuration.
        private bool EndOffsetCal(OffsetCalRun run, int unit, string why)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            d.CalibrateDSOOffset = d.CalibrateDSOOffsetDiv10 = false;
            d.CalibrateDSOOffsetBothStage1 = d.CalibrateDSOOffsetBothDiv10 = false;
            d.CalStage = 0;
            d.HardwareNeedsConfiguringMSO = true;
            offsetCal[unit] = null;
            if (frm1 != null && unit == frmDSO.ActiveMSO)
            {
                string text = why == null ? "Offset calibration done" : "Offset calibration stopped: " + why;
                if (run.Fast) frm1.tbCalData200.Text = why == null ? frm1.tbCalData200.Text : text;
                else frm1.tbCalData.Text = text;
            }
            return false;
        }

        private void ShowCalProgress(OffsetCalRun run, int unit)
        {
            if (frm1 == null || unit != frmDSO.ActiveMSO) return;
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            var sb = new StringBuilder(run.Fast ? "Offset 200 MSa/s" : run.Div10 ? "Offset /10" : "Offset");
            sb.Append(" point ").Append(d.CalStage).Append("/").Append(StageCheck).Append(':');
            foreach (byte c in run.Chans)
                sb.Append(" CH").Append(c + 1).Append(" DAC ").Append((run.Fast ? d.OffsetDacVal200 : d.OffsetDacVal)[c]);
            if (run.PerPoint > 1)
                sb.Append(", capture ").Append(run.Taken + 1).Append('/').Append(run.PerPoint);
            (run.Fast ? frm1.tbCalData200 : frm1.tbCalData).Text = sb.ToString();
        }

        // Next capture of a calibration step: GO (which sends the flagged configuration and arms
        // every unit), then forced, so it comes at once and at any phase of the reference. While
        // capture still runs (capture modes other than single) the capture loop re-arms instead.
        private void ReArm(Timer t, int unit)
        {
            if (frm1 == null || vars.GoStat != 0) return;
            frm1.GoCap.PerformClick();
            if (vars.GoStat != 1) return;
            vars.ForceCaptureCalled = 1;
            ForceCaptureForAutoMode(vars.serialPort1[unit], t, vars.DSOD[unit].HardwareStatus, vars.DSOD[unit].DSOCtlBase, unit);
        }

        // The offset DAC code a running offset calibration holds the channel at (OffsetDacVal, or
        // OffsetDacVal200 on the 200 MSa/s path), or -1. A calibration stopped by clearing its
        // flags holds nothing.
        private int CalOffsetDac(int unit, byte ch)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            OffsetCalRun run = offsetCal[unit];
            if (run == null || !(d.CalibrateDSOOffset || d.CalibrateDSOOffsetDiv10) || Array.IndexOf(run.Chans, ch) < 0)
                return -1;
            return (run.Fast ? d.OffsetDacVal200 : d.OffsetDacVal)[ch];
        }

        // The range rule of CalVdivBody, for one channel.
        private void SetCalRange(int unit, byte ch, int millivolts, int divisions, bool fast, bool div10)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            double vbit = VbitOf(ref d, fast, div10)[ch];
            if (!(vbit > 0)) vbit = DefaultVbit;
            int attn = d.ProbeAttn[ch];
            double now = d.vDiv[ch] / attn, want = millivolts / (double)Math.Max(1, divisions);
            Func<double, bool> qualifies = r =>
                millivolts / (vbit * r / CalRangeMvPerDiv) <= hwvarType.ADCMAX + 1 - 2 * CalHeadroomCodes;
            if (qualifies(now)) return;
            double best = 0;
            for (int i = 0; i <= (int)hwvarType.Defines.NumVDivs; i++)
            {
                double r = 50 * (i + 1);    // the ranges at the ADC, 50..500 mV/div
                if (qualifies(r) && (best == 0 || Math.Abs(r - want) < Math.Abs(best - want)))
                    best = r;
            }
            if (best == 0) best = 50 * ((int)hwvarType.Defines.NumVDivs + 1);
            double vdiv = best * attn;
            if (frm1 != null && unit == frmDSO.ActiveMSO)
            {
                // Through the knob, as a user would turn it: it shows the range and re-scales the
                // offset and trigger knobs.
                KnobControl.KnobControl knob = frm1.GetVDivKnob(ch);
                for (int i = 0; i <= (int)hwvarType.Defines.NumVDivs; i++)
                    if (d.VDivList[ch][i] == vdiv && knob.Value != i) knob.Value = i;
            }
            d.vDiv[ch] = vdiv;
            d.HardwareNeedsConfiguringMSO = true;
        }

        private static ushort ClampDac(double code)
        {
            return (ushort)Math.Max(0, Math.Min(hwvarType.ADCMAX, Math.Round(code)));
        }

        private static ushort[] CentreOf(ref hwvarType.MSO_1800_TYPE d, bool fast, bool div10)
        {
            return fast ? (div10 ? d.OffsetCenterVal200Div10 : d.OffsetCenterVal200) : (div10 ? d.OffsetCenterValDiv10 : d.OffsetCenterVal);
        }

        private static double[] OffsetVBitOf(ref hwvarType.MSO_1800_TYPE d, bool fast, bool div10)
        {
            return fast ? (div10 ? d.OffsetVBit200Div10 : d.OffsetVBit200) : (div10 ? d.OffsetVBitDiv10 : d.OffsetVBit);
        }

        private static double[] VbitOf(ref hwvarType.MSO_1800_TYPE d, bool fast, bool div10)
        {
            return fast ? (div10 ? d.vbit200Div10 : d.vbit200) : (div10 ? d.vbitDiv10 : d.vbit);
        }

        /// <summary>
        /// One mV-per-code reading (referred to 500 mV/div, like vbit) for the V-bit calibration
        /// in progress, from the current capture: the reference's peak to peak (CalRefMvPP) over
        /// the capture's peak-to-peak codes at the channel's range. The record must hold half a
        /// reference cycle with the crest and the trough in it, as the callers' set-up gives (500
        /// ns samples, triggered at the zero crossing at sample 500). A capture too short or too
        /// small to read, or reaching an ADC limit, gives no reading: the value being calibrated
        /// is returned, so the caller's running mean keeps it.
        /// </summary>
        public double CalVBit(byte ch, int unit)
        {
            ref hwvarType.MSO_1800_TYPE d = ref vars.DSOD[unit];
            double current = d.CalibrateDSOVBitDiv10 ? d.vbitDiv10[ch] : d.CalibrateDSOVBit200 ? d.vbit200[ch] : d.vbit[ch];
            double dt = Math.Max(1, vars.sampleInterval) / (double)Math.Max(1, vars.RisFactor);
            int lo = (int)hwvarType.ADCMAX, hi = 0;
            for (int i = 0; i < BufLen; i++)
            {
                lo = Math.Min(lo, d.AnalogData[ch][i]);
                hi = Math.Max(hi, d.AnalogData[ch][i]);
            }
            double range = d.vDiv[ch] / d.ProbeAttn[ch];
            if (BufLen * dt * 1e-9 * CalRefHz < 0.5 || lo <= 0 || hi >= hwvarType.ADCMAX || hi - lo < 16 || !(range > 0))
                return current;
            return CalRefMvPP / (hi - lo) * CalRangeMvPerDiv / range;
        }

        #endregion
    }
}

// Stand-in for the MSO-19 USB instrument (oscilloscope + logic analyser + pattern generator): a device, not
// rebuilt. One unit on the unit side of a pseudo-terminal pair (made by socat, see start.sh). It writes its
// USB-serial registry entry into mono's registry, keeps the settings it is sent and answers with captures it
// computes from them (unit model below).
//
// Usage: mono Instrument.exe <unit-side pty> <serial 0..65535> <port name the program opens> [log file]
//
// Command set (fixed by the team, also documented in src/mso19multi.cs). 460800 8N1, host -> unit ASCII lines
// ended by '\n', fields separated by one space; only ID, ST, RD reply; unknown lines are ignored.
//   ID                 -> MSO19 <model 6> <hwrev> <serial> <channels 1> <vbit> <vbitDiv10> <offsetCenter> <offsetVBit>
//   RESET              capture state machine to idle (pending capture dropped)
//   CFG k=v ...        kept until changed: SI ns (5..1e7), RIS (1,5,10; spacing SI/RIS ns), TP trigger sample
//                      (may be <0), TC 0 A1/1 A2/2 LA/3 I2C/4 SPI, TM 0 edge/1 width>=/2 width<, SL 0 rising/
//                      1 falling, TL raw code 0..1023, TW width in samples, LAW 8 chars 0/1/X (char i = bit i),
//                      SPIW, I2CW, SPIM, VD<n> mV/div at the ADC (50..500), OF<n> offset DAC 0..1023,
//                      CP<n> 0 AC/128 DC, AT<n> input path 0 x1/1 /10, TO trigger-out source
//   ARM <mode>         start a capture (0 normal, 1 auto, 2 single: all wait for the trigger)
//   FORCE              complete the armed capture now
//   ST                 -> ST <s>   0 idle, 1 armed/waiting, 2 complete
//   RD                 -> RD <n> then n analog codes (uint16 LE, 512 = 0 V, higher code = lower voltage),
//                      then n logic bytes; n = 1024; the unit goes idle.
//   PGD <s> <e> <hex>  pattern window s..e (inclusive) + 1024 bytes as 2048 hex digits (bit b = output b)
//   PGC <loopmode> <loopcnt> <startmode> <interval ns> <enable mask>   loopmode 0 play loopcnt times then hold
//                      the last step, 1 continuous; startmode 0 off, 1 run while armed, 2 start at the trigger,
//                      3 manual (PGGO)
//   PGGO               start the pattern now;   TH <code> logic threshold DAC 0..255;   LED <0/1>
//                      (the stand-in logs TH and LED and does nothing else with them)
//
// Unit model: A1 = 1 kHz sine of 1000 mV amplitude (x1 probe), or the level of PG bit 7 through a x10 probe
// (0/330 mV: the generator's 0/3.3 V as a probe calibration takes it) while output 7 is enabled and the
// pattern runs; AC coupling (CP 0) removes the DC level. Front end, with the unit's
// true calibration (not the stored one that ID reports): offset mV = (OF - centre) * offsetVBit * VD/500,
// code = round(512 - (vin + offset) / (vbit * VD/500)) clamped 0..1023, vbit = TrueVbitDiv10 if AT0=1
// else TrueVbit. Trigger on A1: crossing of TL ("rising" = voltage rising = code falling), placed at sample TP;
// on LA: the word becomes true (all X never); A2, I2C, SPI never trigger (use FORCE). Logic inputs: PG output
// where enabled and running, else bit b of a counter stepping every 8 samples. The pattern runs from the
// record's sample 0 (startmode 1, or 3 after PGGO), so LA sample i shows step floor(i*SI/RIS/interval) of the
// window; with startmode 2 it starts at the trigger sample. The capture is ready a few ms after ARM.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

namespace MSO19Instrument
{
    static class Program
    {
        const int N = 1024;
        // Stored calibration, reported by ID (the hwvarType defaults).
        const double StoredVbit = 4.26881, StoredVbitDiv10 = 4.26881, StoredCenter = 536, StoredOffsetVBit = 7.8125;
        // The unit's true front end, slightly off the stored values.
        const double TrueVbit = 4.35, TrueVbitDiv10 = 4.20, TrueCenter = 530, TrueOffsetVBit = 7.9;
        const double SineMv = 1000, SineHz = 1000, PgHighMv = 330;

        static int serial;
        static string regKey;
        static FileStream pty;
        static StreamWriter log;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly Random rnd = new Random();
        static int cleaned;

        static readonly Dictionary<string, string> cfg = new Dictionary<string, string> {
            { "SI", "1000" }, { "RIS", "1" }, { "TP", "512" }, { "TC", "0" }, { "TM", "0" }, { "SL", "0" },
            { "TL", "512" }, { "TW", "0" }, { "LAW", "XXXXXXXX" }, { "VD0", "500" }, { "OF0", "536" },
            { "CP0", "128" }, { "TO", "0" } };

        // Pattern generator
        static readonly byte[] pattern = new byte[N];
        static int pgStart = 0, pgEnd = N - 1, pgLoopMode = 1, pgLoopCnt = 1, pgStartMode = 0, pgEnable = 0;
        static double pgInterval = 10;
        static bool pgGo;

        // Capture: state 0 idle, 1 armed, 2 complete. A pending trigger is kept as positions on a virtual sample
        // axis that starts at the ARM (record sample i = virtual sample s0 + i, the trigger is at s0 + TP).
        static int state;
        static bool pendingFound;
        static long pendS0, pendTrig; static long? pendOrigin; static double pendPhase;
        static long readyAtMs;
        static byte[] record;

        static int Main(string[] args)
        {
            if (args.Length < 3) {
                Console.Error.WriteLine("usage: Instrument.exe <unit-side pty> <serial 0..65535> <port name> [log file]");
                return 2;
            }
            serial = int.Parse(args[1], CultureInfo.InvariantCulture) & 0xFFFF;
            if (args.Length > 3) log = new StreamWriter(new FileStream(args[3], FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
            pty = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);

            regKey = @"SYSTEM\CurrentControlSet\Enum\FTDIBUS\VID_0403+PID_6001+MS" + serial.ToString("D5") + "A";
            using (var k = Registry.LocalMachine.CreateSubKey(regKey + @"\0000\Device Parameters")) {
                k.SetValue("PortName", args[2]);
                k.Flush();
            }
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Cleanup();
            var signals = new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGHUP) };
            new Thread(() => { UnixSignal.WaitAny(signals); Quit(0); }) { IsBackground = true }.Start();
            if (isatty(0) == 0 && StdinLink() != "/dev/null")   // stdin closing (parent gone) ends the unit
                new Thread(() => {
                    var sin = Console.OpenStandardInput(); var b = new byte[256];
                    try { while (sin.Read(b, 0, b.Length) > 0) { } } catch (IOException) { }
                    Quit(0);
                }) { IsBackground = true }.Start();
            Console.WriteLine("READY " + args[2] + " MS" + serial.ToString("D5") + "A");
            Console.Out.Flush();

            var buf = new byte[4096]; var line = new List<byte>();
            try {
                for (int n; (n = pty.Read(buf, 0, buf.Length)) > 0; )
                    for (int i = 0; i < n; i++) {
                        if (buf[i] == (byte)'\n') { Handle(Encoding.ASCII.GetString(line.ToArray()).Trim()); line.Clear(); }
                        else if (line.Count < 8192) line.Add(buf[i]);
                    }
            } catch (IOException) { }   // the pty closed (EIO)
            Quit(0);
            return 0;
        }

        [DllImport("libc")] static extern int isatty(int fd);
        [DllImport("libc")] static extern int readlink(string path, byte[] buf, IntPtr size);
        static string StdinLink()
        {
            var b = new byte[256]; int n = readlink("/proc/self/fd/0", b, (IntPtr)b.Length);
            return n > 0 ? Encoding.UTF8.GetString(b, 0, n) : "";
        }

        static readonly object quitLock = new object();
        static void Quit(int code) { lock (quitLock) { Cleanup(); Environment.Exit(code); } }   // one exit at a time

        static void Cleanup()
        {
            if (Interlocked.Exchange(ref cleaned, 1) == 1) return;
            try { Registry.LocalMachine.DeleteSubKeyTree(regKey, false); } catch (Exception) { }
        }

        static void Reply(string s, byte[] data = null)
        {
            var b = Encoding.ASCII.GetBytes(s + "\n");
            pty.Write(b, 0, b.Length);
            if (data != null) pty.Write(data, 0, data.Length);
            pty.Flush();
        }

        static int I(string key) { int v; return int.TryParse(cfg.TryGetValue(key, out var s) ? s : "", out v) ? v : 0; }
        static string F(double d) => d.ToString(CultureInfo.InvariantCulture);

        static void Handle(string line)
        {
            if (line.Length == 0) return;
            var f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (log != null)
                log.WriteLine(f[0] == "PGD" && f.Length > 3
                    ? "PGD " + f[1] + " " + f[2] + " " + f[3].Substring(0, Math.Min(16, f[3].Length)) + "…" : line);
            try {
                switch (f[0]) {
                    case "ID":
                        Reply("MSO19 6 2 " + serial + " 1 " + F(StoredVbit) + " " + F(StoredVbitDiv10) + " "
                              + F(StoredCenter) + " " + F(StoredOffsetVBit));
                        break;
                    case "RESET": state = 0; pendingFound = false; break;
                    case "CFG":
                        for (int i = 1; i < f.Length; i++) {
                            int eq = f[i].IndexOf('=');
                            if (eq > 0) cfg[f[i].Substring(0, eq)] = f[i].Substring(eq + 1);
                        }
                        break;
                    case "ARM": Arm(); break;
                    case "FORCE":
                        if (state == 1) {
                            long trig = Math.Max(I("TP"), 0);
                            record = Build(trig - I("TP"), trig, PgOriginAtArm() ?? (pgStartMode == 2 ? trig : (long?)null),
                                           rnd.NextDouble() * 2 * Math.PI);
                            state = 2;
                        }
                        break;
                    case "ST": Poll(); Reply("ST " + state); break;
                    case "RD":
                        Poll();
                        if (state == 2) { Reply("RD " + N, record); state = 0; }
                        break;
                    case "PGD":
                        pgStart = Clamp(int.Parse(f[1]), 0, N - 1); pgEnd = Clamp(int.Parse(f[2]), pgStart, N - 1);
                        for (int i = 0; i < N && 2 * i + 1 < f[3].Length; i++)
                            pattern[i] = byte.Parse(f[3].Substring(2 * i, 2), NumberStyles.HexNumber);
                        break;
                    case "PGC":
                        pgLoopMode = int.Parse(f[1]); pgLoopCnt = Clamp(int.Parse(f[2]), 1, 127);
                        pgStartMode = int.Parse(f[3]);
                        pgInterval = Math.Max(1, double.Parse(f[4], CultureInfo.InvariantCulture));
                        pgEnable = int.Parse(f[5]) & 0xFF; pgGo = false;
                        break;
                    case "PGGO": pgGo = true; break;
                }
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException
                                        || e is ArgumentException) {
                // a garbled line is ignored like an unknown one
            }
        }

        static int Clamp(int v, int lo, int hi) => v < lo ? lo : v > hi ? hi : v;

        static void Poll()
        {
            if (state == 1 && pendingFound && clock.ElapsedMilliseconds >= readyAtMs) {
                record = Build(pendS0, pendTrig, pendOrigin, pendPhase);
                state = 2;
            }
        }

        // ---- the unit model ----
        // Settings in use for the capture being computed (taken by Snapshot at ARM, FORCE and completion).
        static double Dt, Gain, OffsetMv, Pg7Mean;
        static bool AC;
        static int Len => pgEnd - pgStart + 1;

        static void Snapshot()
        {
            int vd = Math.Max(1, I("VD0"));
            Dt = Math.Max(0.1, I("SI") / (double)Math.Max(1, I("RIS")));
            Gain = (I("AT0") == 1 ? TrueVbitDiv10 : TrueVbit) * vd / 500.0;
            OffsetMv = (I("OF0") - TrueCenter) * TrueOffsetVBit * vd / 500.0;
            AC = I("CP0") == 0;
            int hi = 0;
            for (int i = pgStart; i <= pgEnd; i++) if ((pattern[i] & 0x80) != 0) hi++;
            Pg7Mean = PgHighMv * hi / Len;
        }

        // Virtual sample where the pattern starts if it is already running when the capture is armed.
        static long? PgOriginAtArm() => (pgStartMode == 1 || (pgStartMode != 0 && pgGo)) ? 0 : (long?)null;

        // PG outputs at virtual sample s; driven = the pattern has started (it holds its last step after loopcnt plays).
        static int PgAt(long s, long? origin, out bool driven)
        {
            driven = origin.HasValue && s >= origin.Value;
            if (!driven) return 0;
            long k = (long)Math.Floor((s - origin.Value) * Dt / pgInterval + 1e-9);
            if (pgLoopMode == 0 && k >= (long)pgLoopCnt * Len) return pattern[pgEnd];
            return pattern[pgStart + (int)(k % Len)];
        }

        static int LogicAt(long s, long? origin)
        {
            int counter = (int)((s >> 3) & 0xFF);
            int pg = PgAt(s, origin, out bool driven);
            return driven ? (pg & pgEnable) | (counter & ~pgEnable & 0xFF) : counter;
        }

        // First virtual sample after s where the PG step (or, with counter, the counter) may change.
        static long NextChange(long s, long? origin, bool counter)
        {
            long n = counter ? ((s >> 3) + 1) << 3 : long.MaxValue;
            if (origin.HasValue && s < origin.Value) return Math.Min(n, origin.Value);
            if (origin.HasValue) {
                long k = (long)Math.Floor((s - origin.Value) * Dt / pgInterval + 1e-9);
                if (pgLoopMode != 0 || k < (long)pgLoopCnt * Len)
                    n = Math.Min(n, Math.Max(s + 1, origin.Value + (long)Math.Ceiling((k + 1) * pgInterval / Dt - 1e-9)));
            }
            return n;
        }

        // A1 at the ADC (mV) at virtual sample s; the sine has phase `phase` at the trigger sample `trig`.
        static double A1Mv(long s, long? origin, long trig, double phase)
        {
            int pg = PgAt(s, origin, out bool driven);
            if (driven && (pgEnable & 0x80) != 0) return ((pg & 0x80) != 0 ? PgHighMv : 0) - (AC ? Pg7Mean : 0);
            return SineMv * Math.Sin(phase + 2 * Math.PI * SineHz * 1e-9 * (s - trig) * Dt);
        }

        static int Code(double mv) => Clamp((int)Math.Round(512 - (mv + OffsetMv) / Gain), 0, 1023);

        static bool LawMatch(int v)
        {
            string w = cfg["LAW"];
            for (int b = 0; b < 8 && b < w.Length; b++)
                if ((w[b] == '0' && (v >> b & 1) != 0) || (w[b] == '1' && (v >> b & 1) == 0)) return false;
            return true;
        }

        static void Arm()
        {
            state = 1; pendingFound = false; Snapshot();
            int tp = I("TP"), tc = I("TC"), tm = I("TM"), tw = I("TW"), sl = I("SL"), tl = I("TL");
            long? origin = PgOriginAtArm();
            double dt = Dt, phase = rnd.NextDouble() * 2 * Math.PI;
            long sMin = Math.Max(tp, 1), trig = -1;
            if (tc == 0 && !(origin.HasValue && (pgEnable & 0x80) != 0)) {
                // A1 is the sine: solve for the crossing phase. Level in mV at the input that gives code TL.
                double vL = (512 - tl) * Gain - OffsetMv;
                if (Math.Abs(vL) < SineMv) {
                    double p1 = Math.Asin(vL / SineMv), omega = 2 * Math.PI * SineHz * 1e-9;
                    phase = sl == 0 ? p1 : Math.PI - p1;
                    double width = (sl == 0 ? Math.PI + 2 * p1 : Math.PI - 2 * p1) / omega / dt;   // preceding pulse
                    if (tm == 0 || (tm == 1 && width >= tw) || (tm == 2 && width < tw))
                        trig = Math.Max(tp, 0);   // the pretrigger part is filled after ARM
                }
            } else if (tc == 0 || (tc == 2 && cfg["LAW"].Replace("X", "").Replace("x", "").Length > 0)) {
                // A1 driven by PG bit 7, or the LA word: scan the samples.
                double period = origin.HasValue ? Len * pgInterval / dt * (pgLoopMode == 0 ? pgLoopCnt : 1) : 0;
                long end = sMin + (long)Math.Min(4e9, 2 * period + 4096);
                bool counter = tc == 2 && (!origin.HasValue || pgEnable != 0xFF);
                int prev = tc == 2 ? LogicAt(0, origin) : Code(A1Mv(0, origin, 0, phase));
                long lastRise = -1, lastFall = -1, count = 0;
                for (long s = NextChange(0, origin, counter); s < end && trig < 0 && count++ < 300000;
                     s = Math.Max(NextChange(s, origin, counter), s + 1)) {   // values only change at these samples
                    int cur;
                    if (tc == 2) {
                        cur = LogicAt(s, origin);
                        if (s >= sMin && LawMatch(cur) && !LawMatch(prev)) trig = s;
                    } else {
                        cur = Code(A1Mv(s, origin, 0, phase));
                        bool rise = prev > tl && cur <= tl, fall = prev < tl && cur >= tl;
                        if (s >= sMin && (sl == 0 ? rise : fall)) {
                            long before = sl == 0 ? lastFall : lastRise;   // start of the preceding pulse
                            if (tm == 0 || (before >= 0 && (tm == 1 ? s - before >= tw : s - before < tw))) trig = s;
                        }
                        if (rise) lastRise = s;
                        if (fall) lastFall = s;
                    }
                    prev = cur;
                }
            }
            if (trig < 0) return;   // no trigger ever comes: stays armed until FORCE
            pendingFound = true; pendTrig = trig; pendS0 = trig - tp; pendPhase = phase;
            pendOrigin = origin ?? (pgStartMode == 2 ? trig : (long?)null);
            double acqMs = (trig + N - tp) * dt * 1e-6;
            readyAtMs = clock.ElapsedMilliseconds + (long)Math.Max(2, Math.Min(50, acqMs));
        }

        static byte[] Build(long s0, long trig, long? origin, double phase)
        {
            var d = new byte[3 * N];
            Snapshot();
            for (int i = 0; i < N; i++) {
                int c = Code(A1Mv(s0 + i, origin, trig, phase));
                d[2 * i] = (byte)c; d[2 * i + 1] = (byte)(c >> 8);
                d[2 * N + i] = (byte)LogicAt(s0 + i, origin);
            }
            return d;
        }
    }
}

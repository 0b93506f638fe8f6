using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace MSO1800.Tests
{
    // The instrument stand-in (stubs/instrument/start.sh): units on pseudo-terminals, registered where the
    // driver looks for them, for as long as this object lives. Unit k answers on /tmp/mso19-k and logs the
    // commands it receives to /tmp/mso19-k.log.
    public sealed class Instrument : IDisposable
    {
        readonly Process script;

        public Instrument(int units = 1)
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Instrument).Assembly.CodeBase).LocalPath), "../../../../.."));
            var start = new ProcessStartInfo("setsid", "bash " + Path.Combine(root, "stubs/instrument/start.sh") + " " + units)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables.Remove("LD_PRELOAD");
            script = Process.Start(start);
            string line;
            while ((line = script.StandardOutput.ReadLine()) != null && !line.StartsWith("LD_PRELOAD=")) { }
            if (line == null)
                throw new InvalidOperationException("the stand-in did not start: " + script.StandardError.ReadToEnd());
        }

        public static string Log(int unit)
        {
            using (var f = new FileStream("/tmp/mso19-" + unit + ".log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(f).ReadToEnd();
        }

        // Whether the unit has received the text, allowing it a moment to log it.
        public static bool Logged(int unit, string text)
        {
            return MainWindow.Pump(3000, () => Log(unit).Contains(text));
        }

        public static void Signal(string signal, int unit)
        {
            foreach (var p in Process.GetProcesses().Where(p => { try { return p.ProcessName.StartsWith("mono") || p.ProcessName.StartsWith("Instrument"); } catch { return false; } }))
            {
                string cmd = "";
                try { cmd = File.ReadAllText("/proc/" + p.Id + "/cmdline"); } catch { }
                if (cmd.Contains("Instrument.exe") && cmd.Contains("/tmp/mso19-" + unit + "-unit"))
                    Process.Start("kill", "-" + signal + " " + p.Id).WaitForExit();
            }
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + script.Id).WaitForExit();
            script.WaitForExit(20000);
        }
    }
}

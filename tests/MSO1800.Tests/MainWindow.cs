using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MSO1800.Tests
{
    // The main window as Program.Main starts it, with the controls a user reaches.
    public sealed class MainWindow : IDisposable
    {
        public readonly frmDSO Form;

        public MainWindow()
        {
            DeleteSettings();
            Form = new frmDSO();
            Form.Show();
            Pump(100);
        }

        public hwvarType Vars { get { return Form.Hardware.vars; } }
        public hwvarType.MSO_1800_TYPE Unit { get { return Form.Hardware.vars.DSOD[0]; } }

        public T Get<T>(string name)
        {
            return (T)typeof(frmDSO).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(frmDSO).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
        }

        public void Click(string toolStripItem)
        {
            Get<ToolStripItem>(toolStripItem).PerformClick();
            Pump(50);
        }

        // Runs the message loop, so the capture timer ticks, until the condition holds.
        public static bool Pump(int ms, Func<bool> until = null)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (until != null && until()) return true;
                System.Threading.Thread.Sleep(5);
            }
            return until == null || until();
        }

        public bool Capture(int captures)
        {
            int start = Unit.TriggerCnt;
            return Pump(5000, () => Unit.TriggerCnt >= start + captures);
        }

        public void Dispose()
        {
            if (Vars.GoStat == 1) Form.GoCap.PerformClick();
            frmDSO.timer1.Stop();
            Form.Close();
            Form.Dispose();
            Pump(50);
            DeleteSettings();
        }

        // The settings the window reads at start and writes at exit, named as the program names them.
        static void DeleteSettings()
        {
            foreach (var folder in new[] { Application.StartupPath, Path.GetDirectoryName(Application.CommonAppDataPath) })
                foreach (var name in new[] { "MSO.ini", "MSO_Settings.msd" })
                    File.Delete(folder + "\\" + name);
        }
    }
}

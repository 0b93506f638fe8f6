using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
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

        // calMode: as "MSO1800.exe CAL" starts it. Load turns that option into Disp.EnableCalMode, which the
        // constructor clears, so it is set between the two.
        public MainWindow(bool calMode = false)
        {
            DeleteSettings();
            Form = new frmDSO();
            frmDSO.Disp.EnableCalMode = calMode;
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

        public void Click(string control)
        {
            var item = Get<object>(control);
            if (item is Button) ((Button)item).PerformClick();
            else ((ToolStripItem)item).PerformClick();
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

        // Opens a modal window and works it step by step from its own message loop: each step
        // runs on a timer tick until it returns true. A step that opens another modal window
        // does it with BeginInvoke, so that the tick returns.
        public static void Modal(Action open, params Func<bool>[] steps)
        {
            int next = 0;
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                try
                {
                    if (next < steps.Length && steps[next]()) next++;
                    timer.Start();
                }
                catch (Exception ex)
                {
                    failure = ex;
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList())
                        f.Close();
                }
            };
            timer.Start();
            open();
            timer.Stop();
            if (failure != null) throw failure;
            Assert.Equal(steps.Length, next);
        }

        public static T Top<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static T Control<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static Bitmap Render(Size size, Action<Graphics> draw, Color background = default(Color))
        {
            var bmp = new Bitmap(size.Width, size.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(background.IsEmpty ? Color.White : background);
                draw(g);
            }
            return bmp;
        }

        // Whether the cell at (x, y) of the screen holds exactly the text, drawn as the window draws it.
        public static bool Shows(Bitmap screen, int x, int y, int width, string text, Brush brush, Color background)
        {
            var font = frmDSO.Disp.FontText;
            using (var expected = Render(screen.Size, g => g.DrawString(text, font, brush, x, y), background))
                for (int j = y; j < Math.Min(y + font.Height, screen.Height); j++)
                    for (int i = x; i < Math.Min(x + width, screen.Width); i++)
                        if (expected.GetPixel(i, j) != screen.GetPixel(i, j)) return false;
            return true;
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

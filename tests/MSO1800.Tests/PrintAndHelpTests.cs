using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // Printing goes to the default printer: CUPS' PDF printer, whose pages land in ~/PDF.
    public class PrintAndHelpTests
    {
        static readonly string PdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

        // Presses OK in the print dialog a print button opens, then returns the page count of the PDF it produced.
        static int Print(Action clickPrint)
        {
            var before = DateTime.Now.AddSeconds(-1);
            Modal(clickPrint, () =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Text == "Print");
                if (dialog == null) return false;
                dialog.BeginInvoke((Action)(() => ((Button)dialog.AcceptButton).PerformClick()));
                return true;
            });
            string pdf = null;
            Pump(20000, () => (pdf = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").Where(f => File.GetLastWriteTime(f) >= before).FirstOrDefault() : null) != null);
            Assert.NotNull(pdf);
            Pump(1000);
            string text = File.ReadAllText(pdf);
            File.Delete(pdf);
            return Regex.Matches(text, @"/Type\s*/Page\b").Count;
        }

        [Fact]
        public void MainWindowPrintsThePagesItComputes()
        {
            using (var w = new MainWindow())
            {
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                w.Form.GoCap.PerformClick();
                int pages = Print(() => w.Click("printToolStripButton"));
                Assert.Equal(frmDSO.Disp.PrintNumPages, pages);
            }
        }

        // Each list prints over as many pages as it needs: here every sample holds a decoded entry.
        [Fact]
        public void DecodedListsPrintEveryPage()
        {
            using (var w = new MainWindow())
            {
                w.Form.GoCap.PerformClick();
                Assert.True(w.Capture(1));
                w.Form.GoCap.PerformClick();
                foreach (var window in new[] { "btnI2C", "btnSPI", "btnStatelist" })
                {
                    w.Click(window);
                    for (int i = 0; i < 1000; i++)
                    {
                        w.Unit.I2CDecodedData[i] = 3;
                        w.Unit.SPIDecodedSIData[i] = 0x100;
                    }
                    frmDSO.Disp.I2CFirstCommand = frmDSO.Disp.SPIFirstCommand = 0;
                    frmDSO.Disp.I2CLastCommand = frmDSO.Disp.SPILastCommand = 999;
                    var list = Application.OpenForms.Cast<Form>().Last();
                    int pages = Print(() => Control<ToolStripButton>(list, "printToolStripButton").PerformClick());
                    Assert.True(pages > 1, window + ": " + pages);
                    w.Click(window);
                }
            }
        }

        [Fact]
        public void HelpButtonStartsTheViewerWithTheHelpFile()
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(frmDSO).Assembly.CodeBase).LocalPath);
            string log = Path.Combine(Path.GetTempPath(), "mso1800-help.log");
            string viewer = Path.Combine(Path.GetTempPath(), "mso1800-viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\n[ -f \"$1\" ] && echo \"$1\" > " + log + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            File.Delete(log);
            string cwd = Environment.CurrentDirectory;
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            Environment.CurrentDirectory = folder;
            try
            {
                using (var w = new MainWindow())
                {
                    w.Click("helpToolStripButton");
                    Assert.True(Pump(5000, () => File.Exists(log)));
                    Assert.Equal("mso19.chm", File.ReadAllText(log).Trim());
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                File.Delete(viewer);
                File.Delete(log);
            }
        }
    }
}

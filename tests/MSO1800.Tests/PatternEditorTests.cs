using System;
using System.Windows.Forms;
using Xunit;
using static MSO1800.Tests.MainWindow;

namespace MSO1800.Tests
{
    // The pattern-generator editor the toolbar opens, with its clock and SPI dialogs.
    public class PatternEditorTests
    {
        static void Select(int start, int end, int firstCh, int lastCh)
        {
            frmDSO.Disp.PGSelectionStartAddr = start;
            frmDSO.Disp.PGSelectionEndAddr = end;
            frmDSO.Disp.PGSelectionFirstCh = firstCh;
            frmDSO.Disp.PGSelectionLastCh = lastCh;
        }

        static Func<bool> Click(Func<Form> form, string button)
        {
            return () =>
            {
                var f = form();
                if (f == null) return false;
                f.BeginInvoke((Action)(() => Control<Button>(f, button).PerformClick()));
                return true;
            };
        }

        [Fact]
        public void EditsBitsClockAndSpiFramesOfThePattern()
        {
            using (var w = new MainWindow())
            {
                byte[] pg = w.Unit.PGData;
                Array.Clear(pg, 0, pg.Length);
                Modal(() => w.Click("toolStripEditPG"),
                    () => { if (Top<PGEdit>() == null) return false; Select(10, 20, 0, 1); return true; },
                    Click(Top<PGEdit>, "btnHigh"),
                    () => { Assert.Equal(3, pg[10]); Assert.Equal(3, pg[19]); Assert.Equal(0, pg[20]); Select(15, 20, 1, 1); return true; },
                    Click(Top<PGEdit>, "btnToggle"),
                    () => { Assert.Equal(1, pg[15]); Assert.Equal(3, pg[14]); Select(100, 112, 5, 5); return true; },
                    Click(Top<PGEdit>, "btnClock"),
                    () =>
                    {
                        var clock = Top<PGClock>();
                        if (clock == null) return false;
                        Control<TextBox>(clock, "tbLow").Text = "2";
                        Control<TextBox>(clock, "tbHigh").Text = "4";
                        return true;
                    },
                    Click(Top<PGClock>, "button1"),
                    // The editor writes once the dialog's ShowDialog has returned: a tick later.
                    () => Top<PGClock>() == null,
                    () =>
                    {
                        // Low 2, high 4, repeating, from the selection start.
                        for (int i = 100; i < 112; i++)
                            Assert.Equal((i - 100) % 6 < 2 ? 0 : 32, pg[i]);
                        Select(200, 400, 0, 3);
                        frmDSO.Disp.SPICommandListCount = 0;
                        return true;
                    },
                    Click(Top<PGEdit>, "btnSPI"),
                    () =>
                    {
                        var wizard = Top<PGEditSPIWiz>();
                        if (wizard == null) return false;
                        Control<TextBox>(wizard, "tbSIData").Text = "A5";
                        Control<Button>(wizard, "btnSIAppend").PerformClick();
                        return true;
                    },
                    Click(Top<PGEditSPIWiz>, "btnDone"),
                    () => Top<PGEditSPIWiz>() == null,
                    () =>
                    {
                        Assert.Equal(0xA5, ReadSpiByte(pg, 200, 400, w.Unit.PGSPiCsActiveLow));
                        return true;
                    },
                    Click(Top<PGEdit>, "btnClose"));
            }
        }

        // Reads the SI line (channel 2) at each rising clock edge (channel 1) while CS (channel 0) is active.
        static int ReadSpiByte(byte[] pg, int start, int end, bool csActiveLow)
        {
            int value = 0, bits = 0;
            for (int i = start + 1; i < end; i++)
            {
                bool cs = ((pg[i] & 1) != 0) != csActiveLow;
                if (cs && (pg[i - 1] & 2) == 0 && (pg[i] & 2) != 0)
                {
                    value = (value << 1) | ((pg[i] >> 2) & 1);
                    bits++;
                }
            }
            Assert.Equal(8, bits);
            return value;
        }
    }
}

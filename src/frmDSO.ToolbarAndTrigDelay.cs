using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using KnobControl;


namespace MSO1800
{
    public partial class frmDSO : Form
    {
        /// <summary>
        /// Plays the first analog channel as tones: 20 blocks of 50 samples each (1000 samples) are
        /// classed by how many samples are above zero, then runs of equal notes are merged into one
        /// longer beep.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {//temp BEEP
            int hi = 1000;
            int lo = 600;
            int tri = 100;
            int nohi = 400;
            int duration = 50;
            int byteval, bytetot, index, dindex, a;

            // Sized 21 but only the first 20 entries are filled and read.
            int[] note = new int[21];

            double currentValue = 0;
            currentValue = Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0][0];

            dindex = 0;
            for (a = 0; a < 20; a++)
            {
                int numhi, numlo;
                numhi = numlo = 0;
                // Each block covers samples dindex..dindex+49, so the 20 blocks need at least 1000
                // samples in channel 0.
                for (bytetot = 0; bytetot < 50; bytetot++)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0][dindex + bytetot] > 0)
                    {
                        numhi++;
                    }
                    else
                    {
                        numlo++;
                    }
                }
                // All 50 above zero gives the high tone, all at or below zero gives the lowest
                // tone, otherwise the majority picks between the two middle tones.
                if (numhi == 50)
                {
                    note[a] = hi;
                }
                else if (numlo == 50)
                {
                    note[a] = tri;
                }
                else if (numhi > numlo)
                {
                    note[a] = lo;
                }
                else
                {
                    note[a] = nohi;
                }
                dindex += 50;
            }

            int newnote;
            int index2;
            int oldnote;

            index = 0;
            oldnote = note[0];
            // runLength holds the length in ms of each run and runNote its frequency; with at most
            // 20 blocks there are at most 20 runs.
            int[] runLength = new int[20];
            int[] runNote = new int[20];
            index = 0;
            runLength[index] = duration;
            runNote[index] = note[index];
            // Consecutive equal notes extend the current run by 50 ms instead of starting a new
            // entry, e.g. hi,hi,lo gives runs (1000 Hz,100 ms) and (600 Hz,50 ms).
            for (a = 1; a < 20; a++)
            {
                if (note[a] == oldnote)
                {
                    runLength[index] += duration;
                }
                else
                {
                    oldnote = note[a];
                    index++;
                    runLength[index] = duration;
                    runNote[index] = note[a];
                }
            }



            // index is the position of the last run, so this loop plays runs 0..index.
            for (index2 = 0; index2 <= index; index2++)
            {
                System.Console.Beep(runNote[index2], runLength[index2]);
            }

        }
        private void button3_Click(object sender, EventArgs e)
        {// temp BEEP
            {
                // Volts per ADC count: 8 divisions of vDiv spread over 1024 counts, e.g. 1 V/div
                // gives 8/1024 V per count.
                double MaxVoltage = (double)Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh] * 8 / 1024;
                double ChanVoltage = 8 * Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh]; // volts

                int FreqLow = 200;
                int FreqHigh = 2200;
                // Integer division: (2200-200)/1000 is 2, so each count above zero raises the tone
                // by 2 Hz.
                int F1 = (FreqHigh - FreqLow) / 1000;
                int duration = 1;

                for (int j = 0; j < 1000; j++)
                {
                    // Shifting by 5 divisions moves the trace so its bottom reads as count zero;
                    // the result is the sample's height in counts.
                    int thisnote = (int)((Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[Hardware.vars.DSOD[ActiveMSO].ActiveCh][j] + 5 * Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh]) / MaxVoltage);
                    // Samples below that bottom give a negative count and are skipped rather than
                    // beeped.
                    if (thisnote >= 0)
                    {
                        // Console.Beep takes a frequency in Hz and a length in ms, so each of the
                        // 1000 samples sounds for 1 ms.
                        System.Console.Beep(FreqLow + thisnote * F1, duration);
                    }
                }
            }
        }

        private void btnScreenCapture_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1020");
            // Right and Bottom are passed as width and height, so the size is larger than the data
            // area whenever its left or top is not zero.
            Rectangle new1 = new Rectangle(Disp.DataArea.Left, Disp.DataArea.Top,
                Disp.DataArea.Right, Disp.DataArea.Bottom);
            // Assumes equal left, right and bottom borders; the title bar height is what remains
            // after removing both vertical borders from the outer height.
            int borderWidth = (Width - ClientSize.Width) / 2;
            int titleBarHeight = Height - ClientSize.Height - 2 * borderWidth;

            Bitmap capture = new Bitmap(Disp.DataArea.Right - Disp.DataArea.Left, Disp.DataArea.Bottom - Disp.DataArea.Top, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics captureGraphics = Graphics.FromImage(capture);
            // CopyFromScreen reads screen coordinates, so the client offset is built from the
            // window position plus border and title bar before adding the data area origin.
            captureGraphics.CopyFromScreen(borderWidth + this.Location.X + new1.X, titleBarHeight + borderWidth + this.Location.Y + new1.Y, 0, 0, new1.Size);

            saveFileDialog1.InitialDirectory = "";
            saveFileDialog1.Title = "Save screen image";
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "JPG File(*.JPG)|*.JPG|PNG File(*.PNG)|*.PNG|TIFF File(*.TIF)|*.TIF|GIF File(*.GIF)|*.GIF";
            // FilterIndex is 1-based and its stored value chooses the format below, so the order
            // of the filter entries must match the if chain.
            saveFileDialog1.FilterIndex = Disp.ScreenShotFileType;
            // The bitmap is captured before the dialog opens so the dialog itself does not appear
            // in the image.
            if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                Disp.ScreenShotFileType = saveFileDialog1.FilterIndex;
                if (saveFileDialog1.FilterIndex == 1)
                {
                    capture.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
                }
                else if (saveFileDialog1.FilterIndex == 2)
                {
                    capture.Save(saveFileDialog1.FileName, ImageFormat.Png);
                }
                else if (saveFileDialog1.FilterIndex == 3)
                {
                    capture.Save(saveFileDialog1.FileName, ImageFormat.Tiff);
                }
                else if (saveFileDialog1.FilterIndex == 4)
                {
                    capture.Save(saveFileDialog1.FileName, ImageFormat.Gif);
                }
            }
        }

        /// <summary>
        /// Resets every one of the 8 units' 1024-point buffers; analog raw data is set to 512, the
        /// mid-scale count, while voltages, logic, FFT and decoded serial data go to zero.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1021");
            int i;
            for (int j = 0; j < 8; j++)
            {
                for (i = 0; i < 1024; i++)
                {
                    Hardware.vars.DSOD[j].AnalogData[0][i] = 512;
                    Hardware.vars.DSOD[j].AnalogData[1][i] = 512;
                    Hardware.vars.DSOD[j].AnalogVoltageData[0][i] = 0;
                    Hardware.vars.DSOD[j].AnalogVoltageData[1][i] = 0;
                    Hardware.vars.DSOD[j].LogicData[i] = 0;
                    Hardware.vars.DSOD[j].FFTDataRe[0][i] = 0;
                    Hardware.vars.DSOD[j].FFTDataRe[1][i] = 0;
                    Hardware.vars.DSOD[j].SPIDecodedSOData[i] = Hardware.vars.DSOD[j].SPIDecodedSIData[i] = Hardware.vars.DSOD[j].I2CDecodedData[i] = 0;
                }
            }
            // Serial decode scroll and command indices are reset along with the data so the decode
            // view does not point past the cleared captures.
            Disp.SPIFirstCommand = Disp.SPILastCommand = Disp.SPIScrollPos = Disp.I2CScrollPos = Disp.I2CFirstCommand = Disp.I2CLastCommand = 0;
            RefreshScreen();
        }

        /// <summary>
        /// Auto setup only proceeds for trigger channels 0 and 1; any other trigger source returns
        /// before any setting is changed.
        /// </summary>
        private void btnAutoSetup_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1023");
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan != 0 && Hardware.vars.DSOD[ActiveMSO].TrigChan != 1)
            {
                MessageBox.Show("Auto trigger setup only operates with Oscilloscope rising/falling edge triggering");
                return;
            }

            Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(0, Hardware.vars.DSOD[ActiveMSO].ActiveCh);
            // The knob setting and the change to maximum on the V/div knob are made through the
            // controls so their change handlers apply the new values.
            knobRate.Value = 13;
            KnobControl.KnobControl tknob = GetVDivKnob(Hardware.vars.DSOD[ActiveMSO].ActiveCh);

            tknob.Value = tknob.Maximum;
            // This test always holds after the guard above.
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0 || Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan] = 0;
                SetKnobTriggerLevelPosition(Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan]);
            }
            btnTimingMSO.PerformClick();    // Display/setup CMOS/TTL

            // AutoSetupMode is set before the click so the auto handler runs in auto setup mode.
            AutoSetupMode = true;
            btnAuto.PerformClick();
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            // The trigger count limits the auto setup steps, so it starts from zero even when
            // capture is already running. A capture is started only when GoStat is zero.
            Hardware.vars.DSOD[ActiveMSO].TriggerCnt = 0;
            if (Hardware.vars.GoStat == 0)    // Enabled so trig it - Autotrig
            {
                GoCap.PerformClick();
            }
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1024");
            PrintDocument p = new PrintDocument();
            p.PrintPage += new PrintPageEventHandler(this.Doc_PrintPage);
            PrintDialog dialog = new PrintDialog();
            dialog.Document = p;
            dialog.PrintToFile = false;
            dialog.UseEXDialog = true;
            // Printing moves ScrollPos page by page, so it is saved here and restored after the
            // print dialog, whether or not the user prints.
            int tempScrollPos = Disp.ScrollPos;
            int startpos = 0;
            // Default range is 1000 points from the start; range 3 prints from the beginning and
            // range 4 prints between the two cursors, whichever order they are in.
            int stoppos = 1000;

            switch (Disp.PrintRange)
            {
                case 3:
                    Disp.ScrollPos = 0;
                    break;
                case 4:
                    if (Disp.CurAPos <= Disp.CurBPos)
                    {
                        startpos = Disp.CurAPos;
                        stoppos = Disp.CurBPos;
                    }
                    else
                    {
                        startpos = Disp.CurBPos;
                        stoppos = Disp.CurAPos;
                    }
                    Disp.ScrollPos = startpos;
                    break;
            }
            int PageWidth = Disp.DataArea.Right - Disp.DataArea.Left - (Disp.MarginLeft + Disp.MarginRight);
            Disp.PrintNumPages = 1;
            Disp.PrintPointsPerPage = stoppos - startpos;
            int tpoints = Disp.PrintPointsPerPage;
            // In display mode 2 half the points are used.
            if (Disp.DisplayMode == 2)
                tpoints /= 2;

            // Zoom styles 1 to 4 print one page width of pixels per page, that is the page width
            // divided by the zoom factor in points; the page count is the points times the zoom
            // factor divided by page width, plus one for any remainder. E.g. 1000 points with a
            // 400-pixel page at style 1 gives 2 pages, then 3 after the remainder check.
            switch (Disp.HorzZoomStyle)
            {
                case 0:
                default:
                    Disp.PrintNumPages = 1;
                    Disp.PrintPointsPerPage = tpoints;
                    break;
                case 1:
                    Disp.PrintNumPages = tpoints / PageWidth;
                    if ((Disp.PrintNumPages * PageWidth) < tpoints)
                        Disp.PrintNumPages++;
                    Disp.PrintPointsPerPage = PageWidth;
                    break;
                case 2:
                    Disp.PrintNumPages = tpoints * 2 / PageWidth;
                    if ((Disp.PrintNumPages * PageWidth) < tpoints * 2)
                        Disp.PrintNumPages++;
                    Disp.PrintPointsPerPage = PageWidth / 2;
                    break;
                case 3:
                    Disp.PrintNumPages = tpoints * 5 / PageWidth;
                    if ((Disp.PrintNumPages * PageWidth) < tpoints * 5)
                        Disp.PrintNumPages++;
                    Disp.PrintPointsPerPage = PageWidth / 5;
                    break;
                case 4:
                    Disp.PrintNumPages = tpoints * 10 / PageWidth;
                    if ((Disp.PrintNumPages * PageWidth) < tpoints * 10)
                        Disp.PrintNumPages++;
                    Disp.PrintPointsPerPage = PageWidth / 10;
                    break;
            }
            // ScreenDisplay is false while printing so the drawing code renders for paper, and
            // PrintPageCount starts each job at page zero.
            Disp.ScreenDisplay = false;
            Disp.PrintPageCount = 0;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                p.Print();
            }
            Disp.ScrollPos = tempScrollPos;	// restore after printing
            Disp.ScreenDisplay = true;
        }

        /// <summary>
        /// Called once per printed page: writes a settings column at the left margin, draws the
        /// traces, then advances ScrollPos by one page of points for the next call.
        /// </summary>
        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            string s;
            int x = 0;
            int y = e.MarginBounds.Top;
            // The page is scaled by the smaller of the two ratios so the 10 by 8 division screen
            // fits the margins without distortion.
            double scaleY = e.MarginBounds.Height / (double)(Disp.DataArea.Top + Disp.DivHeight * 8.0);
            double scaleX = (e.PageBounds.Width - e.MarginBounds.X) / (double)(Disp.DataArea.Left + Disp.DivWidth * 10.0);
            if (scaleX < scaleY)
                e.Graphics.PageScale = (float)scaleX;
            else
                e.Graphics.PageScale = (float)scaleY;
            Brush MyBrush = Setup.GetBrush(0, ActiveMSO, 0);
            DateTime now = DateTime.Now;
            s = now.Date.ToString("d");
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            // The minutes are zero-padded to two digits.
            s = now.Hour.ToString() + ":" + now.Minute.ToString("00");
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            // Per-division time is the sample interval times the points per division, divided by
            // the RIS factor.
            s = "Time/Div=" + (Hardware.vars.sampleInterval * Hardware.vars.NumDataPointsPerDivision / Hardware.vars.RisFactor).ToString();
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            s = "Trig(ns)=" + (Hardware.vars.sampleInterval * Hardware.vars.TrigPosition / Hardware.vars.RisFactor).ToString();
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            s = "TriggerSource";
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 0)
            {
                if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 0)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        s = "DSO(A1)(" + Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan].ToString() + "mv)";
                    else
                        s = "DSO(" + Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan].ToString() + "mv)";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                    if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)
                        s = "Rising";
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)
                        s = "Falling";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
                else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 1)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        s = "DSO(A1) - GE(" + Hardware.vars.DSOD[ActiveMSO].TrigWidth.ToString() + "ns)";
                    else
                        s = "DSO - GE(" + Hardware.vars.DSOD[ActiveMSO].TrigWidth.ToString() + "ns)";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
                else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 2)
                {
                    if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
                        s = "DSO(A1) - LT(" + Hardware.vars.DSOD[ActiveMSO].TrigWidth.ToString() + "ns)";
                    else
                        s = "DSO - LT(" + Hardware.vars.DSOD[ActiveMSO].TrigWidth.ToString() + "ns)";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 1)
            {
                if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 0)
                {
                    s = "DSO(A2)(" + Hardware.vars.DSOD[ActiveMSO].TrigLevel[Hardware.vars.DSOD[ActiveMSO].TrigChan].ToString() + "mv)";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                    if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)
                        s = "Rising";
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)
                        s = "Falling";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
                else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 1)
                {
                    s = "DSO(A2) - GE(" + Hardware.vars.DSOD[ActiveMSO].TrigWidth.ToString() + "ns)";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
                else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 2)
                {
                    s = "DSO(A2) - LT(" + Hardware.vars.DSOD[ActiveMSO].TrigWidth.ToString() + "ns)";
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 2)
            {
                s = "LA(" + Hardware.vars.DSOD[ActiveMSO].TrigLAWord.ToString() + ")";
                e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                y += Disp.FontText.Height;
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 3)
            {
                s = "I2C";
                e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                y += Disp.FontText.Height;
                for (int i = 0; i < 4; i++)
                {
                    s = Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[i].ToString();
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 4)
            {
                s = "SPI";
                e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                y += Disp.FontText.Height;
                for (int i = 0; i < 4; i++)
                {
                    s = Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[i].ToString();
                    e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                    y += Disp.FontText.Height;
                }
            }
            s = "Offset1(mv)=" + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[0].ToString();
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            s = "Offset2(mv)=" + Hardware.vars.DSOD[ActiveMSO].OffsetDbl[1].ToString();
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;

            // Coupling is coded 0 for AC and 128 for DC; any other value leaves the previous text
            // in s and prints it again.
            if (Hardware.vars.DSOD[ActiveMSO].ACDCMode[0] == 0)
                s = "Coupling1=AC";
            else if (Hardware.vars.DSOD[ActiveMSO].ACDCMode[0] == 128)
                s = "Coupling1=DC";
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
            {
                if (Hardware.vars.DSOD[ActiveMSO].ACDCMode[1] == 0)
                    s = "Coupling2=AC";
                else if (Hardware.vars.DSOD[ActiveMSO].ACDCMode[1] == 128)
                    s = "Coupling2=DC";
                e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                y += Disp.FontText.Height;
            }
            s = "VDiv1(mv)=" + (Hardware.vars.DSOD[ActiveMSO].vDiv[0] * Hardware.vars.DSOD[ActiveMSO].ProbeAttn[0]).ToString();
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;

            if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
            {
                s = "VDiv2(mv)=" + (Hardware.vars.DSOD[ActiveMSO].vDiv[1] * Hardware.vars.DSOD[ActiveMSO].ProbeAttn[1]).ToString();
                e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                y += Disp.FontText.Height;
            }
            s = "Probe=" + (Hardware.vars.DSOD[ActiveMSO].ProbeAttn[0]).ToString() + "X";
            e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
            y += Disp.FontText.Height;
            if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
            {
                s = "Probe2=" + (Hardware.vars.DSOD[ActiveMSO].ProbeAttn[1]).ToString() + "X";
                e.Graphics.DrawString(s, Disp.FontText, MyBrush, x, y);
                y += Disp.FontText.Height;
            }
            DisplayBody(e.Graphics, Disp.PrintColorScheme);
            // HasMorePages asks the print system for another call until PrintNumPages pages have
            // been drawn.
            if (Disp.PrintPageCount < (Disp.PrintNumPages - 1))
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            Disp.PrintPageCount++;
            Disp.ScrollPos += Disp.PrintPointsPerPage;
        }

        private void frmDSO_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                try
                {
                    // Only the first dropped file is opened; errors from loading it are shown to
                    // the user instead of propagating out of the drop handler.
                    if (filenames[0] != "" && filenames[0] != null)
                        FileOpenBody(filenames[0]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void frmDSO_DragOver(object sender, DragEventArgs e)
        {
            // Every drag over the form is accepted; the drop handler checks whether file names are
            // actually present.
            e.Effect = DragDropEffects.All;
        }

        private void copyDSODataToMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1025");
            int i;
            for (i = 0; i < 1024; i++)
            {
                Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[0][i] = Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[0][i];
            }
            if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
            {
                for (i = 0; i < 1024; i++)
                {
                    Hardware.vars.DSOD[ActiveMSO].AnalogVoltageDataMem[1][i] = Hardware.vars.DSOD[ActiveMSO].AnalogVoltageData[1][i];
                }
            }
            // The sample interval and RIS factor are stored with the copied voltages so the memory
            // trace can be drawn at its own time scale.
            Hardware.vars.sampleIntervalMem = Hardware.vars.sampleInterval;
            Hardware.vars.RisFactorMem = Hardware.vars.RisFactor;

            RefreshScreen();
        }

        private void copyLADataToMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1025");
            int i;
            for (i = 0; i < 1024; i++)
            {
                Hardware.vars.DSOD[ActiveMSO].LogicDataMem[i] = Hardware.vars.DSOD[ActiveMSO].LogicData[i];
            }

            RefreshScreen();
        }

        private void displayDSOMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1025");
            if (Disp.DispDSOMem)
                Disp.DispDSOMem = false;
            else
                Disp.DispDSOMem = true;
            displayDSOMemoryToolStripMenuItem.Checked = Disp.DispDSOMem;
            // The data area is recalculated because showing or hiding a memory trace changes the
            // layout.
            CalcDataAreaSize(Width, Height);
        }

        private void displayLAMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1025");
            if (Disp.LADispTimingMem)
                Disp.LADispTimingMem = false;
            else
                Disp.LADispTimingMem = true;
            displayLAMemoryToolStripMenuItem.Checked = Disp.LADispTimingMem;
            CalcDataAreaSize(Width, Height);
        }

        /// <summary>
        /// The four serial word boxes store their text into the I2C words for trigger 3 or the SPI
        /// words for trigger 4; for other triggers the text is not kept but the hardware is still
        /// marked for reconfiguration.
        /// </summary>
        private void tbSerialWd1_TextChanged(object sender, EventArgs e)
        {
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 3)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[0] = tbSerialWd1.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1003");
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 4)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[0] = tbSerialWd1.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1002");
            }
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;
        }

        private void tbSerialWd2_TextChanged(object sender, EventArgs e)
        {
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 3)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[1] = tbSerialWd2.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1003");
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 4)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[1] = tbSerialWd2.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1002");
            }
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;
        }

        private void tbSerialWd3_TextChanged(object sender, EventArgs e)
        {
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 3)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[2] = tbSerialWd3.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1003");
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 4)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[2] = tbSerialWd3.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1002");
            }
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;
        }

        private void tbSerialWd4_TextChanged(object sender, EventArgs e)
        {
            if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 3)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigI2CTrigWords[3] = tbSerialWd4.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1003");
            }
            else if (Hardware.vars.DSOD[ActiveMSO].TrigChan == 4)
            {
                Hardware.vars.DSOD[ActiveMSO].TrigSpiTrigWords[3] = tbSerialWd4.Text;
                helpProvider1.SetHelpKeyword(tbTrigWord, "1002");
            }
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;
        }

        private void cbSPIMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1002");
            Hardware.vars.DSOD[ActiveMSO].TrigSPIMode = (byte)cbSPIMode.SelectedIndex;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
            Hardware.vars.DSOD[ActiveMSO].DataValid = false;
        }

        private void cbPulseWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1001");
            // Pulse widths start at 3 sample intervals, so list entry 0 is 3 intervals and each
            // next entry adds one.
            Hardware.vars.DSOD[ActiveMSO].TrigWidth = (3 + cbPulseWidth.SelectedIndex) * Hardware.vars.sampleInterval;
            Hardware.vars.DSOD[ActiveMSO].HardwareNeedsConfiguringMSO = true;
        }

        /// <summary>
        /// Rebuilds the trigger delay list for the current sample rate. With RIS active delays are
        /// not offered and a negative trigger position is cleared to 0.
        /// </summary>
        private void SetupTrigDelay()
        {
            int i;
            int j;
            double f = 1;
            string s = "ns";

            cbTrigDelay.Items.Clear();
            if (Hardware.vars.RisFactor > 1)
            {
                cbTrigDelay.Items.Add("N/A");
                if (Hardware.vars.TrigPosition < 0)
                    Hardware.vars.TrigPosition = 0;
            }
            else
            {
                cbTrigDelay.Items.Add("Off");
                // Entries 1 to 90 stand for delays of 10 to 99 divisions; the unit is picked from
                // the delay time for i*100 samples so the number stays readable.
                for (i = 10; i < 100; i++)
                {
                    if (((i * Hardware.vars.sampleInterval) * 100) < 1000)
                    {
                        f = 1;
                        s = "ns";
                    }
                    else if (((i * Hardware.vars.sampleInterval) * 100) < 1000000)
                    {
                        f = 1000;
                        s = "us";
                    }
                    else if (((i * Hardware.vars.sampleInterval) * 100) < 1000000000)
                    {
                        f = 1000000;
                        s = "ms";
                    }
                    else
                    {
                        f = 1000000000;
                        s = "s";
                    }
                    // Shown delay is (i + 0.24) divisions times the time per division, scaled to
                    // the chosen unit.
                    cbTrigDelay.Items.Add(((i + .24) * Hardware.vars.NumDataPointsPerDivision * Hardware.vars.sampleInterval / f).ToString() + s);
                }
                int tempSel = cbTrigDelay.SelectedIndex;
                for (j = 0; j < Hardware.vars.TotalMSO; j++)
                {
                    Hardware.vars.DSOD[j].HardwareNeedsConfiguringMSO = true;
                    Hardware.vars.DSOD[j].DataValid = false;
                }
                if (Hardware.vars.TrigPosition >= 0)
                    cbTrigDelay.SelectedIndex = 0;
                else
                {
                    // Inverse of the SelectedIndexChanged mapping: TrigPosition =
                    // -(index-1)*pointsPerDiv - 1024, so index =
                    // (TrigPosition+1024)/(-pointsPerDiv) + 1.
                    tempSel = ((Hardware.vars.TrigPosition + 1024) / (-1 * Hardware.vars.NumDataPointsPerDivision)) + 1;
                    if (tempSel < 0)
                        tempSel = 0;
                    else if (tempSel >= cbTrigDelay.Items.Count)
                        tempSel = cbTrigDelay.Items.Count - 1;
                    cbTrigDelay.SelectedIndex = tempSel;
                }
            }
        }

        /// <summary>
        /// Only a user choice clears the per-sample-rate remembered delays; changes made from code
        /// go through SelectedIndexChanged alone.
        /// </summary>
        private void cbTrigDelay_SelectionChangeCommitted(object sender, EventArgs e)
        {
            for (int i = 0; i < Hardware.vars.NumSampleRates; i++)
                Disp.TrigDelayMemory[i] = -1;
        }
        private void cbTrigDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            helpProvider1.SetHelpKeyword(cbTrigDelay, "1030");
            int i;
            int selectedDelay = cbTrigDelay.SelectedIndex;
            // Choosing Off only resets the trigger position to 500 when a delay was in effect; an
            // existing non-negative position is kept.
            if (selectedDelay <= 0 && Hardware.vars.TrigPosition < 0)
            {
                Hardware.vars.TrigPosition = 500;
                for (i = 0; i < Hardware.vars.TotalMSO; i++)
                {
                    Hardware.vars.DSOD[i].DataValid = false;
                    Hardware.vars.DSOD[i].HardwareNeedsConfiguringMSO = true;
                }
            }
            else if (selectedDelay > 0)
            {
                // A negative trigger position encodes a delay: entry n gives -(n-1) divisions of
                // points minus a further 1024 points, e.g. entry 3 at 100 points per division
                // gives -1224.
                Hardware.vars.TrigPosition = (selectedDelay - 1) * -1 * Hardware.vars.NumDataPointsPerDivision;
                Hardware.vars.TrigPosition -= 1024;
                for (i = 0; i < Hardware.vars.TotalMSO; i++)
                {
                    Hardware.vars.DSOD[i].DataValid = false;
                    Hardware.vars.DSOD[i].HardwareNeedsConfiguringMSO = true;
                }
            }
            RefreshScreen();
        }
    }
}

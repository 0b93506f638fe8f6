/*
 * Works out the screen layout of the scope form from a given width and height, the display mode,
 * the horizontal zoom style and the number of MSO units. It stores the results in the shared Disp
 * state: data, DSO, LA and LA-memory areas, division sizes, zoom factors and LA row geometry. It
 * also places and shows the scroll bars, then rebuilds the grid pen and redraws. Smaller helpers
 * probe the registry for .NET Framework 3.5, fill the pulse-width trigger list, and set a button's
 * colour for a mode.
 */
#define USE_CONSOLE
#define RUNSPEED
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Cryptography;
using System.DirectoryServices;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace MSO1800
{
    public partial class frmDSO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Steps run in a fixed order: vertical origin from the visible toolstrip, then the
        /// multi-MSO band, then horizontal divisions, then heights. DivHeight needs the LA heights
        /// worked out just before it. The Width parameter is reused after the X position is set and
        /// then holds the usable plot width.
        /// </summary>
        public void CalcDataAreaSize(int Width, int Height)
        {
            // Only the measured width of this sample label matters; it sets the left margin of the
            // FFT axis.
            string tempstr = "-999.999mV";
            SizeF StrMSize = new SizeF();
            Graphics g;
            int SingleTraceHeight, TotalDsoDataHeight, NumSpace, TotalLaDataHeight, TotalMemLaDataHeight, NumLaChMax;
            int Mode = Convert.ToInt32(Hardware.vars.DSOD[ActiveMSO].FFTMode);
            // FFT modes 0 and 1 measure a dBm label and all other modes a voltage label, so the
            // margin fits the widest text the axis is expected to show.
            switch (Mode)
            {
                case 0:
                case 1:	// dBm
                    tempstr = "-999.000dBm"; //'123456789.123 " 'Make sure these are the same
                    break;
                default:
                    tempstr = "-999.000mv"; //'123456789.123 " 'Make sure these are the same
                    break;
            }
            g = this.CreateGraphics();
            StrMSize = g.MeasureString(tempstr, Disp.FontText);
            // The margin grows in steps with FFTVertZoomDex; e.g. an 80 px label at index 14 gives
            // 80 * 1.3 = 104 px.
            if (Disp.FFTVertZoomDex <= 12) Disp.MarginLeftFFT = (int)(StrMSize.Width * 1.2);
            else if (Disp.FFTVertZoomDex <= 15) Disp.MarginLeftFFT = (int)(StrMSize.Width * 1.3);
            else if (Disp.FFTVertZoomDex <= 18) Disp.MarginLeftFFT = (int)(StrMSize.Width * 1.4);
            else if (Disp.FFTVertZoomDex <= 21) Disp.MarginLeftFFT = (int)(StrMSize.Width * 1.5);
            else Disp.MarginLeftFFT = (int)(StrMSize.Width * 1.6);
            // Floor so a small font still leaves at least 50 px for the FFT labels.
            if (Disp.MarginLeftFFT < 50) Disp.MarginLeftFFT = 50;
            // The data area starts below whichever toolstrip is shown: the two-row FFT strip when
            // the first unit has more than one DSO channel, the TDR strip in mode 4, toolStrip1
            // otherwise.
            switch (Disp.DisplayMode)
            {
                case 2:
                    if (Hardware.vars.DSOD[0].NumDSOCh > 1)
                        Disp.DataArea.Y = toolStripFFTSetup2.Top + toolStripFFTSetup2.Height + toolStripFFTSetup2.GripMargin.Vertical;
                    else
                        Disp.DataArea.Y = toolStripFFTSetup.Top + toolStripFFTSetup.Height + toolStripFFTSetup.GripMargin.Vertical;
                    break;
                case 4:
                    Disp.DataArea.Y = toolStripTDR.Bottom + toolStripTDR.GripMargin.Vertical;
                    break;
                default:
                    Disp.DataArea.Y = toolStrip1.Top + toolStrip1.Height + toolStrip1.GripMargin.Vertical;
                    break;
            }

            //---------------
            //Set display area for Multi-MSO, Ensemble or FFT displays
            //---------------
            if (Hardware.vars.TotalMSO > 1)
            {
                // With several MSO units a selector band is placed at the current top, and the
                // data area is pushed down by the band's height further on.
                Disp.MultiMSODispArea.Y = Disp.DataArea.Y;
                if ((Disp.DisplayMode == 1) || (Disp.DisplayMode == 3))
                {
                    // In modes 1 and 3 the band holds the rdMSO0 row plus three text lines, and
                    // one more line for each enabled measurement at indexes 0 to 12, 17 and 18.
                    // E.g. rdMSO0 20 px, font 13 px and two measurements on gives 20 + 39 + 26 =
                    // 85 px.
                    Disp.MultiMSODispArea.Height = (rdMSO0.Height + 3 * Disp.FontText.Height);
                    if (Disp.Measurements[0] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[1] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[2] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[3] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[4] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[5] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[12] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[11] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[6] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[7] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[8] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[9] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[10] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[17] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                    if (Disp.Measurements[18] == true) Disp.MultiMSODispArea.Height = Disp.MultiMSODispArea.Height + Disp.FontText.Height;
                }
                else
                {
                    // Other modes show only one text line under the selectors.
                    Disp.MultiMSODispArea.Height = rdMSO0.Height + Disp.FontText.Height;
                }
                if (Disp.DisplayMode == 2)
                {//FFT
                    // In FFT mode the setup toolstrip moves below the band, and the data area
                    // drops by its height as well.
                    toolStripFFTSetup.Top = Disp.MultiMSODispArea.Bottom;
                    Disp.DataArea.Y = Disp.DataArea.Y + toolStripFFTSetup.Height + toolStripFFTSetup.GripMargin.Bottom;
                }
                Disp.DataArea.Y = Disp.DataArea.Y + Disp.MultiMSODispArea.Height;

            }
            //---------------
            //Set display area 
            //---------------
            Disp.DataArea.X = Disp.MultiMSODispArea.X = gbTrigChan.Location.X + gbTrigChan.Width + rdMSO7.Margin.Top;

            // Data area and band share the same left edge and run to the given width; Width then
            // becomes the plot width without margins. Mode 6 keeps only the right margin, and FFT
            // loses another 50 px.
            Disp.DataArea.Width = Disp.MultiMSODispArea.Width = Width - Disp.DataArea.X;
            if (Disp.DisplayMode == 6) Width = Disp.DataArea.Right - Disp.DataArea.Left - Disp.MarginRight;
            else Width = Disp.DataArea.Right - Disp.DataArea.Left - (Disp.MarginLeft + Disp.MarginRight);
            if (Disp.DisplayMode == 2) Width = Width - 50;

            // Style 0 fits ten divisions into the width. Styles 1 to 4 fix DivWidth at 100 and
            // scale 100 / points-per-division by 1, 2, 5 or 10. E.g. style 0 with width 1000 and
            // 50 points per division: DivWidth 100, zoom 2.0. In FFT, style 0 spreads 512 bins
            // over width minus the FFT margin.
            switch (Disp.HorzZoomStyle)
            { // Case default
                case 0:
                    Disp.NumDivisionsWide = 10;
                    Disp.DivWidth = Width / Disp.NumDivisionsWide;
                    if (Disp.DisplayMode == 2)		// vert, for FFT
                        Disp.HorzZoomFactor = (Width - Disp.MarginLeftFFT) / 512.0;
                    else
                        Disp.HorzZoomFactor = (Disp.DivWidth / (double)Hardware.vars.NumDataPointsPerDivision);
                    // A width no larger than the FFT margin would give a zero or negative factor,
                    // so 1 is used instead.
                    if (Disp.HorzZoomFactor <= 0.0f)
                        Disp.HorzZoomFactor = 1.0f;
                    break;
                case 1:
                    Disp.DivWidth = 100;
                    if (Disp.DisplayMode == 2)
                        Disp.HorzZoomFactor = 1;	// vert, for FFT
                    else
                        Disp.HorzZoomFactor = (1) * (100 / ((double)Hardware.vars.NumDataPointsPerDivision));
                    // Division count comes from width over points per division, plus one. E.g.
                    // width 900 and 50 points give 19 divisions; 19 * 50 = 950 stays. Width 1000
                    // gives 21; 1050 is over 1000, so the count becomes MaxBufLenDisp / 50. It is
                    // then capped at 200.
                    Disp.NumDivisionsWide = (Width / Hardware.vars.NumDataPointsPerDivision) + 1;
                    if ((Disp.NumDivisionsWide * (Hardware.vars.NumDataPointsPerDivision)) > 1000)
                        Disp.NumDivisionsWide = Convert.ToInt32(hwvarType.Defines.MaxBufLenDisp) / (Hardware.vars.NumDataPointsPerDivision);
                    if (Disp.NumDivisionsWide > 200)
                        Disp.NumDivisionsWide = 200;
                    break;
                case 2:
                    Disp.DivWidth = 100;
                    if (Disp.DisplayMode == 2)
                        Disp.HorzZoomFactor = 2;	// vert, for FFT
                    else
                        Disp.HorzZoomFactor = (2) * (100 / ((double)Hardware.vars.NumDataPointsPerDivision));
                    Disp.NumDivisionsWide = (Width / Hardware.vars.NumDataPointsPerDivision) + 1;
                    // Here the limit tests samples per division after zoom. E.g. 50 points at zoom
                    // 2 * 100 / 50 = 4 give 12.5 per division. 81 divisions * 12.5 = 1012.5 is
                    // over 1000, so the count becomes MaxBufLenDisp / 12, because the divisor is
                    // truncated to int.
                    if (((double)Disp.NumDivisionsWide * ((double)Hardware.vars.NumDataPointsPerDivision / (double)Disp.HorzZoomFactor)) > 1000)
                        Disp.NumDivisionsWide = Convert.ToInt32(hwvarType.Defines.MaxBufLenDisp) / (int)((double)Hardware.vars.NumDataPointsPerDivision / (double)Disp.HorzZoomFactor);
                    if (Disp.NumDivisionsWide > 200)
                        Disp.NumDivisionsWide = 200;
                    break;
                case 3:
                    Disp.DivWidth = 100;
                    if (Disp.DisplayMode == 2)
                        Disp.HorzZoomFactor = 5;	// vert, for FFT
                    else
                        Disp.HorzZoomFactor = (5) * (100 / ((double)Hardware.vars.NumDataPointsPerDivision));
                    Disp.NumDivisionsWide = (Width / Hardware.vars.NumDataPointsPerDivision) + 1;
                    // Same limit as style 2, with zoom 5 * 100 / points-per-division.
                    if ((double)(Disp.NumDivisionsWide * ((double)Hardware.vars.NumDataPointsPerDivision / (double)Disp.HorzZoomFactor)) > 1000)
                        Disp.NumDivisionsWide = Convert.ToInt32(hwvarType.Defines.MaxBufLenDisp) / (int)((double)Hardware.vars.NumDataPointsPerDivision / (double)Disp.HorzZoomFactor);
                    if (Disp.NumDivisionsWide > 200)
                        Disp.NumDivisionsWide = 200;
                    break;
                case 4:
                    Disp.DivWidth = 100;
                    if (Disp.DisplayMode == 2)
                        Disp.HorzZoomFactor = 10;	// vert, for FFT
                    else
                        Disp.HorzZoomFactor = (10) * (100 / ((double)Hardware.vars.NumDataPointsPerDivision));
                    Disp.NumDivisionsWide = (Width / Hardware.vars.NumDataPointsPerDivision) + 1;
                    // Same limit as style 2, with zoom 10 * 100 / points-per-division.
                    if ((double)(Disp.NumDivisionsWide * ((double)Hardware.vars.NumDataPointsPerDivision / (double)Disp.HorzZoomFactor)) > 1000)
                        Disp.NumDivisionsWide = Convert.ToInt32(hwvarType.Defines.MaxBufLenDisp) / (int)((double)Hardware.vars.NumDataPointsPerDivision / (double)Disp.HorzZoomFactor);
                    if (Disp.NumDivisionsWide > 200)
                        Disp.NumDivisionsWide = 200;
                    break;
            }
            // The scroll bar is needed when the drawn divisions are narrower than the whole
            // display buffer at this zoom. Otherwise the scroll position is reset to 0 before
            // hiding, so drawing starts at the first sample.
            if ((Disp.NumDivisionsWide * Disp.DivWidth) < Convert.ToInt32(hwvarType.Defines.MaxBufLenDisp) * Disp.HorzZoomFactor)
                hScrollBar1.Visible = true;
            else
            {
                Disp.ScrollPos = 0;
                hScrollBar1.Value = Disp.ScrollPos;
                hScrollBar1.Visible = false;
            }
            // Height runs from the data area top to the given height, less toolStrip1's height.
            Disp.DataArea.Height = Height - toolStrip1.Height - Disp.DataArea.Y;

            // FFT always shows both scroll bars, whatever the width test above decided.
            if (Disp.DisplayMode == 2)
            {
                hScrollBar1.Visible = true;
                vScrollBar1.Visible = true;
            }
            else
            {
                vScrollBar1.Visible = false;
            }
            // The LA scroll bar is shown only in modes 0 and 3 with several units. In those modes
            // with a single unit its visibility is left as it was.
            if ((Disp.DisplayMode == 0) || (Disp.DisplayMode == 3))
            {
                if (Hardware.vars.TotalMSO > 1) vScrollBarLA.Visible = true;
            }
            else vScrollBarLA.Visible = false;
            // Defaults of 20 px rows and zoom factor 10 remain for modes that skip the LA branch.
            SingleTraceHeight = TotalDsoDataHeight = TotalLaDataHeight = TotalMemLaDataHeight = 0;
            Disp.vertLATraceHeight = 20;
            Disp.vertLAZoomFactor = 10;
            // The clamp to zero happens before the FFT or TDR toolstrip height is taken off.
            TotalDsoDataHeight = Disp.DataArea.Height - (Disp.MarginTop + Disp.MarginBottom);
            if (TotalDsoDataHeight < 0) TotalDsoDataHeight = 0;
            if (Disp.DisplayMode == 2) TotalDsoDataHeight = TotalDsoDataHeight - (toolStripFFTSetup.Height + toolStripFFTSetup.GripMargin.Vertical);
            else if (Disp.DisplayMode == 4)
                TotalDsoDataHeight = TotalDsoDataHeight - (toolStripTDR.Height + toolStripTDR.GripMargin.Vertical);
            switch (Disp.DisplayMode)
            {
                case 0: break;
                case 1: break;
                case 2: break;
                case 3: break;
            }
            // Each unit gets 8 LA rows, plus one spacer row when more than one unit is present;
            // e.g. 2 units give 18 rows.
            if (Hardware.vars.TotalMSO > 1) NumSpace = (8 + 1); else NumSpace = 8;						// add for multi MSO
            Disp.NumLAScreenCh = Hardware.vars.TotalMSO * NumSpace;										// add for multi MSO
            if ((Disp.DisplayMode == 0) || (Disp.DisplayMode == 3))
            {//LA display
                if (Disp.DisplayMode == 3)
                {
                    // Mode 3 shares the screen with the DSO, so LA gets 30% of the height, with
                    // row height halved when timing memory is also shown. E.g. 600 px and 8 rows
                    // give 180 / 8 = 22 px.
                    if (Disp.LADispTimingMem) SingleTraceHeight = (int)(TotalDsoDataHeight * 0.3) / (Disp.NumLAScreenCh * 2);
                    else SingleTraceHeight = (int)(TotalDsoDataHeight * 0.3) / Disp.NumLAScreenCh;
                }
                else
                {
                    // Mode 0 gives LA the whole height. Rows under 10 px cut the row count to a
                    // multiple of NumSpace that fits at 10 px each. E.g. 150 px and 18 rows give 8
                    // px; 15 rows less 15 % 9 is 9, giving 150 / 9 = 16 px. NumLAScreenCh itself
                    // is not changed here.
                    SingleTraceHeight = (int)((float)TotalDsoDataHeight / Disp.NumLAScreenCh);
                    if (SingleTraceHeight < 10)
                    {
                        NumLaChMax = (TotalDsoDataHeight / 10);
                        NumLaChMax = NumLaChMax - (NumLaChMax % NumSpace);
                        if (NumLaChMax >= (1))
                            SingleTraceHeight = TotalDsoDataHeight / NumLaChMax;
                        else SingleTraceHeight = 0;
                    }
                    if (SingleTraceHeight > 50) SingleTraceHeight = 50;
                }
                // Rows above 15 px grow only a quarter as fast; e.g. 22 becomes 15 + 22 / 4 = 20.
                if (SingleTraceHeight > 15) SingleTraceHeight = 15 + (int)(SingleTraceHeight / 4);
                // If rows are still under 10 px, the row count is rebuilt from 30% of the height
                // at 10 px per row and rounded down to a multiple of NumSpace. E.g. 300 px gives
                // 9, then 8 with NumSpace 8, and 90 / 8 = 11 px rows.
                if (SingleTraceHeight < 10)
                {
                    Disp.NumLAScreenCh = (int)((double)(TotalDsoDataHeight * 0.3) / 10);
                    Disp.NumLAScreenCh = Disp.NumLAScreenCh - (Disp.NumLAScreenCh % NumSpace); // NLAS has to be integer multiple of 9 or 8
                    SingleTraceHeight = (int)(((double)(TotalDsoDataHeight * 0.3)) / Disp.NumLAScreenCh);
                    if (SingleTraceHeight < 10) SingleTraceHeight = 10;
                    Disp.vertLATraceHeight = SingleTraceHeight;
                    Disp.vertLAZoomFactor = 7 - Disp.LineThickness;
                }
                else
                {
                    Disp.vertLATraceHeight = SingleTraceHeight;
                    Disp.vertLAZoomFactor = SingleTraceHeight - 3 - Disp.LineThickness;  // 10 > 7, 15 > 8, 20 > 9
                }
                // The memory area gets one row more than the live LA area.
                TotalLaDataHeight = (Disp.NumLAScreenCh) * Disp.vertLATraceHeight;
                if (Disp.LADispTimingMem) TotalMemLaDataHeight = ((Disp.NumLAScreenCh) + 1) * Disp.vertLATraceHeight;
            }
            // Every mode except 0 takes the LA heights and a visible scroll bar out of the DSO
            // height. Mode 0, and any value not listed, keeps only three text lines for the DSO
            // part.
            if ((Disp.DisplayMode == 1) || (Disp.DisplayMode == 5) || (Disp.DisplayMode == 4) || (Disp.DisplayMode == 3) || (Disp.DisplayMode == 6) || (Disp.DisplayMode == 2))
            {
                TotalDsoDataHeight = TotalDsoDataHeight - TotalLaDataHeight - TotalMemLaDataHeight;
                if (hScrollBar1.Visible) TotalDsoDataHeight = TotalDsoDataHeight - hScrollBar1.Height;
                hScrollBar1.Left = Disp.DataDSOArea.X;
            }
            else TotalDsoDataHeight = Disp.FontText.Height * 3;
            // The DSO area is always eight divisions tall, whatever NumDivisionsTall is.
            Disp.DivHeight = TotalDsoDataHeight / Disp.NumDivisionsTall;
            // //'Display Area Parameters ----------------------------------------------
            Disp.DataDSOArea.Y = Disp.DataArea.Top + Disp.MarginTop;
            Disp.DataDSOArea.Height = Convert.ToInt16(8 * Disp.DivHeight);
            // Mode 6 has no left margin, matching the width worked out earlier.
            if (Disp.DisplayMode == 6)
            {
                Disp.DataDSOArea.X = Disp.DataArea.Left;
                Disp.DataDSOArea.Width = (Disp.DataArea.Width - Disp.MarginRight);
            }
            else
            {
                Disp.DataDSOArea.X = Disp.DataArea.Left + Disp.MarginLeft;
                Disp.DataDSOArea.Width = Disp.DataArea.Width - Disp.MarginLeft - Disp.MarginRight;
            }
            if (Disp.DisplayMode == 2)
            {
                // The FFT vertical scroll bar sits on the DSO area's left edge, starting 50 px
                // below its top, and the horizontal bar moves to its right.
                vScrollBar1.Top = Disp.DataDSOArea.Top + 50;
                vScrollBar1.Height = Disp.DataDSOArea.Height - 50;
                vScrollBar1.Left = Disp.DataDSOArea.Left;
                hScrollBar1.Left = vScrollBar1.Right;
            }
            if ((Disp.DisplayMode == 0) || (Disp.DisplayMode == 3))
            {
                // The LA area sits below the DSO part; mode 0 leaves an extra text line of gap,
                // and a visible scroll bar pushes it lower.
                if (Disp.DisplayMode == 0)
                    Disp.DataLAArea.Y = Disp.DataArea.Top + TotalDsoDataHeight + Disp.FontText.Height + 5 + Disp.MarginTop;
                else
                    Disp.DataLAArea.Y = Disp.DataArea.Top + TotalDsoDataHeight + 5 + Disp.MarginTop;
                if (hScrollBar1.Visible) Disp.DataLAArea.Y = Disp.DataLAArea.Y + hScrollBar1.Height;
                Disp.DataLAArea.X = Disp.DataArea.Left + Disp.MarginLeft;
                Disp.DataLAArea.Height = TotalLaDataHeight;
                Disp.DataLAArea.Width = Disp.DataArea.Width - Disp.MarginLeft - Disp.MarginRight;
                if (Hardware.vars.TotalMSO > 1)
                {
                    // The per-unit LA scroll bar sits flush against the LA area's left edge with
                    // the same top and height.
                    vScrollBarLA.Top = Disp.DataLAArea.Y;
                    vScrollBarLA.Height = Disp.DataLAArea.Height;
                    vScrollBarLA.Left = Disp.DataLAArea.Left - vScrollBarLA.Width;

                }

                if (Disp.LADispTimingMem)
                {
                    // Timing memory goes straight below the live LA rows. The channel-name font is
                    // rebuilt with a point size equal to vertLAZoomFactor, and the old font is
                    // disposed first.
                    Disp.DataLAMemArea.Y = Disp.DataLAArea.Y + TotalLaDataHeight;
                    Disp.DataLAMemArea.X = Disp.DataArea.Left + Disp.MarginLeft;
                    Disp.DataLAMemArea.Height = TotalMemLaDataHeight;
                    Disp.DataLAMemArea.Width = Disp.DataArea.Width - Disp.MarginLeft - Disp.MarginRight;
                    Disp.FontLAChanName.Dispose();
                    Disp.FontLAChanName = new Font(FontFamily.GenericMonospace, (float)Disp.vertLAZoomFactor);
                }
                hScrollBar1.Left = Disp.DataDSOArea.X;

            }

            // The scroll bar is 5 px below the DSO area and as wide as all divisions, or 10 px
            // narrower than the DSO area when the divisions are wider.
            hScrollBar1.Top = Disp.DataDSOArea.Bottom + 5;
            if (Disp.DataDSOArea.Width < Convert.ToInt32(Disp.NumDivisionsWide * Disp.DivWidth))
                hScrollBar1.Width = Disp.DataDSOArea.Width - 10;
            else hScrollBar1.Width = Convert.ToInt32(Disp.NumDivisionsWide * Disp.DivWidth);


            // The grid pen is rebuilt from the new division size once Setup exists.
            if (Setup != null)
                Setup.SetupGridPen(Disp.DivWidth, Disp.DivHeight);

            // Redraws so the new layout takes effect at once.
            RefreshScreen();
        }

        /// <summary>
        /// Reads the Version value under the .NET policy key and, if it is found, walks the subkeys
        /// of the v3.5 Version key. It shows a message for each one whose FriendlyName contains
        /// "v3." when detection messages are on. Showing messages is its only effect.
        /// </summary>
        public void SearchForDotNet()
        {
            string rKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\.NETFramework\policy";
            string DotNETVer = (string)Registry.GetValue(rKey, @"\Version", "not found");
            // Registry.GetValue gives null when the key is absent and the default text when only
            // the value is absent; both cases return early.
            if (DotNETVer != null)
            {
                if (DotNETVer != "not found")
                {
                    rKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5\Version";
                    // OpenSubKey on LocalMachine needs a path without the hive prefix, so the
                    // prefix is stripped.
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(rKey.Substring(@"HKEY_LOCAL_MACHINE\".Length));
                    string Svr = "v3.";
                    foreach (string strVersion in rk.GetSubKeyNames())
                    {
                        string fullKey = rKey + @"\" + strVersion;
                        // Defaulting to "not found" keeps strOut a string when FriendlyName is
                        // absent.
                        string strOut = (string)Registry.GetValue(fullKey, "FriendlyName", "not found");
                        if (strOut.Contains(Svr) && Hardware.vars.ShowDetectionMessages)
                            MessageBox.Show("dotnet v3. found");

                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// The list is cleared every time but filled only while visible, so a hidden control ends
        /// up with no items and unchanged enable states.
        /// </summary>
        private void SetupTrigWidthPulldown()
        {
            cbPulseWidth.Items.Clear();
            if (cbPulseWidth.Visible)
            {
                // Entry k holds the time of k + 3 samples scaled by RisFactor, so list positions
                // run from 3 to 255 samples.
                for (int i = 3; i < 256; i++)
                {
                    cbPulseWidth.Items.Add(CalcTimeFromPosition(i * Hardware.vars.RisFactor, 'T', true));
                }
                // The trigger width in samples is cast to a byte to stay within the 256 positions
                // and then shifted by 3 to match the list; any value of 3 or less selects index 0.
                int Index = (byte)(Hardware.vars.DSOD[ActiveMSO].TrigWidth / Hardware.vars.sampleInterval);
                if (Index > 3)
                    Index = Index - 3;
                else
                    Index = 0;
                // E.g. TrigWidth / sampleInterval = 20 gives index 17, the entry built from i =
                // 20.
                cbPulseWidth.SelectedIndex = Index;
                // The width list and its title are enabled only for the greater-or-equal and
                // less-than DSO trigger modes.
                switch (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO)
                {
                    case (byte)(hwvarType.TrigModeDefines.TRIG_DSO_GE):
                    case (byte)(hwvarType.TrigModeDefines.TRIG_DSO_LT):
                        {
                            txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = true;
                            break;
                        }
                    default:
                        {
                            txtPulseWidthTitle.Enabled = cbPulseWidth.Enabled = false;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The button ends with the Control colour for mode 0 and ControlDarkDark for any other
        /// mode, because the second assignment in each branch sets the final colour.
        /// </summary>
        private void SetButtonMode(Button btn, byte mode)
        {
            if (mode == 0) //is "on"
            {
                btn.BackColor = System.Drawing.SystemColors.ControlDarkDark;
                btn.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                btn.BackColor = System.Drawing.SystemColors.Control;
                btn.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            }
        }

    }
}

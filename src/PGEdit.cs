/*
 * Edits the active unit's eight-channel pattern buffer, in which each byte holds one sample and
 * bit n is channel n, along with its generator settings, through a custom-painted panel and a set
 * of controls. Load copies the unit's state into the controls while the loading flag is set, and
 * each control handler then writes straight back to the unit and calls Changed to raise
 * HardwareNeedsConfiguringPG and repaint. A left-button drag builds a rectangular selection
 * through SetSelection and stores it in frmDSO.Disp. The bit buttons, the clock fill and the SPI
 * writer all work only inside that selection. Painting converts samples to pixels through
 * PixelsPerSample, XOf and the scroll position in frmDSO.Disp.PGScrollPos.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSO1800
{
    /// <summary>
    /// Pattern-generator editor for the active unit (opened by frmDSO.toolStripEditPG_Click and
    /// frmSetup.btnEdit_Click, which send the pattern to the unit after it closes). It edits
    /// DSOD[ActiveMSO].PGData (bit n = channel n) and the PG settings, and keeps its view state
    /// (scroll, zoom, selection) in frmDSO.Disp so that it is saved with the settings.
    /// Every change is written back at once; there is no cancel.
    /// </summary>
    public partial class PGEdit : Form
    {
        /// <summary>
        /// The main form. Must be set before ShowDialog, because Load reads through it.
        /// </summary>
        public frmDSO frm1;

        /// <summary>
        /// Every sample index used here is clamped to 0..NumSamples-1 before it reaches PGData.
        /// </summary>
        private const int NumSamples = (int)hwvarType.Defines.MaxBufLenHardware;
        /// <summary>
        /// Eight channels fill a PGData byte exactly, so masks built from channel bits always fit
        /// when cast to byte.
        /// </summary>
        private const int NumCh = 8;
        private const int NameWidth = 90;       // channel-name column at the left of the panel
        private const int RulerHeight = 18;     // sample-number ruler at the top of the panel

        private bool loading;                   // true while Load copies the state into the controls
        /// <summary>
        /// Set by a left-button MouseDown and cleared by any MouseUp; MouseMove extends the
        /// selection only while it is set.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// This anchor is passed as the first corner on every move, so the selection always spans
        /// from the anchor to the cursor in either direction.
        /// </summary>
        private int dragAddr;                   // sample and channel where the drag began
        private int dragCh;

        /// <summary>
        /// A Panel that paints double-buffered and repaints on resize.
        /// </summary>
        private sealed class PatternPanel : Panel
        {
            public PatternPanel()
            {
                // The whole panel is repainted on every scroll, drag and edit, and double
                // buffering keeps those repaints from flickering. ResizeRedraw is needed because
                // row height and the fit-to-window scale both depend on the panel size.
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }

        /// <summary>
        /// ApplyToSelection ORs the mask in for High, clears it for Low and XORs it for Toggle.
        /// </summary>
        private enum BitOp { High, Low, Toggle }

        public PGEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The active unit's state, by reference, so writes go into the DSOD array element.
        /// </summary>
        private ref hwvarType.MSO_1800_TYPE Unit
        {
            // ActiveMSO is read on every access, so this returns whichever unit is active at that
            // moment.
            get { return ref frm1.Hardware.vars.DSOD[frmDSO.ActiveMSO]; }
        }

        private static int Clamp(int value, int min, int max)
        {
            // min is tested first, so when min > max the result is min; for example, Clamp(5, 1,
            // 0) returns 1.
            return value < min ? min : (value > max ? max : value);
        }

        private void PGEdit_Load(object sender, EventArgs e)
        {
            loading = true;
            ref hwvarType.MSO_1800_TYPE u = ref Unit;
            // Setting SelectedIndex outside the item range throws, so the stored byte is clamped
            // first. The change event it raises is ignored because loading is set.
            cbStartMode.SelectedIndex = Clamp(u.PGStartMode, 0, cbStartMode.Items.Count - 1);
            // Any loop mode other than PGContinuous shows as unchecked.
            chkLoop.Checked = u.PGLoopMode == (byte)hwvarType.PGLoopModes.PGContinuous;
            // NumericUpDown.Value throws when set outside Minimum..Maximum, so stored values are
            // clamped first; the interval below uses the control's own limits.
            nudLoopCnt.Value = Clamp(u.PGLoopCnt, 1, (int)hwvarType.PGLoopModes.maxLoopCount);
            // Set directly because CheckedChanged does not fire when Checked keeps its value, and
            // that handler is the only other place that updates this.
            nudLoopCnt.Enabled = !chkLoop.Checked;
            nudInterval.Value = Clamp(u.PGsampleInterval, (int)nudInterval.Minimum, (int)nudInterval.Maximum);
            nudStart.Value = Clamp(u.PGStart, 0, NumSamples - 1);
            nudEnd.Value = Clamp(u.PGEnd, 0, NumSamples - 1);
            for (int ch = 0; ch < NumCh; ch++)
            {
                // Bit ch of PGOutputEnable drives box ch. The CheckedChanged events raised here
                // are ignored while loading.
                chkEnable[ch].Checked = (u.PGOutputEnable & (1 << ch)) != 0;
            }
            // The stored byte is used directly as the combo index, so the combo items must follow
            // ZoomStyleTypes order; values past Zoom1to10Expand fall back to Zoom1to1.
            if (frmDSO.Disp.HorzZoomStylePG > (byte)frmDSO.ZoomStyleTypes.Zoom1to10Expand)
            {
                frmDSO.Disp.HorzZoomStylePG = (byte)frmDSO.ZoomStyleTypes.Zoom1to1;
            }
            cbZoom.SelectedIndex = frmDSO.Disp.HorzZoomStylePG;
            // The selection below is passed with its end minus one because SetSelection takes
            // inclusive corners and adds one back, so a stored 0..1024 comes back unchanged.
            loading = false;

            // A settings file may hold any numbers; keep the selection inside the buffer.
            SetSelection(frmDSO.Disp.PGSelectionStartAddr, frmDSO.Disp.PGSelectionEndAddr - 1,
                frmDSO.Disp.PGSelectionFirstCh, frmDSO.Disp.PGSelectionLastCh);
            // Called after the zoom is known, so a scroll position read from settings is clamped
            // to the current visible width.
            UpdateScrollBar();
        }

        /// <summary>
        /// Marks the PG configuration as changed and repaints.
        /// </summary>
        private void Changed()
        {
            // Without this check, the control events raised during Load would mark the unit for
            // reconfiguration even though nothing changed.
            if (loading)
                return;
            // This form only raises the flag; sending the configuration to the unit happens
            // outside this form.
            Unit.HardwareNeedsConfiguringPG = true;
            pnlPattern.Invalidate();
        }

        private float PixelsPerSample()
        {
            // Zoom styles map to fixed widths, for example 5 px per sample for Zoom1to5Expand. Any
            // other style spreads the drawable width over the whole buffer, and Max(1, ...) keeps
            // the scale positive when the panel is narrower than the name column.
            switch ((frmDSO.ZoomStyleTypes)frmDSO.Disp.HorzZoomStylePG)
            {
                case frmDSO.ZoomStyleTypes.Zoom1to1: return 1f;
                case frmDSO.ZoomStyleTypes.Zoom1to2Expand: return 2f;
                case frmDSO.ZoomStyleTypes.Zoom1to5Expand: return 5f;
                case frmDSO.ZoomStyleTypes.Zoom1to10Expand: return 10f;
                default: return Math.Max(1, pnlPattern.ClientSize.Width - NameWidth) / (float)NumSamples;
            }
        }

        private int VisibleSamples()
        {
            // In fit-to-window mode the whole buffer is visible, which leaves the scroll bar
            // disabled.
            if (frmDSO.Disp.HorzZoomStylePG == (byte)frmDSO.ZoomStyleTypes.FitToWin)
                return NumSamples;
            // Example: a 590 px panel at Zoom1to5Expand gives (590 - 90) / 5 = 100 samples. The
            // clamp keeps at least one sample so LargeChange stays valid on a very narrow panel.
            int n = (int)((pnlPattern.ClientSize.Width - NameWidth) / PixelsPerSample());
            return Clamp(n, 1, NumSamples);
        }

        private float RowHeight()
        {
            // The area below the ruler is split into eight equal rows, for example (418 - 18) / 8
            // = 50 px. Max(8, ...) keeps each row at least 1 px high, so ChAt never divides by
            // zero.
            return Math.Max(8, pnlPattern.ClientSize.Height - RulerHeight) / (float)NumCh;
        }

        private float XOf(int addr)
        {
            // XOf(addr + 1) is the right edge of sample addr, which the trace, range and selection
            // drawing rely on.
            return NameWidth + (addr - frmDSO.Disp.PGScrollPos) * PixelsPerSample();
        }

        private int AddrAt(int x)
        {
            // Floor rounds positions left of a sample boundary down. Example: scroll 100 at 5 px
            // per sample, x = 107 gives 100 + floor(17 / 5) = 103. The result is clamped to the
            // buffer, not to the visible range.
            return Clamp(frmDSO.Disp.PGScrollPos + (int)Math.Floor((x - NameWidth) / PixelsPerSample()), 0, NumSamples - 1);
        }

        private int ChAt(int y)
        {
            // A y inside the ruler gives a negative row, which is clamped to channel 0.
            return Clamp((int)Math.Floor((y - RulerHeight) / RowHeight()), 0, NumCh - 1);
        }

        private void UpdateScrollBar()
        {
            int visible = VisibleSamples();
            sbScroll.Enabled = visible < NumSamples;
            sbScroll.Minimum = 0;
            // With Maximum = NumSamples - 1 and LargeChange = visible, the highest value a user
            // can scroll to is Maximum - LargeChange + 1 = NumSamples - visible, which matches the
            // clamp below.
            sbScroll.Maximum = NumSamples - 1;
            sbScroll.LargeChange = visible;
            sbScroll.SmallChange = Math.Max(1, visible / 10);
            // The position is clamped before it is assigned to Value, which throws when out of
            // range. After a zoom-out near the end, this keeps the last page full.
            frmDSO.Disp.PGScrollPos = Clamp(frmDSO.Disp.PGScrollPos, 0, NumSamples - visible);
            // Assigning Value raises ValueChanged, which writes the same position back and
            // repaints.
            sbScroll.Value = frmDSO.Disp.PGScrollPos;
            pnlPattern.Invalidate();
        }

        private void cbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the combo is cleared. During Load the zoom is applied by
            // the UpdateScrollBar call at the end of Load.
            if (loading || cbZoom.SelectedIndex < 0)
                return;
            frmDSO.Disp.HorzZoomStylePG = (byte)cbZoom.SelectedIndex;
            UpdateScrollBar();
        }

        private void sbScroll_ValueChanged(object sender, EventArgs e)
        {
            frmDSO.Disp.PGScrollPos = sbScroll.Value;
            pnlPattern.Invalidate();
        }

        private void pnlPattern_Resize(object sender, EventArgs e)
        {
            // Resize can fire while the designer code runs, before frm1 has been assigned.
            if (frm1 != null)
                UpdateScrollBar();
        }

        private string ChannelName(int ch)
        {
            string name = null;
            // Each level of the name table is checked for null. A missing or empty name falls back
            // to "Ch n".
            if (frm1.Setup != null && frm1.Setup.NameLA != null && frm1.Setup.NameLA[frmDSO.ActiveMSO] != null)
                name = frm1.Setup.NameLA[frmDSO.ActiveMSO][ch];
            return string.IsNullOrEmpty(name) ? "Ch " + ch.ToString() : name;
        }

        private void pnlPattern_Paint(object sender, PaintEventArgs e)
        {
            // Paint can also arrive before frm1 is assigned.
            if (frm1 == null)
                return;
            Graphics g = e.Graphics;
            ref hwvarType.MSO_1800_TYPE u = ref Unit;
            int width = pnlPattern.ClientSize.Width;
            int height = pnlPattern.ClientSize.Height;
            float pps = PixelsPerSample();
            float rowH = RowHeight();
            int first = frmDSO.Disp.PGScrollPos;
            // The +1 draws the partly visible sample at the right edge, and Min keeps the index
            // inside PGData.
            int last = Math.Min(NumSamples, first + VisibleSamples() + 1);
            g.Clear(Color.Black);
            // Clipping stops shading, grid and traces that are scrolled left from drawing over the
            // name column; it is removed again before the names are drawn.
            g.SetClip(new Rectangle(NameWidth, 0, Math.Max(0, width - NameWidth), height));

            // Output range PGStart..PGEnd: shaded background (limit lines drawn after the grid).
            float xs = XOf(u.PGStart), xe = XOf(u.PGEnd + 1);
            // xe uses PGEnd + 1, so the shaded range includes the last output sample. The range is
            // filled first, so the selection and traces paint on top of it.
            using (SolidBrush range = new SolidBrush(Color.FromArgb(0, 48, 32)))
                g.FillRectangle(range, xs, RulerHeight, xe - xs, height - RulerHeight);

            // Selection.
            float selX = XOf(frmDSO.Disp.PGSelectionStartAddr);
            float selY = RulerHeight + frmDSO.Disp.PGSelectionFirstCh * rowH;
            // An alpha of 110 leaves the traces visible under the selection. The end address is
            // exclusive, so XOf of it is the right edge of the last selected sample.
            using (SolidBrush sel = new SolidBrush(Color.FromArgb(110, 70, 110, 255)))
                g.FillRectangle(sel, selX, selY, XOf(frmDSO.Disp.PGSelectionEndAddr) - selX,
                    (frmDSO.Disp.PGSelectionLastCh - frmDSO.Disp.PGSelectionFirstCh + 1) * rowH);

            // Ruler: labels at least 50 pixels apart.
            int step = NumSamples;
            // Takes the smallest step whose labels are at least 50 px apart; at 1 px per sample,
            // 1, 2, 5, 10 and 20 are too close, so the step is 50. If no step fits, step stays
            // NumSamples and only multiples of the whole buffer are labelled.
            foreach (int s in new int[] { 1, 2, 5, 10, 20, 50, 100, 200, 500 })
            {
                if (s * pps >= 50) { step = s; break; }
            }
            // Starts at the multiple of step at or before the first visible sample, for example
            // 100 for first = 123 with step 50, so the labels stay on fixed multiples while
            // scrolling.
            for (int a = first / step * step; a < last; a += step)
            {
                float x = XOf(a);
                g.DrawLine(Pens.DimGray, x, RulerHeight - 5, x, height);
                g.DrawString(a.ToString(), Font, Brushes.Silver, x + 1, 1);
            }
            // The limit lines are drawn after the grid so they stay on top.
            g.DrawLine(Pens.Yellow, xs, 0, xs, height);
            g.DrawLine(Pens.Yellow, xe, 0, xe, height);

            // Traces: enabled outputs in green, disabled ones in grey.
            for (int ch = 0; ch < NumCh; ch++)
            {
                // The high level is drawn at 20% of the row height and the low level at 80%.
                float yHigh = RulerHeight + ch * rowH + rowH * 0.2f;
                float yLow = RulerHeight + ch * rowH + rowH * 0.8f;
                // Pens.Lime and Pens.Gray are shared system pens and are not disposed, unlike the
                // brushes created above.
                Pen pen = (u.PGOutputEnable & (1 << ch)) != 0 ? Pens.Lime : Pens.Gray;
                bool prev = false;
                for (int a = first; a < last; a++)
                {
                    bool high = (u.PGData[a] & (1 << ch)) != 0;
                    float x0 = XOf(a);
                    // A vertical edge is drawn only where the level differs from the previous
                    // sample. No edge is drawn at the first visible sample because its predecessor
                    // is not drawn.
                    if (a > first && high != prev)
                        g.DrawLine(pen, x0, yHigh, x0, yLow);
                    g.DrawLine(pen, x0, high ? yHigh : yLow, XOf(a + 1), high ? yHigh : yLow);
                    prev = high;
                }
            }

            // Row separators and channel names.
            g.ResetClip();
            for (int ch = 0; ch < NumCh; ch++)
            {
                float y = RulerHeight + ch * rowH;
                g.DrawLine(Pens.DimGray, 0, y, width, y);
                g.DrawString(ChannelName(ch), Font, Brushes.White, new RectangleF(2, y + rowH / 2 - 7, NameWidth - 4, 14));
            }
            g.DrawLine(Pens.DimGray, NameWidth, 0, NameWidth, height);
        }

        /// <summary>
        /// Stores the selection from two corner samples and channels (inclusive, any order).
        /// PGSelectionEndAddr is exclusive (frmDSO initialises it to 1024 for the whole buffer).
        /// </summary>
        private void SetSelection(int addr1, int addr2, int ch1, int ch2)
        {
            // Both corners are clamped and then ordered, so a drag in any direction gives the same
            // rectangle.
            addr1 = Clamp(addr1, 0, NumSamples - 1);
            addr2 = Clamp(addr2, 0, NumSamples - 1);
            ch1 = Clamp(ch1, 0, NumCh - 1);
            ch2 = Clamp(ch2, 0, NumCh - 1);
            frmDSO.Disp.PGSelectionStartAddr = Math.Min(addr1, addr2);
            // The +1 makes the end exclusive; the single-cell selection from MouseDown gives End =
            // Start + 1.
            frmDSO.Disp.PGSelectionEndAddr = Math.Max(addr1, addr2) + 1;
            frmDSO.Disp.PGSelectionFirstCh = Math.Min(ch1, ch2);
            frmDSO.Disp.PGSelectionLastCh = Math.Max(ch1, ch2);
            // The label shows the inclusive last sample.
            lblSelection.Text = "Selection: samples " + frmDSO.Disp.PGSelectionStartAddr.ToString() + "-" +
                (frmDSO.Disp.PGSelectionEndAddr - 1).ToString() + ", channels " +
                frmDSO.Disp.PGSelectionFirstCh.ToString() + "-" + frmDSO.Disp.PGSelectionLastCh.ToString();
            pnlPattern.Invalidate();
        }

        private byte SelectionMask()
        {
            int mask = 0;
            // Example: channels 2..4 give 0x04 | 0x08 | 0x10 = 0x1C.
            for (int ch = frmDSO.Disp.PGSelectionFirstCh; ch <= frmDSO.Disp.PGSelectionLastCh; ch++)
                mask |= 1 << ch;
            return (byte)mask;
        }

        private void pnlPattern_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            dragging = true;
            dragAddr = AddrAt(e.X);
            dragCh = ChAt(e.Y);
            // A click alone selects one sample on one channel.
            SetSelection(dragAddr, dragAddr, dragCh, dragCh);
        }

        private void pnlPattern_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
                SetSelection(dragAddr, AddrAt(e.X), dragCh, ChAt(e.Y));
        }

        private void pnlPattern_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void ApplyToSelection(BitOp op)
        {
            ref hwvarType.MSO_1800_TYPE u = ref Unit;
            byte mask = SelectionMask();
            // The end is exclusive and SetSelection always leaves at least one sample, so the loop
            // runs at least once.
            for (int i = frmDSO.Disp.PGSelectionStartAddr; i < frmDSO.Disp.PGSelectionEndAddr; i++)
            {
                if (op == BitOp.High)
                    u.PGData[i] |= mask;
                else if (op == BitOp.Low)
                    u.PGData[i] &= (byte)~mask;
                else
                    u.PGData[i] ^= mask;
            }
            Changed();
        }

        private void btnHigh_Click(object sender, EventArgs e) { ApplyToSelection(BitOp.High); }

        private void btnLow_Click(object sender, EventArgs e) { ApplyToSelection(BitOp.Low); }

        private void btnToggle_Click(object sender, EventArgs e) { ApplyToSelection(BitOp.Toggle); }

        /// <summary>
        /// Fills the selected channels over the selected samples with a clock: NumLow samples low
        /// and NumHigh samples high, repeating, starting with the level PGClock.StartMode names
        /// (index 0 = start with low, 1 = start with high).
        /// </summary>
        private void btnClock_Click(object sender, EventArgs e)
        {
            int numLow, numHigh;
            bool startHigh;
            using (PGClock dlg = new PGClock())
            {
                // Cancel leaves the pattern untouched.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Negative counts are treated as 0.
                numLow = Math.Max(0, dlg.NumLow);
                numHigh = Math.Max(0, dlg.NumHigh);
                startHigh = dlg.StartMode == 1;
            }
            // This prevents the modulo by zero below when both counts are 0.
            if (numLow + numHigh == 0)
            {
                MessageBox.Show("Enter the number of low and high samples.");
                return;
            }
            ref hwvarType.MSO_1800_TYPE u = ref Unit;
            byte mask = SelectionMask();
            // firstPart is the length of the starting level. Example: low 2, high 3, startHigh
            // false gives period 5, where n = 0..1 is low and n = 2..4 is high, repeating. n
            // counts from the selection start, so the phase begins there.
            int firstPart = startHigh ? numHigh : numLow;
            for (int i = frmDSO.Disp.PGSelectionStartAddr, n = 0; i < frmDSO.Disp.PGSelectionEndAddr; i++, n++)
            {
                bool high = (n % (numLow + numHigh)) < firstPart ? startHigh : !startHigh;
                // Only the selected channel bits change; the other channels keep their bits.
                u.PGData[i] = high ? (byte)(u.PGData[i] | mask) : (byte)(u.PGData[i] & ~mask);
            }
            Changed();
        }

        private void btnSPI_Click(object sender, EventArgs e)
        {
            using (PGEditSPIWiz wiz = new PGEditSPIWiz())
            {
                wiz.DsoForm = frm1;
                if (wiz.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            // Runs only after the wizard closes with OK. The data comes from
            // Disp.SPICommandListCount and the unit's SPI fields.
            WriteSPIFrames();
        }

        /// <summary>
        /// Writes the wizard's command list as one SPI transfer into channels 0-3 (CS, CLK, SI, SO)
        /// from PGSelectionStartAddr. Layout, matching the wizard's size check
        /// (count * 8 * samples-per-clock + 10): 1 sample CS inactive, 4 samples CS active before
        /// the first clock, 8 bits per entry MSB first, 4 samples CS active after the last clock,
        /// 1 sample CS inactive. SI entries (mode 4) drive SI, SO entries (mode 5) drive SO; the
        /// other data line stays low. SPI mode = CPOL * 2 + CPHA.
        /// </summary>
        private void WriteSPIFrames()
        {
            ref hwvarType.MSO_1800_TYPE u = ref Unit;
            int count = frmDSO.Disp.SPICommandListCount;
            int spc = u.pgSPISamplesPerClock;
            int start = frmDSO.Disp.PGSelectionStartAddr;
            // end is exclusive. Example: 2 entries at 4 samples per clock need 2 * 8 * 4 + 10 = 74
            // samples, start through start + 73.
            int end = start + count * 8 * spc + 10;
            if (count <= 0)
                return;
            // At least two samples per clock are needed so that each bit has a first half and a
            // second half for the clock to toggle between.
            if (spc < 2 || end > NumSamples)
            {
                MessageBox.Show("The SPI data does not fit in the pattern buffer from the selection start; nothing was written.");
                return;
            }
            int chCS = (int)hwvarType.SPIDefines.chSEL, chCLK = (int)hwvarType.SPIDefines.chCLK;
            int chSI = (int)hwvarType.SPIDefines.chSI, chSO = (int)hwvarType.SPIDefines.chSO;
            bool csActive = !u.PGSPiCsActiveLow;
            bool clkIdle = (u.PGSpiMode & 2) != 0;      // CPOL
            bool cpha = (u.PGSpiMode & 1) != 0;         // CPHA: data valid at the trailing edge
            // Bits begin after the 1 inactive sample and the 4 active samples that lead the
            // transfer.
            int bitStart = start + 5;
            for (int i = start; i < end; i++)
            {
                // Only the first and last samples of the transfer are inactive; every sample
                // between them is active.
                bool cs = i > start && i < end - 1 ? csActive : !csActive;
                // Outside the bit area, the clock idles at its CPOL level and both data lines are
                // low.
                bool clk = clkIdle, si = false, so = false;
                int n = i - bitStart;
                if (n >= 0 && n < count * 8 * spc)
                {
                    int bit = n / spc;                  // bit number within the whole transfer
                    int entry = bit / 8;
                    bool firstHalf = (n % spc) < spc / 2;
                    // With CPHA 0 the clock is idle in the first half of each bit and active in
                    // the second; CPHA 1 swaps the halves. Example: mode 0 at 4 samples per clock
                    // gives two low samples, then two high. With an odd count such as 3, the first
                    // half is 1 sample and the second is 2.
                    clk = (firstHalf == cpha) ? !clkIdle : clkIdle;
                    // For bit % 8 = 0 the mask is 0x80, so bits go out MSB first.
                    bool value = (u.SPICommandList[entry] & (0x80 >> (bit % 8))) != 0;
                    // Entries in SoMode drive SO; every other mode drives SI.
                    if (u.SPICommandListMode[entry] == (byte)hwvarType.SPIDefines.SoMode)
                        so = value;
                    else
                        si = value;
                }
                // Only the four SPI channel bits are replaced; the other channels keep their data.
                u.PGData[i] = SetBit(SetBit(SetBit(SetBit(u.PGData[i], chCS, cs), chCLK, clk), chSI, si), chSO, so);
            }
            // "Set unused CS samples to inactive": the rest of the selection after the transfer.
            if (u.PGSPiCsSetInactiveSamples)
            {
                // Covers the samples from the end of the transfer to the end of the selection.
                // Nothing is written when the selection ends first.
                for (int i = end; i < frmDSO.Disp.PGSelectionEndAddr; i++)
                    u.PGData[i] = SetBit(u.PGData[i], chCS, !csActive);
            }
            Changed();
        }

        private static byte SetBit(byte data, int ch, bool high)
        {
            // The ~ and | operators produce an int, so the result is cast back to byte.
            return high ? (byte)(data | (1 << ch)) : (byte)(data & ~(1 << ch));
        }

        private void cbStartMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || cbStartMode.SelectedIndex < 0)
                return;
            // The item index is stored directly as the start mode, so the item order must follow
            // the start-mode numbering.
            Unit.PGStartMode = (byte)cbStartMode.SelectedIndex;
            Changed();
        }

        private void chkLoop_CheckedChanged(object sender, EventArgs e)
        {
            nudLoopCnt.Enabled = !chkLoop.Checked;
            if (loading)
                return;
            // Unchecked selects PGLoop, which repeats the pattern the number of times held in
            // nudLoopCnt.
            Unit.PGLoopMode = (byte)(chkLoop.Checked ? hwvarType.PGLoopModes.PGContinuous : hwvarType.PGLoopModes.PGLoop);
            Changed();
        }

        private void nudLoopCnt_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Unit.PGLoopCnt = (byte)nudLoopCnt.Value;
            Changed();
        }

        private void nudInterval_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Unit.PGsampleInterval = (int)nudInterval.Value;
            Changed();
        }

        private void nudStart_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Unit.PGStart = (int)nudStart.Value;
            // Keeps Start at or below End. Setting nudEnd.Value runs nudEnd_ValueChanged, which
            // writes PGEnd and then finds Start already within range, so the two handlers do not
            // loop.
            if (nudEnd.Value < nudStart.Value)
                nudEnd.Value = nudStart.Value;      // its handler writes PGEnd
            Changed();
        }

        private void nudEnd_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Unit.PGEnd = (int)nudEnd.Value;
            // This mirrors nudStart_ValueChanged: lowering End below Start pulls Start down with
            // it.
            if (nudStart.Value > nudEnd.Value)
                nudStart.Value = nudEnd.Value;
            Changed();
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            // The mask is rebuilt from all eight boxes rather than from the sender, so one handler
            // can serve every box.
            int mask = 0;
            for (int ch = 0; ch < NumCh; ch++)
            {
                if (chkEnable[ch].Checked)
                    mask |= 1 << ch;
            }
            Unit.PGOutputEnable = (byte)mask;
            Changed();
        }
    }
}

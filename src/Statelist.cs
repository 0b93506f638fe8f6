/*
 * Shows the active unit's captured logic data as a scrolling state list, drawn through
 * DsoForm.DisplayLAStateList on paint, resize and scroll. Mouse input moves marker A, marker B or
 * the trigger position to a list line. A held A, B or T key picks the item directly; otherwise the
 * row under the pointer picks what is dragged. All positions live in the owning DsoForm's Disp and
 * Hardware.vars, so DsoForm must be set before the window paints or takes input. Printing
 * temporarily moves the shared scroll position to page through a range, and a toolbar button saves
 * an image of the list area.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Imaging;

namespace MSO1800
{
    public partial class Statelist : Form
    {
        /// <summary>
        /// Owning main form; every handler dereferences it.
        /// </summary>
        public DsoForm DsoForm;
        /// <summary>
        /// Item being dragged, as returned by IsMouseOnCursor: 0 none, 1 marker A, 2 marker B, 3
        /// trigger.
        /// </summary>
        public byte CurSelected;
        /// <summary>
        /// Set only when a plain left press hits an item and cleared on mouse-up; MouseMove drags
        /// only while it is true.
        /// </summary>
        public bool ButtonDown;

        public Statelist()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private void Statelist_Load(object sender, EventArgs e)
        {
            vScrollBar1.Minimum = 0;
            // The 0..1000 range matches the full print range and the bound of 1000 that MouseMove
            // checks.
            vScrollBar1.Maximum = 1000;
        }

        public void RefreshScreen()
        {
            try
            {
                // Draws outside the paint cycle, and any exception thrown while drawing is
                // swallowed.
                Graphics grfx = this.CreateGraphics();
                // The top offset of toolStrip1.Height starts the list below the toolbar, and the
                // scroll position gives the first line shown.
                DsoForm.DisplayLAStateList(grfx, 0, toolStrip1.Height, this.Width, this.Height, DsoForm.Disp.StatelistScrollPos, DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData, false, DsoForm.ActiveMSO);
            }
            catch {; }
        }
        private void Statelist_Paint(object sender, PaintEventArgs e)
        {
            Graphics grfx = e.Graphics;
            // Same drawing as RefreshScreen, but on the paint Graphics and without the try block.
            DsoForm.DisplayLAStateList(grfx, 0, toolStrip1.Height, this.Width, this.Height, DsoForm.Disp.StatelistScrollPos, DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData, false, DsoForm.ActiveMSO);
        }

        private void Statelist_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unchecks the main form's button so it reflects that this window is closed.
            DsoForm.btnStatelist.Checked = false;
        }

        private void Statelist_SizeChanged(object sender, EventArgs e)
        {
            RefreshScreen();
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // The scroll position is kept on DsoForm.Disp, where hit-testing, dragging and
            // printing also read it.
            DsoForm.Disp.StatelistScrollPos = vScrollBar1.Value;
            RefreshScreen();
        }

        /// <summary>
        /// Hit-tests only the vertical position, in the order marker A, marker B, trigger. Each
        /// item sits in the row (position - scroll) * vsize below the header row. Example: font
        /// height 13, toolbar 25, CurAPos 12, scroll 10 gives yy = e.Y - 38 and a row starting at
        /// 26, so e.Y from 64 to 77 returns 1.
        /// </summary>
        private byte IsMouseOnCursor(int xx, int yy)
        {
            int vsize = DsoForm.Disp.FontLA.Height;
            int vloc = 0;

            yy -= toolStrip1.Height; // account for toolstrip height

            yy -= vsize; // account for vscale text


            // Both bounds are inclusive, so a pixel on a row boundary can match two items. When
            // items share a row, the earlier check wins.
            if (yy >= (vloc + ((DsoForm.Disp.CurAPos - DsoForm.Disp.StatelistScrollPos) * vsize)) && yy <= (vloc + ((DsoForm.Disp.CurAPos - DsoForm.Disp.StatelistScrollPos) * vsize) + vsize))
            {
                return 1;
            }
            else if (yy >= (vloc + ((DsoForm.Disp.CurBPos - DsoForm.Disp.StatelistScrollPos) * vsize)) && yy <= (vloc + ((DsoForm.Disp.CurBPos-DsoForm.Disp.StatelistScrollPos) * vsize) + vsize))
            {
                return 2;
            }
            else if (yy >= (vloc + ((DsoForm.Hardware.vars.TrigPosition - DsoForm.Disp.StatelistScrollPos) * vsize)) && yy <= (vloc + ((DsoForm.Hardware.vars.TrigPosition - DsoForm.Disp.StatelistScrollPos) * vsize) + vsize))
            {
                return 3;
            }
            else
            {
                return 0;
            }
        }

        private void Statelist_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Clicks on the toolbar or the header row do nothing.
                if (e.Y > (toolStrip1.Height + DsoForm.Disp.FontLA.Height))
                {
                    int vsize = DsoForm.Disp.FontLA.Height;
                    int vloc = (e.Y - vsize - toolStrip1.Height);
                    // Integer division picks the row. Example: vsize 13, toolbar 25, e.Y 70 gives
                    // vloc 32 and row 2, before the scroll offset is added.
                    int line = vloc / vsize;

                    line += DsoForm.Disp.StatelistScrollPos;

                    // The A, B and T keys select which of marker A, marker B or the trigger is
                    // placed on the clicked line.
                    bool ADown = DsoForm.GetKeyStateTds(Keys.A);
                    bool BDown = DsoForm.GetKeyStateTds(Keys.B);
                    bool TDown = DsoForm.GetKeyStateTds(Keys.T);

                    // A takes precedence over B, and B over T, when several keys are held.
                    if (ADown)
                    {
                        DsoForm.Disp.CurAPos = line;
                        DsoForm.RefreshScreen();
                    }
                    else if (BDown)
                    {
                        DsoForm.Disp.CurBPos = line;
                        DsoForm.RefreshScreen();
                    }
                    else if (TDown)
                    {
                        // Unlike dragging in MouseMove, this path has no 0..999 range check.
                        DsoForm.Hardware.vars.TrigPosition = line;
                        // The trigger position is shared, so a new one makes every unit need
                        // reconfiguring and marks their captured data as invalid.
                        for (int u = 0; u < DsoForm.Hardware.vars.TotalMSO; u++)
                        {
                            DsoForm.Hardware.vars.DSOD[u].HardwareNeedsConfiguringMSO = true;
                            DsoForm.Hardware.vars.DSOD[u].DataValid = false;
                        }
                        DsoForm.RefreshScreen();
                    }
                    else
                    {
                        // With no key held, a press on an item starts a drag; elsewhere the arrow
                        // cursor is kept.
                        this.CurSelected = IsMouseOnCursor(e.X, e.Y);
                        if (CurSelected == 0)
                            this.Cursor = Cursors.Arrow;
                        else
                        {
                            ButtonDown = true;
                            this.Cursor = Cursors.SizeNS;
                        }
                    }
                }
            }
        }

        private void Statelist_MouseMove(object sender, MouseEventArgs e)
        {
            int vsize = DsoForm.Disp.FontLA.Height;
            int vloc = 0;

            // y is measured from the top of the first data row.
            int y = e.Y - vsize - toolStrip1.Height;
            if (ButtonDown)
            {
                // Integer division truncates toward zero, so up to vsize-1 pixels above the first
                // row still map to row 0 before scrolling.
                int line = ((y - vloc) / vsize);

                line += DsoForm.Disp.StatelistScrollPos;

                // Lines outside 0..999 are ignored, but the main form is still refreshed below.
                if (line >= 0 && line < 1000)
                {
                    if (CurSelected == 1)
                        DsoForm.Disp.CurAPos = line;
                    else if (CurSelected == 2)
                        DsoForm.Disp.CurBPos = line;
                    else if (CurSelected == 3)
                    {
                        DsoForm.Hardware.vars.TrigPosition = line;
                        for (int u = 0; u < DsoForm.Hardware.vars.TotalMSO; u++)
                        {
                            DsoForm.Hardware.vars.DSOD[u].HardwareNeedsConfiguringMSO = true;
                            DsoForm.Hardware.vars.DSOD[u].DataValid = false;
                        }
                    }
                }
                DsoForm.RefreshScreen();
            }
            else
            {
                // With no drag in progress, the cursor shape only signals whether the pointer is
                // over an item.
                byte cur = IsMouseOnCursor(e.X, e.Y);
                if (cur == 0)
                    this.Cursor = Cursors.Arrow;
                else
                    this.Cursor = Cursors.SizeNS;
            }
        }

        private void Statelist_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag.
            this.CurSelected = 0;
            this.Cursor = Cursors.Arrow;
            ButtonDown = false;
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(Doc_PrintPage);
            PrintDialog pdialog = new PrintDialog();

            pdialog.Document = pd;
            pdialog.PrintToFile = false;
            // Doc_PrintPage advances StatelistScrollPos page by page, so the on-screen value is
            // saved and restored after printing.
            int tmp = DsoForm.Disp.StatelistScrollPos;

            switch (DsoForm.Disp.PrintRange)
            {
                case 3:
                default:
                    {
                        DsoForm.Disp.StatelistScrollPos = DsoForm.Disp.PrintStartAddr = 0;
                        DsoForm.Disp.PrintEndAddr = 1000;
                    }
                    break;
                case 4:
                    {
                        // Printing starts at whichever marker is lower, whatever their order.
                        if (DsoForm.Disp.CurAPos <= DsoForm.Disp.CurBPos)
                        {
                            DsoForm.Disp.StatelistScrollPos = DsoForm.Disp.PrintStartAddr = DsoForm.Disp.CurAPos;
                            DsoForm.Disp.PrintEndAddr = DsoForm.Disp.CurBPos;
                        }
                        else
                        {
                            DsoForm.Disp.StatelistScrollPos = DsoForm.Disp.PrintStartAddr = DsoForm.Disp.CurBPos;
                            DsoForm.Disp.PrintEndAddr = DsoForm.Disp.CurAPos;
                        }
                    }
                    break;
            }
            DsoForm.Disp.ScreenDisplay = false;
            // The page counter is reset before each print job.
            DsoForm.Disp.PrintPageCount = 0;
            if (pdialog.ShowDialog() == DialogResult.OK)
            {
                pd.Print();
            }
            // The scroll position and ScreenDisplay are restored even when the dialog is
            // cancelled.
            DsoForm.Disp.StatelistScrollPos = tmp;
            DsoForm.Disp.ScreenDisplay = true;
            DsoForm.RefreshScreen();
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics grfx = e.Graphics;

            // Lines per page use the FontText height, while screen rows use FontLA.
            int vsize = DsoForm.Disp.FontText.Height;
            int Lines;
            Lines = e.MarginBounds.Height / vsize;

            DsoForm.DisplayLAStateList(grfx, e.MarginBounds.Top, e.MarginBounds.Left, e.MarginBounds.Width, e.MarginBounds.Height, DsoForm.Disp.StatelistScrollPos, DsoForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData, false, DsoForm.ActiveMSO);



            // Each new page starts Lines-1 further on, so a page's last line repeats at the top of
            // the next. Example: 50 lines per page with end 1000 gives page starts 0, 49, 98 and
            // so on, until start + 50 reaches the end.
            if ((DsoForm.Disp.StatelistScrollPos + Lines) < DsoForm.Disp.PrintEndAddr)
            {
                e.HasMorePages = true;
                DsoForm.Disp.StatelistScrollPos += (Lines - 1);
            }
            else
                e.HasMorePages = false;
        }

        private void btnScreenCapture_Click(object sender, EventArgs e)
        {
            // Border and title bar sizes come from the gap between outer and client size. Example:
            // Width 308 with client width 292 gives border 8; Height 312 with client height 273
            // gives title bar 312 - 273 - 16 = 23.
            int borderWidth = (Width - ClientSize.Width) / 2;
            int titlebarHeight = Height - ClientSize.Height - 2 * borderWidth;

            // The captured area leaves out the scroll bar on the right and the toolbar at the top.
            Rectangle screenRectangle = new Rectangle(0, 0, Width - borderWidth * 2 - vScrollBar1.Width, this.Height - titlebarHeight - toolStrip1.Height - borderWidth * 2);

            Bitmap bmpScreenshot = new Bitmap(Width - borderWidth * 2 - vScrollBar1.Width, this.Height - titlebarHeight - toolStrip1.Height - borderWidth * 2, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmpScreenshot);
            // Converts to screen coordinates from the form's Location, so whatever is on screen
            // over that area is copied.
            g.CopyFromScreen(Location.X + screenRectangle.X + borderWidth, Location.Y + screenRectangle.Y + titlebarHeight + toolStrip1.Height + borderWidth, 0, 0, screenRectangle.Size);

            saveFileDialog1.InitialDirectory = "";
            saveFileDialog1.Title = "Save screen image";
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "JPG File(*.JPG)|*.JPG|PNG File(*.PNG)|*.PNG|TIFF File(*.TIF)|*.TIF|GIF File(*.GIF)|*.GIF";
            // Reuses the last chosen file type; FilterIndex is 1-based and follows the order of
            // the Filter string.
            saveFileDialog1.FilterIndex = DsoForm.Disp.ScreenShotFileType;
            if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                DsoForm.Disp.ScreenShotFileType = saveFileDialog1.FilterIndex;

                // The image format follows the selected filter entry, not the extension typed in
                // the file name.
                if (saveFileDialog1.FilterIndex == 1)
                {
                    bmpScreenshot.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
                }
                else if (saveFileDialog1.FilterIndex == 2)
                {
                    bmpScreenshot.Save(saveFileDialog1.FileName, ImageFormat.Png);
                }
                else if (saveFileDialog1.FilterIndex == 3)
                {
                    bmpScreenshot.Save(saveFileDialog1.FileName, ImageFormat.Tiff);
                }
                else if (saveFileDialog1.FilterIndex == 4)
                {
                    bmpScreenshot.Save(saveFileDialog1.FileName, ImageFormat.Gif);
                }
            }
        }


    }
}

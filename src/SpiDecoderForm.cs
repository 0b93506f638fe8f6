namespace MSO1800
{
    /// <summary>
    /// Tool window that draws the SPI decode of the active capture through MainForm.DisplaySPI, and
    /// lets the mouse move cursor A, cursor B and the trigger position from one decoded byte to
    /// another.
    /// </summary>
    public class SpiDecoderForm : System.Windows.Forms.Form
    {
        public System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripButton btnScreenCapture;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripSplitButton BitOrderMenu;
        private System.Windows.Forms.ToolStripMenuItem lSBMSBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSBLSBToolStripMenuItem;
        //user defined variable ++++
        public DsoForm MainForm;

        /// <summary>
        /// 0 when nothing is being dragged, 1 for cursor A, 2 for cursor B and 3 for the trigger,
        /// as returned by IsMouseOnCursor.
        /// </summary>
        public byte CurSelected;
        /// <summary>
        /// True only between a mouse-down on a cursor and the next mouse-up. While it is set,
        /// MouseMove drags the selected cursor.
        /// </summary>
        public bool ButtonDown;
        /// <summary>
        /// Flag bits in the per-sample decoded arrays, whose low 8 bits hold a byte value. This one
        /// marks the sample where a complete 8-bit byte begins, and only such samples carry a
        /// value.
        /// </summary>
        const ushort MaskValid8Bit = 0x100; 
        /// <summary>
        /// Set on every sample taken while CS is low, but only when SPIStoreBits is on.
        /// </summary>
        const ushort MaskValidSpi = 0x200;
        /// <summary>
        /// Set on the sample whose data line was read as 1 for a bit.
        /// </summary>
        const ushort MaskDataBit = 0x400; 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpiDecoderForm));
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.btnScreenCapture = new System.Windows.Forms.ToolStripButton();
            this.BitOrderMenu = new System.Windows.Forms.ToolStripSplitButton();
            this.lSBMSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSBLSBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(273, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 271);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripButton,
            this.btnScreenCapture,
            this.BitOrderMenu});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(273, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "&Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // btnScreenCapture
            // 
            this.btnScreenCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnScreenCapture.Image = global::MSO1800.Properties.Resources.Black_and_white_camera_icon;
            this.btnScreenCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScreenCapture.Name = "btnScreenCapture";
            this.btnScreenCapture.Size = new System.Drawing.Size(23, 22);
            this.btnScreenCapture.Text = "Screen capture";
            this.btnScreenCapture.Click += new System.EventHandler(this.btnScreenCapture_Click);
            // 
            // BitOrderMenu
            // 
            this.BitOrderMenu.AccessibleName = "Bit order";
            this.BitOrderMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BitOrderMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lSBMSBToolStripMenuItem,
            this.mSBLSBToolStripMenuItem});
            this.BitOrderMenu.Image = ((System.Drawing.Image)(resources.GetObject("BitOrderMenu.Image")));
            this.BitOrderMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BitOrderMenu.Name = "BitOrderMenu";
            this.BitOrderMenu.Size = new System.Drawing.Size(64, 22);
            this.BitOrderMenu.Text = "Bit order";
            // 
            // lSBMSBToolStripMenuItem
            // 
            this.lSBMSBToolStripMenuItem.Name = "lSBMSBToolStripMenuItem";
            this.lSBMSBToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.lSBMSBToolStripMenuItem.Text = "LSB..MSB";
            this.lSBMSBToolStripMenuItem.Click += new System.EventHandler(this.lSBMSBToolStripMenuItem_Click);
            // 
            // mSBLSBToolStripMenuItem
            // 
            this.mSBLSBToolStripMenuItem.Name = "mSBLSBToolStripMenuItem";
            this.mSBLSBToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.mSBLSBToolStripMenuItem.Text = "MSB..LSB";
            this.mSBLSBToolStripMenuItem.Click += new System.EventHandler(this.mSBLSBToolStripMenuItem_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // SpiDecoderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 271);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.vScrollBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SPI";
            this.Text = "SPI";
            this.Load += new System.EventHandler(this.SPI_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SPI_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SPI_Paint);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SPI_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SPI_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SPI_MouseMove);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;

        public SpiDecoderForm()
        {
            ButtonDown = false;
            // Only Paint output goes through this buffer. RefreshScreen draws straight to the
            // window through CreateGraphics.
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        void SPI_Load(object sender, System.EventArgs e)
        {
            // The scroll value is a sample index into the decoded arrays, not a row number.
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = 1024;
        }
        public void RefreshScreen()
        {
            // Keeps the menu checks in step with the stored bit order, which may have been changed
            // elsewhere.
            if (DsoForm.Disp.SPIBitOrderLSBMSB)
            {
                lSBMSBToolStripMenuItem.Checked = true;
                mSBLSBToolStripMenuItem.Checked = false;
            }
            else
            {
                lSBMSBToolStripMenuItem.Checked = false;
                mSBLSBToolStripMenuItem.Checked = true;
            }

            int Yoffset = toolStrip1.Bottom;
            // Any exception thrown while drawing is caught, and the refresh is dropped.
            try
            {
                System.Drawing.Graphics PrintImage = CreateGraphics();
                MainForm.DisplaySPI(PrintImage, 0, Yoffset, Width, Height,
                                               DsoForm.Disp.SPIScrollPos, MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData, false, true, DsoForm.ActiveMSO);
            }
            catch
            {
                Yoffset = 2;
            }
        }

        void SPI_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Keeps the main window's toggle button in step with whether this window is open.
            MainForm.btnSPI.Checked = false;
        }

        void SPI_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Rows start below the toolbar.
            int Yoffset = toolStrip1.Bottom;
            System.Drawing.Graphics Screen = e.Graphics;
            MainForm.DisplaySPI(Screen, 0, Yoffset, Width, Height,
                                           DsoForm.Disp.SPIScrollPos, MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData, false, true,
                                           DsoForm.ActiveMSO);
        }

        /// <summary>
        /// Decodes 1024 logic samples into two per-sample arrays, one for SDO and one for SDI,
        /// using the flag layout above. It also updates SPIFirstCommand and SPILastCommand and may
        /// clamp SPIScrollPos. It always returns 1.
        /// </summary>
        public byte SPITranslate(byte[] LogicData, ref ushort[] SPIDecodedSOData, ref ushort[] SPIDecodedSIData)
        {
            byte NoError = 1;

            const byte CS = 1 << 0;
            const byte SDO = 1 << 3;
            const byte SDI = 1 << 2;
            const byte SCLK = 1 << 1;

            int i, NoOfSamples, FirstTransition, LastTransition;
            int FirstCommandTemp = 0;
            byte BitCounter = 0;
            bool FirstTime = false;
            ushort SpiData, SpiData2;
            byte Mask;

            // Both are reset to 0, so a capture with no complete byte leaves them at 0.
            DsoForm.Disp.SPIFirstCommand = DsoForm.Disp.SPILastCommand = 0;

            for (i = 0; i < (1024); i++)
            {
                SPIDecodedSOData[i] = SPIDecodedSIData[i] = 0;
            }
            Mask = 1;
            i = 0;
            NoOfSamples = 1024;
            SpiData2 = SpiData = 0;

            // Stops one sample short of the end because the loop reads the next sample.
            while (i < (NoOfSamples - 1))
            {
                // BitCounter is 0..7 here. LSB first gives 1 << BitCounter, so the first bit
                // weighs 0x01 and the eighth 0x80. MSB first reverses this, with 0x80 first and
                // 0x01 last.
                if (DsoForm.Disp.SPIBitOrderLSBMSB)
                    Mask = (byte)(0x80 >> (7 - BitCounter));
                else
                    Mask = (byte)(0x1 << (7 - BitCounter));
                // CS is falling while SCLK is high. Skip forward until SCLK reads low, so those
                // high samples are not tested for a clock edge. BitCounter is left as it is.
                if (((LogicData[i] & CS) == CS) && ((LogicData[i + 1] & CS) == 0) &&
                                            ((LogicData[i] & SCLK) == SCLK))
                {
                    if ((LogicData[i] & SCLK) == SCLK)
                    {
                        while ((LogicData[i] & SCLK) == SCLK && (i < (NoOfSamples - 1)))
                            i++;
                    }
                }
                else if ((LogicData[i] & CS) == 0)
                {
                    if (DsoForm.Disp.SPIStoreBits) SPIDecodedSOData[i] = SPIDecodedSIData[i] = MaskValidSpi;
                    FirstTransition = i;
                    // Remembers where this byte started. The value is stored at this index once 8
                    // bits are in.
                    if (BitCounter == 0)
                        FirstCommandTemp = i;
                    LastTransition = i;
                    i++;
                    // A clock edge lies between the previous sample and this one. Data bits are
                    // read from the previous sample, before the edge.
                    if (((LogicData[i] & SCLK) != (LogicData[i - 1] & SCLK)) && (i < NoOfSamples))
                    {
                        // Modes 0 and 3 take the bit on a rising edge, and modes 1 and 2 on a
                        // falling edge.
                        if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigSPIMode == 0 ||
                        MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigSPIMode == 3)
                        {
                            if ((LogicData[i] & SCLK) == SCLK)
                            {
                                if ((LogicData[LastTransition] & SDO) == SDO)
                                {
                                    SpiData += Mask;
                                    SPIDecodedSOData[LastTransition] |= MaskDataBit;
                                }
                                if ((LogicData[FirstTransition] & SDI) == SDI)
                                {
                                    SpiData2 += Mask;
                                    SPIDecodedSIData[FirstTransition] |= MaskDataBit;
                                }
                                BitCounter++;
                            }
                        }
                        if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigSPIMode == 1 ||
                        MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigSPIMode == 2)
                        {
                            if ((LogicData[i] & SCLK) == 0)
                            {
                                if ((LogicData[LastTransition] & SDO) == SDO)
                                {
                                    SpiData += Mask;
                                    SPIDecodedSOData[LastTransition] |= MaskDataBit;
                                }
                                if ((LogicData[FirstTransition] & SDI) == SDI)
                                {
                                    SpiData2 += Mask;
                                    SPIDecodedSIData[FirstTransition] |= MaskDataBit;
                                }
                                BitCounter++;
                            }
                        }
                    }
                    // A full byte. The first one sets SPIFirstCommand, and every later one moves
                    // SPILastCommand to its start.
                    if (BitCounter == 8)
                    {
                        if (FirstTime == false)
                        {
                            FirstTime = true;
                            DsoForm.Disp.SPIFirstCommand = FirstCommandTemp;
                        }
                        else
                            DsoForm.Disp.SPILastCommand = FirstCommandTemp;
                        SPIDecodedSOData[FirstCommandTemp] |= MaskValid8Bit;
                        SPIDecodedSIData[FirstCommandTemp] |= MaskValid8Bit;
                        // The low byte at the start index is still 0 here, so adding the value
                        // works the same as OR-ing it in. For example, 0x100 plus 0xA5 gives
                        // 0x1A5.
                        SPIDecodedSOData[FirstCommandTemp] += SpiData;
                        SPIDecodedSIData[FirstCommandTemp] += SpiData2;
                        BitCounter = 0;
                        SpiData = SpiData2 = 0;
                    }
                }
                else
                {
                    // CS is high, so a byte in progress is dropped and the bit count starts again.
                    BitCounter = 0;
                    SPIDecodedSOData[i] = SPIDecodedSIData[i] = 0;
                    i++;
                }
            }
            // With exactly one byte, SPILastCommand is still 0, so it is raised to that byte's
            // start.
            if (DsoForm.Disp.SPIFirstCommand > DsoForm.Disp.SPILastCommand) DsoForm.Disp.SPILastCommand = DsoForm.Disp.SPIFirstCommand;
            // Keeps the scroll position on or before the last byte, and moves the open window's
            // scrollbar with it.
            if (DsoForm.Disp.SPIScrollPos > DsoForm.Disp.SPILastCommand)
            {
                DsoForm.Disp.SPIScrollPos = DsoForm.Disp.SPILastCommand;
                if (DsoForm.SPIDlg != null)
                    DsoForm.SPIDlg.vScrollBar1.Value = DsoForm.Disp.SPIScrollPos;
            }
            return NoError;
        }

        public byte FileLoadSPI(string selFile, string ext, char load_mode)
        {
            byte Result = 0;
            return Result;
        }

        public byte FileSaveSPI(string selFile, string ext)
        {
            byte Result = 0;
            return Result;
        }

        private void printToolStripButton_Click(object sender, System.EventArgs e)
        {
            System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
            doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Doc_PrintPage);
            System.Windows.Forms.PrintDialog dg = new System.Windows.Forms.PrintDialog();
            dg.Document = doc;
            dg.PrintToFile = false;

            // Printing moves SPIScrollPos to the start address. The saved value is put back
            // afterwards, whether or not the dialog was cancelled.
            int CurAddr = DsoForm.Disp.SPIScrollPos;
            switch (DsoForm.Disp.PrintRange)
            {
                case 4: //between cursors
                    {
                        // Orders the cursors so the start is never after the end.
                        if (DsoForm.Disp.CurAPos <= DsoForm.Disp.CurBPos)
                        {
                            DsoForm.Disp.SPIScrollPos = DsoForm.Disp.PrintStartAddr = DsoForm.Disp.CurAPos;
                            DsoForm.Disp.PrintEndAddr = DsoForm.Disp.CurBPos;
                        }
                        else
                        {
                            DsoForm.Disp.SPIScrollPos = DsoForm.Disp.PrintStartAddr = DsoForm.Disp.CurBPos;
                            DsoForm.Disp.PrintEndAddr = DsoForm.Disp.CurAPos;
                        }

                    }
                    break;
                default:
                    {
                        DsoForm.Disp.SPIScrollPos = DsoForm.Disp.PrintStartAddr = DsoForm.Disp.SPIFirstCommand;
                        DsoForm.Disp.PrintEndAddr = 1000;
                    }
                    break;
            }
            // Clamps the range to the decoded bytes: the start is no earlier than the first byte
            // and the end no later than the last.
            if (DsoForm.Disp.SPIFirstCommand > DsoForm.Disp.PrintStartAddr)
            {
                DsoForm.Disp.SPIScrollPos = DsoForm.Disp.PrintStartAddr = DsoForm.Disp.SPIFirstCommand;
            }
            if (DsoForm.Disp.SPILastCommand < DsoForm.Disp.PrintEndAddr)
            {
                DsoForm.Disp.PrintEndAddr = DsoForm.Disp.SPILastCommand;
            }
            // Cleared for the duration of the print and set back after it.
            DsoForm.Disp.ScreenDisplay = false;
            DsoForm.Disp.PrintPageCount = 0;
            if (dg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                doc.Print();
            }
            DsoForm.Disp.SPIScrollPos = CurAddr;
            DsoForm.Disp.ScreenDisplay = true;
            MainForm.RefreshScreen();
        }

        private void Doc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Graphics Screen = ev.Graphics;
            int height = DsoForm.Disp.FontText.Height;
            System.Drawing.Rectangle PrintArea = ev.MarginBounds;
            int numberOfLines =  PrintArea.Height/height;

            MainForm.DisplaySPI(Screen, ev.MarginBounds.Top, ev.MarginBounds.Left, ev.MarginBounds.Width, ev.MarginBounds.Height,
                                               DsoForm.Disp.SPIScrollPos, MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData, false, true,
                                               DsoForm.ActiveMSO);
            // Another page follows while entries of the range are left.
            if (DsoForm.Disp.PrintNextAddr <= DsoForm.Disp.PrintEndAddr)
            {
                ev.HasMorePages = true;
                DsoForm.Disp.SPIScrollPos = DsoForm.Disp.PrintNextAddr;
            }
        }

        private void btnScreenCapture_Click(object sender, System.EventArgs e)
        {
            // Border width on each side, taken as half the extra outer width. For example, Width
            // 306 with a client width of 290 gives 8.
            int xx = (Width - ClientSize.Width) / 2;
            // Title bar height, which is the extra outer height less both borders. For example,
            // Height 310, client height 271 and borders of 8 give 23.
            int yy = Height - ClientSize.Height - 2 * xx;
            System.Drawing.Rectangle ClientArea = new System.Drawing.Rectangle(0, 0, Width - xx * 2 - vScrollBar1.Width,
                                              Height - yy - toolStrip1.Height - xx * 2);

            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Width - xx * 2 - vScrollBar1.Width,
                                           Height - yy - toolStrip1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // CopyFromScreen copies the pixels currently on screen, so any window lying over this
            // one is captured as well.
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(bitmap);
            // The source starts at the top-left of the client area just below the toolbar. The
            // width leaves out the scrollbar on the right.
            graph.CopyFromScreen(Location.X + ClientArea.X + xx, Location.Y + ClientArea.Y + yy + toolStrip1.Height + xx,
                             0, 0, ClientArea.Size);

            saveFileDialog1.InitialDirectory = "";
            saveFileDialog1.Title = "Save screen image";
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "JPG File(*.JPG)|*.JPG|PNG File(*.PNG)|*.PNG|TIFF File(*.TIF)|*.TIF|GIF File(*.GIF)|*.GIF";
            // FilterIndex is 1-based, so the order of the filter list must match the 1..4 checks
            // below. The choice is kept for the next capture.
            saveFileDialog1.FilterIndex = DsoForm.Disp.ScreenShotFileType;

            if (saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                DsoForm.Disp.ScreenShotFileType = saveFileDialog1.FilterIndex;
                if (saveFileDialog1.FilterIndex == 1)
                    bitmap.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                else if (saveFileDialog1.FilterIndex == 2)
                    bitmap.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Png);
                else if (saveFileDialog1.FilterIndex == 3)
                    bitmap.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                else if (saveFileDialog1.FilterIndex == 4)
                    bitmap.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Gif);
            }
        }

        #region MOUSE CONTROL OF CURSORS
        private void SPI_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Clicks on the toolbar, or on the header row below it, are ignored.
                if (e.Y > (toolStrip1.Height + DsoForm.Disp.FontLA.Height))
                {
                    int addr;
                    int yy = e.Y;
                    addr = CalcAddrFromPoint(yy);
                    bool ckA, ckB, tT;
                    ckA = MainForm.GetKeyStateTds(System.Windows.Forms.Keys.A);
                    ckB = MainForm.GetKeyStateTds(System.Windows.Forms.Keys.B);
                    tT = MainForm.GetKeyStateTds(System.Windows.Forms.Keys.T);
                    // Holding A, B or T places that cursor on the clicked byte at once. A wins
                    // over B, and B wins over T.
                    if (ckA == true && addr >= 0)
                    {
                        DsoForm.Disp.CurAPos = addr;
                        MainForm.RefreshScreen();
                    }
                    else if (ckB == true && addr >= 0)
                    {
                        DsoForm.Disp.CurBPos = addr;
                        MainForm.RefreshScreen();
                    }
                    else if (tT == true && addr >= 0)
                    {
                        MainForm.Hardware.vars.TrigPosition = addr;
                        // The trigger position is shared, so moving it asks for every unit to be
                        // set up again and marks their capture data invalid.
                        for (int u = 0; u < MainForm.Hardware.vars.TotalMSO; u++)
                        {
                            MainForm.Hardware.vars.DSOD[u].HardwareNeedsConfiguringMSO = true;
                            MainForm.Hardware.vars.DSOD[u].DataValid = false;
                        }
                        MainForm.RefreshScreen();
                    }
                    else
                    {
                        // With no key held, a press on a cursor row starts a drag.
                        CurSelected = IsMouseOnCursor(e.X, e.Y);
                        if (CurSelected == 0)
                        {
                            Cursor = System.Windows.Forms.Cursors.Arrow;
                        }
                        else
                        {
                            ButtonDown = true;
                            Cursor = System.Windows.Forms.Cursors.SizeNS;
                        }
                    }
                }
            }
        }

        private void SPI_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int height = DsoForm.Disp.FontLA.Height;
            int addr;
            byte CurSel;
            int yy = e.Y;
            if (ButtonDown)
            {
                addr = CalcAddrFromPoint(yy);
                // Rows with no byte give -1 and are ignored, so the cursor stays where it was.
                if ((addr >= 0) && (addr < 1000))
                {
                    if (CurSelected == 1)
                    {
                        DsoForm.Disp.CurAPos = addr;
                    }
                    else if (CurSelected == 2)
                    {
                        DsoForm.Disp.CurBPos = addr;
                    }
                    else if (CurSelected == 3)
                    {
                        MainForm.Hardware.vars.TrigPosition = addr;
                        for (int u = 0; u < MainForm.Hardware.vars.TotalMSO; u++)
                        {
                            MainForm.Hardware.vars.DSOD[u].HardwareNeedsConfiguringMSO = true;
                            MainForm.Hardware.vars.DSOD[u].DataValid = false;
                        }
                    }
                }
                MainForm.RefreshScreen();
            }
            else
            {
                // When not dragging, only the pointer shape changes, to show that a cursor can be
                // grabbed.
                CurSel = IsMouseOnCursor(e.X, e.Y);
                if (CurSel == 0)
                {
                    Cursor = System.Windows.Forms.Cursors.Arrow;
                }
                else
                {
                    Cursor = System.Windows.Forms.Cursors.SizeNS;
                }

            }
        }

        /// <summary>
        /// Maps a client y position to the start sample of the byte shown on that row, counting
        /// from SPIScrollPos. It returns -1 for the header, or for rows past the last byte before
        /// sample 1000.
        /// </summary>
        private int CalcAddrFromPoint(int yy)
        {
            int height = DsoForm.Disp.FontLA.Height;
            yy -= toolStrip1.Bottom + height;
            if (yy > 0)
            {
                int addr, NoOfLines;
                // Rounds up. With a row height of 13, y offsets 1..13 are row 1 and 14..26 are row
                // 2.
                if ((yy % height) > 0) NoOfLines = (yy / height) + 1;
                else NoOfLines = yy / height;
                addr = DsoForm.Disp.SPIScrollPos;
                while ((NoOfLines > 0) && (addr < 1000))
                {
                    // Only byte starts in the SDI array count as rows.
                    if ((MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSIData[addr] & MaskValid8Bit) == MaskValid8Bit) NoOfLines--;
                    addr++;
                }
                if (NoOfLines == 0)
                {
                    // Undoes the increment after the last counted byte. For example, with the
                    // scroll at 100 and byte starts at 100 and 130, row 2 returns 130.
                    if (addr > 0) addr--;
                    return addr;
                }
                return -1;
            }
            return -1;
        }

        private byte IsMouseOnCursor(int xx, int yy)
        {
            byte ReturnValue;
            int addr = CalcAddrFromPoint(yy);

            if (addr >= 0)
            {
                // When several share the byte, A wins over B, and B wins over the trigger.
                if (addr == DsoForm.Disp.CurAPos)
                    ReturnValue = 1;
                else if (addr == DsoForm.Disp.CurBPos)
                    ReturnValue = 2;
                else if (addr == MainForm.Hardware.vars.TrigPosition)
                    ReturnValue = 3;
                else
                    ReturnValue = 0;
            }
            else ReturnValue = 0;
            return ReturnValue;
        }

        private void SPI_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any button release ends a drag.
            CurSelected = 0;
            Cursor = System.Windows.Forms.Cursors.Arrow;
            ButtonDown = false;
        }
        #endregion

        #region SCROLLBAR CONTROL
        void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            int newvalue = e.NewValue;
            if (e.OldValue < e.NewValue)
            {
                // Snaps to the next byte start in the direction of scrolling, searching no further
                // than 1000 going down or 0 going up.
                while (((MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSIData[newvalue] & MaskValid8Bit) !=
                            MaskValid8Bit) && (newvalue < 1000))
                    newvalue++;
            }
            else if (e.OldValue > e.NewValue)
            {
                while (((MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSIData[newvalue] & MaskValid8Bit) !=
                            MaskValid8Bit) && (newvalue > 0))
                    newvalue--;
            }
            // If no byte start was found, SPIScrollPos stays as it was.
            if ((MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSIData[newvalue] & MaskValid8Bit) == MaskValid8Bit)
            {
                // Setting e.NewValue keeps the thumb on the snapped position.
                e.NewValue = vScrollBar1.Value = DsoForm.Disp.SPIScrollPos = newvalue;
            }
            RefreshScreen();
        }
        #endregion

        private void lSBMSBToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Sets the flag before decoding, because SPITranslate reads it for each bit's mask.
            DsoForm.Disp.SPIBitOrderLSBMSB = true;
            SPITranslate(MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData,
                         ref MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSOData, 
                         ref MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSIData);
            lSBMSBToolStripMenuItem.Checked = true;
            mSBLSBToolStripMenuItem.Checked = false;
            RefreshScreen();
        }

        private void mSBLSBToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Sets the flag before decoding, because SPITranslate reads it for each bit's mask.
            DsoForm.Disp.SPIBitOrderLSBMSB = false;
            SPITranslate(MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData,
                         ref MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSOData,
                         ref MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].SPIDecodedSIData);
            lSBMSBToolStripMenuItem.Checked = false;
            mSBLSBToolStripMenuItem.Checked = true;
            RefreshScreen();
        }
    }
}

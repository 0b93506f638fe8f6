using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MSO1800
{
    public partial class I2C : Form
    {
        public VScrollBar vScrollBar1;
        private ToolStrip toolStrip1;
        private ToolStripButton printToolStripButton;
        private ToolStripButton btnScreenCapture;
        private SaveFileDialog saveFileDialog1;
        private PrintDialog printDialog1;
        private ToolStripComboBox tsI2CDecode;
        public DsoForm frm1;
        /// <summary>
        /// 0 none, 1 cursor A, 2 cursor B, 3 trigger, as returned by IsMouseOnCursor. Reset to 0 on
        /// mouse up.
        /// </summary>
        public byte CurSelected;
        public bool ButtonDown;

        public I2C()
        {
            ButtonDown = false;
            // Double buffering keeps DisplayI2C repaints from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private void I2C_Load(object sender, EventArgs e)
        {
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = 1000;
            // Index 1 is "7 bit address" and index 0 is "8 bit address", matching the item order
            // in the designer. tsI2CDecode_DropDownClosed maps them back.
            if (DsoForm.Disp.I2CAddressDecodeBits == 7) tsI2CDecode.SelectedIndex = 1;
            else tsI2CDecode.SelectedIndex = 0;
        }

        public void RefreshScreen()
        {
            // Drawing starts below the toolbar.
            int Adjust = toolStrip1.Bottom;
            try
            {
                Graphics g = CreateGraphics();
                frm1.DisplayI2C(
                    g,
                    0,
                    Adjust,
                    Width,
                    Height,
                    DsoForm.Disp.I2CScrollPos,
                    frm1.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData,
                    false,
                    DsoForm.ActiveMSO);
            }
            catch (Exception) { }
        }

        private void I2C_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Keeps the main window's I2C button in step with this window being closed.
            frm1.btnI2C.Checked = false;
        }

        private void I2C_Paint(object sender, PaintEventArgs e)
        {
            Graphics g;
            int Adjust = toolStrip1.Bottom;
            g = e.Graphics;
            frm1.DisplayI2C(
                g,
                0,
                Adjust,
                Width,
                Height,
                DsoForm.Disp.I2CScrollPos,
                frm1.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData,
                false,
                DsoForm.ActiveMSO);
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            PrintDocument Doc = new PrintDocument();
            Doc.PrintPage += Doc_PrintPage;
            PrintDialog print = new PrintDialog();
            print.Document = Doc;
            print.PrintToFile = false;
            int TOffset;
            TOffset = DsoForm.Disp.I2CScrollPos;
            // PrintRange 4 prints between the two cursors, lower one first. Any other value prints
            // 0–1000.
            switch (DsoForm.Disp.PrintRange)
            {
                case 4:
                    if (DsoForm.Disp.CurAPos <= DsoForm.Disp.CurBPos)
                    {
                        DsoForm.Disp.PrintStartAddr = DsoForm.Disp.CurAPos; DsoForm.Disp.PrintEndAddr = DsoForm.Disp.CurBPos;
                    }
                    else { DsoForm.Disp.PrintStartAddr = DsoForm.Disp.CurBPos; DsoForm.Disp.PrintEndAddr = DsoForm.Disp.CurAPos; }
                    break;
                default:
                    DsoForm.Disp.PrintStartAddr = 0;
                    DsoForm.Disp.PrintEndAddr = 1000; break;

            }
            // The scroll position and ScreenDisplay are changed for printing and restored
            // afterwards, whether or not the dialog is confirmed.
            DsoForm.Disp.I2CScrollPos = DsoForm.Disp.PrintStartAddr;
            DsoForm.Disp.ScreenDisplay = false;
            DsoForm.Disp.PrintPageCount = 0;
            if (print.ShowDialog() == DialogResult.OK)
            {
                Doc.Print();
            }
            DsoForm.Disp.I2CScrollPos = TOffset;
            DsoForm.Disp.ScreenDisplay = true;
            frm1.RefreshScreen();
        }
        private void Doc_PrintPage(Object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            int LineHeight = DsoForm.Disp.FontText.Height;
            Rectangle r = e.MarginBounds;
            int LinesPerPage = r.Height / LineHeight;
            frm1.DisplayI2C(
                g,
                e.MarginBounds.Top,
                e.MarginBounds.Left,
                e.MarginBounds.Width,
                e.MarginBounds.Height,
                DsoForm.Disp.I2CScrollPos,
                frm1.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData,
                false,
                DsoForm.ActiveMSO);
            // Another page follows while entries of the range are left.
            if (DsoForm.Disp.PrintNextAddr <= DsoForm.Disp.PrintEndAddr && DsoForm.Disp.PrintNextAddr <= DsoForm.Disp.I2CLastCommand)
            {
                e.HasMorePages = true;
                DsoForm.Disp.I2CScrollPos = DsoForm.Disp.PrintNextAddr;
            }
        }

        private void btnScreenCapture_Click(object sender, EventArgs e)
        {
            int x, y;
            // x is the width of one side border and y the title bar height. Example: Width 534
            // with ClientSize.Width 518 gives x 8; Height 312 with ClientSize.Height 273 gives y
            // 39 − 16 = 23.
            x = (Width - ClientSize.Width) / 2;
            y = (Height - ClientSize.Height) - 2 * x;

            // The captured area leaves out the borders, the title bar, the scroll bar and the
            // toolbar.
            Rectangle rectangle1 = new Rectangle(0, 0, Width - x * 2 - vScrollBar1.Width, Height - y - toolStrip1.Height - x * 2);
            Bitmap rectangle1Image = new Bitmap(Width - x * 2 - vScrollBar1.Width, Height - y - toolStrip1.Height - x * 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics G = Graphics.FromImage(rectangle1Image);
            // CopyFromScreen takes pixels from the screen, so anything covering the window is
            // captured as well.
            G.CopyFromScreen(Location.X + rectangle1.X + x, Location.Y + rectangle1.Y + y + toolStrip1.Height + x, 0, 0, rectangle1.Size);
            saveFileDialog1.InitialDirectory = "";
            saveFileDialog1.Title = "Save screen image";
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "JPG File(*.JPG)|*.JPG|PNG File(*.PNG)|*.PNG|TIFF File(*.TIF)|*.TIF|GIF File(*.GIF)|*.GIF";
            // FilterIndex is 1-based and follows the filter order: 1 JPG, 2 PNG, 3 TIFF, 4 GIF.
            // The chosen type is kept for the next capture.
            saveFileDialog1.FilterIndex = DsoForm.Disp.ScreenShotFileType;
            if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                DsoForm.Disp.ScreenShotFileType = saveFileDialog1.FilterIndex;
                if (saveFileDialog1.FilterIndex == 1) rectangle1Image.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                else if (saveFileDialog1.FilterIndex == 2) rectangle1Image.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Png);
                else if (saveFileDialog1.FilterIndex == 3) rectangle1Image.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                else if (saveFileDialog1.FilterIndex == 4) rectangle1Image.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Gif);
            }
        }
        #region "I2C"
        /// <summary>
        /// Compares each sample with the next one, so LogicData must hold at least MaxAddr + 2
        /// bytes. Returns 0 when nothing is found up to MaxAddr, 1 or 2 for a data change while the
        /// clock stays high, and 3 or 4 when the clock falls with data low or high. FoundPos ends
        /// one past the matching sample, or at MaxAddr + 1 when there is no match.
        /// </summary>
        private int FindPulse(byte[] LogicData, int Start, int MaxAddr, ref int FoundPos, int Count, byte DataMask, byte ClockMask)
        {
            int FoundVal = 0;
            int loop;
            byte D, DD, C, CC;
            bool Exit = false;

            FoundPos = Start;
            for (loop = Start; Exit == false; loop++)
            {
                // The exit test runs one pass after a match, which is why FoundPos ends one past
                // the matching sample.
                if ((loop > MaxAddr) || (FoundVal != 0)) { Exit = true; FoundPos = loop; }
                else
                {
                    if ((LogicData[loop] & DataMask) == DataMask) D = 1; else D = 0;
                    if ((LogicData[loop + 1] & DataMask) == DataMask) DD = 1; else DD = 0;
                    if ((LogicData[loop] & ClockMask) == ClockMask) C = 1; else C = 0;
                    if ((LogicData[loop + 1] & ClockMask) == ClockMask) CC = 1; else CC = 0;
                    // Clock high on both samples means the data line moved while the clock was
                    // high. Clock high then low is the falling edge where the data line is read as
                    // a bit.
                    if (C == 1)
                    {
                        if (CC == 1)
                        {
                            //Start or Stop Bit
                            if ((D == 0) && (DD == 1))
                            {
                                //Start
                                FoundVal = 2; FoundPos = loop;
                            }
                            else if ((D == 1) && (DD == 0))
                            {
                                //Stop
                                FoundVal = 1; FoundPos = loop;
                            }
                        }
                        else
                        {
                            //Valid Data Bit
                            if (D == 0)
                            {
                                FoundVal = 3; FoundPos = loop;
                            }
                            else if (D == 1)
                            {
                                FoundVal = 4; FoundPos = loop;
                            }
                        }
                    }
                }
            }
            return FoundVal;
        }
        /// <summary>
        /// Builds "(0xNN)" from the bit markers after the previous boundary before Pos, up to Pos −
        /// 2, since the loop stops before Pos − 1. Codes 3, 5, 7, 9, 11 and 17 are 0 bits, and 4,
        /// 6, 8, 10, 12 and 18 are 1 bits; they are shifted in most significant first. Stg stays
        /// empty when no bit or acknowledge marker is found.
        /// </summary>
        public void I2CSubtotalBits(UInt16[] I2CDecodedData, int Pos, ref string Stg, bool AddrField, int AddrLen)
        {
            int Val, StartPos, EndPos;
            EndPos = Pos - 1;
            byte Result;
            bool Exit = false;
            bool DataValid = false;
            string Tail = "";
            int Bitcount = 0;
            string sVal;
            Stg = "";

            // Walks back to the nearest start, stop or acknowledge marker (1, 2, 15, 16). The
            // for's decrement runs once more after the match, so StartPos lands on the marker
            // itself. With no marker, StartPos is 0.
            for (; Exit == false; EndPos--)
            {
                if (EndPos < 0) { Exit = true; break; }
                switch (I2CDecodedData[EndPos])
                {
                    case 1:
                    case 2:
                    case 15:
                    case 16:
                        Exit = true;
                        break;
                }
            }
            StartPos = EndPos + 1;
            Exit = false;

            Result = 0;
            for (EndPos = StartPos; EndPos < Pos - 1; EndPos++)
            {
                switch (I2CDecodedData[EndPos])
                {
                    case 0:
                    case 1:
                    case 2:
                        break;
                    // A 15 or 16 at StartPos sets DataValid, so a span holding only that marker
                    // prints "(0x0)".
                    case 15:
                        DataValid = true;
                        break;
                    case 16:
                        DataValid = true;
                        break;

                    case 3:
                    case 5:
                    case 7:
                    case 9:
                    case 11:
                    case 17:
                        DataValid = true;
                        if (AddrField)
                        {
                            // In an address field only the first AddrLen bits enter Result. A
                            // later 0 bit sets " Write" and a later 1 bit sets " Read". Example:
                            // AddrLen 7 with bits 1010000 then 1 gives "(0x50) Read".
                            if (Bitcount >= AddrLen)
                            {
                                Tail = " Write";
                            }
                            else Result <<= 1;
                        }
                        else Result <<= 1;
                        // Result is a byte, so past eight bits the high bits are shifted out.
                        Bitcount++;
                        break;
                    case 4:
                    case 6:
                    case 8:
                    case 10:
                    case 12:
                    case 18:
                        DataValid = true;
                        if (AddrField)
                        {
                            if (Bitcount >= AddrLen)
                            {
                                Tail = " Read";
                            }
                            else { Result <<= 1; Result++; }
                        }
                        else { Result <<= 1; Result++; }
                        Bitcount++;
                        break;
                }
            }
            if (DataValid)
            {
                // {0:X} adds no padding, so 5 prints as "0x5".
                sVal = "0x" + string.Format("{0:X}", Result);
                sVal = "(" + sVal + ")";
                Stg += sVal;
                if (AddrField) Stg += Tail;
            }
        }

        /// <summary>
        /// Two passes over the first 1000 samples. The first stores raw markers (1 stop, 2 start, 3
        /// data low, 4 data high) one index after each edge. The second walks forward from each
        /// stop marker and rewrites those raw bit markers into the typed codes listed below.
        /// I2CDecodedData is written and read at indexes up to MaxLoopCount + 1, so it needs at
        /// least 1002 entries.
        /// </summary>
        public void Translate(byte[] LogicData, ref UInt16[] I2CDecodedData)
        {
            DsoForm.Disp.I2CFirstCommand = DsoForm.Disp.I2CLastCommand = 0;
            int loop, Val, loop2, StartLoop, AddLoop, DataLoop, D2Loop;
            byte Found = 0; bool AddrCounted;
            byte Exit;
            short Count, Count2;
            bool IsRead;
            int Found2, Found3;
            const int MaxLoopCount = 1000;
            const byte ClockMask = 16;
            const byte DataMask = 32;

            IsRead = false;
            //I2CDecodedData=Command type as listed below, 
            //0-No command, 1- Stop, 2- Start, 3-ACK, 4-NAK, 5-ADDR-ACK-WRITE,
            //6-ADDR-NAK-WRITE, 7-ADDR-ACK-READ, 8-ADDR-NAK-READ, 9-DATA-ACK-WRITE 
            //10-DATA-NAK-WRITE, 11-DATA-ACK-READ, 12-DATA-NAK-READ, 13-REGADDR-ACK-WRITE,
            //14-REGADDR-NAK-WRITE, 15-Data ACK bit-Write 16-Data ACK bit-Read
            //17-ADDR-ACK-READ, 18-ADDR-NAK-READ, 19- Invalid address read, 20-Invalid address write
            //21-Incomplete address write, 22- ADDR-WRITE operation, 23-Invalid address-write

            for (loop = 0; loop < 1000; loop++) I2CDecodedData[loop] = 0;
            Found2 = Found3 = 0;

            AddrCounted = false;
            for (loop = 0; loop < MaxLoopCount;)
            {
                Found = (byte)FindPulse(LogicData, loop, MaxLoopCount, ref Found2, Found3, DataMask, ClockMask);
                if (Found != 0)
                {
                    if (!AddrCounted) { AddrCounted = true; DsoForm.Disp.I2CFirstCommand = Found2; }
                    if (Found == 1) IsRead = true;
                    DsoForm.Disp.I2CLastCommand = Found2;
                }
                loop = Found2;
                // Writing at Found2 leaves each marker one index after its edge. When no edge
                // remains, Found2 is 1001, which ends the loop and also writes a zero there.
                I2CDecodedData[loop] = Found;
                // A second search follows each start or stop. When it finds another start or stop,
                // loop stays put, so the outer pass finds and stores that edge itself.
                if ((Found == 2) || (Found == 1))
                {
                    Found = (byte)FindPulse(LogicData, loop, MaxLoopCount, ref Found2, Found3, DataMask, ClockMask);
                    if ((Found != 2) && (Found != 1)) loop = Found2;
                    if (Found != 0) DsoForm.Disp.I2CLastCommand = Found2;
                }
            }
            for (loop = 0; loop < 1000; loop++)
            {
                Val = I2CDecodedData[loop];
                if (Val == 1)
                {
                    StartLoop = loop + 1;
                    Exit = 0;
                    AddLoop = 0;
                    DataLoop = 0;
                    Count = 0;
                    //I2CDecodedData = 3 thru 12
                    //               3-ACK, 4-NAK, 5-ADDR-ACK-WRITE,
                    //               6-ADDR-NAK-WRITE, 7-ADDR-ACK-READ, 8-ADDR-NAK-READ, 9-DATA-ACK-WRITE 
                    //               10-DATA-NAK-WRITE, 11-DATA-ACK-READ, 12-DATA-NAK-READ   
                    while (Exit < 1)
                    {
                        if (StartLoop >= MaxLoopCount)
                        {
                            Exit = 1;
                        }
                        else if (I2CDecodedData[StartLoop] == 2)
                        {
                            DataLoop = Count;
                            Exit = 2;
                        }
                        else if (I2CDecodedData[StartLoop] == 1)
                        {
                            AddLoop = (short)Count;
                        }
                        else
                        {
                            Val = I2CDecodedData[StartLoop];
                            if (Val != 0)
                            {
                                Count++; if (Count == 9)
                                {
                                    if (Val == 4)
                                    {
                                        Count = 0;
                                        loop = StartLoop;
                                        I2CDecodedData[StartLoop] = 16;
                                    }
                                    else if (Val == 3)
                                    {
                                        Count = 0;
                                        loop = StartLoop;
                                        I2CDecodedData[StartLoop] = 15;
                                    }
                                    else break;
                                }
                            }
                        }
                        StartLoop++;
                        if (I2CDecodedData[StartLoop] == 1) Exit = 3;
                    }
                    // Exit 1 ends the whole second pass. Exit 3 leaves this span's raw markers as
                    // they are.
                    if (Exit == 1) loop = MaxLoopCount;
                    else if (Exit != 3)
                    {
                        StartLoop = loop;
                        if (AddLoop == 0)
                        {
                            // Positions are counted only on bit markers, so idle samples do not
                            // shift them. Positions 0–3 become 17/18 and 4–6 become 9/10. Position
                            // 7 becomes 19 for a low bit or 23 for a high one.
                            if (DataLoop == 17)
                            {
                                Exit = 0; Count = 0;
                                while (Exit == 0)
                                {
                                    if (I2CDecodedData[StartLoop] == 2) Exit = 1;
                                    switch (Count)
                                    {
                                        case 7:
                                            if (I2CDecodedData[StartLoop] == 4)
                                            {
                                                I2CDecodedData[StartLoop] = 23; Count++;
                                            }
                                            else if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 19; Count++; }
                                            break;
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 17; Count++; }
                                            else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 18; Count++; }
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                            if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 9; Count++; }
                                            else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 10; Count++; }
                                            break;
                                    }
                                    StartLoop++;
                                    if (StartLoop >= MaxLoopCount) Exit = 1;
                                    // Stepping back one leaves loop just before the next stop, so
                                    // the outer for's increment lands on that stop and a new span
                                    // starts there.
                                    if (I2CDecodedData[StartLoop] == 1) { Exit = 3; StartLoop--; }
                                }
                                loop = StartLoop;
                            }

                            else if ((DataLoop) % 9 == 0)
                            {
                                UInt16 RegAdd = 0;
                                Exit = 0; Count = 0;
                                while (Exit == 0)
                                {
                                    if (StartLoop >= MaxLoopCount) Exit = 1;
                                    else if (I2CDecodedData[StartLoop] == 2) Exit = 1;
                                    if (Count == 7)
                                    {
                                        if (I2CDecodedData[StartLoop] == 3)
                                        {
                                            if (DataLoop == 27) { I2CDecodedData[StartLoop] = 13; RegAdd = 13; }
                                            else
                                            { I2CDecodedData[StartLoop] = 14; RegAdd = 14; }
                                            Count++;
                                        }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 22; RegAdd = 22; Count++; }
                                    }
                                    else if ((Count == 0) || (Count == 1) || (Count == 2) || (Count == 3))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 17; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 18; Count++; }
                                    }
                                    else if ((Count == 4) || (Count == 5) || (Count == 6))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 9; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 10; Count++; }
                                    }
                                    else if (Count % 9 == 8)
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 15; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4)
                                        {
                                            // A high acknowledge bit becomes 16 only after a 22
                                            // and only on the last bit (Count == DataLoop - 1).
                                            // Any other high acknowledge bit becomes 20 and ends
                                            // the walk.
                                            if (RegAdd == 22)
                                            {
                                                if (Count == DataLoop - 1) { I2CDecodedData[StartLoop] = 16; }
                                                else { I2CDecodedData[StartLoop] = 20; Exit = 3; }
                                            }
                                            else { I2CDecodedData[StartLoop] = 20; Exit = 3; }
                                            Count++;
                                        }
                                    }
                                    else if ((Count == 9) || (Count == 10) || (Count == 11) || (Count == 12) || (Count == 13)
                                        || (Count == 14) || (Count == 15) || (Count == 16))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 7; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 8; Count++; }
                                    }
                                    else if ((Count % 9 == 0) || (Count % 9 == 1) || (Count % 9 == 2) || (Count % 9 == 3)
                                        || (Count % 9 == 4) || (Count % 9 == 5) || (Count % 9 == 6) || (Count % 9 == 7))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 5; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 6; Count++; }
                                    }
                                    StartLoop++;
                                    if (StartLoop >= MaxLoopCount) Exit = 1;
                                    if (I2CDecodedData[StartLoop] == 1) { Exit = 3; StartLoop--; }
                                }
                                loop = StartLoop;
                            }
                        }
                        else if (((AddLoop - 18) % 9 == 0) && ((DataLoop - 35) % 9 == 0))
                        {
                            // With loop2 = AddLoop − 9, "n + loop2 + 9" is AddLoop + n, so the 1–4
                            // and 5–7 layouts repeat just after AddLoop. Example with AddLoop 18:
                            // 17/18 at 1–4 and 19–22, 9/10 at 5–7 and 23–25, and 7/8 at 10–17.
                            loop2 = AddLoop - 9; Count2 = 0;
                            D2Loop = 0;
                            Exit = 0; Count = 0;
                            while (Exit == 0)
                            {
                                if (StartLoop >= MaxLoopCount) Exit = 1;
                                else if (I2CDecodedData[StartLoop] == 2) Exit = 1;
                                if (Exit == 0)
                                {
                                    if ((Count == 1) || (Count == 2) || (Count == 3) || (Count == 4)
                                        || (Count == (1 + loop2 + 9)) || (Count == (2 + loop2 + 9)) || (Count == (3 + loop2 + 9)) || (Count == (4 + loop2 + 9)))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 17; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 18; Count++; }
                                    }
                                    else if ((Count == 5) || (Count == 6) || (Count == 7) || (Count == 5 + loop2 + 9) || (Count == 6 + loop2 + 9) || (Count == 7 + loop2 + 9))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 9; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 10; Count++; }
                                    }
                                    else if ((Count >= 10) && (Count <= (10 + loop2 - 2)))
                                    {
                                        if (D2Loop == 8)
                                        {
                                            if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 15; Count++; D2Loop = 0; }
                                            else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 16; Count++; D2Loop = 0; }
                                        }
                                        else
                                        {
                                            if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 7; Count++; D2Loop++; }
                                            else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 8; Count++; D2Loop++; }
                                        }
                                    }
                                    else if (Count == 8)
                                    {
                                        // Count 8 maps a low bit to 21 and a high bit to 20.
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 21; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 20; Count++; }
                                    }
                                    else if ((Count >= AddLoop + 10) && (Count <= DataLoop))
                                    {
                                        if (Count2 == 8)
                                        {
                                            if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 15; Count++; Count2 = 0; }
                                            else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 16; Count++; Count2 = 0; }
                                        }
                                        else
                                        {
                                            if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 5; Count++; Count2++; }
                                            else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 6; Count++; Count2++; }
                                        }
                                    }
                                    else if (((Count >= 9) && ((Count - 9) % 9 == 0)) || ((Count > AddLoop) && ((Count - AddLoop + 1) % 9 == 0)))
                                    {
                                        if (I2CDecodedData[StartLoop] == 3) { I2CDecodedData[StartLoop] = 15; Count++; }
                                        else if (I2CDecodedData[StartLoop] == 4) { I2CDecodedData[StartLoop] = 16; Count++; }
                                    }
                                    else if (I2CDecodedData[StartLoop] == 1) Count++;
                                    else if (I2CDecodedData[StartLoop] == 2) Count++;
                                }
                                StartLoop++;
                                if (StartLoop >= MaxLoopCount) Exit = 1;
                                if (I2CDecodedData[StartLoop] == 1) { Exit = 3; StartLoop--; }
                            }
                            loop = StartLoop;
                        }
                    }
                }
            }
            // Jumps the view to the first decoded event only when the view currently sits before
            // it. The clamp to 999 keeps the value inside the scroll bar's 0–1000 range set in
            // I2C_Load. With no events, I2CFirstCommand stays 0 and the view does not move.
            if (DsoForm.Disp.I2CScrollPos < DsoForm.Disp.I2CFirstCommand)
            {
                if (DsoForm.Disp.I2CFirstCommand >= MaxLoopCount) DsoForm.Disp.I2CFirstCommand = MaxLoopCount - 1;
                vScrollBar1.Value = DsoForm.Disp.I2CScrollPos = DsoForm.Disp.I2CFirstCommand;
            }
        }

        /// <summary>
        /// Moving down skips forward to the next index holding an event, cursor A or B, or the
        /// trigger, stopping at 998. Moving up skips back the same way, stopping at 0. These are
        /// the same indexes CalcAddrFromPoint counts. Pos indexes I2CDecodedData, so e.NewValue
        /// must lie within it.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            int Pos;
            Pos = e.NewValue;
            if (e.OldValue < e.NewValue)
            {
                while ((frm1.Hardware.vars.DSOD[DsoForm.ActiveMSO].I2CDecodedData[Pos] == 0)
                    && ((Pos != DsoForm.Disp.CurAPos) && (Pos != DsoForm.Disp.CurBPos) && ((Pos != frm1.Hardware.vars.TrigPosition) && (Pos < 998)))) Pos++;
                e.NewValue = vScrollBar1.Value = DsoForm.Disp.I2CScrollPos = Pos;
            }
            else if (e.OldValue > e.NewValue)
            {
                while ((frm1.Hardware.vars.DSOD[DsoForm.ActiveMSO].I2CDecodedData[Pos] == 0)
                    && ((Pos != (DsoForm.Disp.CurAPos))
                    && (Pos != (DsoForm.Disp.CurBPos)) && (Pos != frm1.Hardware.vars.TrigPosition))
                    && (Pos > 0)) Pos--;
                if (Pos >= 0) e.NewValue = vScrollBar1.Value = DsoForm.Disp.I2CScrollPos = Pos;
                else e.NewValue = vScrollBar1.Value = DsoForm.Disp.I2CScrollPos = 0;
                if (Pos >= 1000)
                    e.NewValue = vScrollBar1.Value = 999;
            }
            RefreshScreen();
        }
        #endregion
        #region "Mouse Events"
        /// <summary>
        /// Maps a mouse y to a capture index. Rows start below the toolbar plus one header row of
        /// FontLA height. A row counts only when it holds an event, cursor A or B, or the trigger.
        /// Row n covers (n−1)·h &lt; Y ≤ n·h, so with h 13, Y 26 is row 2 and Y 27 is row 3.
        /// Returns −1 above the first row, or past the last counted row before index 1000.
        /// </summary>
        private int CalcAddrFromPoint(int yy)
        {
            int Pos;
            int Y, IterCount, FontHeight;
            FontHeight = DsoForm.Disp.FontLA.Height;
            Y = yy - (toolStrip1.Bottom + FontHeight);
            if (Y > 0)
            {
                if ((Y % FontHeight) > 0) IterCount = (Y / FontHeight) + 1;
                else IterCount = (Y / FontHeight);
                Pos = DsoForm.Disp.I2CScrollPos;
                while ((IterCount > 0) && (Pos < 1000))
                {
                    if ((frm1.Hardware.vars.DSOD[DsoForm.ActiveMSO].I2CDecodedData[Pos] != 0) || (Pos == DsoForm.Disp.CurAPos) || (Pos == DsoForm.Disp.CurBPos) || (Pos == frm1.Hardware.vars.TrigPosition)) IterCount--;
                    Pos++;
                }
                if (IterCount == 0)
                {
                    // The loop advanced Pos one past the matched index.
                    if (Pos > 0) Pos--;
                    return Pos;
                }
                return -1;
            }
            return -1;
        }
        private byte IsMouseOnCursor(int xx, int yy)
        {
            byte CurSelected;
            int APos;
            APos = CalcAddrFromPoint(yy);
            if (APos >= 0)
            {
                if (APos == DsoForm.Disp.CurAPos) CurSelected = 1;
                else if (APos == DsoForm.Disp.CurBPos) CurSelected = 2;
                else if (APos == frm1.Hardware.vars.TrigPosition) CurSelected = 3;
                else CurSelected = 0;
            }
            else CurSelected = 0;
            return CurSelected;
        }
        private void I2C_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int APos;
                if (e.Y > ( toolStrip1.Height+ DsoForm.Disp.FontLA.Height))
                {
                    int Y = e.Y;
                    APos = CalcAddrFromPoint(Y);
                    bool Adown = frm1.GetKeyStateTds(Keys.A);
                    bool Bdown = frm1.GetKeyStateTds(Keys.B);
                    bool Tdown = frm1.GetKeyStateTds(Keys.T);
                    // Holding A, B or T while clicking puts that cursor or the trigger on the
                    // clicked index without starting a drag. APos is −1 when the click falls past
                    // the last counted row, and such a click places nothing.
                    if (Adown == true && APos >= 0)
                    {
                        DsoForm.Disp.CurAPos = APos;
                        frm1.RefreshScreen();
                        return;
                    }
                    else if (Bdown == true && APos >= 0)
                    {
                        DsoForm.Disp.CurBPos = APos;
                        frm1.RefreshScreen();
                        return;
                    }
                    else if (Tdown == true && APos >= 0)
                    {
                        frm1.Hardware.vars.TrigPosition = APos;
                        for (int u = 0; u < frm1.Hardware.vars.TotalMSO; u++)
                        {
                            frm1.Hardware.vars.DSOD[u].HardwareNeedsConfiguringMSO = true;
                            frm1.Hardware.vars.DSOD[u].DataValid = false;
                        }
                        frm1.RefreshScreen();
                        return;
                    }
                    // With no key held, a click on a cursor or trigger row starts a drag that
                    // I2C_MouseMove follows until mouse up.
                    CurSelected = IsMouseOnCursor(e.X, e.Y);
                    if (CurSelected == 0) Cursor = Cursors.Arrow;
                    else
                    {
                        ButtonDown = true;
                        Cursor = Cursors.SizeNS;
                    }
                }
            }
        }
        private void I2C_MouseMove(object sender, MouseEventArgs e)
        {
                int FontHeight = DsoForm.Disp.FontLA.Height;
            int APos;
            byte CurSelect;
            int Y = e.Y;
            if (ButtonDown)
            {
                APos = CalcAddrFromPoint(e.Y);
                // Outside 0–999 the dragged marker stays where it was.
                if ((APos >= 0) && (APos < 1000))
                {
                    if (CurSelected == 1) DsoForm.Disp.CurAPos = APos;
                    else if (CurSelected == 2) DsoForm.Disp.CurBPos = APos;
                    else if (CurSelected == 3)
                    {
                        frm1.Hardware.vars.TrigPosition = APos;
                        for (int u = 0; u < frm1.Hardware.vars.TotalMSO; u++)
                        {
                            frm1.Hardware.vars.DSOD[u].HardwareNeedsConfiguringMSO = true;
                            frm1.Hardware.vars.DSOD[u].DataValid = false;
                        }
                    }
                }
                frm1.RefreshScreen();
            }
            else
            {
                CurSelect = IsMouseOnCursor(e.X, e.Y);
                if (CurSelect == 0) Cursor = Cursors.Arrow;
                else Cursor = Cursors.SizeNS;
            }
        }
        private void I2C_MouseUp(object sender, MouseEventArgs e)
        {
            CurSelected = 0;
            Cursor = Cursors.Arrow;
            ButtonDown = false;
        }
        #endregion

        private void tsI2CDecode_Click(object sender, EventArgs e)
        {
            if (tsI2CDecode.SelectedIndex == 0)
            { tsI2CDecode.SelectedIndex = 0; }
            else if (tsI2CDecode.SelectedIndex == 1)
            { tsI2CDecode.SelectedIndex = 1; }
        }

        private void tsI2CDecode_DropDownClosed(object sender, EventArgs e)
        {
            if (tsI2CDecode.SelectedIndex == 0) { DsoForm.Disp.I2CAddressDecodeBits = 8; }
            else if (tsI2CDecode.SelectedIndex == 1) { DsoForm.Disp.I2CAddressDecodeBits = 7; }
            RefreshScreen();
        }
    }
}

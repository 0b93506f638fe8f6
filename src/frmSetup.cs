 using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Runtime.CompilerServices;

namespace MSO1800
{
    public partial class frmSetup : Form
    {
        #region variables
        /// <summary>
        /// Index layout of every color table. There are 43 screen entries (Text = 0 to LA7invalid =
        /// 42), numColors = 43, and the same 43 entries follow as print colors at 43..85. The
        /// constructor uses literal indices (9 for DSO, 27 for LA0, 35 for LA0invalid), and
        /// SetDefaultColors and SetupPens use 35. Inserting or reordering members changes what
        /// those numbers point to. With a byte base, 2 * numColors = 86 still fits.
        /// </summary>
        public enum ColorListDef : byte  { 
            Text=0, 
            CurA, CurB,  
            hGrid, vGrid, vGridLA,
            Background, BackgroundPGOut, 
            Trig,  
            DSO, DSOMem, DSOInvalid, DSOMemInvalid, Offset, 
            DSO2, DSOMem2, DSOInvalid2, DSOMemInvalid2, Offset2, 
            FFT, FFTAvg, FFTMem, FFTMath,
            FFT2, FFTAvg2, FFTMem2, FFTMath2,
            LA0, LA1, LA2, LA3, LA4, LA5, LA6, LA7, 
            LA0invalid, LA1invalid, LA2invalid, LA3invalid, LA4invalid, LA5invalid, LA6invalid, LA7invalid,
            numColors
        };
        public DsoForm MainForm;

        /// <summary>
        /// Each table is [unit 0..7][index 0..85]. Row 0 also holds the interface colors shared by
        /// all units. Pens and brushes stay null until SetupPens runs.
        /// </summary>
        private Pen[][] myPenList;
        private SolidBrush[][] myBrushList;
        private Color[][] myColorList;
        private Color[][] DefaultColorList;
        public string[][] NameLA;
        public bool[][] InvertLA;

        #endregion
        #region Public subroutines and functions
        /// <summary>
        /// MainForm is not set yet, so only the default table is filled here. Live colors come from
        /// SetDefaults, and pens and brushes come from SetupPens.
        /// </summary>
        public frmSetup()
        {
            int i;
            int j;
            this.InitializeComponent();
            // 8 units with 8 logic channels each; the inner index is the channel.
            this.NameLA = new string[8][];

            for (i = 0; i < this.NameLA.Length; i++)
            {
                this.NameLA[i] = new string[8]; //maximum length per channel
            }

            this.InvertLA = new bool[8][];

            for (i = 0; i < this.InvertLA.Length; i++)
            {
                this.InvertLA[i] = new bool[8]; //maximum length per channel
            }

            // screen colors followed by print colors
            this.myPenList = new Pen[8][];
            for (i = 0; i < this.myPenList.Length; i++)
            {
                // 86 entries per unit: screen colors, then print colors.
                this.myPenList[i] = new Pen[2 * (int)ColorListDef.numColors];
            }
            this.myBrushList = new SolidBrush[8][];
            for (i = 0; i < this.myPenList.Length; i++)
            {
                this.myBrushList[i] = new SolidBrush[2 * (int)ColorListDef.numColors];
            }
            this.myColorList = new Color[8][];
            for (i = 0; i < this.myColorList.Length; i++)
            {
                this.myColorList[i] = new Color[2 * (int)ColorListDef.numColors];
            }

            this.DefaultColorList = new Color[8][];
            for (i = 0; i < this.myColorList.Length; i++)
            {
                this.DefaultColorList[i] = new Color[2 * (int)ColorListDef.numColors];
            }

            for (j = 0; j < 8; j++) //up to 8 MSO
            {
            // Default all to black.
            for (i = 0; i < (int)ColorListDef.numColors; i++)
            {
                this.DefaultColorList[j][i] = Color.Black;
            }

            // These literal indices follow ColorListDef: 19 = FFT, 9 = DSO, 6 = Background, 27 =
            // LA0, and so on.
            DefaultColorList[j][19] = Color.Orange;                  //FFT
            DefaultColorList[j][20] = Color.Red;                     //FFT average
            DefaultColorList[j][22] = Color.Green;                   //FFT math
            DefaultColorList[j][21] = Color.White;                   //FFT memory
            DefaultColorList[j][23] = Color.LightGoldenrodYellow;    //FFT - DSO2
            DefaultColorList[j][24] = Color.DarkRed;                 //FFT average - DSO2
            DefaultColorList[j][26] = Color.DarkSeaGreen;            //FFT math - DSO2
            DefaultColorList[j][25] = Color.Gray;                    //FFT memory - DSO2
            DefaultColorList[j][9] = Color.Yellow;                   //DSO  
            DefaultColorList[j][11] = Color.LightGoldenrodYellow;    //DSO (Invalid)              
            DefaultColorList[j][10] = Color.Orange;                  //DSO memory     
            DefaultColorList[j][12] = Color.Orange;                  //DSO memory (Invalid)              
            DefaultColorList[j][14] = Color.FromArgb(255, 0, 128,255);
            DefaultColorList[j][16] = Color.LightBlue;
            DefaultColorList[j][15] = Color.DarkBlue;
            DefaultColorList[j][17] = Color.DarkBlue;                       //____________Data invalid
            DefaultColorList[j][6] = Color.Black;    //Background
            DefaultColorList[j][7] = Color.FromArgb(255, 255, 255, 255);                  //Background (Print out).  
            DefaultColorList[j][0] = Color.White;    //Text
            DefaultColorList[j][1] = Color.LightBlue;   //cursor A
            DefaultColorList[j][2] = Color.Green;    //cursor B
            DefaultColorList[j][8] = Color.Red;   //Trigger cursor
            DefaultColorList[j][3] = Color.DimGray;    //Grid lines
            DefaultColorList[j][4] = Color.DimGray;  //Grid lines
            DefaultColorList[j][5] = Color.DimGray;  //Grid lines
            DefaultColorList[j][13] = Color.LightGray;  //Offset 
            DefaultColorList[j][18] = Color.DarkGray; //Offset (DSO2)
            DefaultColorList[j][27] = GetResistorColorCode(0);   //LA0
            DefaultColorList[j][28] = GetResistorColorCode(1);
            DefaultColorList[j][29] = GetResistorColorCode(2);
            DefaultColorList[j][30] = GetResistorColorCode(3);   
            DefaultColorList[j][31] = GetResistorColorCode(4);
            DefaultColorList[j][32] = GetResistorColorCode(5);
            DefaultColorList[j][33] = GetResistorColorCode(6);   
            DefaultColorList[j][34] = GetResistorColorCode(7);


            // 35 is ColorListDef.LA0invalid, so this loop fills 35..42 from LA0..LA7 (27..34).
            byte Counter = 35;  //didn't work when defined in for loop
            for (int z = (int)ColorListDef.LA0; z <= (int)ColorListDef.LA7; z++)
            {
                byte R = this.DefaultColorList[j][z].R;
                byte G = this.DefaultColorList[j][z].G;
                byte B = this.DefaultColorList[j][z].B;
                byte A = this.DefaultColorList[j][z].A;
                // An invalid-data color is the channel color at 60% alpha, truncated; an opaque
                // 255 becomes 153.
                A = (byte)(A * 0.6);
                this.DefaultColorList[j][Counter] = Color.FromArgb(A,R, G, B);
                Counter++;
            }

            // Copy screen colors to the print colors
            for (i = 0; i < (int)ColorListDef.numColors; i++)
            {
                // Screen entry i is copied to print entry i + 43. The lines below then replace
                // only the print entries that differ.
                this.DefaultColorList[j][(byte)i + (byte)ColorListDef.numColors] = this.DefaultColorList[j][i];
            }

            // Print colors
            this.DefaultColorList[j][(int)ColorListDef.Text + (int)ColorListDef.numColors] = Color.Black;
            this.DefaultColorList[j][(int)ColorListDef.FFTMem + (int)ColorListDef.numColors] = Color.Black;
            this.DefaultColorList[j][(int)ColorListDef.DSOInvalid + (int)ColorListDef.numColors] = Color.Orange;
            this.DefaultColorList[j][(int)ColorListDef.DSOInvalid2 + (int)ColorListDef.numColors] = Color.Yellow;
            this.DefaultColorList[j][(int)ColorListDef.hGrid + (int)ColorListDef.numColors] = Color.Black;
            this.DefaultColorList[j][(int)ColorListDef.vGrid + (int)ColorListDef.numColors] = Color.Black;
            this.DefaultColorList[j][(int)ColorListDef.vGridLA + (int)ColorListDef.numColors] = Color.Black;
            this.DefaultColorList[j][(int)ColorListDef.Offset + (int)ColorListDef.numColors] = Color.Black;

            this.DefaultColorList[j][(int)ColorListDef.LA0 + (int)ColorListDef.numColors] = Color.BurlyWood;
            this.DefaultColorList[j][(int)ColorListDef.LA1 + (int)ColorListDef.numColors] = Color.Red;
            this.DefaultColorList[j][(int)ColorListDef.LA2 + (int)ColorListDef.numColors] = Color.Orange;
            this.DefaultColorList[j][(int)ColorListDef.LA3 + (int)ColorListDef.numColors] = Color.Yellow;
            this.DefaultColorList[j][(int)ColorListDef.LA4 + (int)ColorListDef.numColors] = Color.Green;
            this.DefaultColorList[j][(int)ColorListDef.LA5 + (int)ColorListDef.numColors] = Color.Blue;
            this.DefaultColorList[j][(int)ColorListDef.LA6 + (int)ColorListDef.numColors] = Color.Purple;
            this.DefaultColorList[j][(int)ColorListDef.LA7 + (int)ColorListDef.numColors] = Color.DarkGray;
            }
        }// Initialize()

        /// <summary>
        /// MainForm must be set, and DsoForm.ActiveMSO must index DSOD, before the form is shown.
        /// Several assignments below raise the controls' change handlers, which write the same
        /// values back and can flag hardware reconfiguration.
        /// </summary>
        private void frmSetup_Load(object sender, EventArgs e)
        {
            label_HWDetectStat.Text = "";
            // The waveform buttons are shown only in function generator mode;
            // cgOutConnectorMode_SelectedIndexChanged keeps the same rule.
            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc == 1) // function generator
            {
                btnFuncSaw.Visible = btnFuncTriangle.Visible = btnFuncSine.Visible = true;
            }
            else
            {
                btnFuncSaw.Visible = btnFuncTriangle.Visible = btnFuncSine.Visible = false;
            }
            lbSerialStg.Text = MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].FullSerialNumberString.ToString();
            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].HardwareStatus == (byte)MainForm.Hardware.vars.HARDWARE_DEMO_MODE)
            {
                lbStatus.Text = "Demo mode";
            }
            else
            {
                lbStatus.Text = "Hardware detected";
            }
            lbPortStg.Text = MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].CommPortStg;
            lbSoftwareVersion.Text = DsoForm.VersionNum;
            
            RefreshButtons();
            this.tabLA.BackColor = this.tabColors.BackColor = this.tabPrint.BackColor = this.tabCursors.BackColor = this.tabFile.BackColor = this.tabMeasurements.BackColor = this.tabMisc.BackColor = this.BackColor;
            // Clearing drops the designer's "Demo mode" item. With one unit or fewer, both
            // selectors stay empty and hidden, and ActiveMSO is left as it is.
            cbMSOSelect.Items.Clear();
            if (MainForm.Hardware.vars.TotalMSO > 1)
            {
                int i;
                for (i = 0; i < MainForm.Hardware.vars.TotalMSO; i++)
                {
                    cbMSOSelect.Items.Add(MainForm.Hardware.vars.DSOD[i].SerialNumber.ToString());
                }
                cbMSOSelect.SelectedIndex = DsoForm.ActiveMSO;
            }
            else
            {
                cbMSOSelect.Visible = lbMSO.Visible = false;
            }
            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].NumDSOCh < 2)
            { //Only one DSO channel
                this.btnFFT2.Visible = this.btnFFTAvg2.Visible = this.btnFFTMem2.Visible = this.btnFFTMath2.Visible = this.btnColorDSO2.Visible = this.btnColorDSOmem2.Visible = false;
            }

            //LA tab
            cbMSOSelectLATab.Items.Clear();
            if (MainForm.Hardware.vars.TotalMSO > 1)
            {
                int i;
                for (i = 0; i < MainForm.Hardware.vars.TotalMSO; i++)
                {
                    cbMSOSelectLATab.Items.Add(MainForm.Hardware.vars.DSOD[i].SerialNumber.ToString());
                }
                cbMSOSelectLATab.SelectedIndex = DsoForm.ActiveMSO;
            }
            else
            {
                cbMSOSelectLATab.Visible = lbMSOLATab.Visible = false;
            }


            // Setting Text raises tbLAName*_TextChanged, which writes the same value back. Names
            // and invert flags are read from MainForm.Setup. btnResetLANames_Click writes this
            // instance's NameLA but reads MainForm.Setup's, so the two must be the same form.
            this.tbLAName1.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][0];
            this.tbLAName2.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][1];
            this.tbLAName3.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][2];
            this.tbLAName4.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][3];
            this.tbLAName5.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][4];
            this.tbLAName6.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][5];
            this.tbLAName7.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][6];
            this.tbLAName8.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][7];

            // The boxes start unchecked, so any channel stored as inverted raises
            // Invert*_CheckedChanged here, which finds the flag already stored.
            this.Invert1.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][0];
            this.Invert2.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][1];
            this.Invert3.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][2];
            this.Invert4.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][3];
            this.Invert5.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][4];
            this.Invert6.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][5];
            this.Invert7.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][6];
            this.Invert8.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][7];


            //reset logic family if out of range

            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LAThreshold >= cbLAThreshold.Items.Count)
            {
                // LAThreshold indexes cbLAThreshold's items. A stored value past the end is
                // clamped to the last item, and the clamped value is written back to the unit.
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LAThreshold = (ushort)(cbLAThreshold.Items.Count - 1);
            }

            // Assigning a changed index raises cbLAThreshold_SelectedIndexChanged, which sets
            // HardwareNeedsConfiguringDAC. On the first load the index moves from -1, so the flag
            // is set then.
            cbLAThreshold.SelectedIndex = (int)MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LAThreshold;

            // DispLAPulseWidth must be 0..3, matching the four designer items; any other value
            // throws from the SelectedIndex setter.
            cbPulseWidthDisplay.SelectedIndex = (int)DsoForm.Disp.DispLAPulseWidth;

            // Printing tab
            DispPrnColorModes();

            // Cursor tab
            this.cbCurATime.Checked = DsoForm.Disp.DispCurATime;
            this.cbCurBTime.Checked = DsoForm.Disp.DispCurBTime;
            this.cbCurAVolt.Checked = DsoForm.Disp.DispCurAVolt;
            this.cbCurBVolt.Checked = DsoForm.Disp.DispCurBVolt;

            // File tab
            this.cbAutoSave.Checked = DsoForm.Disp.AutoSaveSettingsData;
            this.cbDataLog.Checked = DsoForm.Disp.DataLog;
            this.tbDataLogFileName.Text = DsoForm.Disp.DataLogFileName;
            this.tbDataLogFolderName.Text = DsoForm.Disp.DataLogFolderName;
            this.cbLoadMemoryFromDatalogFiles.Checked = DsoForm.Disp.LoadMemoryFromDatalogFiles;

            // Display Tab
            if (DsoForm.Disp.LineThickness > 0) this.cbLineThickness.SelectedIndex = DsoForm.Disp.LineThickness - 1;

            // Printing tab
            this.cbPrnUserDef.Checked = this.cbPrnBW.Checked = this.cbPrnColor.Checked = false;

            // Measurement tab
            chkTimeDiv.Checked = DsoForm.Disp.Measurements[13];
            // Each checkbox owns a fixed slot of Disp.Measurements (0..18), and the slot order
            // differs from the screen order; the matching handler writes the same slot.
            chkCurA.Checked = DsoForm.Disp.Measurements[0];
            chkCurB.Checked = DsoForm.Disp.Measurements[1];
            chkCurAB.Checked = DsoForm.Disp.Measurements[2];
            chkCycles.Checked = DsoForm.Disp.Measurements[4];
            chkFreq.Checked = DsoForm.Disp.Measurements[3];
            chkMax.Checked = DsoForm.Disp.Measurements[7];
            chkMin.Checked = DsoForm.Disp.Measurements[6];
            chkPeakPeak.Checked = DsoForm.Disp.Measurements[8];
            chkPeriod.Checked = DsoForm.Disp.Measurements[5];
            chkPulseWidthRise.Checked = DsoForm.Disp.Measurements[18];
            chkPulseWidthFall.Checked = DsoForm.Disp.Measurements[17];
            chkMean.Checked = DsoForm.Disp.Measurements[9];
            chkMedian.Checked = DsoForm.Disp.Measurements[10];
            chkFalltime.Checked = DsoForm.Disp.Measurements[11];
            chkRisetime.Checked = DsoForm.Disp.Measurements[12];
            chkACRMS.Checked = DsoForm.Disp.Measurements[14];
            cbVoltCurAt.Checked = DsoForm.Disp.Measurements[15];
            cbVoltCurBt.Checked = DsoForm.Disp.Measurements[16];
            // The range items are added here, not in the designer. Their order must match
            // cbRange_SelectedIndexChanged and MeasurementDispRange values 0..3.
            this.cbRange.Items.Clear();
            this.cbRange.Items.Add("Entire buffer");
            this.cbRange.Items.Add("Cursor A to B");
            this.cbRange.Items.Add("Cursor A to T");
            this.cbRange.Items.Add("Cursor B to T");
            cbRange.SelectedIndex = (int)DsoForm.Disp.MeasurementDispRange;



            // Misc.
            if (DsoForm.Disp.EnableAdvancedMenus)
            {
                groupFFTSettings.Visible = true;
                this.FFTVertScale.Text = DsoForm.Disp.FFTCustomVertScaleNum.ToString();
                this.FFTVertUnits.Text = DsoForm.Disp.FFTCustomVertUnits;
                if (DsoForm.Disp.FFTCustomVertScale)
                {
                    cbFFTEnableCustomUnits.Checked = true;
                }
                else
                {
                    cbFFTEnableCustomUnits.Checked = false;
                }
            }
            else
            { //advanced menus disabled
                groupFFTSettings.Visible = false;
            }

            // Only 'S' leaves the box unchecked. Any other stored style shows as knobs, and
            // because the box changes from unchecked its handler rewrites the style as 'K'.
            if (DsoForm.Disp.KnobControlStyle == 'S')
            {
                cbKnobControl.Checked = false;
            }
            else
            {
                cbKnobControl.Checked = true;
            }

            if (DsoForm.Disp.DisplaySampleRate)
            {
                cbDisplaySampleRate.Checked = true;
            }
            else
            {
                cbDisplaySampleRate.Checked = false;
            }

            // Only 'T' counts as time; the handler writes back 'T' or 'S'.
            if (DsoForm.Disp.TimeOrSamples == 'T')
            {
                cbTimeAsTime.Checked = true;
            }
            else
            {
                cbTimeAsTime.Checked = false;
            }
            // The box shows the inverse of AbsoluteTime: ticked means relative to the trigger.
            if (DsoForm.Disp.AbsoluteTime == true)
            {
                cbCursorMeasurementsRelativeToTrig.Checked = false;
            }
            else
            {
                cbCursorMeasurementsRelativeToTrig.Checked = true;
            }
            // Combo index to TrigOutSrc mapping: 0 to 0, 1 to 1, 2 to 3. Any other TrigOutSrc
            // shows as trigger out. The handler raised by this assignment then stores 0 and,
            // because the value changed, flags the unit for reconfiguration.
            switch (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc)
            {
                case 1: // function generator
                    cgOutConnectorMode.SelectedIndex = 1;
                    break;
                case 3: // white noise
                    cgOutConnectorMode.SelectedIndex = 2;
                    break;
                case 0: // trigger out
                default:
                    cgOutConnectorMode.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Resets colors and logic channel names for all 8 units. MainForm must be set, because
        /// SetColor reads TotalMSO; rows of units above TotalMSO are not written.
        /// </summary>
        public void SetDefaults()
        {
            int j;
            for (j = 0; j < 8; j++) { 
            SetDefaultColors(j);
             }
        }

        //Copy default to color list setting
        public void SetDefaultColor(int unitNum, byte Val)
        {
            // This goes through SetColor, so interface colors also land in row 0, and unit numbers
            // above TotalMSO are ignored.
            SetColor(unitNum, Val, this.DefaultColorList[unitNum][Val]);
        }

        /// <summary>
        /// Restores one unit's colors, and also its logic channel names to "Ch 0".."Ch 7". Pens are
        /// not rebuilt here; callers follow with DeletePens and SetupPens.
        /// </summary>
        public void SetDefaultColors(int unitNum)
        {
              
            // Set LA names in UI
            for (byte i = 0; i < 8; i++)
            {
                NameLA[unitNum][i] = "Ch " + i.ToString();
            }

            // Set default colors
            for (byte i = 0; i < (int)ColorListDef.numColors; i++)
            {
                SetDefaultColor(unitNum, i);
            }
            SetDefaultColor(unitNum, (int)ColorListDef.FFT);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTAvg);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTMem);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTMath);
            SetDefaultColor(unitNum, (int)ColorListDef.FFT2);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTAvg2);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTMem2);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTMath2);
            SetDefaultColor(unitNum, (int)ColorListDef.DSO);
            SetDefaultColor(unitNum, (int)ColorListDef.DSOMem);

            SetDefaultColor(unitNum, (int)ColorListDef.DSO2);
            SetDefaultColor(unitNum, (int)ColorListDef.DSOMem2);

            SetDefaultColor(unitNum, (int)ColorListDef.Background);
            SetDefaultColor(unitNum, (int)ColorListDef.BackgroundPGOut);
            SetDefaultColor(unitNum, (int)ColorListDef.CurA);
            SetDefaultColor(unitNum, (int)ColorListDef.CurB);
            SetDefaultColor(unitNum, (int)ColorListDef.Trig);
            SetDefaultColor(unitNum, (int)ColorListDef.hGrid);
            SetDefaultColor(unitNum, (int)ColorListDef.vGrid);
            SetDefaultColor(unitNum, (int)ColorListDef.vGridLA);
            SetDefaultColor(unitNum, (int)ColorListDef.Text);
            SetDefaultColor(unitNum, (int)ColorListDef.Offset);

            SetDefaultColor(unitNum, (int)ColorListDef.LA0);
            SetDefaultColor(unitNum, (int)ColorListDef.LA1);
            SetDefaultColor(unitNum, (int)ColorListDef.LA2);
            SetDefaultColor(unitNum, (int)ColorListDef.LA3);
            SetDefaultColor(unitNum, (int)ColorListDef.LA4);
            SetDefaultColor(unitNum, (int)ColorListDef.LA5);
            SetDefaultColor(unitNum, (int)ColorListDef.LA6);
            SetDefaultColor(unitNum, (int)ColorListDef.LA7);

            byte Counter = 35;  //didn't work when defined in for loop
            for (int z = (int)ColorListDef.LA0; z <= (int)ColorListDef.LA7; z++)
            {
                SetDefaultColor(unitNum, Counter);
                Counter++;
            }
            // Print half, indices 43..85. The byte arithmetic stays below 256 because the largest
            // index is 85.
            for (byte z = 0; z < (byte)ColorListDef.numColors; z++)
            {
                SetDefaultColor(unitNum, (byte)((byte)z + (byte)ColorListDef.numColors));
            }
            SetDefaultColor(unitNum, (int)ColorListDef.Text + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.FFTMem + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.DSOInvalid + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.hGrid + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.vGrid + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.vGridLA + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.Offset + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA0 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA1 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA2 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA3 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA4 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA5 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA6 + (int)ColorListDef.numColors);
            SetDefaultColor(unitNum, (int)ColorListDef.LA7 + (int)ColorListDef.numColors);
        }


        /// <summary>
        /// Values 0..7 give the default logic channel colors in channel order. Any other value
        /// gives Gray, the same as 7.
        /// </summary>
        public Color GetResistorColorCode(int num)
        {
            Color col = Color.Gray;
            switch (num)
            {
                case 0:
                    col = Color.BurlyWood;
                    break;
                case 1:
                    col = Color.Red;
                    break;
                case 2:
                    col = Color.Orange;
                    break;
                case 3:
                    col = Color.Yellow;
                    break;
                case 4:
                    col = Color.Green;
                    break;
                case 5:
                    col = Color.Blue;
                    break;
                case 6:
                    col = Color.Purple;
                    break;
                case 7:
                    col = Color.Gray;
                    break;
            }
            return col;
        }

        /// <summary>
        /// Rebuilds pens and brushes for all 8 units from myColorList. It first derives the
        /// invalid-data colors (DSOInvalid, DSOInvalid2, LA0invalid..LA7invalid) as 60% alpha of
        /// their channel colors, replacing whatever they held, so those entries always follow their
        /// channel color. Old pens are not disposed here; ResetColors_Click and SetItemColor call
        /// DeletePens first.
        /// </summary>
        public void SetupPens()
        {
            for (int j = 0; j < 8; j++)
            { //up to 8 MSO
                // Invalid data colors are transparent versions of the data colors
                byte R;
                byte G;
                byte B;
                byte A;

                R = this.myColorList[j][(int)ColorListDef.DSO].R;
                G = this.myColorList[j][(int)ColorListDef.DSO].G;
                B = this.myColorList[j][(int)ColorListDef.DSO].B;
                A = this.myColorList[j][(int)ColorListDef.DSO].A;
                // Example: opaque yellow (A = 255) gives A = 153; an already transparent color
                // stays at 0.
                A = (byte)(A * 0.6);
                    SetColor(j, (int)ColorListDef.DSOInvalid, Color.FromArgb(A, R, G, B));

                R = this.myColorList[j][(int)ColorListDef.DSO2].R;
                G = this.myColorList[j][(int)ColorListDef.DSO2].G;
                B = this.myColorList[j][(int)ColorListDef.DSO2].B;
                A = this.myColorList[j][(int)ColorListDef.DSO2].A;
                A = (byte)(A * 0.6);
                SetColor(j, (int)ColorListDef.DSOInvalid2, Color.FromArgb(A, R, G, B));
                // Make pen list with colors
                this.myPenList[j][(int)ColorListDef.DSOInvalid] =
                new Pen(this.GetColor(0, j, (int)ColorListDef.DSOInvalid));

                this.myPenList[j][(int)ColorListDef.DSOInvalid2] =
                new Pen(this.GetColor(1, j, (int)ColorListDef.DSOInvalid2));


                // 35 is LA0invalid; LA0..LA7 map to 35..42.
                byte Counter = 35;  //didn't work when defined in for loop
                for (int z = (int)ColorListDef.LA0; z <= (int)ColorListDef.LA7; z++)
                {
                    R = this.myColorList[j][z].R;
                    G = this.myColorList[j][z].G;
                    B = this.myColorList[j][z].B;
                    A = this.myColorList[j][z].A;
                    A = (byte)(A * 0.6);
                    this.SetColor(j, Counter, Color.FromArgb(A,R, G, B));
                    Counter++;
                }

                // All 86 entries, screen and print, take their color from GetColor with channel 0.
                // Grid pens are always 1 pixel wide, so their dash lengths in SetupGridPen are in
                // pixels. Every other pen takes Disp.LineThickness as its width.
                for (int i = 0; i < 2 * (int)ColorListDef.numColors; i++)
                { 
                    switch (i)
                    {
                        case (int)ColorListDef.hGrid:
                        case (int)ColorListDef.vGrid:
                        case (int)ColorListDef.vGridLA:

                            this.myPenList[j][i] = new Pen(
                                 this.GetColor(0, j, (byte)i), 1);
                            break;
                        case (int)ColorListDef.DSO:

                            this.myPenList[j][i] = new Pen(
                                 this.GetColor(0, j, (byte)i),
                                (float)DsoForm.Disp.LineThickness);
                            break;
                            case (int)ColorListDef.DSO2:

                            this.myPenList[j][i] = new Pen(
                                 this.GetColor(0, j, (byte)i),
                                (float)DsoForm.Disp.LineThickness);
                            break;
                            default:
                            this.myPenList[j][i] = new Pen(
                                 this.GetColor(0, j, (byte)i),
                                (float)DsoForm.Disp.LineThickness);
                            break;
                    }
                    this.myBrushList[j][i] = new SolidBrush(this.GetColor(0, j, (byte)i));

                }
            }
            // This must run after the pens are created, because SetupGridPen sets dash styles on
            // these pen objects and a new Pen starts solid.
            this.SetupGridPen(DsoForm.Disp.DivWidth, DsoForm.Disp.DivHeight);

        }// SetupPens()

        /// <summary>
        /// Chan 1 selects the second DSO channel: DSO, memory, invalid, offset and FFT requests are
        /// redirected to their *2 entries. Print scheme 2 (user defined) and screen drawing use the
        /// screen pens. Scheme 0 uses the print half at PenNum + 43 and ignores Chan, so both
        /// channels print in the first channel's print color. Any other scheme, and any PenNum of
        /// 86 or more, gives the shared Pens.Black, which callers must not change or dispose.
        /// </summary>
        public Pen GetPen(byte Chan, int UnitNum, byte PenNum)
        {

            Pen objReturn;

            if (PenNum < 2 * (int)ColorListDef.numColors)
            {
                if (DsoForm.Disp.PrintColorScheme == 2 || DsoForm.Disp.ScreenDisplay == true)
                {
                    if (Chan == 1)
                    {
                        switch (PenNum)
                        {
                            case (int)ColorListDef.DSO:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.DSO2];
                                break;
                            case (int)ColorListDef.DSOMem:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.DSOMem2];
                                break;
                            case (int)ColorListDef.DSOInvalid:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.DSOInvalid2];
                                break;
                            case (int)ColorListDef.DSOMemInvalid:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.DSOMemInvalid2];
                                break;
                            case (int)ColorListDef.Offset:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.Offset2];
                                break;
                            case (int)ColorListDef.FFT:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.FFT2];
                                break;

                            case (int)ColorListDef.FFTAvg:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.FFTAvg2];
                                break;
                            case (int)ColorListDef.FFTMem:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.FFTMem2];
                                break;
                            case (int)ColorListDef.FFTMath:
                                objReturn = this.myPenList[UnitNum][(int)ColorListDef.FFTMath2];
                                break;

                            default:
                                objReturn = this.myPenList[UnitNum][(int)PenNum];
                                break;
                        }
                    }
                    else
                    {
                        objReturn = this.myPenList[UnitNum][(int)PenNum];
                    }
                    // This sets DashStyle on the stored pen itself. A dashed grid or cursor pen
                    // used for printing therefore stays solid on screen until SetupPens or
                    // SetupGridPen sets its dash style again.
                    if (DsoForm.Disp.ScreenDisplay == false)
                    {
                        objReturn.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }
                }
                else if (DsoForm.Disp.PrintColorScheme == 0)
                {
                    objReturn = this.myPenList[UnitNum][PenNum+ (byte)ColorListDef.numColors];
                }
                else
                {
                    //Print color B&W. 
                    objReturn = Pens.Black;
                }
            }
            else
            {
                //Default
                objReturn = Pens.Black;
            }
            return objReturn;
        }

        /// <summary>
        /// Uses the same selection rules as GetPen, applied to brushes. The black fallback is the
        /// shared Brushes.Black.
        /// </summary>
        public SolidBrush GetBrush(byte Chan, int UnitNum, byte Val)
        {
            SolidBrush objReturn;
            if (Val < 2 * (int)ColorListDef.numColors)
            {
                if (DsoForm.Disp.PrintColorScheme == 2 || DsoForm.Disp.ScreenDisplay == true)
                {
                    if (Chan == 1)
                    {
                        switch (Val)
                        {
                            case (int)ColorListDef.DSO:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.DSO2];
                                break;
                            case (int)ColorListDef.DSOMem:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.DSOMem2];
                                break;
                            case (int)ColorListDef.DSOInvalid:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.DSOInvalid2];
                                break;
                            case (int)ColorListDef.DSOMemInvalid:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.DSOMemInvalid2];
                                break;
                            case (int)ColorListDef.Offset:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.Offset2];
                                break;
                            case (int)ColorListDef.FFT:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.FFT2];
                                break;

                            case (int)ColorListDef.FFTAvg:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.FFTAvg2];
                                break;
                            case (int)ColorListDef.FFTMem:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.FFTMem2];
                                break;
                            case (int)ColorListDef.FFTMath:
                                objReturn = this.myBrushList[UnitNum][(int)ColorListDef.FFTMath2];
                                break;

                            default:
                                objReturn = this.myBrushList[UnitNum][(int)Val];
                                break;
                        }
                    }
                    else
                    {
                        objReturn = this.myBrushList[UnitNum][(int)Val];
                    }
                }
                else if (DsoForm.Disp.PrintColorScheme == 0)
                {
                    objReturn = this.myBrushList[UnitNum][Val + (byte)ColorListDef.numColors];
                }
                else
                {
                    //Print color B&W. 
                    objReturn = (SolidBrush)Brushes.Black;
                }
            }
            else
            {
                //Default
                objReturn = (SolidBrush)Brushes.Black;
            }
            return objReturn;
        }
        /// <summary>
        /// An out-of-range Val is ignored, and so is a UnitNum above TotalMSO; a UnitNum equal to
        /// TotalMSO is still written. Interface colors (text, cursors, grids, backgrounds and
        /// trigger, in both screen and print form) are written to row 0 as well as to UnitNum,
        /// because GetColor always reads them from row 0.
        /// </summary>
        public void SetColor(int UnitNum, byte Val, Color cVal)
        {

            if ((Val < 2 * (int)ColorListDef.numColors) && (UnitNum <= this.MainForm.Hardware.vars.TotalMSO))
            {
                switch (Val)
                { //these apply to general interface
                    case (int)ColorListDef.Text:
                    case (int)ColorListDef.CurA:
                    case (int)ColorListDef.CurB:
                    case (int)ColorListDef.hGrid:
                    case (int)ColorListDef.vGrid:
                    case (int)ColorListDef.vGridLA:
                    case (int)ColorListDef.Background:
                    case (int)ColorListDef.BackgroundPGOut:
                    case (int)ColorListDef.Trig:
                    case (int)ColorListDef.Text + (int)ColorListDef.numColors:
                    case (int)ColorListDef.CurA + (int)ColorListDef.numColors:
                    case (int)ColorListDef.CurB + (int)ColorListDef.numColors:
                    case (int)ColorListDef.hGrid + (int)ColorListDef.numColors:
                    case (int)ColorListDef.vGrid + (int)ColorListDef.numColors:
                    case (int)ColorListDef.vGridLA + (int)ColorListDef.numColors:
                    case (int)ColorListDef.Background + (int)ColorListDef.numColors:
                    case (int)ColorListDef.BackgroundPGOut + (int)ColorListDef.numColors:
                    case (int)ColorListDef.Trig + (int)ColorListDef.numColors:
                        //make it so these colors are always the same regardless of MSO selected
                    this.myColorList[0][(int)Val] = this.myColorList[UnitNum][(int)Val] = cVal;
                        
                    break;
                    default:
                    this.myColorList[UnitNum][(int)Val] = cVal;
                    break;
                }
            }
        }

        /// <summary>
        /// Checks each connected unit's screen colors. The unit is reset to defaults, logic channel
        /// names included, in three cases: the background equals every trace color, every trace
        /// color is fully transparent, or any screen entry has alpha 0 (for example a never-set
        /// Color.Empty). Print entries are not checked. All pens are rebuilt after each unit that
        /// is reset.
        /// </summary>
        public void AreColorsGood()
        {
            byte a;
            int i;
            bool SetDefault = false;
            for (i = 0; i < MainForm.Hardware.vars.TotalMSO; i++)
            { //up to 8 MSO
                SetDefault = false;
                // If the background matches all ten trace colors, no trace would be visible.
                if ((this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.DSO)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(1, i, (byte)ColorListDef.DSO2)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA0)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA1)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA2)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA3)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA4)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA5)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA6)) &&
                    (this.GetColor(0, i, (byte)ColorListDef.Background) == this.GetColor(0, i, (byte)ColorListDef.LA7)))
                {
                    SetDefault = true;
                }
                else
                {
                    if ((this.GetColor(0, i, (byte)ColorListDef.DSO).A == 0) &&
                        (this.GetColor(1, i, (byte)ColorListDef.DSO2).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA0).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA1).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA2).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA3).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA4).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA5).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA6).A == 0) &&
                        (this.GetColor(0, i, (byte)ColorListDef.LA7).A == 0))
                    {
                        SetDefault = true;
                    }
                }
                for (a = 0; a < (byte)ColorListDef.numColors; a++)
                {
                    if (this.myColorList[i][a].A == 0)
                    {
                        this.SetDefaultColor(i,a);
                        SetDefault = true;
                    }
                }

                if (SetDefault)
                {
                    SetDefaultColors(i);
                    this.DeletePens();
                    this.SetupPens();
                }
            }
        }
        /// <summary>
        /// Returns Black for a Val of 86 or more or a UnitNum of 8 or more. Chan 1 redirects trace
        /// entries to their *2 entries. Interface colors come from row 0 for either channel, and
        /// everything else comes from the unit's own row.
        /// </summary>
        public Color GetColor(byte Chan, int UnitNum, byte Val)
        {
            Color objReturn = Color.Red;
            if ((Val < 2 * (int)ColorListDef.numColors) && (UnitNum < 8))
            {
                if (Chan == 1)
                {
                    switch (Val)
                    {
                        case (int)ColorListDef.DSO:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.DSO2];
                            break;
                        case (int)ColorListDef.DSOMem:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.DSOMem2];
                            break;
                        case (int)ColorListDef.DSOInvalid:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.DSOInvalid2];
                            break;
                        case (int)ColorListDef.DSOMemInvalid:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.DSOMemInvalid2];
                            break;
                        case (int)ColorListDef.Offset:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.Offset2];
                            break;
                        case (int)ColorListDef.FFT:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.FFT2];
                            break;

                        case (int)ColorListDef.FFTAvg:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.FFTAvg2];
                            break;
                        case (int)ColorListDef.FFTMem:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.FFTMem2];
                            break;
                        case (int)ColorListDef.FFTMath:
                            objReturn = this.myColorList[UnitNum][(int)ColorListDef.FFTMath2];
                            break;
                        case (int)ColorListDef.Text:
                        case (int)ColorListDef.CurA:
                        case (int)ColorListDef.CurB:
                        case (int)ColorListDef.hGrid:
                        case (int)ColorListDef.vGrid:
                        case (int)ColorListDef.vGridLA:
                        case (int)ColorListDef.Background:
                        case (int)ColorListDef.BackgroundPGOut:
                        case (int)ColorListDef.Trig:
                        case (int)ColorListDef.Text + (int)ColorListDef.numColors:
                        case (int)ColorListDef.CurA + (int)ColorListDef.numColors:
                        case (int)ColorListDef.CurB + (int)ColorListDef.numColors:
                        case (int)ColorListDef.hGrid + (int)ColorListDef.numColors:
                        case (int)ColorListDef.vGrid + (int)ColorListDef.numColors:
                        case (int)ColorListDef.vGridLA + (int)ColorListDef.numColors:
                        case (int)ColorListDef.Background + (int)ColorListDef.numColors:
                        case (int)ColorListDef.BackgroundPGOut + (int)ColorListDef.numColors:
                        case (int)ColorListDef.Trig + (int)ColorListDef.numColors:
                            objReturn = this.myColorList[0][(int)Val];
                            break;
                        default:
                            objReturn = this.myColorList[UnitNum][(int)Val];
                            break;
                    }
                }
                else
                {
                    switch (Val)
                    {
                        //these colors are for the interface not the MSO specific settings                      
                        case (int)ColorListDef.Text:
                        case (int)ColorListDef.CurA:
                        case (int)ColorListDef.CurB:
                        case (int)ColorListDef.hGrid:
                        case (int)ColorListDef.vGrid:
                        case (int)ColorListDef.vGridLA:
                        case (int)ColorListDef.Background:
                        case (int)ColorListDef.BackgroundPGOut:
                        case (int)ColorListDef.Trig:
                        case (int)ColorListDef.Text + (int)ColorListDef.numColors:
                        case (int)ColorListDef.CurA + (int)ColorListDef.numColors:
                        case (int)ColorListDef.CurB + (int)ColorListDef.numColors:
                        case (int)ColorListDef.hGrid + (int)ColorListDef.numColors:
                        case (int)ColorListDef.vGrid + (int)ColorListDef.numColors:
                        case (int)ColorListDef.vGridLA + (int)ColorListDef.numColors:
                        case (int)ColorListDef.Background + (int)ColorListDef.numColors:
                        case (int)ColorListDef.BackgroundPGOut + (int)ColorListDef.numColors:
                        case (int)ColorListDef.Trig + (int)ColorListDef.numColors:
                            objReturn = this.myColorList[0][(int)Val];
                            break;

                        //these colors may have MSO specific values                            
                        default:
                            objReturn = this.myColorList[UnitNum][(int)Val];
                            break;
                    }
                }
            }
            else
            {
                objReturn = Color.Black;
            }

            return objReturn;
        }

        /// <summary>
        /// Requires SetupPens to have run, since the entries start out null. Pens already handed
        /// out by GetPen become disposed, so SetupPens must follow before the next draw.
        /// </summary>
        public void DeletePens()
        {
            byte j = 0;
            byte i;
            for (j = 0; j < 8; j++) { 
            for (i = 0; i < (int)ColorListDef.numColors; i++)
            {
                this.myBrushList[j][i].Dispose();
                this.myPenList[j][i].Dispose();
            }
        }
        }
        #endregion

        #region Private subroutines and functions

        /// <summary>
        /// Interface buttons show row 0, and trace and LA buttons show the active unit's row,
        /// matching where SetColor and GetColor keep those colors.
        /// </summary>
        private void RefreshButtons()
        {
            this.btnGrid.BackColor = this.myColorList[0][(int)ColorListDef.vGrid];
            this.btnColorBack.BackColor = this.myColorList[0][(int)ColorListDef.Background];
            this.btnColorBackPGOut.BackColor = this.myColorList[0][(int)ColorListDef.BackgroundPGOut];

            this.btnColorText.BackColor = this.myColorList[0][(int)ColorListDef.Text];
            this.btnColorTrig.BackColor = this.myColorList[0][(int)ColorListDef.Trig];
            this.btnColorCur1.BackColor = this.myColorList[0][(int)ColorListDef.CurA];
            this.btnColorCur2.BackColor = this.myColorList[0][(int)ColorListDef.CurB];
            this.btnColorDSO.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSO];
            this.btnColorDSOmem.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSOMem];

            
            this.btnColorDSO2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSO2];
            this.btnColorDSOmem2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSOMem2];
            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].NumDSOCh < 2)
            { //Only one DSO channel
                this.btnColorDSO2.Visible = this.btnColorDSOmem2.Visible = false;
            }

            this.btnColorLA1.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA0];
            this.btnColorLA2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA1];
            this.btnColorLA3.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA2];
            this.btnColorLA4.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA3];
            this.btnColorLA5.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA4];
            this.btnColorLA6.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA5];
            this.btnColorLA7.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA6];
            this.btnColorLA8.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA7];


            this.btnFFT.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFT];           
            this.btnFFTAvg.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTAvg];            
            this.btnFFTMem.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMem];
            this.btnFFTMath.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMath];
            this.btnFFT2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFT2];           
            this.btnFFTAvg2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTAvg2];            
            this.btnFFTMem2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMem2];
            this.btnFFTMath2.BackColor = this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMath2];

            this.tbLAName1.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][0];
            this.tbLAName2.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][1];
            this.tbLAName3.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][2];
            this.tbLAName4.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][3];
            this.tbLAName5.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][4];
            this.tbLAName6.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][5];
            this.tbLAName7.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][6];
            this.tbLAName8.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][7];

            // Assigning Checked raises Invert*_CheckedChanged whenever the stored value differs
            // from the box. After an MSO switch, ActiveMSO already names the new unit, whose
            // flag the handler finds already stored, so its data is not toggled.
            this.Invert1.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][0];
            this.Invert2.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][1];
            this.Invert3.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][2];
            this.Invert4.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][3];
            this.Invert5.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][4];
            this.Invert6.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][5];
            this.Invert7.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][6];
            this.Invert8.Checked = this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][7];

        }// RefreshButtons()

        /// <summary>
        /// val refers directly to a myColorList element, so the chosen color bypasses SetColor, and
        /// the interface buttons pass row 0 themselves. On OK the pens are rebuilt from the new
        /// table, which also recomputes the invalid-data colors, and then the screen is refreshed.
        /// Cancel changes nothing.
        /// </summary>
        private void SetItemColor(ref Color val)
        {
            colorDlgDSO.Color = val;
            if (colorDlgDSO.ShowDialog() == DialogResult.OK)
            {
                val = colorDlgDSO.Color;
                this.RefreshButtons();
                this.DeletePens();
                this.SetupPens();
                this.MainForm.RefreshScreen();
            }
        }

        /// <summary>
        /// Only the active unit is reset, including its logic channel names, which RefreshButtons
        /// then shows in the LA tab.
        /// </summary>
        private void ResetColors_Click(object sender, EventArgs e)
        {
            SetDefaultColors(DsoForm.ActiveMSO);
            RefreshButtons();
            DeletePens();
            SetupPens();
            MainForm.RefreshScreen();
        }

        private void btnColorDSO2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSO2]);
        }
        private void btnColorDSOmem2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSOMem2]);
        }
        private void btnColorDSO_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSO]);
        }
        private void btnColorDSOmem_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.DSOMem]);
        }
        private void btnColorLA1_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA0]);
        }
        private void btnColorLA2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA1]);
        }

        private void btnColorLA3_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA2]);
        }

        private void btnColorLA4_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA3]);
        }

        private void btnColorLA5_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA4]);
        }

        private void btnColorLA6_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA5]);
        }

        private void btnColorLA7_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA6]);
        }

        private void btnColorLA8_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.LA7]);
        }
        private void btnColorBack_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.Background]);
        }
        private void btnColorBackPGOut_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.BackgroundPGOut]);
        }

        private void btnColorText_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.Text]);
        }

        private void btnColorTrig_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.Trig]);
        }

        private void btnColorCur1_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.CurA]);
        }

        private void btnColorCur2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.CurB]);
        }

        /// <summary>
        /// One button drives all three grid colors: the copy makes hGrid and vGridLA follow vGrid.
        /// SetItemColor has already rebuilt the pens before this copy, so SetupPens runs again to
        /// pick up the copied colors. SetupPens ends with SetupGridPen, which reapplies the dash
        /// patterns.
        /// </summary>
        private void btnGrid_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[0][(int)ColorListDef.vGrid]);
            this.myColorList[0][(int)ColorListDef.hGrid] =
            this.myColorList[0][(int)ColorListDef.vGridLA] =
            this.myColorList[0][(int)ColorListDef.vGrid];
            this.SetupGridPen(DsoForm.Disp.DivWidth, DsoForm.Disp.DivHeight);
            this.SetupPens();
        }

        private void btnFFT_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFT]);
        }

        private void btnFFTAvg_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTAvg]);
        }

        private void btnFFTMem_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMem]);
        }

        private void btnFFTMath_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMath]);
        }

        private void btnFFT2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFT2]);
        }

        private void btnFFTAvg2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTAvg2]);
        }

        private void btnFFTMem2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMem2]);
        }

        private void btnFFTMath2_Click(object sender, EventArgs e)
        {
            this.SetItemColor(ref this.myColorList[DsoForm.ActiveMSO][(int)ColorListDef.FFTMath2]);
        }

        /// <summary>
        /// Index 0..3 means width 1..4. All pens are recreated because SetupPens reads
        /// LineThickness only when it creates them.
        /// </summary>
        private void cbLineThickness_SelectedIndexChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.LineThickness = this.cbLineThickness.SelectedIndex + 1;
            this.DeletePens();
            this.SetupPens();
        }

        /// <summary>
        /// Stores the typed name for the active unit; the designer limits typing to 8 characters,
        /// but assigned Text is not limited.
        /// </summary>
        private void tbLAName1_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][0] = this.tbLAName1.Text;
        }

        private void tbLAName2_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][1] = this.tbLAName2.Text;
        }

        private void tbLAName3_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][2] = this.tbLAName3.Text;
        }

        private void tbLAName4_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][3] = this.tbLAName4.Text;
        }

        private void tbLAName5_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][4] = this.tbLAName5.Text;
        }

        private void tbLAName6_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][5] = this.tbLAName6.Text;
        }

        private void tbLAName7_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][6] = this.tbLAName7.Text;
        }

        private void tbLAName8_TextChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1006");
            this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][7] = this.tbLAName8.Text;
        }

        /// <summary>
        /// The combo index is stored as the logic family and the DAC is flagged for
        /// reconfiguration, so the index must stay aligned with the item order.
        /// </summary>
        private void cbLAThreshold_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1026");
            this.MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LAThreshold = (ushort)this.cbLAThreshold.SelectedIndex;
            this.MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].HardwareNeedsConfiguringDAC = true;
        }

        private void cbPulseWidthDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.MainForm.helpProvider1.SetHelpKeyword(this.tbLAName1, "1026");
            DsoForm.Disp.DispLAPulseWidth =(short)this.cbPulseWidthDisplay.SelectedIndex;
        }

        private void cbAutoSave_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbAutoSave.Checked == true)
            {
                DsoForm.Disp.AutoSaveSettingsData = true;
            }
            else
            {
                DsoForm.Disp.AutoSaveSettingsData = false;
            }
        }
        private void chkACRMS_CheckedChanged(object sender, EventArgs e)
        {
            // Slot 14. Each measurement handler writes its own fixed slot and then repaints.
            DsoForm.Disp.Measurements[14] = this.chkACRMS.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkTimeDiv_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[13] = this.chkTimeDiv.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkCurA_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[0] = this.chkCurA.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkCurB_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[1] = this.chkCurB.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkCurAB_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[2] = this.chkCurAB.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkFreq_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[3] = this.chkFreq.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkCycles_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[4] = this.chkCycles.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkPulseWidthRise_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[18] = this.chkPulseWidthRise.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkPulseWidthFall_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[17] = this.chkPulseWidthFall.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkPeriod_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[5] = this.chkPeriod.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkRisetime_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[12] = this.chkRisetime.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkFalltime_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[11] = this.chkFalltime.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkMin_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[6] = this.chkMin.Checked;
            this.MainForm.RefreshScreen();
        }

        private void cbVoltCurAt_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[15] = this.cbVoltCurAt.Checked;
            this.MainForm.RefreshScreen();
        }

        private void cbVoltCurBt_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[16] = this.cbVoltCurBt.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkMax_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[7] = this.chkMax.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkPeakPeak_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[8] = this.chkPeakPeak.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkMean_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[9] = this.chkMean.Checked;
            this.MainForm.RefreshScreen();
        }

        private void chkMedian_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.Measurements[10] = this.chkMedian.Checked;
            this.MainForm.RefreshScreen();
        }

        private void cbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 casts to 255 and matches no case, so the range keeps its value
            // and only the screen is refreshed.
            switch ((byte)this.cbRange.SelectedIndex)
            {
                case 0: // entire buffer
                    DsoForm.Disp.MeasurementDispRange = 0;
                    break;
                case 1: // cursor A to B
                    DsoForm.Disp.MeasurementDispRange = 1;
                    break;
                case 2: // cursor A to T
                    DsoForm.Disp.MeasurementDispRange = 2;
                    break;
                case 3: // cursor B to T
                    DsoForm.Disp.MeasurementDispRange = 3;
                    break;
            }
            this.MainForm.RefreshScreen();

        }

        private void cbCurATime_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.DispCurATime = this.cbCurATime.Checked;
            this.MainForm.RefreshScreen();
        }

        private void cbCurBTime_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.DispCurBTime = this.cbCurBTime.Checked;
            this.MainForm.RefreshScreen();
        }

        private void cbCurAVolt_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.DispCurAVolt = this.cbCurAVolt.Checked;
            this.MainForm.RefreshScreen();
        }

        private void cbCurBVolt_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.DispCurBVolt = this.cbCurBVolt.Checked;
            this.MainForm.RefreshScreen();
        }


        private void cbDisplaySampleRate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDisplaySampleRate.Checked)
            {
                DsoForm.Disp.DisplaySampleRate = true;
            }
            else
            {
                DsoForm.Disp.DisplaySampleRate = false;
            }
            MainForm.SetupSampleRateStatus();
            MainForm.RefreshScreen();
        }


        private void cbTimeAsTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTimeAsTime.Checked)
            {
                DsoForm.Disp.TimeOrSamples = 'T';
            }
            else
            {
                DsoForm.Disp.TimeOrSamples = 'S';
            }
            this.MainForm.RefreshScreen();
        }

        private void cbFFTEnableCustomUnits_CheckedChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.FFTCustomVertScale = cbFFTEnableCustomUnits.Checked;
        }

        private void FFTVertScale_TextChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.FFTCustomVertScaleTxt = this.FFTVertScale.Text;
            try
            {
                DsoForm.Disp.FFTCustomVertScaleNum = Convert.ToDouble(DsoForm.Disp.FFTCustomVertScaleTxt);
            }
            catch
            {
                MessageBox.Show("Please enter numberic values only.");
            }
        }

        private void FFTVertUnits_TextChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.FFTCustomVertUnits = this.FFTVertUnits.Text;
        }
        private void cbCursorMeasurementsRelativeToTrig_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCursorMeasurementsRelativeToTrig.Checked)
            {
                DsoForm.Disp.AbsoluteTime = false;
            }
            else
            {
                DsoForm.Disp.AbsoluteTime = true;
            }
            this.MainForm.RefreshScreen();
        }


        private void cgOutConnectorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // old is kept so that the hardware is flagged, and the capture marked invalid, only
            // when the source really changes. Reselecting the same mode does nothing more.
            byte old = MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc;
            // Index 2 stores source 3, not 2; frmSetup_Load uses the same mapping in reverse.
            switch (cgOutConnectorMode.SelectedIndex)
            {
                case 0:
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc = 0; // trigger out
                    break;
                case 1:
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc = 1; // function generator
                    break;
                case 2:
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc = 3; // white noise
                    break;

                default:
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc = 0;
                    break;
            }
            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc == 1)
            {
                btnFuncSaw.Visible = btnFuncTriangle.Visible = btnFuncSine.Visible = true;
            }
            else
            {
                btnFuncSaw.Visible = btnFuncTriangle.Visible = btnFuncSine.Visible = false;
            }
            if (old != MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigOutSrc)
            {
                this.MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].HardwareNeedsConfiguringMSO = true;
                this.MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].HardwareNeedsConfiguringPG = true;
                this.MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].DataValid = false;
            }
        }

        /// <summary>
        /// Editing is refused while a pattern may be playing: GoStat 1 with slope (1) or group (2)
        /// start, or GoStatPG 1 with level start (3). After the editor closes, the pattern is sent
        /// only when real hardware was found, so in demo mode the edit stays local.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // PG running in auto mode with slope (1) or group (2) start, or in PG auto mode with level (3) start
            if ((MainForm.Hardware.vars.GoStat == 1) && ((MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGStartMode == 1) || (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGStartMode == 2)) || ((MainForm.Hardware.vars.GoStatPG == 1) && (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGStartMode == 3)))
            {
                MessageBox.Show("Please stop PG before editing data");
                return;
            }
            PGEdit form7 = new PGEdit();
            form7.frm1 = this.MainForm;
            form7.ShowDialog();

            if (this.MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].HardwareStatus == this.MainForm.Hardware.vars.HARDWARE_FOUND)
            {
                this.MainForm.Hardware.PGSendDataToMSO(this.MainForm.Hardware.vars.serialPort1[DsoForm.ActiveMSO],DsoForm.timer1, DsoForm.ActiveMSO);
            }
        }

        /// <summary>
        /// The three print-scheme boxes act as one choice: ticking one clears the others and stores
        /// the scheme (2 user defined, 1 black and white, 0 color). Unticking the current box calls
        /// DispPrnColorModes, which ticks it again, so one always stays ticked. frmSetup_Load
        /// relies on this when it clears all three boxes after DispPrnColorModes.
        /// </summary>
        private void cbPrnUserDef_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbPrnUserDef.Checked)
            {
                this.cbPrnBW.Checked = this.cbPrnColor.Checked = false;
                DsoForm.Disp.PrintColorScheme = 2;
            }
            DispPrnColorModes();
        }

        private void cbPrnBW_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbPrnBW.Checked)
            {
                this.cbPrnUserDef.Checked = this.cbPrnColor.Checked = false;
                DsoForm.Disp.PrintColorScheme = 1;
            }
            DispPrnColorModes();
        }

        private void cbPrnColor_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbPrnColor.Checked)
            {
                this.cbPrnUserDef.Checked = this.cbPrnBW.Checked = false;
                DsoForm.Disp.PrintColorScheme = 0;
            }
            DispPrnColorModes();
        }

        /// <summary>
        /// Ticks the boxes that match the stored scheme and print range; each tick raises that
        /// box's handler, which stores the same value back. Scheme values outside 0..2, and ranges
        /// other than 3 and 4, leave the boxes as they are.
        /// </summary>
        private void DispPrnColorModes()
        {
            switch (DsoForm.Disp.PrintColorScheme)
            {
                case 0:
                    this.cbPrnColor.Checked = true;
                    break;
                case 1:
                    this.cbPrnBW.Checked = true;
                    break;
                case 2:
                    this.cbPrnUserDef.Checked = true;
                    break;
            }

            switch (DsoForm.Disp.PrintRange)
            {
                case 3:
                    this.cbPrintEntireBuffer.Checked = true;
                    break;
                case 4:
                    this.cbPrintCursorAB.Checked = true;
                    break;
            }

        }
        /// <summary>
        /// Sets dash styles on the grid, cursor and trigger pens of all 8 units, so call it only
        /// after SetupPens has created them. Custom tick patterns are used only in display modes 1,
        /// 3 and 4, and only when a division is tall enough: height at least a third of the width,
        /// or above 27. Otherwise the grids are dotted.
        /// </summary>
        public void SetupGridPen(double pDivWidth, double pDivHeight)
        {
            int i;
            // main, FFT and FFT display modes
            if ((DsoForm.Disp.DisplayMode == 1) || (DsoForm.Disp.DisplayMode == 3) || (DsoForm.Disp.DisplayMode == 4))
            {
                if ((pDivHeight >=( pDivWidth / 3))|| (pDivHeight > 27))
                {
                    // The tick unit is a thirteenth of the division height. Patterns are skipped
                    // when it falls below 1, which is a division under 13. Example: height 65
                    // gives v = 5.
                    float v = (float)(pDivHeight / 13.0);

                    if (v >= 1)
                    {
                        // Vertical grid - small tick marks
                        float[] dashValues = new float[66];
                        // The vertical grid pattern has 66 entries, alternating dash and gap.
                        // Dashes are v long, except entries 8, 16, ... 64 (every fourth dash after
                        // the first), which are 2v. Gaps are 2v, and the final gap is v. With v =
                        // 5 on the 1-pixel grid pen this gives 5-pixel ticks, 10-pixel long ticks
                        // and 10-pixel spaces.
                        for (i = 0; i < 66; i += 2)
                        {
                            dashValues[i] = v;
                        }
                        for (i = 8; i < 66; i += 8)
                        {
                            dashValues[i] = v * 2;
                        }
                        for (i = 1; i < 64; i += 2)
                        {
                            dashValues[i] = v * 2;
                        }
                        dashValues[65] = v;

                        for (i = 0; i < 8; i++)
                        {
                            myPenList[i][(int)ColorListDef.vGrid].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            myPenList[i][(int)ColorListDef.vGrid].DashPattern = dashValues;
                        }

                        // Cursor A
                        float[] dashValues2 = new float[50];
                        // Cursor A uses 25 dashes and 25 gaps, all 2v. Cursor pens are as wide as
                        // the line thickness, and GDI+ measures dash lengths in pen widths, so
                        // these dashes lengthen with thicker lines.
                        for (i = 0; i < 50; i += 2)
                        {
                            dashValues2[i] = v * 2;
                        }
                        for (i = 1; i < 50; i += 2)
                        {
                            dashValues2[i] = v * 2;
                        }
                        for (i = 0; i < 8; i++)
                        {
                            myPenList[i][(int)ColorListDef.CurA].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            myPenList[i][(int)ColorListDef.CurA].DashPattern = dashValues2;
                        }

                        // Cursor B
                        dashValues2[0] = v;
                        // Cursor B keeps the cursor A values except a first dash of v. The trigger
                        // pattern below differs only by a first dash of 3v.
                        for (i = 1; i < 50; i += 2)
                        {
                            dashValues2[i] = v * 2;
                        }
                        for (i = 2; i < 50; i += 2)
                        {
                            dashValues2[i] = v * 2;
                        }
                        for (i = 0; i < 8; i++)
                        {
                            myPenList[i][(int)ColorListDef.CurB].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            myPenList[i][(int)ColorListDef.CurB].DashPattern = dashValues2;
                        }

                        // Trigger Level
                        dashValues2[0] = v * 3;
                        for (i = 1; i < 50; i += 2)
                        {
                            dashValues2[i] = v * 2;
                        }
                        for (i = 2; i < 50; i += 2)
                        {
                            dashValues2[i] = v * 2;
                        }
                        for (i = 0; i < 8; i++)
                        {
                            myPenList[i][(int)ColorListDef.Trig].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            myPenList[i][(int)ColorListDef.Trig].DashPattern = dashValues2;
                        }
                    }

                    // Horizontal grid - small tick marks
                    float[] dashValues5 = new float[82];
                    // Horizontal grid ticks are sized from the division width instead. The layout
                    // is the same over 82 entries: v dashes, doubled from entry 8 on every fourth
                    // dash, 2v gaps, and a final gap of v.
                    float dVertGrid_Tick = (float)(pDivWidth / 13.0);
                    if (dVertGrid_Tick >= 1.0)
                    {
                        for (i = 0; i < 82; i += 2)
                        {
                            dashValues5[i] = dVertGrid_Tick;
                        }
                        for (i = 8; i < 82; i += 8)
                        {
                            dashValues5[i] = dVertGrid_Tick * 2;

                        }
                        for (i = 1; i < 80; i += 2)
                        {
                            dashValues5[i] = dVertGrid_Tick * 2;
                        }
                        dashValues5[81] = dVertGrid_Tick;


                        for (i = 0; i < 8; i++)
                        {
                            myPenList[i][(int)ColorListDef.hGrid].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                            myPenList[i][(int)ColorListDef.hGrid].DashPattern = dashValues5;
                        }
                    }


                }
                else
                {
                    for (i = 0; i < 8; i++)
                    {
                        myPenList[i][(int)ColorListDef.hGrid].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        myPenList[i][(int)ColorListDef.vGrid].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        myPenList[i][(int)ColorListDef.vGridLA].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    }
                }
            }
            else
            {
                for (i = 0; i < 8; i++)
                {
                    myPenList[i][(int)ColorListDef.hGrid].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    myPenList[i][(int)ColorListDef.vGrid].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }
            }
            // LA grid
            for (i = 0; i < 8; i++)
            {
                // This runs after both branches, so the LA grid is dotted in every display mode.
                myPenList[i][(int)ColorListDef.vGridLA].DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
        }


        /// <summary>
        /// Print range 3 is the entire buffer and 4 is cursor A to B. Unticking leaves PrintRange
        /// unchanged, so both boxes can end up clear.
        /// </summary>
        private void cbPrintEntireBuffer_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbPrintEntireBuffer.Checked)
            {
                this.cbPrintCursorAB.Checked = false;
                DsoForm.Disp.PrintRange = 3; // entire buffer
            }
        }

        private void cbPrintCursorAB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbPrintCursorAB.Checked)
            {
                this.cbPrintEntireBuffer.Checked = false;
                DsoForm.Disp.PrintRange = 4; // cursor A to B
            }
        }
        #endregion

        /// <summary>
        /// Accepts only '0'..'9' (codes 48..57) and backspace (8); every other key is swallowed by
        /// setting Handled.
        /// </summary>
        private void VerifyKey09(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            if (c < 48 || c > 57)
            {
                if (c != 8)
                {
                    e.Handled = true;
                }
            }

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void btnFuncTriangle_Click(object sender, EventArgs e)
        {

            BuildSerialData(2);
        }

        private void btnFuncSine_Click(object sender, EventArgs e)
        {
            BuildSerialData(0);
        }

        private void btnFuncSaw_Click(object sender, EventArgs e)
        {
            BuildSerialData(1);

        }

        /// <summary>
        /// Builds waveform 0 (sine), 1 (sawtooth) or 2 (triangle) as a 1-bit density stream in the
        /// active unit's PG buffer. Any other selector leaves the lookup all zero, which gives an
        /// all-zero pattern. Only the active unit's buffers change; the pattern is flagged to be
        /// sent with the next configuration of the unit.
        /// </summary>
        private void BuildSerialData( int WaveSelector)
        {
            // Save current data
            for (int i = 0; i < 1024; i++)
            {
                // The current pattern and IO modes are copied to the Cal buffers, all 1024
                // entries, before the waveform overwrites PGData and PGIOMode.
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGDataCalBuffer[i] = MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i];
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGDataCalIOMode[i] = MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGIOMode[i];

            }
            for (int i = 0; i < 1024; i++)
            {
                // Every entry is cleared first, with all IO modes set to 0xff. The interleave loop
                // then rewrites all of PGData.
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] = 0;
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGIOMode[i] = 0xff;
            }

            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGOutputEnable = 0;

            // 1024 bytes of 8 bits hold exactly the 8192-bit stream. PGEnd below is set to 1023 to
            // match this length.
            uint bufferLength = 1024;
            byte[] lookup = new byte[32]; // lookup memory for sine generator
            //create a lookup table Sine(n) n=0:2*Pi() with vector output from 0:255
            if (WaveSelector == 0)
            {
                int n;
                for (n = 0; n < 32; n += 1)
                {
                    // n / 32 of a full turn in degrees, 11.25° per step; n = 8 is 90°.
                    double myN = (double)(((double)n / (double)32) * 360);
                    double myRadian = System.Math.PI * myN / 180;
                    double rtn = System.Math.Sin(myRadian);

                    // (sin + 1) * 127.99 maps -1..1 onto 0..255.98, and the byte cast truncates. n
                    // = 0 gives 127, n = 8 (90°) gives 255, and n = 24 (270°) gives 0. Scaling by
                    // 128 would reach 256 at the peak, which does not fit in a byte.
                    rtn = (rtn + 1) * 127.99;
                    lookup[n] = (byte)rtn;
                }
            }
            else if (WaveSelector == 1)
            {
                int n;
                for (n = 0; n < 32; n += 1)
                {
                    // The sawtooth rises 0, 8, ... 248 and never reaches 256, so the byte cast
                    // never wraps.
                    lookup[n] = (byte)((uint)n * 8); // sawtooth
                }
            }
            else if (WaveSelector == 2)
            {
                // triangle
                lookup[0] = 128;
                // The triangle starts at mid-scale 128 and rises by 16 to a peak of 255 at entry 8
                // (256 - 1, so it fits a byte). It falls to 0 at entry 24 and climbs back to 112,
                // so entry 31 leads into entry 0 with one more step of 16.
                lookup[1] = (128 + 16);
                lookup[2] = (128 + 32);
                lookup[3] = (128 + 48);
                lookup[4] = (128 + 64);
                lookup[5] = (128 + 80);
                lookup[6] = (128 + 96);
                lookup[7] = (128 + 112);
                lookup[8] = (128 + 128) - 1;
                lookup[9] = (128 + 112);
                lookup[10] = (128 + 96);
                lookup[11] = (128 + 80);
                lookup[12] = (128 + 64);
                lookup[13] = (128 + 48);
                lookup[14] = (128 + 32);
                lookup[15] = (128 + 16);
                lookup[16] = (128 + 0);
                lookup[17] = (0 + 112);
                lookup[18] = (0 + 96);
                lookup[19] = (0 + 80);
                lookup[20] = (0 + 64);
                lookup[21] = (0 + 48);
                lookup[22] = (0 + 32);
                lookup[23] = (0 + 16);
                lookup[24] = (0 + 0);
                lookup[25] = (0 + 16);
                lookup[26] = (0 + 32);
                lookup[27] = (0 + 48);
                lookup[28] = (0 + 64);
                lookup[29] = (0 + 80);
                lookup[30] = (0 + 96);
                lookup[31] = (0 + 112);
            }

            /* Build serial string
            \\ The algorithm adds a step to the previous one
            \\ for a given delta this will represent a sine wave
            \\ the addition causes an overflw the kickback to the + half of the char
            \\ in that event the routine adds 768 (512 for 81.91Mhz clock) 
            \\ to the overflow value to align value the so that
            \\ the transitiion to the negative side appears graceful
            \\ see examples about adding +768 (512 for 81.91Mhz clock) to adjust
            \\ addition.
            */

            //Define some calculation variables
            short newAdd, oldAdd;
            short OldVal;
            short sumVal;
            short sVal;
            byte[] Dsine = new byte[8192];

            //initialize some variables.
            newAdd = 0;
            oldAdd = 0;
            Dsine[0] = 0;
            // Each of the 32 lookup entries is held for 256 output bits, so Dsine fills 32 * 256 =
            // 8192 entries with one bit each.
            for (int i = 0; i < 32; i++)
            {
                OldVal = (short)lookup[i];
                for (int k = 0; k < 256; k++)
                {
                    // The offset depends on bit 9 of the previous accumulator, which is the bit
                    // output one step earlier. It has to be tested before the new sum is formed,
                    // or the feedback would use the current bit.
                    if ((oldAdd & 512) != 0)
                    {
                        newAdd = 768;// Set the sine offset
                    }
                    else
                    {
                        newAdd = 0; // Set the sine offset
                    }

                    // Adding 768 is the same as subtracting 256 once the sum is masked to 10 bits,
                    // so each step does accumulator += sample - 256 * previous output bit. Over
                    // the 256 steps of one sample, the share of 1 bits is about sample / 256. A
                    // sample of 0 gives all zeros. A sample of 128 alternates 1, 0, 1, 0: the
                    // accumulator runs 0, 128, 256, 384, 512, then 384, 512, 384. A sample of 255
                    // gives almost all ones.
                    sumVal = (short)(OldVal + newAdd);
                    sVal = (short)(sumVal + oldAdd);
                    // The accumulator is held to 10 bits (0..1023). Bit 9 (value 512) is both the
                    // output bit and the flag tested at the top of the next step.
                    oldAdd = (short)(sVal & 1023);
                    if ((oldAdd & 512) != 0)
                    {
                        Dsine[(i * 256) + k] = 1;
                    }
                    else
                    {
                        Dsine[(i * 256) + k] = 0;
                    }
                }
            }



            //interleave data
            for (int i = 0; i < bufferLength; i++)
            {
                // Bit b of PGData[i] carries Dsine[b * 1024 + i], so each of the eight output bits
                // plays one consecutive eighth of the stream, which is four lookup entries.
                // Example: bit 3 of PGData[5] is Dsine[3077], the sixth output bit of lookup entry
                // 12.
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] = Dsine[i];
                if (Dsine[1024 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 2;
                }

                if (Dsine[2048 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 4;
                }

                if (Dsine[3072 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 8;
                }
                if (Dsine[4096 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 16;
                }
                if (Dsine[5120 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 32;
                }
                if (Dsine[6144 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 64;
                }
                if (Dsine[7168 + i] != 0)
                {
                    MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGData[i] |= 128;
                }
            }

            // The pattern plays the whole 0..1023 buffer. Start mode 3 is the level start that
            // btnEdit_Click treats as running while GoStatPG is 1.
            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGLoopMode = 1;
            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGStartMode = 3; // level start
            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGsampleInterval = 10;
            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGStart = 0;
            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].PGEnd = 1023;
            MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].HardwareNeedsConfiguringPG = true;
        }

        private void btnResetLANames_Click(object sender, EventArgs e)
        {
            for (byte i = 0; i < 8; i++)
            {
                NameLA[DsoForm.ActiveMSO][i] = "Ch " + i.ToString();
            }
            this.tbLAName1.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][0];
            this.tbLAName2.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][1];
            this.tbLAName3.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][2];
            this.tbLAName4.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][3];
            this.tbLAName5.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][4];
            this.tbLAName6.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][5];
            this.tbLAName7.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][6];
            this.tbLAName8.Text = this.MainForm.Setup.NameLA[DsoForm.ActiveMSO][7];
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void bDatalogCounterReset_Click(object sender, EventArgs e)
        {
            DsoForm.Disp.DataLogCounter = 0;
        }

        private void cbAutoSave_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbLoadMemoryFromDatalogFiles_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbLoadMemoryFromDatalogFiles.Checked)
            {
                DsoForm.Disp.LoadMemoryFromDatalogFiles = true;
            }
            else
            {
                DsoForm.Disp.LoadMemoryFromDatalogFiles = false;
            }
        }

        private void cbDataLog_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbDataLog.Checked)
            {
                DsoForm.Disp.DataLog = true;
            }
            else
            {
                DsoForm.Disp.DataLog = false;
            }
        }

        /// <summary>
        /// The dialog starts in the current log folder, and Cancel changes nothing. Setting the
        /// text box raises its TextChanged handler, which stores the same path again.
        /// </summary>
        private void bBrowse_MouseClick(object sender, MouseEventArgs e)
        {
            String savePath = "c:\\";

            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.SelectedPath = DsoForm.Disp.DataLogFolderName;

           
            if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Get file path
                savePath = fb.SelectedPath;
                tbDataLogFolderName.Text = savePath;
                DsoForm.Disp.DataLogFolderName = savePath;
            }


        }

        private void tbDataLogFileName_TextChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.DataLogFileName = this.tbDataLogFileName.Text;
        }

        /// <summary>
        /// Rejects any character above 'z' (code 122), which covers '{', '|', '}', '~' and all
        /// non-ASCII text, plus the listed punctuation. Control characters such as backspace pass.
        /// Pasted text does not go through KeyPress.
        /// </summary>
        private void tbDataLogFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool allowChar = true; 

            if (c > 122)
            {
                 allowChar = false;
            }

            else
            {
                switch (c)
                {
                    case '?':
                    case '[':
                    case ']':
                    case '/':
                    case '\\':
                    case '=':
                    case '+':
                    case '<':
                    case '>':
                    case ':':
                    case ';':
                    case '"':
                    case ',':
                    case '*':
                        // The file name must not contain any of these characters
                        allowChar = false;
                        break;
                }
            }

            if (!allowChar)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the file name box, except that '\\' and ':' are allowed so full paths can
        /// be typed.
        /// </summary>
        private void tbDataLogFolderName_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool allowChar = true;

            if (c > 122)
            {
                allowChar = false;
            }

            else
            {
                switch (c)
                {
                    case '?':
                    case '[':
                    case ']':
                    case '/':
                    case '=':
                    case '+':
                    case '<':
                    case '>':
                    case ';':
                    case '"':
                    case ',':
                    case '*':
                        // The folder name must not contain any of these characters
                        allowChar = false;
                        break;
                }
            }

            if (!allowChar)
            {
                e.Handled = true;
            }
        }

        private void tbDataLogFolderName_TextChanged(object sender, EventArgs e)
        {
            DsoForm.Disp.DataLogFolderName = this.tbDataLogFolderName.Text;
        }

        private void cbKnobControl_CheckedChanged(object sender, EventArgs e)
        {
            if (cbKnobControl.Checked)
            {
                DsoForm.Disp.KnobControlStyle = 'K';
            }
            else
            {
                DsoForm.Disp.KnobControlStyle = 'S';
            }
        }

        /// <summary>
        /// A SelectedIndex of -1 (left by Items.Clear) or anything past the 8 units is ignored. The
        /// two selectors mirror each other: setting the other one raises its handler, which sets
        /// this one to the same index. An unchanged index raises no event, so the chain stops
        /// there.
        /// </summary>
        private void cbMSOSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMSOSelect.SelectedIndex >= 0 && cbMSOSelect.SelectedIndex <= 7)
            {
                DsoForm.ActiveMSO = cbMSOSelectLATab.SelectedIndex = cbMSOSelect.SelectedIndex;
                RefreshButtons();

            }
        }

        private void cbMSOSelectLATab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMSOSelectLATab.SelectedIndex >= 0 && cbMSOSelectLATab.SelectedIndex <= 7)
            {
               DsoForm.ActiveMSO = cbMSOSelect.SelectedIndex = cbMSOSelectLATab.SelectedIndex;
                RefreshButtons();
            }
        }
        /// <summary>
        /// Flips logic channel 'bit' in all 1024 captured samples of the active unit, and flips the
        /// matching character of its trigger word so the trigger condition still matches the shown
        /// data. Calling it twice restores both.
        /// </summary>
        private void InvertLAData(byte bit)
        {
            byte bit_value = 0;
            // bit must be 0..7; 1 << 8 becomes 0 after the byte cast. Example: bit 5 gives 0x20.
            bit_value = (byte)(1 << bit);  //maximum shift by 7

            for (int i = 0; i < 1024; i++)
            {   // Toggle bit
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData[i] = (byte)(MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].LogicData[i] ^ bit_value);
            }
            //must also invert the LA cursor -invert the string for the cursor
            string temp;
            // TrigLAWord holds one character per channel, MSB first, so channel 'bit' is
            // character c = 7 - bit, and the word must be 8 characters long for
            // Substring(c + 1, 7 - c). Only '1' and '0' are swapped; any other character is kept.
            // Example: bit 2 (c 5) of "11001010" gives "11001" + "1" + "10" = "11001110".
            int c = 7 - bit;
            if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord[c] == '1') {
                //replace 1 with 0 in the string
                temp =  MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord.Substring(0, c); //if c =5, first 5
                temp += '0';
                // For bit 0 (c 7) nothing follows the flipped character.
                if (c <7 ){ //if c<=6
                temp += MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord.Substring(c + 1, 7-c); 
                }
                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord = temp;
            }
            else if (MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord[c] == '0')
            {
                //replace 0 with 1 in the string
                temp =  MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord.Substring(0, c);
                temp += '1';

                if (c < 7)
                {
                    temp += MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord.Substring(c + 1, 7 - c);
                }

                MainForm.Hardware.vars.DSOD[DsoForm.ActiveMSO].TrigLAWord = temp;
            }
            MainForm.RefreshScreen();
        }

        /// <summary>
        /// A change of Checked that differs from the unit's stored flag toggles the data once.
        /// Assigning the stored flag to Checked in frmSetup_Load or RefreshButtons also lands
        /// here, and then leaves the data as it is.
        /// </summary>
        private void Invert1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][0] == this.Invert1.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][0] = this.Invert1.Checked;
            InvertLAData(0);
        }

        private void Invert2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][1] == this.Invert2.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][1] = this.Invert2.Checked;
            InvertLAData(1);
        }

        private void Invert3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][2] == this.Invert3.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][2] = this.Invert3.Checked;
            InvertLAData(2);
        }

        private void Invert4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][3] == this.Invert4.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][3] = this.Invert4.Checked;
            InvertLAData(3);
        }

        private void Invert5_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][4] == this.Invert5.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][4] = this.Invert5.Checked;
            InvertLAData(4);
        }

        private void Invert6_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][5] == this.Invert6.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][5] = this.Invert6.Checked;
            InvertLAData(5);
        }

        private void Invert7_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][6] == this.Invert7.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][6] = this.Invert7.Checked;
            InvertLAData(6);
        }

        private void Invert8_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][7] == this.Invert8.Checked) return;
            this.MainForm.Setup.InvertLA[DsoForm.ActiveMSO][7] = this.Invert8.Checked;
            InvertLAData(7);
        }
    }
}

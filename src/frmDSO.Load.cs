/*
 * Builds and starts the main oscilloscope window. The constructor creates the `mso19multi`
 * hardware object, links it back to this form and hooks serial-error handlers on all eight of its
 * ports. It then fills `Disp` with display, decoding, data-log and FFT defaults, creates the
 * designer controls and the helper dialogs, and sizes the plotting area. `frmDSO_Load` runs later
 * and sets up the controls. It reads command-line switches and hides the calibration controls
 * unless CAL mode is on. It applies defaults by clicking buttons in code so their handlers run,
 * and resets each detected device. It loads the settings file, either the default one or the one
 * named by LOADFILE, and can then start a capture.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Threading;

namespace MSO1800
{
	/// <summary>
	/// Summary description for frmDSO.
	/// </summary>
	public partial class frmDSO : Form
	{
        #region Display Variables
        public double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// A fixed en-US culture, so any code using it formats and parses numbers with '.' as the
        /// decimal separator whatever the machine's locale.
        /// </summary>
        private CultureInfo cultureUSFmt = new System.Globalization.CultureInfo("en-US");
        ushort Mask8bit = 0xff;											// 16/16	mask for Lower 8 bit of Samples - DSO-19
        ushort MaskValid8Bit = 0x100;										// 16/16	Mask for valid Samples in raw 16bit data - DSO-19

        /// <summary>
        /// Rate-knob position applied at the end of `frmDSO_Load`, after `SetupKnobRate` has
        /// configured the knob; it replaces the 14 set earlier in Load.
        /// </summary>
        int DefaultRate = 12;

        Point[] pointsA = new Point[1000];
        /// <summary>
        /// Eight equal 2000-point buffers, numbered 0 to 7, one per logic trace; the analog buffer
        /// above holds 1000 points.
        /// </summary>
        Point[] pointsLog0 = new Point[2000];
        Point[] pointsLog1 = new Point[2000];
        Point[] pointsLog2 = new Point[2000];
        Point[] pointsLog3 = new Point[2000];
        Point[] pointsLog4 = new Point[2000];
        Point[] pointsLog5 = new Point[2000];
        Point[] pointsLog6 = new Point[2000];
        Point[] pointsLog7 = new Point[2000];
        Point[] pointsTrigVolts = new Point[2];
        Point[] pointsOff = new Point[4];
        Point[] pointsCurTTime = new Point[2];
        Point[] pointsCurATime = new Point[2];
        Point[] pointsCurBTime = new Point[2];
        Point[] pointsCurAVolts = new Point[2];
        Point[] pointsCurBVolts = new Point[2];
        Point[] pointsGridH = new Point[410];
        Point[] pointsGridV = new Point[36];
        #endregion

        public frmDSO()
		{
			// The hardware object keeps a reference back to this form, so its code can reach the
			// form's members.
			Hardware = new mso19multi();
			Hardware.frm1 = this;

            // select if 1 or 2 MSO-19 is connected and active
            // make sure that the device selected has the COM port enabled
            ActiveMSO = 0;

            // A 25 ms interval gives about 40 ticks per second. The timer is not started here;
            // `frmDSO_Load` passes it into `SearchReg`, `VoltageConvert` and `ResetFSM`.
            timer1 = new System.Windows.Forms.Timer();
			timer1.Interval = 25;
			timer1.Tick += new System.EventHandler(timer1_Tick);
			

			// All eight serial ports get the error handler, however many devices are later found
			// (`TotalMSO`).
			for(ushort i=0;i<8;i++)
			{
				Hardware.vars.serialPort1[i].ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPort1_ErrorReceived);
			}


			Hardware.vars.ShowDebugMessages = false;
			Hardware.vars.ShowDetectionMessages = false;

			SimulateDataStg = "";
			tmpTimerStat = tmpReadStat = false;



            // Three parallel 24-entry tables; `SetupRateList` fills the rate and time/div tables,
            // so they must be allocated before that call.
            Disp.RateList = new int[24];
            Disp.TimeDivList = new int[24];
            Disp.TrigDelayMemory = new int[24];
            SetupRateList();

            Disp.ScreenDisplay = true;
            Disp.PrintColorScheme = 0;
            Disp.PrintRange = 3;


            AutoSetupMode = false;
            
            VersionNum = "V1.51f 10/7/2015";
            ModelStg = "MSO-19";
            FileVersion = 5;

            ActiveMSO = 0;

            Disp.EnableAdvancedMenus = false;
            Disp.EnableCalMode = false;
            Disp.EnableUserCalMode = false;
            Disp.CalFirstTimeCal = false;
            Disp.AnalogDataFilter = true;
            Disp.StartInGoMode = false;
            Disp.DisableUSBErrorDLG = false;
            Disp.ExitAfterCapture = false;

            Disp.SaveFileBeforeExit = false;
            Disp.LoadFileAtStart = false;

            Disp.KnobControlStyle = 'K';
            Disp.TimeOrSamples = 'T';

            Disp.DisplaySampleRate = true;

            Disp.FFTCustomVertScale = false;
            Disp.FFTCustomVertScaleTxt = "1.0";
            Disp.FFTCustomVertScaleNum = 1.0;
            Disp.FFTCustomVertUnits = "mV";

            Disp.PGScrollPos = 0;
            Disp.PGSelectionStartAddr = 0;
            Disp.PGSelectionEndAddr = 1024;
            Disp.PGSelectionFirstCh = 0;
            Disp.PGSelectionLastCh = 7;


            Disp.AbsoluteTime = false;

            tmpDSODSettings.InitDone = false;



            for (ushort i = 0; i < 23; i++)
            {
                Disp.TrigDelayMemory[i] = -1;
            }

            Disp.NumDivisionsTall = 8;
            Disp.NumDivisionsWide = 200;

            Disp.HorzZoomStyle = 0;
            Disp.HorzZoomStylePG = 1;
            Disp.ScreenShotFileType = 1;

            Disp.DisplayMode = 1;	// vertical display mode DSO by default

            Disp.vertLAZoomFactor = 10;
            Disp.vertLATraceHeight = 15;

            Disp.NumLAScreenCh = 8;

            Disp.ScrollPos = 0;
            Disp.StatelistScrollPos = 0;
            Disp.SPIScrollPos = 0;
			Disp.I2CScrollPos = 0;
            Disp.I2CAddressDecodeBits = 8;
            Disp.DataArea.Y = 5;

            Disp.HorzZoomFactor = 1.0;


            // Cursor positions are sample indices. `frmDSO_Load` copies them into
            // `sbTimeCurA`/`sbTimeCurB`, whose range is 0..1000, so they must stay within that
            // range.
            Disp.CurAPos = 100;	// position on Time cursor A	in Samples
			Disp.CurBPos = 200;	// position on Time cursor B	in Samples		  	


            // Font size comes from `vertLAZoomFactor` (10 points here), so that field must be set
            // before these fonts are created.
            Disp.FontLAChanName = new Font(FontFamily.GenericMonospace, Disp.vertLAZoomFactor);
            Disp.FontLA = new Font(FontFamily.GenericMonospace, Disp.vertLAZoomFactor);
            Disp.FontText = new Font(FontFamily.GenericMonospace, Disp.vertLAZoomFactor);

            // Allocated before `Setup.SetDefaults` and the reset loop below, both of which index
            // into it.
            Disp.Measurements = new bool[19];

            Disp.DispLAPulseWidth = 0;

            tmpDSODSettings.PGData = new byte[1024];




			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Resize += new System.EventHandler(this.frmDSO_Resize);// Add Resize Event Hanlder
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			Setup = new frmSetup();
			Setup.MainForm = this;

			FFTDlg = new FFTCalc();
			MeasureSetup = new frmMeasureSetup();

			Calibrate = new frmCalibrate();


			// Must follow the creation of `Setup` and `InitializeComponent`, since it works
			// through the dialog and the form's controls.
			Setup.SetDefaults();	// Set all the factory defaults

			 Disp.MeasurementDispRange = 0;

			// Whatever `SetDefaults` left, the measurement list starts with only entries 0, 1 and
			// 2 switched on.
			for(ushort i=0;i<19;i++)
			{
				Disp.Measurements[i] = false;
			}

			Disp.Measurements[0] = true;	// V1 RMS	
			Disp.Measurements[1] = true;	// V2 RMS	
			Disp.Measurements[2] = true;	// Period
			Disp.Measurements[13] = false;	// Custom

			Setup.SetupPens();

			// Computes the plotting area from the form size as it is after `InitializeComponent`;
			// the Resize handler added above keeps it current afterwards.
			CalcDataAreaSize(Width,Height);
		}



		private void frmDSO_Load(object sender, EventArgs e)
		{




            // The help file name is relative, so it is looked up from the process's working
            // location.
            helpProvider1.HelpNamespace  = "mso19.chm";
            Disp.LineThickness = 1;

			btnXY.Visible = false;													// XY Window other than Main Window - Start
			CH1.Text = "Vertical";
			CH1.BackColor = this.BackColor;
			tabVertical.TabPages.RemoveAt(1);
			btnCH2.Visible = false;
			CH1Display.Visible = false;												// XY Window other than Main Window - End

			// Snaps each detected device's stored volts/div for both channels to the nearest
			// supported step, so later knob lookups find an exact entry.
			for(int i=0;i<Hardware.vars.TotalMSO;i++)
			{
				Hardware.vars.DSOD[i].vDiv[0] = FindNearestVDiv(Hardware.vars.DSOD[i].vDiv[0],0);
				Hardware.vars.DSOD[i].vDiv[1] = FindNearestVDiv(Hardware.vars.DSOD[i].vDiv[1],1);
			}

            knobRate.Value = 14;	// setup rate.
			Disp.DispCurAVolt = Disp.DispCurBVolt = Disp.DispCurATime = Disp.DispCurBTime = true;
			btnPG_GO_STOP.BackColor = Color.Green;
            btnPG_GO_STOP.Visible = false;

            toolStripFFTSetup.Top = GoCap.Top;

			btnDataLogMinus.Visible = btnDataLogPlus.Visible = false;
			// Data-logging defaults: logging is off, no file is open, and new files start as "DL"
			// with counter 0 in the user's Documents folder.
			Disp.AutoSaveSettingsData = true;
			Disp.DataLogCounter = 0;
			Disp.DataLogFileName = "DL";
			Disp.DataLogFolderName = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			Disp.DataLog=false;
			Disp.DataLogFileOpen=false;
			Disp.DataLogFileLastOpened = "";
			Disp.LoadMemoryFromDatalogFiles = false;

            FFTDispFFT.PerformClick();

            Hardware.vars.FileSettingsLoad = "MSO_Settings";

			Application.ProductVersion.ToString();
			Application.StartupPath.ToString();	

			// W setttings
			Hardware.vars.DSOD[0].ReadRawWait = 21;
 

			// Check the Command Lines
			string[] args = Environment.GetCommandLineArgs();

			// Default TDR speed; a TDR2 or TDR4 switch overrides it.
			Hardware.vars.DSOD[0].TDRSpeed = 1;

			// Switches are compared after `ToUpper`, so "go" and "GO" behave the same. Unknown
			// arguments, including `args[0]` (the program path), match nothing and are ignored. If
			// several W switches are given, the last one wins; for example "w15" sets
			// `ReadRawWait` to 15.
			for (int i = 0; i < args.Length; i++)
			{
				string tmp = args[i];

				if (tmp.ToUpper() == "CAL") Disp.EnableCalMode = true;
				if (tmp.ToUpper() == "OFFSET") Disp.EnableUserCalMode = true;
				if (tmp.ToUpper() == "AVG1") Hardware.vars.DSOD[0].Average[0] = true;
                if (tmp.ToUpper() == "AVG2") Hardware.vars.DSOD[0].Average[1] = true;
                if (tmp.ToUpper() == "AVG1RESET10") { Hardware.vars.DSOD[0].Average[0] = true; Hardware.vars.DSOD[0].AverageResetAfterNum[0] = 10; }
                if (tmp.ToUpper() == "AVG2RESET10") { Hardware.vars.DSOD[0].Average[1] = true; Hardware.vars.DSOD[0].AverageResetAfterNum[1] = 10; }
				if (tmp.ToUpper() == "ADVANCED") Disp.EnableAdvancedMenus = true;
				if (tmp.ToUpper() == "GO") Disp.StartInGoMode = true;
				if (tmp.ToUpper() == "EXITAFTERUNPLG") Disp.DisableUSBErrorDLG = true;
                if (tmp.ToUpper() == "FILTEROFF") Disp.AnalogDataFilter = false;
                if (tmp.ToUpper() == "EXITAFTERCAPTURE") Disp.ExitAfterCapture = true;

                // The file name is everything after the 18-character keyword, taken from the
                // original argument so its case is kept. For example,
                // "SAVEFILEBEFOREEXITd:\run.msd" gives "d:\run.msd". A name that does not end in
                // .MSD shows an error and turns the option back off.
                if (tmp.ToUpper().StartsWith("SAVEFILEBEFOREEXIT"))
                {
                    Disp.SaveFileBeforeExit = true;
                    Disp.SaveFileUser = tmp.Substring(18);

                    if (Disp.SaveFileUser == null) 
                    { 
                        MessageBox.Show("Error: The SAVEFILEBEFOREEXIT option must include a file name. SAVEFILEBEFOREEXITc:\\myfile.msd");
                        Disp.SaveFileBeforeExit = false;
                    }
                    else if (!Disp.SaveFileUser.ToUpper().EndsWith(".MSD")) 
                    {
                        MessageBox.Show("Error: File name: " + Disp.SaveFileUser + "should end with .MSD");
                        Disp.SaveFileBeforeExit = false;
                    }
                }

                // Same scheme with an 8-character keyword: "LOADFILEd:\run.msd" gives
                // "d:\run.msd". A valid name replaces the default settings file at the end of
                // Load.
                if (tmp.ToUpper().StartsWith("LOADFILE"))
                {
                    Disp.LoadFileAtStart = true;
                    Disp.LoadFileUser = tmp.Substring(8);

                    if (Disp.LoadFileUser == null)
                    {
                        MessageBox.Show("Error: The LOADFILE option must include a file name. LOADFILEc:\\myfile.msd");
                        Disp.LoadFileAtStart = false;
                    }
                    else if (!Disp.LoadFileUser.ToUpper().EndsWith(".MSD"))
                    {
                        MessageBox.Show("Error: File name: " + Disp.LoadFileUser + "should end with .MSD");
                        Disp.LoadFileAtStart = false;
                    }
                }

                if (tmp.ToUpper() == "W0") Hardware.vars.DSOD[0].ReadRawWait = 0;
                if (tmp.ToUpper() == "W5") Hardware.vars.DSOD[0].ReadRawWait = 5;
                if (tmp.ToUpper() == "W10") Hardware.vars.DSOD[0].ReadRawWait = 10;
                if (tmp.ToUpper() == "W15") Hardware.vars.DSOD[0].ReadRawWait = 15;
                if (tmp.ToUpper() == "W20") Hardware.vars.DSOD[0].ReadRawWait = 20;
                if (tmp.ToUpper() == "W25") Hardware.vars.DSOD[0].ReadRawWait = 25;
                if (tmp.ToUpper() == "W30") Hardware.vars.DSOD[0].ReadRawWait = 30;
                if (tmp.ToUpper() == "W40") Hardware.vars.DSOD[0].ReadRawWait = 40;
                if (tmp.ToUpper() == "W50") Hardware.vars.DSOD[0].ReadRawWait = 50;


                if (tmp.ToUpper() == "TDR2") Hardware.vars.DSOD[0].TDRSpeed = 2;
                else if (tmp.ToUpper() == "TDR4") Hardware.vars.DSOD[0].TDRSpeed = 4;

			}






			// hide the user calibration items - change as needed later
			cbUserCal.Visible = bUpUser.Visible = bDownUser.Visible = false;
			label8.Visible = lUser2.Visible = lUser1.Visible = bWriteEEPUser.Visible = false;


			// Normal mode hides every calibration control. CAL mode shows the first channel's
			// calibration buttons and result boxes; the second channel's (its tab is removed above),
			// the 200 MSa V-bit box (its button is hidden below) and the EEPROM buttons, whose
			// handlers are empty, stay hidden.
			if(Disp.EnableCalMode == false) // disable cal features in Normal Mode
			{
				CalOffsetBoth.Visible = btnCalVbit200.Visible = btnCalibrate200.Visible = btnCalVbit.Visible = 
					btnCalibrate.Visible = btnCalibrateStop.Visible = tbCalData.Visible = tbCalData200.Visible = false;

				labelCalCH1.Visible = tbCalVbit10_CH1.Visible = tbCalVbit_CH1.Visible = tbCalVbit200msa_CH1.Visible =
					tbCalOffset10_CH1.Visible = tbCalOffset_CH1.Visible = btnCalVbit10.Visible = ebSerialNum.Visible = 
					labelCALSN.Visible = label_offset10_CH1.Visible = label_offset10_CH2.Visible = bEraseEPP.Visible = 
					bReadEprom.Visible = bWriteEEP.Visible = 
					labelCalCH2.Visible = tbCalOffset10_CH2.Visible = 
					tbCalVbit10_CH2.Visible = tbCalVbit_CH2.Visible = btnCalVbit10_CH2.Visible = btnCalVbit_CH2.Visible = 
					btnCalibrate_CH2.Visible = tbCalOffset_CH2.Visible = bClearStatBoxes.Visible = false;
			}
			else
			{
				labelCalCH1.Visible = tbCalVbit10_CH1.Visible = tbCalVbit_CH1.Visible =
					tbCalOffset10_CH1.Visible = tbCalOffset_CH1.Visible = btnCalVbit10.Visible = ebSerialNum.Visible = 
					labelCALSN.Visible = bClearStatBoxes.Visible = label_offset10_CH1.Visible = true;

				tbCalVbit200msa_CH1.Visible = bEraseEPP.Visible = bReadEprom.Visible = bWriteEEP.Visible = 
					labelCalCH2.Visible = tbCalOffset10_CH2.Visible = 
					tbCalVbit10_CH2.Visible = tbCalVbit_CH2.Visible = btnCalVbit10_CH2.Visible = btnCalVbit_CH2.Visible = 
					btnCalibrate_CH2.Visible = tbCalOffset_CH2.Visible = label_offset10_CH2.Visible = false;
			}



			btnCalVbit200.Visible = checkboxScrollmode.Visible = false;			// 500 MSa cal / PGen controls


			Disp.SPIFirstCommand = Disp.SPILastCommand = 0;						// Decoding Data - Start
			Disp.SPICommandListCount = 0;
			Disp.SPIStoreBits = false;
			Disp.SPIBitOrderLSBMSB = true;	

			Disp.I2CFirstCommand = Disp.I2CLastCommand = 0;
			Disp.I2CCommandListCount = 0;										// Decoding Data - End

		

			// Starting margins; `MarginLeft` is recalculated below from the width of the widest
			// axis label.
			Disp.MarginLeft = 70;
			Disp.MarginRight = 10;
			Disp.MarginTop = 10;
			Disp.MarginBottom = 10;

			// Change MarginLeft to reflect the width of text needed for vertical display and MarginLeftFFT for FFT vertical display
			Graphics g = this.CreateGraphics();
			string tmpText = "-999.999mV";
			SizeF tempSize = new SizeF();
			
			tempSize = g.MeasureString(tmpText, Disp.FontText);
			Disp.MarginLeft = (int) (tempSize.Width * 1.2);
			if (Disp.MarginLeft < 50) Disp.MarginLeft = 50;

			tmpText = "-999mV";
			tempSize = g.MeasureString(tmpText, Disp.FontText);
			Disp.MarginLeftFFT = (int) (tempSize.Width * 1.2);
			if (Disp.MarginLeftFFT < 50) Disp.MarginLeftFFT = 50;


            // FFT defaults are applied by clicking the controls in code, so their event handlers
            // update the settings exactly as a user click would.
            FFTResetOff.PerformClick();             // FFT Settings
			toolStripFFTType.SelectedIndex = 0;
			toolStripFFTWindow.SelectedIndex = 0;
			cbFFTVertscale.SelectedIndex = 3;
            FFTResetOff2.PerformClick();      // FFT Settings			 


			this.AllowDrop = true;

			// Selects 1x probe and AC coupling through their click handlers, so the matching
			// settings and menu checks stay in step.
			toolStripProb1x.PerformClick();
			toolStripCoupleAC.PerformClick();

			Disp.DispDSOMem = Disp.LADispTimingMem = false;
			

			// Replaces the trace height of 15 set in the constructor.
			Disp.vertLATraceHeight = 20;

			Status.Visible = false;
			ZoomFit.PerformClick();

			// From Old Load
			Hardware.SearchReg(timer1);
			
			// Runs after `SearchReg`, so the conversion uses the registers just found for the
			// active device.
			Hardware.VoltageConvert (timer1,ActiveMSO);
			// These fixed raw positions are overwritten straight away by the positions worked out
			// for +500 and -500.
			Disp.CurAVoltsPosDbl = 639.0;
			Disp.CurBVoltsPosDbl = 383.0;
			
			Disp.CurAVoltsPosDbl = CalcRawCursorValueFromVoltage(500, 0, 0);
			Disp.CurBVoltsPosDbl = CalcRawCursorValueFromVoltage(-500, 0, 0);
	

			
			this.Text = ModelStg + "Mixed Signal Oscilloscope";
			
			// Resets the state machine of each detected device in turn. Each reset is followed by
			// a 500 ms pause on the UI thread, so two devices delay startup by one second.
			for(int i=0;i<Hardware.vars.TotalMSO;i++)
			{
				Hardware.ResetFSM(Hardware.vars.serialPort1[i],timer1,Hardware.vars.DSOD[i].HardwareStatus,Hardware.vars.DSOD[i].DSOCtlBase,i);
				Thread.Sleep(500);
			}


			btnSPI.Checked = btnI2C.Checked = btnStatelist.Checked = btnTimingLA.Checked = false;

			TrigEdgeRising.PerformClick();	

			// The knob's steps must be set up before its value is assigned, otherwise index 12 may
			// not be a valid position.
			SetupKnobRate();
			knobRate.Value = DefaultRate;

			cbTrigDelay.SelectedIndex = 0;

			// Make sure all ranges are set correctly for the 
			// scroll bars so the knobs work correctly
			hScrollBar1.Minimum = 0;
			// Scroll-bar ranges must be set before any `Value` is assigned, because WinForms
			// throws if `Value` falls outside Minimum..Maximum.
			hScrollBar1.Maximum = 1000;

			vScrollBar1.Minimum = -512;
			vScrollBar1.Maximum = 512;

			vScrollBarLA.Minimum = 0;
			vScrollBarLA.SmallChange = 10;
			// The logic-trace scroll bar has 8 steps of 10, giving a maximum of 80.
			vScrollBarLA.Maximum = vScrollBarLA.SmallChange * 8;
			vScrollBarLA.Value = 0;

			sbTimeCurA.Minimum = sbTimeCurB.Minimum = 0;
			sbTimeCurA.Maximum = sbTimeCurB.Maximum = 1000;

			btnAuto.PerformClick();

			knobOffset.Value = 16;
			knobOffset2.Value = 16;
			knobTriggerLevel.Value = 16;
			DisplayBtns();

			SetupKnobVDiv();
			// As with the rate knob, `SetupKnobVDiv` runs first so that position 9 exists on both
			// volts/div knobs.
			knobVDiv.Value = 9;
			knobVDiv2.Value = 9;

			btnTimingMSO.PerformClick();

			GoCapButtonSetup();

			// Basic settings are loaded relative to the executable. The full settings file is the
			// executable's folder plus `FileSettingsLoad` plus ".msd"; for example, an executable
			// in C:\Tools gives C:\Tools\MSO_Settings.msd.
			FilePath = Application.ExecutablePath;
			FileLoadBasicSettings();
			FileInfo f = new FileInfo(FilePath);
			string folderPath = f.DirectoryName;
			string tmpPath = folderPath + "\\" + Hardware.vars.FileSettingsLoad + ".msd";




			// Cursor voltages are truncated to int to set the scroll bars; the `Value` must lie
			// within each bar's range or the assignment throws.
			sbVoltCurA.Value = (int)Disp.CurAVoltsPosDbl;
			sbVoltCurB.Value = (int)Disp.CurBVoltsPosDbl;

			// Sets the time-cursor range again so the sample positions assigned next fall inside
			// 0..1000.
			sbTimeCurA.Minimum = sbTimeCurB.Minimum = 0;
			sbTimeCurA.Maximum = sbTimeCurB.Maximum = 1000;
		
			sbTimeCurA.Value = Disp.CurAPos;
			sbTimeCurB.Value = Disp.CurBPos;
			
			// Each On/Off pair is set as opposites from the active device's display flag.
			if(Hardware.vars.DSOD[ActiveMSO].Display[0])
			{
				CH1DispOn.Checked = true;
				CH1DispOff.Checked = false;
			}
			else
			{
				CH1DispOn.Checked = false;
				CH1DispOff.Checked = true;
			}
			if(Hardware.vars.DSOD[ActiveMSO].Display[1])
			{
				CH2DispOn.Checked = true;
				CH2DispOff.Checked = false;
			}
			else
			{
				CH2DispOn.Checked = false;
				CH2DispOff.Checked = true;
			}
			
			// A valid LOADFILE argument takes the place of the default settings file; only one of
			// the two files is opened.
			if(Disp.LoadFileAtStart)
			{
				FileOpenBody(Disp.LoadFileUser);
			}
			else FileOpenBody(tmpPath);

			// With the GO switch, waits two seconds on the UI thread and then starts capturing as
			// if GoCap had been pressed.
			if(Disp.StartInGoMode == true)
			{
                Thread.Sleep(2000);
				GoCap.PerformClick();
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MSO1800
{
	public partial class frmDSO : System.Windows.Forms.Form
	{
		public struct DISPLAY_TYPE
		{
			public bool ScreenDisplay;
			public byte PrintColorScheme;
			public byte PrintRange;
			public int PrintPointsPerPage;
			public int PrintNumPages;
			public int PrintPageCount;
			public int PrintStartAddr;
			public int PrintEndAddr;
			public int PrintNextAddr;
			public int LineThickness;
			private int mCurAPos;
			/// <summary>
			/// Clamps to 0..1000 on assignment, so an out-of-range drag or load can never leave
			/// cursor A off the scale.
			/// </summary>
			public int CurAPos { get { return mCurAPos; } set { if (value > 1000) mCurAPos = 1000; else if (value < 0) mCurAPos = 0; else mCurAPos = value; } }
			private int mCurBPos;
			public int CurBPos { get { return mCurBPos; } set { if (value > 1000) mCurBPos = 1000; else if (value < 0) mCurBPos = 0; else mCurBPos = value; } }
			public bool DispCurAVolt;
			public bool DispCurBVolt;
			public bool DispCurATime;
			public bool DispCurBTime;
			public char TimeOrSamples;
			public bool FFTCustomVertScale;
			public string FFTCustomVertScaleTxt;
			public double FFTCustomVertScaleNum;
			public string FFTCustomVertUnits;
			private double mCurAVoltsPosDbl;
			/// <summary>
			/// The range test truncates to int first, so a value such as 1023.7 passes unchanged
			/// while 1024.0 is clamped to 1023.
			/// </summary>
			public double CurAVoltsPosDbl { get { return mCurAVoltsPosDbl; } set { if ((int)(value) > 1023) mCurAVoltsPosDbl = 1023; else if ((int)(value) < 0) mCurAVoltsPosDbl = 0; else mCurAVoltsPosDbl = value; } }
			private double mCurBVoltsPosDbl;
			public double CurBVoltsPosDbl { get { return mCurBVoltsPosDbl; } set { if ((int)(value) > 1023) mCurBVoltsPosDbl = 1023; else if ((int)(value) < 0) mCurBVoltsPosDbl = 0; else mCurBVoltsPosDbl = value; } }
			private char mKnobControlStyle;
			/// <summary>
			/// Any value other than 'S' is stored as 'K', so this field holds only one of those two
			/// characters.
			/// </summary>
			public char KnobControlStyle { get { return mKnobControlStyle; } set { if (value == 'S') mKnobControlStyle = value; else mKnobControlStyle = 'K'; } }
			public bool DisplaySampleRate;
			public bool AbsoluteTime;
			public bool AutoSaveSettingsData;
			public bool DataLog;
			public int DataLogCounter;
			public string DataLogFileName;
			public string DataLogFolderName;
			public bool DataLogFileOpen;
			public string DataLogFileLastOpened;
			public bool LoadMemoryFromDatalogFiles;
			public int vertLAZoomFactor;
			public int vertLATraceHeight;
			public int NumLAScreenCh;
			public int NumDivisionsTall;
			public int NumDivisionsWide;
			public Rectangle DataArea;
			public Rectangle MultiMSODispArea;
			public Rectangle DataDSOArea;
			public Rectangle DataLAArea;
			public Rectangle DataLAMemArea;
			public double DivWidth;
			public double DivHeight;
			public double HorzZoomFactor;
			public int MarginLeft;
			public int MarginRight;
			public int MarginTop;
			public int MarginBottom;
			public int MarginLeftFFT;
			public Font FontLA;
			public Font FontText;
			public Font FontLAChanName;
			public bool EnableCalMode;
			public bool EnableUserCalMode;
			public bool EnableAdvancedMenus;
			public bool StartInGoMode;
			public bool DisableUSBErrorDLG;
			public bool AnalogDataFilter;
			public bool ExitAfterCapture;
			public bool SaveFileBeforeExit;
			public string SaveFileUser;
			public bool LoadFileAtStart;
			public string LoadFileUser;
			public bool CalFirstTimeCal;
			public int ScreenShotFileType;
			public byte SelectedItem;
			public Point SelectedItemPostion;
			public byte DisplayMode;
			public int ScrollPos;
			public int PGScrollPos;
			public int PGSelectionStartAddr;
			public int PGSelectionEndAddr;
			public int PGSelectionFirstCh;
			public int PGSelectionLastCh;
			public int StatelistScrollPos;
			public int SPIScrollPos;
			public int I2CScrollPos;
			public int I2CAddressDecodeBits;
			public int VertScrollPos;
			public int VertScrollPosLA;
			public int FFTVertZoomDex;
			public byte HorzZoomStyle;
			public byte HorzZoomStylePG;
			public bool DispDSOMem;
			public bool LADispTimingMem;
			public int SPIFirstCommand;
			public int SPILastCommand;
			public bool SPIStoreBits;
			public int SPICommandListCount;
			public bool SPIBitOrderLSBMSB;
			public int I2CFirstCommand;
			public int I2CLastCommand;
			public int I2CCommandListCount;
			public bool[] Measurements;
			public short DispLAPulseWidth;
			public byte MeasurementDispRange;
			public int[] TimeDivList;
			public int[] RateList;
			public int[] TrigDelayMemory;
		}
		public struct MSO_1800_TMP_SETTINGS
		{
			public bool InitDone;
			public int TrigPosition;
			public ushort LAThreshold;
			public byte PGOutputEnable;
			public int PGStart;
			public int PGEnd;
			public byte PGLoopCnt;
			public byte PGStartMode;
			public byte PGLoopMode;
			public byte ACDCMode;
			public double OffsetDbl;
			public double OffsetDbl2;
			public byte ActiveCh;
			public double TrigLevel;
			public byte TrigOutSrc;
			public int sampleInterval;
			public int PGsampleInterval;
			public int NumDataPointsPerDivision;
			public int RisFactor;
			public int KnobRate;
			public byte[] PGData;
		}
		public enum Defines : int
		{
			MaxHorzDivisions = 200,
			MaxVertDivisions = 8,
			LALineHeightDefault = 20,
			MaxDelayDivisions = 100,
			FastestsampleInterval = 5
		}
		public enum DispModes : byte
		{
			DISP_LA_TIMING,
			DISP_DSO_TIMING,
			DISP_FFT,
			DISP_MSO_TIMING,
			DISP_TDR,
			DISP_NETWORK_ANALYSIS,
			DISP_XY
		}
		public enum LAPulseWidthDefines : byte
		{
			Off,
			DispPulseWidth,
			DispFreqHL,
			DispFreqLH,
			nNum
		}
		public enum MeasureModes : byte
		{
			RangeFull,
			RangeAB,
			RangeAT,
			RangeBT
		}
		public enum MeasurementDefines : byte
		{
			DispCurA,
			DispCurB,
			DispCurAB,
			DispFreq,
			DispCycles,
			DispPeriod,
			DispMin,
			DispMax,
			DispPeak,
			DispMean,
			DispMedian,
			DispFalltime,
			DispRisetime,
			DispTimeDiv,
			DispACRMS,
			DispVoltageAtCurAt,
			DispVoltageAtCurBt,
			DispPulseWidthFalling,
			DispPulseWidthRising,
			nNumMeasurements
		}
		public enum PrnDefs : byte
		{
			PrintColorScheme,
			BW,
			UserDef,
			RangeEntireBuffer,
			RangeAB
		}
		public enum SelectedItem : byte
		{
			None,
			CurA,
			CurB,
			TrigPos,
			CurAV,
			CurBV,
			TrigLevel
		}
		private delegate void SetToddCallback(string text);
		public enum ZoomStyleTypes : byte
		{
			FitToWin,
			Zoom1to1,
			Zoom1to2Expand,
			Zoom1to5Expand,
			Zoom1to10Expand
		}
		//{ Globals }
		public static frmDSO.DISPLAY_TYPE Disp;
		public static MSO_1800_TMP_SETTINGS tmpDSODSettings;

		private void tabVertical_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only tabs 0 and 1 change the channel; any other index keeps the previous ActiveCh
			// but still resyncs the knobs.
			if (tabVertical.SelectedIndex == 0)
				Hardware.vars.DSOD[ActiveMSO].ActiveCh = 0;
			else if (tabVertical.SelectedIndex == 1)
				Hardware.vars.DSOD[ActiveMSO].ActiveCh = 1;

			SetupKnobOffset(Hardware.vars.DSOD[ActiveMSO].ActiveCh);
			// The offset is snapped before the volts/div knob is rebuilt, and snapped again below
			// once vDiv has changed.
			Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh], Hardware.vars.DSOD[ActiveMSO].ActiveCh);

			SetupKnobVDiv();
			// vDiv is forced onto a step the knob offers for this channel, so later lookups by
			// knob position find it.
			Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestVDiv(Hardware.vars.DSOD[ActiveMSO].vDiv[Hardware.vars.DSOD[ActiveMSO].ActiveCh], Hardware.vars.DSOD[ActiveMSO].ActiveCh);

			// Snapped a second time because the allowed offsets can depend on the new vDiv.
			Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh] = FindNearestOffset(Hardware.vars.DSOD[ActiveMSO].OffsetDbl[Hardware.vars.DSOD[ActiveMSO].ActiveCh], Hardware.vars.DSOD[ActiveMSO].ActiveCh);
		}

		private void bEraseEPP_Click(object sender, System.EventArgs e)
		{
		}

		private void ebSerialNum_TextChanged(object sender, EventArgs e)
		{
			// A small kludge so this event doesn't trigger during setup.
			if (!Disp.EnableCalMode)
				return;

			// Reset first so empty text leaves the serial number at 0 rather than at the previous
			// value.
			Hardware.vars.DSOD[ActiveMSO].SerialNumber = 0;

			if (ebSerialNum.Text.Length > 0)
			{
				try
				{
					// Convert.ToInt32 throws on text that is not a number or is outside the int
					// range; the catch turns that into 0.
					Hardware.vars.DSOD[ActiveMSO].SerialNumber = Convert.ToInt32(ebSerialNum.Text);
				}
				catch
				{
					MessageBox.Show("Serial number bad.");
					Hardware.vars.DSOD[ActiveMSO].SerialNumber = 0;
					// Setting Text raises this handler again with "0", which parses cleanly and
					// ends the chain.
					ebSerialNum.Text = Hardware.vars.DSOD[ActiveMSO].SerialNumber.ToString();
				}
			}

			// The stored value is limited to 0..65535, the range of an unsigned 16-bit number,
			// even though the box itself may show a larger number such as 99999.
			if (Hardware.vars.DSOD[ActiveMSO].SerialNumber > 65535)
			{
				Hardware.vars.DSOD[ActiveMSO].SerialNumber = 65535;
			}
			else if (Hardware.vars.DSOD[ActiveMSO].SerialNumber < 0)
			{
				Hardware.vars.DSOD[ActiveMSO].SerialNumber = 0;
			}
		}

		private void ebSerialNum_KeyPress(object sender, KeyPressEventArgs e)
		{
			int xSelStart = ebSerialNum.SelectionStart;

			char key = e.KeyChar;
			// Only digits and backspace reach the box; every other key is swallowed here.
			if (key != '0' && key != '1' && key != '2' && key != '3' && key != '4' && key != '5' && key != '6' && key != '7' && key != '8' && key != '9' && key != (char)(8)) //  backspace code is 8
				e.Handled = true;

			// Selected text is removed by hand before any key other than backspace is applied, so
			// typing over a selection works even when the box already holds five characters.
			if (key != (char)(8) && ebSerialNum.SelectedText.Length > 0)
				ebSerialNum.Text = ebSerialNum.Text.Remove(ebSerialNum.SelectionStart, ebSerialNum.SelectionLength);
			else if (key != (char)(8) && ebSerialNum.SelectionStart < ebSerialNum.TextLength && ebSerialNum.TextLength == 5)
				ebSerialNum.Text = ebSerialNum.Text.Remove(ebSerialNum.SelectionStart, 1);

			// The caret is put back where it was, or at the end if the text is now shorter,
			// because assigning Text moves it.
			if (ebSerialNum.Text.Length > xSelStart)
				ebSerialNum.SelectionStart = xSelStart;
			else
				ebSerialNum.SelectionStart = ebSerialNum.Text.Length;

			// Caps the entry at five digits; backspace is still let through so the user can
			// shorten it.
			if (ebSerialNum.Text.Length >= 5 && key != (char)(8))
				e.Handled = true;
		}

		private void bClearStatBoxes_Click(object sender, EventArgs e)
		{
			// Empties the eight calibration result boxes for both channels together.
			tbCalOffset_CH1.Text = tbCalOffset_CH2.Text = tbCalOffset10_CH1.Text = tbCalOffset10_CH2.Text = tbCalVbit10_CH1.Text = tbCalVbit10_CH2.Text = tbCalVbit_CH1.Text = tbCalVbit_CH2.Text = "";
		}

		private void CH1DispOn_Click(object sender, EventArgs e)
		{
			// Display[0] is channel 1; the two menu checks are kept opposite, so exactly one of
			// them is ticked.
			Hardware.vars.DSOD[ActiveMSO].Display[0] = true;
			CH1DispOn.Checked = true;
			CH1DispOff.Checked = false;

			RefreshScreen();
		}

		private void CH1DispOff_Click(object sender, EventArgs e)
		{
			Hardware.vars.DSOD[ActiveMSO].Display[0] = false;
			CH1DispOn.Checked = false;
			CH1DispOff.Checked = true;

			RefreshScreen();
		}

		private void CH2DispOn_Click(object sender, EventArgs e)
		{
			// Display[1] is channel 2, with the same paired menu checks as channel 1.
			Hardware.vars.DSOD[ActiveMSO].Display[1] = true;
			CH2DispOn.Checked = true;
			CH2DispOff.Checked = false;

			RefreshScreen();
		}

		private void CH2DispOff_Click(object sender, EventArgs e)
		{
			Hardware.vars.DSOD[ActiveMSO].Display[1] = false;
			CH2DispOn.Checked = false;
			CH2DispOff.Checked = true;

			RefreshScreen();
		}

		private void tbTrigWord_Leave(object sender, EventArgs e)
		{
		}

		private void frmDSO_Activated(object sender, EventArgs e)
		{
			// Clears focus when the form is activated, so no control is left holding keyboard
			// focus.
			ActiveControl = null;
		}

		private void frmDSO_Shown(object sender, EventArgs e)
		{
			ActiveControl = null;
		}

		private void frmDSO_Enter(object sender, EventArgs e)
		{
		}

		private void frmDSO_Validated(object sender, EventArgs e)
		{
		}

		private void bWriteEEPUser_Click(object sender, EventArgs e)
		{
		}

		private void UserMenu(short val)
		{

		}

		private void bRunUser_Click(object sender, EventArgs e)
		{

		}

		private void bUpUser_Click(object sender, EventArgs e)
		{

		}

		private void bDownUser_Click(object sender, EventArgs e)
		{
		}

		private void cbUserCal_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void UserCalibrate(int UnitNum, int Chan, ushort VDiv, ushort Probe, short ChangeVal)
		{
		}
	}
}

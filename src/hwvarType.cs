/*
 * Holds the configuration, calibration constants and sample buffers for up to eight instruments,
 * plus a few settings shared by all of them. Per-instrument state sits in the DSOD array of
 * MSO_1800_TYPE structs, and class-level fields such as sampleInterval, TrigPosition and the
 * serial port array sit beside it. The constructor must run before any buffer is touched: it sizes
 * every array, writes default scale and offset values, fills the sample buffers with a repeating
 * ramp, and creates and configures the port objects. Validating properties and the small nested
 * indexer classes either clamp a value or substitute a default when given something out of range.
 * FFTResetBuffer zeroes one FFT buffer of at least 1025 elements.
 */
using System;
using System.IO.Ports;

namespace MSO1800
{
    public class hwvarType
    {
        /// <summary>
        /// Mixes array sizes, table lengths and status or model codes in one enum, so some members
        /// share a value, as DSOTrigWaitingForExtraction and ModelMSO19 both equal 6. Cast to int
        /// before using a member as a size.
        /// </summary>
        public enum Defines : Int32
        {
            /// <summary>
            /// Matches the eight DSOD entries and the eight port objects the constructor creates.
            /// </summary>
            MaxMSOs = 8,
            NumTrigLevels = 33,
            NumOffsets = 32,
            /// <summary>
            /// Sets the length of every per-channel array allocated in the constructor.
            /// </summary>
            MaxDSOChan = 2,
            maxNumSampleRates = 22, //MSO120.BIN v1.2
            maxNumSampleRatesHW2 = 22,  //MSO120.BIN v2.8+
            maxNumSampleRatesHW28 = 21, //MSO120.BIN v2.8+
            maxNumSampleRatesHW1 = 16,  //MSO120.BIN v1.2
            /// <summary>
            /// VDivList holds NumVDivs + 1 entries, 10 in all, indexed 0 to 9.
            /// </summary>
            NumVDivs = 9,
            MaxBufLenDisp = 1000,       //MSO100.BIN
            /// <summary>
            /// The ramp fill in the constructor writes exactly this many entries into each sample
            /// buffer.
            /// </summary>
            MaxBufLenHardware = 1024,   //MSO100.BIN
            DSOTrigWaitingForExtraction = 6,
            DSOStandby = 33,
            ModelMSO19 = 6,
            ModelMSO28 = 7
        }

        public enum Channels : Int32
        {
            DSO0 = 0,
            DSO1 = 1
        }

        /// <summary>
        /// The final member equals 5 and is the exclusive upper bound that the TrigChan setter
        /// checks.
        /// </summary>
        public enum TrigChanDefines : Int32
        {
            TRIG_CHAN_DSO = 0,
            TRIG_CHAN_DSO1,
            TRIG_CHAN_LA,
            TRIG_CHAN_SER_I2C,
            TRIG_CHAN_SER_SPI,
            nMaxTrigChanDefines
        }

        /// <summary>
        /// The TrigModeDSO setter accepts only the first three members, 0 to 2.
        /// </summary>
        public enum TrigModeDefines : Int32
        {
            TRIG_DSO_EDGE = 0,
            TRIG_DSO_GE,
            TRIG_DSO_LT,
            TRIG_LA,
            TRIG_SER_I2C,
            TRIG_SER_SPI,
            nMaxTrigModeDefines
        }

        /// <summary>
        /// Members 0 to 5 number the SPI signals and modes, while the two explicit values size
        /// arrays: 250 entries for each command list and 4 for TrigSpiTrigWords.
        /// </summary>
        public enum SPIDefines : byte
        {
            chSEL = 0,
            chCLK,
            chSI,
            chSO,
            SiMode,
            SoMode,
            SPIMaxComands = 250,  // Maximum size of SPI command list
            nNumSPITrigWords = 4
        }

        /// <summary>
        /// The decoder states run from 0 to 23, but nNumI2CTrigWords is set explicitly to 4, which
        /// also equals I2C_REC_1; it is used only as the length of TrigI2CTrigWords.
        /// </summary>
        public enum I2CDefines : ushort
        {
            I2C_UNDEF = 0,
            I2C_REC_START,
            I2C_REC_STOP,
            I2C_REC_0,
            I2C_REC_1,
            I2C_DATA_0,    // Data mode (clk low data valid)
            I2C_DATA_1,
            I2C_ADDR_0,    // Address mode, start Adc collection look for 7/8 addr bit frame
            I2C_ADDR_1,
            I2C_CHIP_SEL_0, // decode the chip select
            I2C_CHIP_SEL_1,
            I2C_CHIP_SEL10_0, // decode the chip select
            I2C_CHIP_SEL10_1,
            I2C_BYTE_WRITE,
            I2C_PAGE_WRITE,
            I2C_REC_ACK,
            I2C_REC_NACK,
            I2C_MODE_0,
            I2C_MODE_1,
            I2C_ERROR_0,
            I2C_ERROR_1,
            I2C_RANDOM_READ,
            I2C_SEQ_READ,
            I2C_CURRENT_READ,
            nNumI2CTrigWords = 4
        }

        public enum CalDefines : byte
        {
            CalStageMeasure = 0x00,
            CalStageCal = 0x01
        }

        /// <summary>
        /// Three independent groups share one byte enum, so values overlap: SLOPE_RISING, COUPLE_AC
        /// and CAPTURE_NORMAL are all 0, and CAPTURE_AUTO becomes 1 and CAPTURE_SINGLE 2 because
        /// counting restarts after CAPTURE_NORMAL.
        /// </summary>
        public enum byteDefines : byte
        {
            SLOPE_RISING = 0,
            SLOPE_FALLING,
            COUPLE_AC = 0x00,
            /// <summary>
            /// COUPLE_DC sets only the top bit, 0x80, so it cannot collide with the small values of
            /// the other groups.
            /// </summary>
            COUPLE_DC = 0x80,
            CAPTURE_NORMAL = 0,
            CAPTURE_AUTO,
            CAPTURE_SINGLE
        }

        public enum PGStartModes : byte
        {
            PGOff = 0,
            PGSyncWithMSOGoStop,
            PGSyncWithMSOTrigger,
            PGStartManualMode
        }

        public enum PGLoopModes : byte
        {
            PGLoop = 0,
            PGContinuous,
            maxLoopCount = 127,  // Maximum 7 bit loop count for pulse generator
        }

        public enum TDRDefines : byte
        {
            Step = 0,
            Pulse,
            nNumTDRModes
        }
        //  Trigger outputs
        public enum TrigOutModes : byte
        {
            TrigOut = 0,        // Scope Trig output
            FuncGenOut,         // Test function generator output (4kHz Square wave)
            OutPGBit7,          // Output the current state that is in Pulse generator bit 7
            WhiteNoise,         // White Noise with increasing levels
            /// <summary>
            /// Equals 4, the number of output modes above it.
            /// </summary>
            nMaxTrigOutModes
        }

        public enum FFTModeTypes : byte
        {
            FFTPowerSpec = 0,
            FFTPowerDen,
            FFTReal,
            FFTImg,
            /// <summary>
            /// FFTMag, value 4, is the default FFTMode the constructor gives each instrument.
            /// </summary>
            FFTMag
        }

        public enum FFTMathTypes : byte
        {
            Off = 0,
            AvgMinusMem,
            MemMinusAvg
        }

        /// <summary>
        /// 511 is the whole-number midpoint of the 0 to 1023 ADC range. It also seeds OffsetDacVal
        /// and is the level TrigLevel_class returns and stores for every index other than 0 and 1.
        /// </summary>
        public const double VGND = 511; //adcVgnd for 200 attenuation
        public const double ADCMAX = 1023;

        /// <summary>
        /// Holds one shared set of RIS state for the class, not one per instrument. The constructor
        /// sizes RisControlBytes to 88 and sets TotalCh to 1.
        /// </summary>
        public struct RIS_TYPE
        {
            public int trigtimes;
            public int Reppos;
            public byte TotalCh;
            public byte[] RisControlBytes;
            public byte noise;
        }

        /// <summary>
        /// Because this is a struct, the constructor changes each entry in place through
        /// DSOD[i].Field. Copying an entry into a local copies the value fields, but the array and
        /// class fields in the copy still point at the same buffers.
        /// </summary>
        public struct MSO_1800_TYPE
        {
            public byte Model;
            public byte HWRevision;
            public Int32 SerialNumber;
            public byte NumDSOCh;
            public byte NumLACh;
            public byte NumPGCh;
            public Int32 ReadRawWait;   // Wait in ms before the raw record is read after RD (the W options).
            public Int32 TDRSpeed;
            public byte ActiveCh;       //0 for DSO1, 1 for DSO2
            public byte CalCh;
            public string SerialNumberStg;
            public int USBPID;
            public string FullSerialNumberString;
            public string CommPortStg;
            public string HWDetectStatus;
            public string CaptureTime;
            public DateTime CaptureTimeDT;
            public UInt16 TriggerCnt;
            /// <summary>
            /// Two channel arrays of 2048 raw samples each. The constructor's ramp fills only the
            /// first 1024 of them.
            /// </summary>
            public UInt16[][] AnalogData;
            public UInt16[] RisCalData;
            public UInt16[] RisData2;
            public UInt16[] I2CDecodedData;
            public UInt16[] SPIDecodedSOData;
            public UInt16[] SPIDecodedSIData;
            public byte[] SPICommandList;
            public byte[] SPICommandListMode;
            /// <summary>
            /// Two channel arrays of 1024 voltages each, half the length of the raw AnalogData
            /// arrays.
            /// </summary>
            public double[][] AnalogVoltageData;
            public double[][] AnalogVoltageDataMem;
            /// <summary>
            /// Every FFT buffer in this group is allocated with 1034 entries per channel, enough
            /// for the 1025 that FFTResetBuffer clears.
            /// </summary>
            public double[][] FFTMemRe;     // Buffer for FFT Memory
            public double[][] FFTAvgRe;
            public double[][] FFTMathBuf;
            public double[][] FFTDataRe;
            public double[][] FFTDataIm;
            public byte[] LogicData;
            public byte[] LogicDataMem;
            public byte[] PGData;
            public byte[] PGDataCalBuffer;
            public byte[] PGIOMode;
            public byte[] PGDataCalIOMode;
            /// <summary>
            /// Each of these scale and offset arrays holds two values, one per channel. Separate
            /// copies exist for the 200 attenuation range and for the Div10 variants, and the
            /// constructor gives all of them the same defaults.
            /// </summary>
            public double[] vbit;
            public double[] vbit200;
            public double[] OffsetVBit;
            public double[] OffsetVBit200;
            public UInt16[] OffsetCenterVal;
            public UInt16[] OffsetCenterVal200;
            public double[] vbitDiv10;
            public double[] vbit200Div10;
            public double[] OffsetVBitDiv10;
            public double[] OffsetVBit200Div10;
            public UInt16[] OffsetCenterValDiv10;
            public UInt16[] OffsetCenterVal200Div10;
            /// <summary>
            /// Value for 100% vamp target
            /// </summary>
            public UInt16[] CalOffsetDacCenter;
            /// <summary>
            /// Value for 100% 200 attn vamp target
            /// </summary>
            public UInt16[] CalOffsetDacCenter200;
            /// <summary>
            /// Offset Value just below +50%
            /// </summary>
            public UInt16[] OffsetDacVal;
            /// <summary>
            /// Offset Value just below +50% 200 attn
            /// </summary>
            public UInt16[] OffsetDacVal200;
            public UInt16 AFEReference;
            public bool CalibrateDSOOffset;             // if true then run DSO offset calibration
            public bool CalibrateDSOOffsetDiv10;
            public bool CalibrateDSOOffsetBothStage1;
            public bool CalibrateDSOOffsetBothDiv10;
            public bool CalibrateDSOVBit;
            public bool CalibrateDSOVBit200;
            public bool CalibrateDSOVBitDiv10;
            public byte CalStage;
            public char CalType;        // 'V' or 'M' to calibrate
            public byte MeasureOnly;    // For Calibration
            public double CalErr;       // Result of calibrations
            /// <summary>
            /// Allocated with three entries per instrument.
            /// </summary>
            public byte[] CalStatus;
            /// <summary>
            /// The constructor seeds top 601, bottom 101 and center 351 for both ranges, and 351 is
            /// exactly (601 + 101) / 2.
            /// </summary>
            public UInt16[] CalOffsetDacTop;            // Value to make sample mid scale 511+/- 200
            public UInt16[] CalOffsetDacBottom;         // Value to make sample min 101
            public UInt16[] CalOffsetDacTop200;         // Value to make sample mid scale 511+/- 200 but for 200 attn
            public UInt16[] CalOffsetDacBottom200;      // Value to make sample min 101 for 200 attn
            public int ScrollmodeLen;       // Buffer Length for Scroll mode
            public bool Scrollmode;         // Scoll mode 
            public bool DataValid;          // Mark acquisition as usable data
            /// <summary>
            /// One list per channel, but the constructor fills only the DSO0 list; the DSO1 list
            /// keeps zeros.
            /// </summary>
            public vdivList_class[] VDivList;   // DSO volts/div list
            /// <summary>
            /// Per channel, 33 offset steps 125 apart, from -1875 up to 2125.
            /// </summary>
            public double[][] OffsetList;       // DisplayLab DSO offset val array
            public byte TDRMode;            // Step or Pulse
            public double TDRVelocityFactor;    // Is the speed of transmission of data thru cable 0.01 = very slow to 0.99 = lightspeed
            /// <summary>
            /// Backing fields that are written only through the properties below, which check or
            /// replace the incoming value.
            /// </summary>
            private int mTrigWidth;
            private byte mTrigOutSrc;
            private int mTrigChan;
            private byte mTrigModeDSO;
            public vdiv_class vDiv;
            public byte SlowMode;
            public bool ProbeCalibrate;
            public offset_class OffsetDbl;
            public int TrigWidth    // Width in sample for <,>,<> trigger modes 
            {
                get { return mTrigWidth; }
                set { if (value >= 0 || value <= 256) mTrigWidth = value; }
            }
            public bool ReadSerialTrigStatBusy;
            public bool ReadSerialBufferBusy;
            public byte TrigOutSrc			// Output signal on trigger output, uses TrigOutModes
            {
                get { return mTrigOutSrc; }
                set { if (value >= 0 || value <= 4) mTrigOutSrc = value; }
            }
            /// <summary>
            /// Any value outside 0 to 4 resets the channel to TRIG_CHAN_DSO, so a bad value never
            /// keeps the previous setting.
            /// </summary>
            public int TrigChan
            {
                get { return mTrigChan; }
                set { if (value >= 0 && value < (int)TrigChanDefines.nMaxTrigChanDefines) mTrigChan = value; else mTrigChan = (int)TrigChanDefines.TRIG_CHAN_DSO; }
            }
            /// <summary>
            /// Only edge, greater-than and less-than are accepted. Any other mode, including
            /// TRIG_LA or the serial modes, falls back to TRIG_DSO_EDGE.
            /// </summary>
            public byte TrigModeDSO
            {
                get { return mTrigModeDSO; }
                set { if (value == (byte)TrigModeDefines.TRIG_DSO_EDGE || value == (byte)TrigModeDefines.TRIG_DSO_GE || value == (byte)TrigModeDefines.TRIG_DSO_LT) mTrigModeDSO = value; else mTrigModeDSO = (byte)TrigModeDefines.TRIG_DSO_EDGE; }
            }
            public TrigLevel_class TrigLevel;
            /// <summary>
            /// Allocated with 33 entries, the same count as Defines.NumTrigLevels, but the
            /// constructor leaves the values at zero.
            /// </summary>
            public double[] TrigLevelList;
            public UInt16 LAThreshold;
            public string TrigLAWord;
            public string[] TrigSpiTrigWords;
            public string[] TrigI2CTrigWords;
            private byte mTrigSPIMode;
            /// <summary>
            /// Values 0 to 3 are stored as given, and anything from 4 upward is replaced by 0.
            /// </summary>
            public byte TrigSPIMode
            {
                get { return mTrigSPIMode; }
                set { if (value >= 0 && value < 4) mTrigSPIMode = value; else mTrigSPIMode = 0; }
            }
            public bool HardwareNeedsConfiguringMSO;
            private bool mHardwareNeedsConfiguringPG;
            /// <summary>
            /// Wraps its backing field with no check. The constructor sets it and the other two
            /// configuration flags to true, so every instrument starts out marked as needing
            /// configuration.
            /// </summary>
            public bool HardwareNeedsConfiguringPG
            {
                get { return mHardwareNeedsConfiguringPG; }
                set { mHardwareNeedsConfiguringPG = value; }
            }
            public bool HardwareNeedsConfiguringDAC;    // Request configuration change
            public Int32 HardwareStolenFlag;
            public Int32 HardwareStatus;
            public Int32 SerialPortNum;
            public byte DSOCtlBase;
            public bool[] Display;
            public bool[] Average;
            public Int32[] AverageResetAfterNum;
            public byte[] ACDCMode;
            public TrigSlope_class TrigSlope;
            public attn_class ProbeAttn;
            public byte prevTrigSlope;
            public Int32 PGStart;
            public Int32 PGEnd;
            public byte PGLoopCnt;              //Loop enable/disable
            public byte PGLoopMode;
            public Int32 PGsampleInterval;
            public byte PGStartMode;
            public UInt16 pgSPISamplesPerClock;
            public byte PGOutputEnable;
            byte mPGSpiMode;
            public byte PGSpiMode
            {
                get { return mPGSpiMode; }
                set { if (value >= 0 || value <= 3) mPGSpiMode = value; }
            }
            public bool PGSPiCsActiveLow;
            public bool PGSPiCsSetInactiveSamples;
            public Int32 FFTwindow;
            public Int32 FFTMode;
            public double[] FFTDCComp;
            public bool FFTDCSuppression;
            public Int32 FFTSamples;
            public Int32[] FFTAVGCaptureCount;
            public bool[] FFTAvgStat;
            public Int32[] FFTAvgResetCount;
            public bool[] FFTDispFFTBuf;
            public bool[] FFTDispMem;
            public bool[] FFTDispAvg;
            public byte[] FFTMath;
        }

        public int NumDataPointsPerDivision;
        public int TotalMSO;
        /// <summary>
        /// Created with ten slots, but the constructor fills only the first eight, so slots 8 and 9
        /// stay null.
        /// </summary>
        public SerialPort[] serialPort1;
        public bool USBError = false;
        public MSO_1800_TYPE[] DSOD;
        public string FileSettingsLoad;

        public double[] TempVoltageData;

        public byte GoStat;
        /// <summary>
        /// One flag per instrument slot, eight in all, to match MaxMSOs.
        /// </summary>
        public byte[] CaptureDone = new byte[8];
        public byte GoStatPG;
        public byte TriggerStatVal;

        public int HARDWARE_FOUND = 1;
        public int HARDWARE_DEMO_MODE = 2;
        /// <summary>
        /// Never assigned, so it keeps the default 0, and the constructor copies that 0 into each
        /// instrument's HardwareStatus.
        /// </summary>
        public Int32 HARDWARE_NOT_FOUND;
        public double ONE_BILLION = 1000000000;
        public double ONE_MILLION = 1000000;
        public double ONE_THOUSAND = 1000;
        public Int32 NotTriggeredCnt;
        public Int32 ForceCaptureCalled;
        /// <summary>
        /// A single shared RIS state. Its array field is created later in the constructor, not by
        /// this initializer.
        /// </summary>
        public RIS_TYPE RisState = new RIS_TYPE();
        public int RisFactor
        {
            get { return mRisFactor; }
            set { if (value >= 0 || value <= 5) mRisFactor = value; }
        }
        public int RisFactorMem;
        private int mRisFactor;

        // Number of Samples depends on Hardware type, Hardware uses Pow(2) samples
        public Int32 NumSampleRates
        {
            get { return mNumSampleRates; }
            set
            {
                if (value > (int)Defines.maxNumSampleRates) { mNumSampleRates = (int)Defines.maxNumSampleRates; return; }
                if (value < 0) { mNumSampleRates = 0; return; }
                mNumSampleRates = value;
            }
        }
        /// <summary>
        /// Public backing field, so a direct write here skips the clamp in NumSampleRates.
        /// </summary>
        public int mNumSampleRates;

        public int TrigPosition;
        public bool OutputPGDataNow;
        public bool ShowDebugMessages;
        public bool ShowDetectionMessages;
        public Int32 sampleInterval;
        public Int32 sampleIntervalMem;

        private byte mCaptureMode;
        /// <summary>
        /// Accepts only 0, 1 and 2 (normal, auto, single). Any other value is ignored and the
        /// previous mode stays. The field is never set in the constructor, so it starts at 0, which
        /// is normal.
        /// </summary>
        public byte CaptureMode
        {
            get { return mCaptureMode; }
            set { if (value == (byte)byteDefines.CAPTURE_NORMAL || value == (byte)byteDefines.CAPTURE_AUTO || value == (byte)byteDefines.CAPTURE_SINGLE) mCaptureMode = value; }
        }

        public hwvarType()
        {
            // Uses a literal 8 that matches Defines.MaxMSOs, the loop bound below.
            DSOD = new MSO_1800_TYPE[8];  // Always allocate for 8 mso's
            // Goes through the clamping property, so the stored count is 22.
            NumSampleRates = (int)Defines.maxNumSampleRates;
            // 1026 entries, two more than the 1024-sample hardware buffer.
            TempVoltageData = new double[1024 + 2];
            for (int i = 0; i < (int)Defines.MaxMSOs; i++)
            {
                DSOD[i].NumDSOCh = 1;
                DSOD[i].NumLACh = 8;
                DSOD[i].NumPGCh = 8;
                DSOD[i].ActiveCh = 0;
                DSOD[i].CalCh = 0;
                DSOD[i].AFEReference = 0;
                DSOD[i].vbit = new double[2];
                DSOD[i].vbit200 = new double[2];
                DSOD[i].OffsetVBit = new double[2];
                DSOD[i].OffsetVBit200 = new double[2];
                DSOD[i].OffsetCenterVal = new UInt16[2];
                DSOD[i].OffsetCenterVal200 = new UInt16[2];
                DSOD[i].vbitDiv10 = new double[2];
                DSOD[i].vbit200Div10 = new double[2];
                DSOD[i].OffsetVBitDiv10 = new double[2];
                DSOD[i].OffsetVBit200Div10 = new double[2];
                DSOD[i].OffsetCenterValDiv10 = new UInt16[2];
                DSOD[i].OffsetCenterVal200Div10 = new UInt16[2];
                DSOD[i].OffsetDacVal = new UInt16[2];
                DSOD[i].OffsetDacVal200 = new UInt16[2];
                DSOD[i].CalOffsetDacTop = new UInt16[2];
                DSOD[i].CalOffsetDacBottom = new UInt16[2];
                DSOD[i].CalOffsetDacCenter = new UInt16[2];
                DSOD[i].CalOffsetDacTop200 = new UInt16[2];
                DSOD[i].CalOffsetDacBottom200 = new UInt16[2];
                DSOD[i].CalOffsetDacCenter200 = new UInt16[2];
                for (byte j = 0; j < (byte)Defines.MaxDSOChan; j++)
                {
                    // Default per-channel scale, offset and center constants. The plain, 200
                    // attenuation and Div10 variants all get the same numbers here.
                    DSOD[i].vbit[j] = 4.26881;
                    DSOD[i].vbit200[j] = 4.26881;
                    DSOD[i].OffsetVBit[j] = 7.8125;
                    DSOD[i].OffsetVBit200[j] = 7.8125;
                    DSOD[i].OffsetCenterVal[j] = 536;
                    DSOD[i].OffsetCenterVal200[j] = 536;
                    DSOD[i].vbitDiv10[j] = 4.26881;
                    DSOD[i].vbit200Div10[j] = 4.26881;
                    DSOD[i].OffsetVBitDiv10[j] = 7.8125;
                    DSOD[i].OffsetVBit200Div10[j] = 7.8125;
                    DSOD[i].OffsetCenterValDiv10[j] = 536;
                    DSOD[i].OffsetCenterVal200Div10[j] = 536;
                    // Casts VGND, so both offset DAC defaults are 511.
                    DSOD[i].OffsetDacVal[j] = (UInt16)VGND;
                    DSOD[i].OffsetDacVal200[j] = (UInt16)VGND;
                    DSOD[i].CalOffsetDacTop[j] = 601;
                    DSOD[i].CalOffsetDacBottom[j] = 101;
                    DSOD[i].CalOffsetDacCenter[j] = 351;
                    DSOD[i].CalOffsetDacTop200[j] = 601;
                    DSOD[i].CalOffsetDacBottom200[j] = 101;
                    DSOD[i].CalOffsetDacCenter200[j] = 351;
                }
                DSOD[i].AnalogData = new UInt16[(Int32)Defines.MaxDSOChan][];
                DSOD[i].AnalogVoltageData = new double[2][];
                DSOD[i].AnalogVoltageDataMem = new double[2][];
                DSOD[i].FFTDataRe = new double[2][];
                DSOD[i].FFTDataIm = new double[2][];
                DSOD[i].FFTMemRe = new double[2][];
                DSOD[i].FFTAvgRe = new double[2][];
                DSOD[i].FFTMathBuf = new double[2][];
                // Allocates the per-channel sample and FFT buffers. These must exist before the
                // ramp fill below writes into AnalogData.
                for (byte j = 0; j < (byte)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].AnalogData[j] = new UInt16[2048];
                    DSOD[i].AnalogVoltageData[j] = new double[1024];
                    DSOD[i].AnalogVoltageDataMem[j] = new double[1024];
                    DSOD[i].FFTDataRe[j] = new double[1034];
                    DSOD[i].FFTDataIm[j] = new double[1034];
                    DSOD[i].FFTMemRe[j] = new double[1034];
                    DSOD[i].FFTAvgRe[j] = new double[1034];
                    DSOD[i].FFTMathBuf[j] = new double[1034];
                }
                DSOD[i].RisCalData = new UInt16[4096];
                DSOD[i].RisData2 = new UInt16[4096];
                DSOD[i].I2CDecodedData = new UInt16[1024];
                DSOD[i].SPIDecodedSOData = new UInt16[1024];
                DSOD[i].SPIDecodedSIData = new UInt16[1024];
                DSOD[i].SPICommandList = new byte[(int)SPIDefines.SPIMaxComands];
                DSOD[i].SPICommandListMode = new byte[(int)SPIDefines.SPIMaxComands];
                DSOD[i].LogicData = new byte[1024];
                DSOD[i].LogicDataMem = new byte[1024];
                DSOD[i].PGData = new byte[1024];
                DSOD[i].PGDataCalBuffer = new byte[1024];
                DSOD[i].PGIOMode = new byte[1024];
                DSOD[i].PGDataCalIOMode = new byte[1024];
                DSOD[i].TrigSlope = new TrigSlope_class();
                // Five slope slots per instrument, all set to rising (0).
                for (byte j = 0; j < 5; j++)
                {
                    DSOD[i].TrigSlope[j] = (byte)byteDefines.SLOPE_RISING;
                }
                DSOD[i].TrigLevel = new TrigLevel_class();
                // Writes 0 to all five slots, but the indexer stores 0 only in slots 0 and 1.
                // Slots 2, 3 and 4 receive VGND, 511, instead.
                for (byte j = 0; j < 5; j++)
                {
                    DSOD[i].TrigLevel[j] = 0;
                }
                DSOD[i].ProbeAttn = new attn_class();
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    // A probe attenuation of 1 for each channel. The indexer would also force any
                    // non-positive value to 1.
                    DSOD[i].ProbeAttn[j] = 1;
                }
                DSOD[i].OffsetDbl = new offset_class();
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].OffsetDbl[j] = 0;
                }
                DSOD[i].ReadSerialTrigStatBusy = false;
                DSOD[i].ReadSerialBufferBusy = false;

                // j steps 0, 256, 512, 768 and k runs 0 to 255, so the 1024 entries repeat a
                // 256-step ramp four times. The analog samples fall from 511 to 256, the logic
                // bytes rise from 0 to 255, and the pulse-generator bytes fall from 255 to 0, with
                // every PGIOMode entry set to 0.
                for (int j = 0; j < (int)Defines.MaxBufLenHardware; j += 0x100)
                    for (UInt16 k = 0; k < 0x100; k++)
                    {
                        DSOD[i].AnalogData[(int)Channels.DSO0][j + k] = (UInt16)(0x1ff - k);
                        DSOD[i].AnalogData[(int)Channels.DSO1][j + k] = (UInt16)(0x1ff - k);
                        DSOD[i].LogicData[j + k] = (byte)k;
                        DSOD[i].PGData[j + k] = (byte)(0xff - k);
                        DSOD[i].PGIOMode[j + k] = 0;
                    }
                // The per-channel lists must be created before the fill below, which indexes into
                // them.
                DSOD[i].VDivList = new vdivList_class[(int)Defines.MaxDSOChan];
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].VDivList[j] = new vdivList_class();
                }
                // Runs j from 0 to 9 inclusive, filling all ten DSO0 slots with 50, 100, ..., 500.
                for (byte j = 0; j <= (int)Defines.NumVDivs; j++)
                {
                    DSOD[i].VDivList[(int)Channels.DSO0][j] = (j + 1) * 50;
                }
                DSOD[i].vDiv = new vdiv_class();
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    // Takes slot 9 of each channel's list. For DSO0 that is 500. For DSO1 the list
                    // is still all zeros, and the vdiv_class setter turns 0 into 10.
                    DSOD[i].vDiv[j] = (int)DSOD[i].VDivList[j][(int)Defines.NumVDivs];
                }
                DSOD[i].ScrollmodeLen = 0;
                DSOD[i].Scrollmode = false;
                DSOD[i].FullSerialNumberString = "Hardware not found";
                DSOD[i].CommPortStg = "N/A";
                // A 400-character placeholder made of four identical 100-character segments.
                DSOD[i].HWDetectStatus = "---------X---------X---------X---------X---------X---------X---------X---------X---------X---------x"
                                       + "---------X---------X---------X---------X---------X---------X---------X---------X---------X---------x"
                                       + "---------X---------X---------X---------X---------X---------X---------X---------X---------X---------x"
                                       + "---------X---------X---------X---------X---------X---------X---------X---------X---------X---------x";
                DSOD[i].CaptureTime = "";
                DSOD[i].TriggerCnt = 0;
                DSOD[i].PGSpiMode = 0;
                DSOD[i].PGSPiCsActiveLow = true;
                DSOD[i].PGSPiCsSetInactiveSamples = true;
                DSOD[i].TDRMode = (byte)TDRDefines.Step;
                DSOD[i].TDRVelocityFactor = 0.67;
                DSOD[i].HWRevision = 0;
                DSOD[i].SerialNumber = 0;
                DSOD[i].Model = 0;

                // A chained assignment that clears four calibration request flags at once. The
                // next two lines clear the remaining three.
                DSOD[i].CalibrateDSOOffset = DSOD[i].CalibrateDSOVBit = DSOD[i].CalibrateDSOOffsetDiv10 = DSOD[i].CalibrateDSOVBitDiv10= false;
                DSOD[i].CalibrateDSOOffsetBothStage1 = DSOD[i].CalibrateDSOOffsetBothDiv10 = false;
                DSOD[i].CalibrateDSOVBit200 = false;
                // Four SPI and four I2C trigger words, each set below to an eight-character
                // "XXXXXXXX".
                DSOD[i].TrigSpiTrigWords = new String[(byte)SPIDefines.nNumSPITrigWords];
                DSOD[i].TrigI2CTrigWords = new String[(byte)I2CDefines.nNumI2CTrigWords];
                DSOD[i].CalStatus = new byte[3];
                DSOD[i].TrigLevelList = new double[33];
                DSOD[i].ProbeCalibrate = false;
                DSOD[i].LAThreshold = 5;
                DSOD[i].TrigSpiTrigWords[0] = "XXXXXXXX";
                DSOD[i].TrigSpiTrigWords[1] = "XXXXXXXX";
                DSOD[i].TrigSpiTrigWords[2] = "XXXXXXXX";
                DSOD[i].TrigSpiTrigWords[3] = "XXXXXXXX";
                DSOD[i].TrigI2CTrigWords[0] = "XXXXXXXX";
                DSOD[i].TrigI2CTrigWords[1] = "XXXXXXXX";
                DSOD[i].TrigI2CTrigWords[2] = "XXXXXXXX";
                DSOD[i].TrigI2CTrigWords[3] = "XXXXXXXX";
                DSOD[i].TrigSPIMode = 0;
                // TrigOut is 0.
                DSOD[i].TrigOutSrc = (byte)TrigOutModes.TrigOut;

                DSOD[i].FFTDCComp = new double[2];
                DSOD[i].FFTDispFFTBuf = new bool[2];
                DSOD[i].FFTDispMem = new bool[2];
                DSOD[i].FFTDispAvg = new bool[2];
                DSOD[i].FFTMath = new byte[2];
                DSOD[i].FFTAvgStat = new bool[2];
                DSOD[i].FFTAVGCaptureCount = new int[2];
                DSOD[i].FFTAvgResetCount = new int[2];
                // Two entries per channel for each FFT setting, matching the two-element arrays
                // allocated just above.
                for (int j = 0; j < 2; j++)
                {
                    DSOD[i].FFTMath[j] = (byte)FFTMathTypes.Off;
                    DSOD[i].FFTDCComp[j] = 0.0;
                    DSOD[i].FFTAvgStat[j] = false;
                    DSOD[i].FFTAVGCaptureCount[j] = 0;
                    DSOD[i].FFTAvgResetCount[j] = 0;
                }

                DSOD[i].FFTDCSuppression = false;
                DSOD[i].FFTwindow = 0;
                DSOD[i].FFTMode = (int)FFTModeTypes.FFTMag;
                // 1024 FFT samples, matching the 1024-entry voltage buffers.
                DSOD[i].FFTSamples = 1024;

                DSOD[i].TrigChan = (int)TrigChanDefines.TRIG_CHAN_DSO;   // TRIG_CHAN_DSO;
                DSOD[i].TrigModeDSO = (byte)TrigModeDefines.TRIG_DSO_EDGE;
                DSOD[i].HardwareNeedsConfiguringDAC = true;
                DSOD[i].HardwareNeedsConfiguringMSO = true;
                DSOD[i].HardwareNeedsConfiguringPG = true;
                // HARDWARE_NOT_FOUND is 0 at this point, so HardwareStatus starts at 0.
                DSOD[i].HardwareStatus = HARDWARE_NOT_FOUND;
                DSOD[i].HardwareStolenFlag = 0;
                DSOD[i].SerialPortNum = 4;
                DSOD[i].PGsampleInterval = 10; // Pulse Generator sample interval - Multiple of transfers to PG for SPI, I2C

                DSOD[i].Display = new Boolean[(int)Defines.MaxDSOChan];  // Display Channels DSO1, DSO2
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].Display[j] = true;
                }
                DSOD[i].Average = new Boolean[(int)Defines.MaxDSOChan]; // Display Average
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].Average[j] = false;
                }
                DSOD[i].AverageResetAfterNum = new Int32[(int)Defines.MaxDSOChan]; // Reset after n captures Avg
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].AverageResetAfterNum[j] = 0;
                }
                DSOD[i].ACDCMode = new byte[(int)Defines.MaxDSOChan];
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    DSOD[i].ACDCMode[j] = (byte)byteDefines.COUPLE_AC;
                }
                DSOD[i].OffsetList = new double[(int)Defines.MaxDSOChan][];
                for (byte j = 0; j < (int)Defines.MaxDSOChan; j++)
                {
                    // The literal 33 matches NumOffsets + 1, the loop bound. For example, k = 0
                    // gives -1875, k = 15 gives 0, and k = 32 gives 2125.
                    DSOD[i].OffsetList[j] = new double[33];
                    for (byte k = 0; k < (byte)Defines.NumOffsets + 1; k++)
                    {
                        DSOD[i].OffsetList[j][k] = -2000 + (k + 1) * 125;
                    }
                }
                DSOD[i].PGStart = 0;
                // The pulse-generator range starts out covering the whole 1024-entry buffer,
                // indices 0 to 1023.
                DSOD[i].PGEnd = (int)Defines.MaxBufLenHardware - 1;
                DSOD[i].PGLoopCnt = 1;
                DSOD[i].PGLoopMode = (byte)PGLoopModes.PGLoop;
                DSOD[i].PGOutputEnable = 0;
                DSOD[i].TrigLAWord = "xxxxxxxx";
                DSOD[i].DataValid = true;
                // sampleInterval is a class-level field, so every pass through the loop writes 5
                // again. TrigWidth then becomes 3 × 5 = 15.
                sampleInterval = 5;
                DSOD[i].TrigWidth = 3 * sampleInterval;
                sampleIntervalMem = 5;
            }

            // Only indices 0 to 7 get a port object. Each one gets the same baud rate, port name
            // and two-second read and write timeouts, so any per-instrument port name must be set
            // after construction.
            serialPort1 = new SerialPort[10];
            for (byte j = 0; j < (int)Defines.MaxMSOs; j++)
            {
                serialPort1[j] = new System.IO.Ports.SerialPort();
            }
            for (byte j = 0; j < (int)Defines.MaxMSOs; j++)
            {
                serialPort1[j].BaudRate = 460800;
                serialPort1[j].PortName = "COM4";
                serialPort1[j].ReadTimeout = 2000;
                serialPort1[j].WriteTimeout = 2000;
            }
            RisState.RisControlBytes = new byte[88];
            RisState.TotalCh = 1;
            NumDataPointsPerDivision = 100;
            USBError = false;
            // A chained assignment. RisFactorMem is set to 1 first, and that 1 is then passed
            // through the RisFactor setter.
            RisFactor = RisFactorMem = 1;
            // Half of the 1000-point display length, so the trigger starts at position 500.
            TrigPosition = (int)Defines.MaxBufLenDisp / 2;
        }

        /// <summary>
        /// Clears indices 0 through 1024 inclusive, 1025 entries in all. The buffer must hold at
        /// least that many, which the 1034-entry FFT buffers do.
        /// </summary>
        public void FFTResetBuffer(double[] Buf)
        {
            for (int i = 0; i <= 1024; i++) 
            {
                Buf[i] = 0;
            }
        }

        /// <summary>
        /// The backing array holds five levels, but only indices 0 and 1 keep what is written.
        /// </summary>
        public class TrigLevel_class
        {
            public double this[Int32 index]
            {
                get
                {
                    // Any index other than 0 or 1, even one past the array, reads back VGND
                    // without touching the array.
                    if (index == 0 || index == 1)
                        return _TrigLevel[index];
                    else
                        return VGND;
                }
                set
                {
                    // A write to index 2, 3 or 4 stores VGND rather than the given value, so those
                    // slots always hold 511.
                    if (index == 0 || index == 1)
                        _TrigLevel[index] = value;
                    else
                        _TrigLevel[index] = VGND;
                }
            }
            private double[] _TrigLevel = new double[5];
        }
        /// <summary>
        /// Two offsets, one per channel, with no check on index or value.
        /// </summary>
        public class offset_class
        {
            public double this[Int32 index]
            {
                get { return _Offset[index]; }
                set { _Offset[index] = value; }
            }
            private double[] _Offset = new double[2];
        }
        /// <summary>
        /// A non-positive attenuation is stored as 1, so the stored factor is always at least 1;
        /// for example -5 becomes 1.
        /// </summary>
        public class attn_class
        {
            public Int32 this[Int32 index]
            {
                get { return _Attn[index]; }
                set { if (value > 0) _Attn[index] = value; else _Attn[index] = 1; }
            }
            private Int32[] _Attn = new Int32[2];
        }
        /// <summary>
        /// A zero or negative volts-per-division value is stored as 10, which is how the DSO1
        /// default becomes 10.
        /// </summary>
        public class vdiv_class
        {
            public double this[Int32 index]
            {
                get { return _vDiv[index]; }
                set { if (value > 0) _vDiv[index] = value; else _vDiv[index] = 10; }
            }
            private double[] _vDiv = new double[2];
        }

        /// <summary>
        /// Ten slots, one for each index from 0 to NumVDivs.
        /// </summary>
        public class vdivList_class
        {
            public Int32 this[Int32 index]
            {
                get { return _VDivList[index]; }
                set
                {
                    // Only the setter clamps the index: 9 stays 9, 10 or more is written to slot
                    // 8, and a negative index goes to slot 0. The getter does no clamping.
                    if (index >= (int)Defines.NumVDivs + 1) index = (int)Defines.NumVDivs-1;
                    if (index < 0) index = 0;
                    _VDivList[index] = value;
                }
            }
            private Int32[] _VDivList = new Int32[(int)Defines.NumVDivs + 1];
        }

        /// <summary>
        /// Five slope bytes. The getter returns 0 for any index outside 0 to 4.
        /// </summary>
        public class TrigSlope_class
        {
            public byte this[Int32 index]
            {
                get
                {
                    if (index >= 0 && index < 5)
                        return _TrigSlope[index];
                    else
                        return 0;
                }
                set
                {
                    if (index >= 0 && index < 5)
                        _TrigSlope[index] = value;
                    else
                        _TrigSlope[index] = 0;
                }
            }
            private byte[] _TrigSlope = new byte[5];
        }
    }
}

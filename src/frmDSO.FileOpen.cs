using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace MSO1800
{
	public partial class frmDSO : System.Windows.Forms.Form
	{
		public void FileOpenBody(string fname)
		{
			int colorA, colorR, colorG, colorB, z;
			string stg;
			int indexOffset = 0;
			int nextIndex = 0;
			int index, i, j;
			int r;
			byte d = 0;             //digital value (0 or 1)
			byte dmem = 0;          //digital value (0 or 1)
			byte pgData;            //pattern generator value
			byte p;                 //probe setting
			byte mode;
			bool b;
			double vu = 0.0;        //voltage DSO ch 0
			double vu1 = 0.0;       //voltage DSO ch 1
			double vumem = 0.0;     //voltage from mem DSO ch 0
			double vu1mem = 0.0;    //voltage from memoryDSO ch 1
			string valid = " mvMVsSuUnN";
			string stringToParse = "";
			string linePart2 = "";
			string fileExtension = "";
			string curDispUnits = "500";
			string trigPosition = "0";

			string[] TrigVoltage = new string[8];
			string[] TrigVoltage1 = new string[8];
			string[] OffsetVoltage = new string[8];
			string[] OffsetVoltage1 = new string[8];

			i = 0;
			for (; i < 8; i++)
			{
				TrigVoltage[i] = "0.0";
				TrigVoltage1[i] = "0.0";
				OffsetVoltage[i] = "0.0";
				OffsetVoltage1[i] = "0.0";
			}

			FileInfo MatchedFileInfo;
			DirectoryInfo MatchedDirInfo;
			bool ProceedWithFileOpen = false;

			MatchedFileInfo = new FileInfo(fname);
			MatchedDirInfo = new DirectoryInfo(fname);

			int filever = 0;
			double curAVolts = 0.0;
			double curBVolts = 0.0;
			int TotalMSOs = 0;
			int[] SerNumInFile = new int[8];
			byte[] hw_model = { 0, 0, 0, 0, 0, 0, 0, 0 };
			byte[] HwRev = { 0, 0, 0, 0, 0, 0, 0, 0 };
			bool DSOLoadInfoFound = false;
			bool DSO1LoadInfoFound = false;
			bool LALoadInfoFound = false;
			bool DSOLoadMemoryFound = false;
			bool DSO1LoadMemoryFound = false;
			bool LALoadMemInfoFound = false;
			int indexDSO = -1;
			int indexDSO1 = -1;
			int indexLA = -1;
			int indexDSOMem = -1;
			int indexDSO1Mem = -1;
			int indexLAMem = -1;

			if (MatchedDirInfo.Extension.Length != 0)               //a file name with an extension, not a folder
			{
				MatchedDirInfo = null;
				fileExtension = MatchedFileInfo.Extension.ToLower();

				if (fileExtension == ".msd" || fileExtension == ".mss")
				{

					if (MatchedFileInfo.Exists)
					{
						ProceedWithFileOpen = true;
					}
				}
			}

			if (ProceedWithFileOpen)
			{
				try
				{
					FileStream file = File.Open(fname, FileMode.Open);

					try
					{
						Hardware.vars.DSOD[indexOffset].CaptureTime = "";

						Disp.DataLogFileOpen = false;
						StreamReader sr = new StreamReader(file);
						DateTime dtTime1 = DateTime.Now;

						int items;
						string[] words;

						stg = "";
						stg = sr.ReadLine();

						while (stg != null)
						{
							// Only one blank line is skipped here. Another blank line right after
							// it is split into one empty word and does not change the section.
							if (stg == "")
							{
								stg = sr.ReadLine();
							}
							if (stg != null)
							{

								// A line holding a single non-empty token is taken as a section
								// header and remembered in lower case. Key lines with '=' split
								// into two or more words and leave the current section unchanged.
								words = stg.Split(new Char[] { ' ', '=', ',' });
								items = words.Length;
								if ((items == 1) && (words[0] != ""))
								{
									linePart2 = words[0].ToLower();
								}

								if (linePart2 == "[multipleunits]")
								{
									// Each section loop starts on its header line, reads until the
									// next line beginning with '[', and leaves that line in stg
									// for the outer loop to dispatch. An empty line inside a
									// section makes stg[0] throw, which ends the whole load
									// through the outer catch.
									do
									{
										words = stg.Split(new Char[] { ' ', '=', ',' });
										items = words.Length;

										if (items >= 2)
										{
											stringToParse = words[1];
											switch (words[0].ToLower())
											{
												case "total":
													TotalMSOs = ConvertStringToInt(stringToParse);
													break;
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');
								}
								else if (linePart2.StartsWith("[unit"))
								{
									// Per-unit sections take their unit number from the header.
									// Only this section range-checks the number against the 8
									// slots; the others index arrays with it directly.
									indexOffset = GetUnitNumFromSectionStg(linePart2);
									do
									{
										words = stg.Split(new Char[] { ' ', '=', ',' });
										items = words.Length;

										stringToParse = "";
										if (items >= 2)
										{
											stringToParse = words[1];
											if (indexOffset >= 0 && indexOffset < 8)
											{
												switch (words[0].ToLower())
												{
													case "model":
														hw_model[indexOffset] = ConvertStringToByte(stringToParse);
														break;

													case "hw":
														HwRev[indexOffset] = ConvertStringToByte(stringToParse);
														break;

													case "sn":
														SerNumInFile[indexOffset] = ConvertStringToInt(stringToParse);
														break;
												}
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');
								}
								else if (linePart2.StartsWith("[file"))
								{
									indexOffset = GetUnitNumFromSectionStg(linePart2);
									do
									{
										words = stg.Split(new Char[] { ' ', '=', ',' });
										items = words.Length;

										stringToParse = "";
										if (items >= 2)
										{
											stringToParse = words[1];
											switch (words[0].ToLower())
											{
												case "fileversion":
													filever = ConvertStringToInt(stringToParse);
													break;

												case "datalogmode":
													Disp.DataLogFileOpen = ConvertStringToBoolean(stringToParse);
													if (Disp.DataLogFileOpen == true)
													{
														Disp.DataLogFileLastOpened = fname;
													}
													break;
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');

								}
								else if (linePart2.StartsWith("[tdr"))
								{
									indexOffset = GetUnitNumFromSectionStg(linePart2);

									do
									{
										words = stg.Split(new Char[] { ' ', '=', ',' });
										items = words.Length;

										stringToParse = "";
										if (items >= 2)
										{
											stringToParse = words[1];
											switch (words[0].ToLower())
											{
												case "mode":
													Hardware.vars.DSOD[indexOffset].TDRMode = ConvertStringToByte(stringToParse);
													break;

												case "velocity":
													Hardware.vars.DSOD[indexOffset].TDRVelocityFactor = ConvertStringToDouble(stringToParse);
													break;
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');
								}
								else if (linePart2.StartsWith("[hardware"))
								{
									indexOffset = GetUnitNumFromSectionStg(linePart2);

									do
									{
										words = stg.Split(new Char[] { ' ', '=', ',' });
										items = words.Length;

										stringToParse = "";
										if (items >= 2)
										{
											stringToParse = words[1];
										}

										// Keys with no value are ignored in the hardware section.
										if (stringToParse != "")
										{
											switch (words[0].ToLower())
											{
												case "capturetime":
													// The capture time is taken as the rest of the raw
													// line after its first 12 characters, so it can hold
													// spaces and commas that the word split would break
													// apart. This depends on the key and '=' together
													// being exactly 12 characters wide.
													Hardware.vars.DSOD[indexOffset].CaptureTime = stg.Substring(12, stg.Length - 12);
													break;

												case "ch1disp":
													Hardware.vars.DSOD[indexOffset].Display[0] = ConvertStringToBoolean(stringToParse);
													break;

												case "ch2disp":
													Hardware.vars.DSOD[indexOffset].Display[1] = ConvertStringToBoolean(stringToParse);
													break;

												case "time/division(ns)":
													curDispUnits = stringToParse;
													break;

												case "memsampleinterval(ns)":
													Hardware.vars.sampleIntervalMem = ConvertStringToInt(stringToParse);
													break;

												case "memrisfactor":
													Hardware.vars.RisFactorMem = ConvertStringToInt(stringToParse);
													break;

												case "risfactor":
													Hardware.vars.RisFactor = ConvertStringToInt(stringToParse);
													break;

												case "triggersource":
													if (stringToParse.ToLower() == "dso")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO;
														Hardware.vars.DSOD[indexOffset].TrigModeDSO = (int)hwvarType.TrigModeDefines.TRIG_DSO_EDGE;
													}
													else if (stringToParse.ToLower() == "dso_ge")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO;
														Hardware.vars.DSOD[indexOffset].TrigModeDSO = (int)hwvarType.TrigModeDefines.TRIG_DSO_GE;
													}
													else if (stringToParse.ToLower() == "dso_lt")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO;
														Hardware.vars.DSOD[indexOffset].TrigModeDSO = (int)hwvarType.TrigModeDefines.TRIG_DSO_LT;
													}
													else if (stringToParse.ToLower() == "dso2")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO1;
														Hardware.vars.DSOD[indexOffset].TrigModeDSO = (int)hwvarType.TrigModeDefines.TRIG_DSO_EDGE;
													}
													else if (stringToParse.ToLower() == "dso2_ge")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO1;
														Hardware.vars.DSOD[indexOffset].TrigModeDSO = (int)hwvarType.TrigModeDefines.TRIG_DSO_GE;
													}
													else if (stringToParse.ToLower() == "dso2_lt")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_DSO1;
														Hardware.vars.DSOD[indexOffset].TrigModeDSO = (int)hwvarType.TrigModeDefines.TRIG_DSO_LT;
													}
													else if (stringToParse.ToLower() == "la")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_LA;
													}
													else if (stringToParse.ToLower() == "i2c")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_SER_I2C;
													}
													else if (stringToParse.ToLower() == "spi")
													{
														Hardware.vars.DSOD[indexOffset].TrigChan = (int)hwvarType.TrigChanDefines.TRIG_CHAN_SER_SPI;
													}

													break;

												case "trigwidth":
													Hardware.vars.DSOD[indexOffset].TrigWidth = ConvertStringToInt(stringToParse);
													// The trigger width is held at 3 or more, following
													// the existing note about oscillation.
													if (Hardware.vars.DSOD[indexOffset].TrigWidth < 3)
													{
														//set 3 to minimum to prevent oscillation
														Hardware.vars.DSOD[indexOffset].TrigWidth = 3;
													}
													break;

												case "capturemode":
													byte CaptureMode = ConvertStringToByte(stringToParse);
													// Capture modes are applied by clicking the matching
													// button so the form updates its state the same way
													// a user click would. Unknown values fall back to
													// auto.
													switch (CaptureMode)
													{
														case (int)hwvarType.byteDefines.CAPTURE_AUTO:
															btnAuto.PerformClick();
															break;

														case (int)hwvarType.byteDefines.CAPTURE_NORMAL:
															btnNormal.PerformClick();
															break;

														case (int)hwvarType.byteDefines.CAPTURE_SINGLE:
															btnSingle.PerformClick();
															break;

														default:
															btnAuto.PerformClick();
															break;
													}
													break;

												case "trigoutsrc":
													Hardware.vars.DSOD[indexOffset].TrigOutSrc = ConvertStringToByte(stringToParse);
													break;
												
												case "trigposition(ns)":
													trigPosition = stringToParse;
													break;

												case "triglevel(mv)":
													TrigVoltage[indexOffset] = stringToParse;
													break;

												case "triglevel2(mv)":
													TrigVoltage1[indexOffset] = stringToParse;
													break;

												case "trigwordla":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigLAWord = stringToParse;
													break;

												case "lathreshold":
													Hardware.vars.DSOD[indexOffset].LAThreshold = ConvertStringToUshort(stringToParse);
													break;

												case "trigspimode":
													Hardware.vars.DSOD[indexOffset].TrigSPIMode = ConvertStringToByte(stringToParse);
													break;

												case "lainvert0":
												case "lainvert1":
												case "lainvert2":
												case "lainvert3":
												case "lainvert4":
												case "lainvert5":
												case "lainvert6":
												case "lainvert7":
													// The channel number is the ninth character of the
													// key, so only keys "lainvert0" to "lainvert7" reach
													// here.
													i = ConvertStringToByte(words[0].Substring(8, 1));
													Setup.InvertLA[indexOffset][i] = ConvertStringToBoolean(stringToParse);
													break;

												case "lachanname0":
												case "lachanname1":
												case "lachanname2":
												case "lachanname3":
												case "lachanname4":
												case "lachanname5":
												case "lachanname6":
												case "lachanname7":
													i = ConvertStringToByte(words[0].Substring(10, 1));
													// The channel name is the raw line after the first
													// 12 characters, keeping any spaces or commas in the
													// name. The key and '=' are exactly 12 characters
													// wide.
													Setup.NameLA[indexOffset][i] = stg.Substring(12);
													break;

												case "spitrigword0":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigSpiTrigWords[0] = stringToParse;
													break;

												case "spitrigword1":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigSpiTrigWords[1] = stringToParse;
													break;

												case "spitrigword2":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigSpiTrigWords[2] = stringToParse;
													break;

												case "spitrigword3":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigSpiTrigWords[3] = stringToParse;
													break;

												case "i2ctrigword0":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigI2CTrigWords[0] = stringToParse;
													break;

												case "i2ctrigword1":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigI2CTrigWords[1] = stringToParse;
													break;

												case "i2ctrigword2":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigI2CTrigWords[2] = stringToParse;
													break;

												case "i2ctrigword3":
													ValidateTrigWord(ref stringToParse);
													Hardware.vars.DSOD[indexOffset].TrigI2CTrigWords[3] = stringToParse;
													break;

												case "vdiv(mv)":
													Hardware.vars.DSOD[indexOffset].vDiv[0] = ConvertStringToDouble(stringToParse);
													break;

												case "vdiv2(mv)":
													Hardware.vars.DSOD[indexOffset].vDiv[1] = ConvertStringToDouble(stringToParse);
													break;

												case "offsetvoltage(mv)":
													OffsetVoltage[indexOffset] = stringToParse;
													Hardware.vars.DSOD[indexOffset].OffsetDbl[0] = ConvertStringToDouble(stringToParse);
													break;

												case "offsetvoltage2(mv)":
													OffsetVoltage1[indexOffset] = stringToParse;
													Hardware.vars.DSOD[indexOffset].OffsetDbl[1] = ConvertStringToDouble(stringToParse);
													break;

												case "coupling":
													if (stringToParse.ToLower() == "ac")
													{
														toolStripCoupleAC.PerformClick();
													}
													else
													{
														toolStripCoupleDC.PerformClick();
													}
													break;

												case "coupling2":
													if (stringToParse.ToLower() == "ac")
													{
														toolStripCoupleAC2.PerformClick();
													}
													else
													{
														toolStripCoupleDC2.PerformClick();
													}
													break;

												case "triggerslope":
													// Files before version 4 had a single slope entry,
													// which is copied to all five trigger sources. Newer
													// files ignore this key and use the per-source keys
													// below.
													if (filever < 4)
													{
														for (i = 0; i < 5; i++)
														{
															//sharing same file entry for new (v2.0) file version
															// as older files are all edge trigger only for slope
															if (stringToParse.ToLower() == "rising")
															{
																Hardware.vars.DSOD[indexOffset].TrigSlope[i] = 0;
															}
															else
															{
																Hardware.vars.DSOD[indexOffset].TrigSlope[i] = 1;
															}
														}
													}
													break;

												case "triggerslopedso1":
													if (stringToParse.ToLower() == "rising")
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[0] = 0;
													}
													else
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[0] = 1;
													}
													break;

												case "triggerslopedso2":
													if (stringToParse.ToLower() == "rising")
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[1] = 0;
													}
													else
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[1] = 1;
													}
													break;

												// For the logic, I2C and SPI sources the value is
												// "true" or "false", not "rising"; "true" maps to
												// slope 0.
												case "triggerslopela":
													if (stringToParse.ToLower() == "true")
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[2] = 0;
													}
													else
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[2] = 1;
													}
													break;

												case "triggerslopei2c":
													if (stringToParse.ToLower() == "true")
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[3] = 0;
													}
													else
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[3] = 1;
													}
													break;

												case "triggerslopespi":
													if (stringToParse.ToLower() == "true")
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[4] = 0;
													}
													else
													{
														Hardware.vars.DSOD[indexOffset].TrigSlope[4] = 1;
													}
													break;

												case "probeattenuation":
													Hardware.vars.DSOD[indexOffset].ProbeAttn[0] = ConvertStringToInt(stringToParse);
													break;

												case "probeattenuation2":
													Hardware.vars.DSOD[indexOffset].ProbeAttn[1] = ConvertStringToInt(stringToParse);
													break;

												case "pgstartposition":
													Hardware.vars.DSOD[indexOffset].PGStart = ConvertStringToInt(stringToParse);
													break;

												case "pgendposition":
													Hardware.vars.DSOD[indexOffset].PGEnd = ConvertStringToInt(stringToParse);
													break;

												case "pgloop":
													Hardware.vars.DSOD[indexOffset].PGLoopCnt = ConvertStringToByte(stringToParse);
													break;

												case "pgloopmode":
													Hardware.vars.DSOD[indexOffset].PGLoopMode = ConvertStringToByte(stringToParse);
													break;

												case "pgrate(ns)":
													Hardware.vars.DSOD[indexOffset].PGsampleInterval = ConvertStringToInt(stringToParse);
													break;

												case "pgstartmode":
													switch (stringToParse.ToLower())
													{
														case "off":
															Hardware.vars.DSOD[indexOffset].PGStartMode = 0;
															break;

														case "syncwithmso":
															Hardware.vars.DSOD[indexOffset].PGStartMode = 1;
															break;

														case "dsotrig":
															Hardware.vars.DSOD[indexOffset].PGStartMode = 2;
															break;

														case "manualmode":
															Hardware.vars.DSOD[indexOffset].PGStartMode = 3;
															break;
													}

													// Any start mode other than manual hides the pattern
													// go/stop button, and first stops the generator if
													// it is running so the loaded pattern is not used
													// while it runs.
													if (Hardware.vars.DSOD[indexOffset].PGStartMode == (byte)hwvarType.PGStartModes.PGStartManualMode)
													{
														btnPG_GO_STOP.Visible = true;
													}
													else
													{

														if (Hardware.vars.GoStatPG == 1)
														{
															// Stop pattern generator if it's running since we load a PG setting from a file
															btnPG_GO_STOP.PerformClick();
														}
														btnPG_GO_STOP.Visible = false;
													}
													break;

												case "pgoutputenablebits":
													Hardware.vars.DSOD[indexOffset].PGOutputEnable = ConvertStringToByte(stringToParse);
													break;

												case "pgspisamplesperclock":
													Hardware.vars.DSOD[indexOffset].pgSPISamplesPerClock = ConvertStringToUshort(stringToParse);
													break;

												case "pgspimode":
													Hardware.vars.DSOD[indexOffset].PGSpiMode = ConvertStringToByte(stringToParse);
													break;

												case "pgspicsactivelow":
													Hardware.vars.DSOD[indexOffset].PGSPiCsActiveLow = ConvertStringToBoolean(stringToParse);
													break;

												case "pgspicssetinactivebits":
													Hardware.vars.DSOD[indexOffset].PGSPiCsSetInactiveSamples = ConvertStringToBoolean(stringToParse);
													break;

												case "fftwindow":
													// The combo box selection and the stored setting are
													// given the same value. An index out of range for
													// the combo box throws and aborts the load.
													Hardware.vars.DSOD[indexOffset].FFTwindow = toolStripFFTWindow.SelectedIndex = ConvertStringToInt(stringToParse);
													break;

												case "fftmode":
													Hardware.vars.DSOD[indexOffset].FFTMode = toolStripFFTType.SelectedIndex = ConvertStringToInt(stringToParse);
													break;

												case "fftdcsuppression":
													Hardware.vars.DSOD[indexOffset].FFTDCSuppression = ConvertStringToBoolean(stringToParse);
													break;

												case "fftavgstat":
													Hardware.vars.DSOD[indexOffset].FFTAvgStat[(int)hwvarType.Channels.DSO0] = FFToolStripAvgOn.Checked = ConvertStringToBoolean(stringToParse);
													break;

												case "fftavgstat2":
													Hardware.vars.DSOD[indexOffset].FFTAvgStat[(int)hwvarType.Channels.DSO1] = FFToolStripAvgOn2.Checked = ConvertStringToBoolean(stringToParse);
													break;

												case "fftavgresetcount":
													Hardware.vars.DSOD[indexOffset].FFTAvgResetCount[(int)hwvarType.Channels.DSO0] = ConvertStringToInt(stringToParse);
													break;

												case "fftavgresetcount2":
													Hardware.vars.DSOD[indexOffset].FFTAvgResetCount[(int)hwvarType.Channels.DSO1] = ConvertStringToInt(stringToParse);
													break;

												case "fftdispfftbuf":
													b = ConvertStringToBoolean(stringToParse);
													// The menu item is clicked only when the saved state
													// differs from the current one, because each click
													// toggles it.
													if (b != Hardware.vars.DSOD[indexOffset].FFTDispFFTBuf[(int)hwvarType.Channels.DSO0])
													{
														FFTDispFFT.PerformClick();
													}
													break;

												case "fftdispfftbuf2":
													b = ConvertStringToBoolean(stringToParse);
													if (b != Hardware.vars.DSOD[indexOffset].FFTDispFFTBuf[(int)hwvarType.Channels.DSO1])
													{
														FFTDispFFT2.PerformClick();
													}
													break;

												case "fftdispmem":
													b = ConvertStringToBoolean(stringToParse);
													if (b != Hardware.vars.DSOD[indexOffset].FFTDispMem[(int)hwvarType.Channels.DSO0])
													{
														FFTDispMemory.PerformClick();
													}
													break;

												case "fftdispmem2":
													b = ConvertStringToBoolean(stringToParse);
													if (b != Hardware.vars.DSOD[indexOffset].FFTDispMem[(int)hwvarType.Channels.DSO1])
													{
														FFTDispMemory2.PerformClick();
													}
													break;

												case "fftdispavg":
													b = ConvertStringToBoolean(stringToParse);
													if (b != Hardware.vars.DSOD[indexOffset].FFTDispAvg[(int)hwvarType.Channels.DSO0])
													{
														FFTDispAvg.PerformClick();
													}
													break;

												case "fftdispavg2":
													b = ConvertStringToBoolean(stringToParse);
													if (b != Hardware.vars.DSOD[indexOffset].FFTDispAvg[(int)hwvarType.Channels.DSO1])
													{
														FFTDispAvg2.PerformClick();
													}
													break;

												case "fftcustomvertscale":
													b = ConvertStringToBoolean(stringToParse);
													// The custom vertical scale is turned on only when
													// advanced menus are enabled.
													if (Disp.EnableAdvancedMenus)
													{
														Disp.FFTCustomVertScale = b;
													}
													else
													{
														Disp.FFTCustomVertScale = false;
													}
													break;

												case "fftcustomvertscalenum":
													Disp.FFTCustomVertScaleTxt = stringToParse;
													// Unparseable custom scale text keeps the previous
													// number but still replaces the text.
													try
													{
														Disp.FFTCustomVertScaleNum = Convert.ToDouble(Disp.FFTCustomVertScaleTxt);
													}
													catch
													{
														// do nothing
													}
													break;

												case "fftcustomvertunits":
													Disp.FFTCustomVertUnits = stringToParse;
													break;

												case "fftmath":
													mode = ConvertStringToByte(stringToParse);
													// Math modes other than 0, 1 or 2 leave both the
													// menu and the stored mode unchanged.
													if (mode == 0)
													{
														FFTDispAVGminusMEM.Checked = false;
														FFTDispMEMminusAVG.Checked = false;
														Hardware.vars.DSOD[indexOffset].FFTMath[(int)hwvarType.Channels.DSO0] = mode;
													}
													else if (mode == 1)
													{
														FFTDispAVGminusMEM.Checked = true;
														FFTDispMEMminusAVG.Checked = false;
														Hardware.vars.DSOD[indexOffset].FFTMath[(int)hwvarType.Channels.DSO0] = mode;
													}
													else if (mode == 2)
													{
														FFTDispAVGminusMEM.Checked = false;
														FFTDispMEMminusAVG.Checked = true;
														Hardware.vars.DSOD[indexOffset].FFTMath[(int)hwvarType.Channels.DSO0] = mode;
													}
													break;

												case "fftmath2":
													mode = ConvertStringToByte(stringToParse);
													if (mode == 0)
													{
														FFTDispAVGminusMEM2.Checked = false;
														FFTDispMEMminusAVG2.Checked = false;
														Hardware.vars.DSOD[indexOffset].FFTMath[(int)hwvarType.Channels.DSO1] = mode;
													}
													else if (mode == 1)
													{
														FFTDispAVGminusMEM2.Checked = true;
														FFTDispMEMminusAVG2.Checked = false;
														Hardware.vars.DSOD[indexOffset].FFTMath[(int)hwvarType.Channels.DSO1] = mode;
													}
													else if (mode == 2)
													{
														FFTDispAVGminusMEM2.Checked = false;
														FFTDispMEMminusAVG2.Checked = true;
														Hardware.vars.DSOD[indexOffset].FFTMath[(int)hwvarType.Channels.DSO1] = mode;
													}
													break;
												case "vbitactive":
													break;
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');
								}
								else if (linePart2.StartsWith("[display"))
								{
									indexOffset = GetUnitNumFromSectionStg(linePart2);
									do
									{
										words = stg.Split(new Char[] { ' ', '=', ',' });
										items = words.Length;

										stringToParse = "";
										if (items >= 2)
										{
											stringToParse = words[1];
											// Color entries need alpha, red, green and blue
											// fields; shorter lines are ignored. The grid color
											// sets both small and medium grid dots.
											if (words[0].ToLower().StartsWith("color"))
											{
												if (items >= 5)
												{
													colorA = ConvertStringToInt(words[1]);
													colorR = ConvertStringToInt(words[2]);
													colorG = ConvertStringToInt(words[3]);
													colorB = ConvertStringToInt(words[4]);
													switch (words[0].ToLower())
													{
														case "colorcura":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.CurA, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorcurb":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.CurB, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colortext":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.Text, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colortrig":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.Trig, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorgrid":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.hGrid, Color.FromArgb(colorA, colorR, colorG, colorB));
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.vGrid, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "coloroffset":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.Offset, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorbackgroundpgout":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.BackgroundPGOut, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorbackground":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.Background, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colordso":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.DSO, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colordsomem":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.DSOMem, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colordso2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.DSO2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colordsomem2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.DSOMem2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla1":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA0, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA1, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla3":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla4":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA3, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla5":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA4, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla6":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA5, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla7":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA6, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorla8":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.LA7, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colordsovgrid":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.vGrid, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfft":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFT, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfftavg":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFTAvg, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfftmem":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFTMem, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfftmath":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFTMath, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfft2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFT2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfftavg2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFTAvg2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfftmem2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFTMem2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;

														case "colorfftmath2":
															Setup.SetColor(indexOffset, (int)frmSetup.ColorListDef.FFTMath2, Color.FromArgb(colorA, colorR, colorG, colorB));
															break;
													}
												}
											}
											else
											{
												switch (words[0].ToLower())
												{
													case "prncolormode":
														switch (words[1].ToLower())
														{
															case "bw":
																Disp.PrintColorScheme = (int)PrnDefs.BW;
																break;

															case "color":
															default:
																Disp.PrintColorScheme = (int)PrnDefs.PrintColorScheme;
																break;

															case "userdef":
																Disp.PrintColorScheme = (int)PrnDefs.UserDef;
																break;

														}
														break;

													case "width":
														z = ConvertStringToInt(stringToParse);
														// Width and height are held at no less than 400, and
														// top at no less than 0. Left is taken as given and
														// corrected against the screen after loading.
														if (z <= 400)
														{
															z = 400;
														}
														this.Width = z;
														break;

													case "height":
														z = ConvertStringToInt(stringToParse);
														if (z <= 400)
														{
															z = 400;
														}
														this.Height = z;
														break;

													case "left":
														z = ConvertStringToInt(stringToParse);
														this.Left = z;
														break;

													case "top":
														z = ConvertStringToInt(stringToParse);
														if (z <= 0)
														{
															z = 0;
														}
														this.Top = z;
														break;

													case "timeorsamples":
														Disp.TimeOrSamples = ConvertStringToChar(stringToParse);
														break;

													case "screenshotfiletype":
														Disp.ScreenShotFileType = ConvertStringToInt(stringToParse);
														break;

													case "knobcontrolstyle":
														Disp.KnobControlStyle = ConvertStringToChar(stringToParse);
														// Changing the knob style changes knob geometry, so
														// each knob is resized and repainted.
														knobOffset.setDimensions();
														knobRate.setDimensions();
														knobTriggerLevel.setDimensions();
														knobVDiv.setDimensions();
														knobOffset.Invalidate();
														knobRate.Invalidate();
														knobTriggerLevel.Invalidate();
														knobVDiv.Invalidate();
														break;

													case "pgselstartaddr":
														Disp.PGSelectionStartAddr = ConvertStringToInt(stringToParse);
														break;

													case "pgselendaddr":
														Disp.PGSelectionEndAddr = ConvertStringToInt(stringToParse);
														break;

													case "pgselfirstch":
														Disp.PGSelectionFirstCh = ConvertStringToInt(stringToParse);
														break;

													case "pgsellastch":
														Disp.PGSelectionLastCh = ConvertStringToInt(stringToParse);
														break;

													case "fftvertzoomdex":
														Disp.FFTVertZoomDex = cbFFTVertscale.SelectedIndex = ConvertStringToInt(stringToParse);
														break;

													case "dispdsomem":
														// Memory display is restored only when memory would
														// also be loaded from this file. With more than one
														// unit connected it is always turned off.
														if ((Disp.DataLogFileOpen == true && Disp.LoadMemoryFromDatalogFiles == true) ||
														     Disp.DataLogFileOpen == false)
														{
															Disp.DispDSOMem = ConvertStringToBoolean(stringToParse);
															displayDSOMemoryToolStripMenuItem.Checked = Disp.DispDSOMem;
														}

														if (Hardware.vars.TotalMSO > 1)
														{
															//no mem allowed in multidevice
															Disp.DispDSOMem = false;
															displayDSOMemoryToolStripMenuItem.Checked = Disp.DispDSOMem;
														}
														break;

													case "ladisptimingmem":
														if ((Disp.DataLogFileOpen == true && Disp.LoadMemoryFromDatalogFiles == true) || 
														     Disp.DataLogFileOpen == false)
														{
															Disp.LADispTimingMem = ConvertStringToBoolean(stringToParse);
															displayLAMemoryToolStripMenuItem.Checked = Disp.LADispTimingMem;
														}

														if (Hardware.vars.TotalMSO > 1)
														{
															//no mem allowed in multidevice
															Disp.LADispTimingMem = false;
															displayLAMemoryToolStripMenuItem.Checked = Disp.LADispTimingMem;
														}
														break;

													case "linethickness":
														Disp.LineThickness = ConvertStringToInt(stringToParse);
														break;

													case "measurementdisprange":
														Disp.MeasurementDispRange = ConvertStringToByte(stringToParse);
														break;

													case "measurementdisptimediv":
														Disp.Measurements[(int)MeasurementDefines.DispTimeDiv] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispcura":
														Disp.Measurements[(int)MeasurementDefines.DispCurA] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispcurb":
														Disp.Measurements[(int)MeasurementDefines.DispCurB] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispcurab":
														Disp.Measurements[(int)MeasurementDefines.DispCurAB] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispfreq":
														Disp.Measurements[(int)MeasurementDefines.DispFreq] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispcycles":
														Disp.Measurements[(int)MeasurementDefines.DispCycles] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispperiod":
														Disp.Measurements[(int)MeasurementDefines.DispPeriod] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdisppulsewidthrising":
														Disp.Measurements[(int)MeasurementDefines.DispPulseWidthRising] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdisppulsewidthfalling":
														Disp.Measurements[(int)MeasurementDefines.DispPulseWidthFalling] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispmin":
														Disp.Measurements[(int)MeasurementDefines.DispMin] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispmax":
														Disp.Measurements[(int)MeasurementDefines.DispMax] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdisppeak":
														Disp.Measurements[(int)MeasurementDefines.DispPeak] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispmean":
														Disp.Measurements[(int)MeasurementDefines.DispMean] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispmedian":
														Disp.Measurements[(int)MeasurementDefines.DispMedian] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdisprisetime":
														Disp.Measurements[(int)MeasurementDefines.DispRisetime] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispfalltime":
														Disp.Measurements[(int)MeasurementDefines.DispFalltime] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispacrms":
														Disp.Measurements[(int)MeasurementDefines.DispACRMS] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispvat":
														Disp.Measurements[(int)MeasurementDefines.DispVoltageAtCurAt] = ConvertStringToBoolean(stringToParse);
														break;

													case "measurementdispvbt":
														Disp.Measurements[(int)MeasurementDefines.DispVoltageAtCurBt] = ConvertStringToBoolean(stringToParse);
														break;

													case "displapulsewidth":
														Disp.DispLAPulseWidth = (short)ConvertStringToInt(stringToParse);
														break;

													case "displaycursoravoltage":
														Disp.DispCurAVolt = ConvertStringToBoolean(stringToParse);
														break;

													case "displaycursorbvoltage":
														Disp.DispCurBVolt = ConvertStringToBoolean(stringToParse);
														break;

													case "displaycursoratime":
														Disp.DispCurATime = ConvertStringToBoolean(stringToParse);
														break;

													case "displaycursorbtime":
														Disp.DispCurBTime = ConvertStringToBoolean(stringToParse);
														break;

													case "absolutetime":
														Disp.AbsoluteTime = ConvertStringToBoolean(stringToParse);
														break;

													case "spidisp":
														b = ConvertStringToBoolean(stringToParse);
														// Decoder and state list buttons toggle, so they are
														// clicked only when their checked state differs from
														// the file.
														if (btnSPI.Checked != b)
														{
															btnSPI.PerformClick();
														}
														break;

													case "i2cdisp":
														b = ConvertStringToBoolean(stringToParse);
														if (btnI2C.Checked != b)
														{
															btnI2C.PerformClick();
														}
														break;

													case "ladispstatelist":
														b = ConvertStringToBoolean(stringToParse);
														if (btnStatelist.Checked != b)
														{
															btnStatelist.PerformClick();
														}
														break;

													case "displaymode":
														mode = ConvertStringToByte(stringToParse);
														if (mode == (int)DispModes.DISP_FFT)
														{
															btnFFT.PerformClick();
														}
														else if (mode == (int)DispModes.DISP_LA_TIMING)
														{
															btnTimingLA.PerformClick();
														}
														else if (mode == (int)DispModes.DISP_MSO_TIMING)
														{
															btnTimingMSO.PerformClick();
														}
														else if (mode == (int)DispModes.DISP_DSO_TIMING)
														{
															btnTimingDSO.PerformClick();
														}
														else if (mode == (int)DispModes.DISP_XY)
														{
															btnXY.PerformClick();
														}
														else if (mode == (int)DispModes.DISP_TDR)
														{
															btnTDR.PerformClick();
														}
														break;

													case "vertscrollpos":
														Disp.VertScrollPos = ConvertStringToInt(stringToParse);
														break;

													case "pgscrollpos":
														Disp.PGScrollPos = ConvertStringToInt(stringToParse);
														break;

													case "scrollpos":
														Disp.ScrollPos = ConvertStringToInt(stringToParse);
														break;

													case "statescrollpos":
														Disp.StatelistScrollPos = ConvertStringToInt(stringToParse);
														break;

													case "spiscrollpos":
														Disp.SPIScrollPos = ConvertStringToInt(stringToParse);
														break;

													case "i2cscrollpos":
														Disp.I2CScrollPos = ConvertStringToInt(stringToParse);
														break;

													case "i2caddressbits":
														Disp.I2CAddressDecodeBits = ConvertStringToInt(stringToParse);
														break;

													case "curapos":
														Disp.CurAPos = ConvertStringToInt(stringToParse);
														// Setting the scroll bar value throws if the saved
														// position is outside its range, which ends the
														// load.
														sbTimeCurA.Value = Disp.CurAPos;
														break;

													case "curbpos":
														Disp.CurBPos = ConvertStringToInt(stringToParse);
														sbTimeCurB.Value = Disp.CurBPos;
														break;

													case "curavoltsraw":
														Disp.CurAVoltsPosDbl = ConvertStringToDouble(stringToParse);
														break;

													case "curbvoltsraw":
														Disp.CurBVoltsPosDbl = ConvertStringToDouble(stringToParse);
														break;

													case "spibitorderlsbmsb":
														Disp.SPIBitOrderLSBMSB = ConvertStringToBoolean(stringToParse);
														break;

													case "curavolts":
														// Older files stored cursor voltages instead of raw
														// positions. They are kept here and converted after
														// loading, once offsets and scales are known.
														if (filever < 4)
														{
															curAVolts = ConvertStringToDouble(stringToParse);
														}
														break;

													case "curbvolts":
														if (filever < 4)
														{
															curBVolts = ConvertStringToDouble(stringToParse);
														}
														break;

													case "horzzoomstyle":
														switch (words[1].ToLower())
														{
															case "fittowin":
																ZoomFit.PerformClick();
																break;

															case "zoom1to1":
																Zoom1to1.PerformClick();
																break;

															case "zoom1to2expand":
																Zoom1to2.PerformClick();
																break;

															case "zoom1to5expand":
																Zoom1to5.PerformClick();
																break;

															case "zoom1to10expand":
																Zoom1to10.PerformClick();
																break;
														}
														break;

													case "horzzoomstylepg":
														switch (words[1].ToLower())
														{
															case "fittowin":
																Disp.HorzZoomStylePG = (int)ZoomStyleTypes.FitToWin;
																break;

															case "zoom1to1":
																Disp.HorzZoomStylePG = (int)ZoomStyleTypes.Zoom1to1;
																break;

															case "zoom1to2expand":
																Disp.HorzZoomStylePG = (int)ZoomStyleTypes.Zoom1to2Expand;
																break;

															case "zoom1to5expand":
																Disp.HorzZoomStylePG = (int)ZoomStyleTypes.Zoom1to5Expand;
																break;

															case "zoom1to10expand":
																Disp.HorzZoomStylePG = (int)ZoomStyleTypes.Zoom1to10Expand;
																break;
														}
														break;
												}
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');
								}
								else if (linePart2.StartsWith("[datapg"))
								{
									indexOffset = GetUnitNumFromSectionStg(linePart2);
									do
									{
										words = stg.Split(new Char[] { ',' });
										items = words.Length;
										// Pattern rows are comma separated like capture rows. The
										// heading row is skipped by its first word and not used to
										// locate columns, so the pattern value is always read from
										// the third field and the I/O mode from the fifth.
										if (items > 2)
										{
											if (words[0].ToLower() != "index")
											{
												for (i = 0; i < items; i++)
												{
													words[i] = words[i].Trim(valid.ToCharArray());
												}

												if (items >= 4)
												{
													try
													{
														index = ConvertStringToInt(words[0]);
													}
													catch
													{
														index = nextIndex;
													}

													nextIndex = index;
													nextIndex++;
													try
													{
														// Rows here always have at least four fields, so
														// this zero default never applies and the value
														// comes from the third field.
														if (items <= 3)
														{
															pgData = 0;
														}
														else
														{
															pgData = ConvertStringToByte(words[2]);
														}
													}
													catch
													{
														pgData = 0;
													}

													try
													{
														// The probe or I/O mode is read only when a row has
														// six or more fields; shorter rows give mode 0.
														if (items <= 5)
														{
															p = 0;
														}
														else
														{
															p = ConvertStringToByte(words[4]);
														}
													}
													catch
													{
														p = 0;
													}
													// Any nonzero mode other than 255 is raised to 255,
													// so the stored I/O mode is always 0 or 255.
													if ((p > 0) && (p < 255))
													{
														p = 255;
													}

													// Only pattern addresses 0 to 1023 are stored; other
													// addresses are ignored.
													if (index >= 0 && index < 1024)
													{
														Hardware.vars.DSOD[indexOffset].PGData[index] = pgData;
														Hardware.vars.DSOD[indexOffset].PGIOMode[index] = p;
													}
												}
											}
										}

										stg = sr.ReadLine();
										if (stg == null)                            //if nothing left, get out of sub
										{
											break;
										}
									} while (stg[0] != '[');
								}
								else if (linePart2.StartsWith("[data"))
								{
									indexOffset = GetUnitNumFromSectionStg(linePart2);
									do
									{
										words = stg.Split(new Char[] { ',' });
										items = words.Length;
										// The heading row fixes which column holds each trace.
										// Data rows seen before it load nothing but the index,
										// because the found flags are still false.
										if (words[0].ToLower() == "index")
										{
										   //get headings
											for (i = 0; i < items; i++)
											{
												switch (words[i].ToLower())
												{
													case "dso(mv)":
														DSOLoadInfoFound = true;
														indexDSO = i;
														break;

													case "dso memory(mv)":
														DSOLoadMemoryFound = true;
														indexDSOMem = i;
														break;

													case "dso2(mv)":
														DSO1LoadInfoFound = true;
														indexDSO1 = i;
														break;

													case "dso2 memory(mv)":
														DSO1LoadMemoryFound = true;
														indexDSO1Mem = i;
														break;

													case "la(decimal)":
														LALoadInfoFound = true;
														indexLA = i;
														break;

													case "la memory(decimal)":
														LALoadMemInfoFound = true;
														indexLAMem = i;
														break;
												}
											}
										}
										else if (items > 2)
										   {
											if (words[0].ToLower() != "index")
											{
												for (i = 0; i < items; i++)
												{
													// Unit letters and spaces are trimmed from every
													// field so values such as "12.5mV" parse as plain
													// numbers.
													words[i] = words[i].Trim(valid.ToCharArray());
												}

												if (items >= 4)
												{
													try
													{
														index = ConvertStringToInt(words[0]);
													}
													catch
													{
														index = nextIndex;
													}

													nextIndex = index;
													nextIndex++;
													if (DSOLoadInfoFound)
													{
														try
														{
															vu = ConvertStringToDouble(words[indexDSO]);
															// From file version 2 on, sample voltages are saved
															// relative to the channel offset, so the offset read
															// earlier from the hardware section is added back.
															// This works only because the hardware section comes
															// before the data section in the file.
															if (filever >= 2)
															{
																vu += Hardware.vars.DSOD[indexOffset].OffsetDbl[(int)hwvarType.Channels.DSO0];
															}
														}
														catch
														{
															vu = 0.0;
														}
													}

													if (DSO1LoadInfoFound)
													{
														try
														{
															vu1 = ConvertStringToDouble(words[indexDSO1]);
															if (filever >= 2)
															{
																vu1 += Hardware.vars.DSOD[indexOffset].OffsetDbl[(int)hwvarType.Channels.DSO1];
															}
														}
														catch
														{
															vu1 = 0.0;
														}
													}

													if (DSOLoadMemoryFound == true)
													{
														try
														{
															vumem = ConvertStringToDouble(words[indexDSOMem]);
															if (filever >= 2)
															{
																vumem += Hardware.vars.DSOD[indexOffset].OffsetDbl[(int)hwvarType.Channels.DSO0];
															}
														}
														catch
														{
															vumem = 0.0;
														}
													}

													if (DSO1LoadMemoryFound == true)
													{
														try
														{
															vu1mem = ConvertStringToDouble(words[indexDSO1Mem]);
															if (filever >= 2)
															{
																vu1mem += Hardware.vars.DSOD[indexOffset].OffsetDbl[(int)hwvarType.Channels.DSO1];
															}
														}
														catch
														{
															vu1mem = 0.0;
														}
													}

													if (LALoadInfoFound == true)
													{
														try
														{
															d = ConvertStringToByte(words[indexLA]);
														}
														catch
														{
															d = 0;
														}
													}

													if (LALoadMemInfoFound == true)
													{
														try
														{
															dmem = ConvertStringToByte(words[indexLAMem]);
														}
														catch
														{
															dmem = 0;
														}
													}

													// Only the first 1000 capture indices are stored.
													// Rows with a negative or larger index are parsed
													// and then dropped. Values the row did not supply
													// keep the value from the previous row, because vu,
													// d and the other samples are not reset between
													// rows.
													if (index >= 0 && index < 1000)
													{
														vu = CheckVoltValue(vu);
														vu1 = CheckVoltValue(vu1);
														Hardware.vars.DSOD[indexOffset].AnalogVoltageData[0][index] = vu;
														Hardware.vars.DSOD[indexOffset].AnalogVoltageData[1][index] = vu1;
														Hardware.vars.DSOD[indexOffset].LogicData[index] = d;

														// Memory traces are overwritten only for normal
														// files, or for data log files when loading memory
														// from them is enabled. Otherwise the memory
														// captured on screen is kept while stepping through
														// a log.
														if ((Disp.DataLogFileOpen == true && Disp.LoadMemoryFromDatalogFiles == true) || Disp.DataLogFileOpen == false)
														{
															vumem = CheckVoltValue(vumem);
															vu1mem = CheckVoltValue(vu1mem);
															Hardware.vars.DSOD[indexOffset].AnalogVoltageDataMem[(int)hwvarType.Channels.DSO0][index] = vumem;
															Hardware.vars.DSOD[indexOffset].AnalogVoltageDataMem[(int)hwvarType.Channels.DSO1][index] = vu1mem;
															Hardware.vars.DSOD[indexOffset].LogicDataMem[index] = dmem;
														}
													}
												}
											}
										}
										stg = sr.ReadLine();
									} while ((stg != null) && (stg[0] != '['));
								}
								else
								{
									stg = sr.ReadLine();
								}
							}
						}

						DateTime dtTime2 = DateTime.Now;

						// z is the smaller of the unit count in the file and the connected unit
						// count. This keeps SerNumInFile and DSOD indexing within the units that
						// actually exist on both sides.
						if (TotalMSOs > Hardware.vars.TotalMSO)
						{
							z = Hardware.vars.TotalMSO;
						}
						else
						{
							z = TotalMSOs;
						}
						for (index = 0; index < z; index++)
						{
							for (j = 0; j < z; j++)
							{
								if ((SerNumInFile[index] == Hardware.vars.DSOD[j].SerialNumber) && (index != j))
								{
									// Two units swap places when the serial number saved for slot
									// index matches the unit now at slot j. The settings loaded
									// for a slot then follow the physical device whose serial
									// number was stored there. Only the first min(TotalMSOs,
									// connected units) slots are compared, so extra units in the
									// file or extra connected units are never moved.
									hwvarType.MSO_1800_TYPE tempMSO = Hardware.vars.DSOD[index];
									Hardware.vars.DSOD[index] = Hardware.vars.DSOD[j];
									Hardware.vars.DSOD[j] = tempMSO;
								}
							}
						}
						sr.Close();
						file.Close();
						Text = ModelStg + " File opened: " + MatchedFileInfo.Name;

					}
					finally
					{
						// The stream is disposed even if parsing throws. The outer catch then
						// shows one generic error for any failure, including bad values and I/O
						// errors.
						if (file != null)
						{
							((IDisposable)file).Dispose();
						}
					}
					SetupknobTriggerLevel();

					// Load PG data into MSO HW
					for (indexOffset = 0; indexOffset < Hardware.vars.TotalMSO; indexOffset++)
					{
						// Every connected unit gets its pattern data sent, whether or not the file
						// had a pattern section for it. Decoders rerun on the loaded logic data so
						// the decoded views match the file.
						Hardware.PGSendDataToMSO(Hardware.vars.serialPort1[indexOffset], timer1, indexOffset);

						if (btnSPI.Checked)
						{
							SPIDlg.SPITranslate(Hardware.vars.DSOD[indexOffset].LogicData, ref Hardware.vars.DSOD[indexOffset].SPIDecodedSOData, ref Hardware.vars.DSOD[indexOffset].SPIDecodedSIData);
						}
						if (btnI2C.Checked)
						{
							I2CDlg.Translate(Hardware.vars.DSOD[indexOffset].LogicData, ref Hardware.vars.DSOD[indexOffset].I2CDecodedData);
						}
					}

					// default knobRate to earlier value from file
					r = ConvertStringToInt(curDispUnits);
					bool knobFound = false;
					// The knob is set to the time/division entry that exactly matches the saved
					// value. With no match, values past either end of the list take that end.
					// Values in between leave the knob unchanged. The first entry is the largest
					// time/division.
					for (i = 0; i < Hardware.vars.NumSampleRates; i++)
					{
						if (r == Disp.TimeDivList[i])
						{
							knobRate.Value = i;
							knobFound = true;
						}
					}
					if (knobFound == false)
					{
						if (r < Disp.TimeDivList[Hardware.vars.NumSampleRates - 1])
						{
							knobRate.Value = Hardware.vars.NumSampleRates - 1;
						}
						else if (r > Disp.TimeDivList[0])
						{
							knobRate.Value = 0;
						}
					}

					
					// All eight slots are written even if the file described fewer units; slots
					// with no entries take "0.0" for both level and offset, giving 0.
					for (i = 0; i < 8; i++)
					{
						// Files up to version 4 stored the trigger level with the channel offset
						// included, so the offset is subtracted to get a level relative to the
						// offset. Newer files store the relative level directly. For example, a
						// level of 300 with an offset of 100 in a version 4 file becomes 200.
						if (filever <= 4)
						{
							// need to subtract offset here bug#366
							Hardware.vars.DSOD[i].TrigLevel[0] = ConvertStringToDouble(TrigVoltage[i]) - ConvertStringToDouble(OffsetVoltage[i]);
							Hardware.vars.DSOD[i].TrigLevel[1] = ConvertStringToDouble(TrigVoltage1[i]) - ConvertStringToDouble(OffsetVoltage1[i]);
						}
						else
						{
							Hardware.vars.DSOD[i].TrigLevel[0] = ConvertStringToDouble(TrigVoltage[i]);
							Hardware.vars.DSOD[i].TrigLevel[1] = ConvertStringToDouble(TrigVoltage1[i]);
						}
					}

					if (trigPosition != "")			
					{
						// The saved position is in nanoseconds and becomes a sample count when
						// divided by the current sample interval. For example, 2000 ns at 20 ns
						// per sample gives 100. The interval must be nonzero here, or the division
						// throws and the outer catch reports the whole file as failing to open.
						Hardware.vars.TrigPosition = ConvertStringToInt(trigPosition) / Hardware.vars.sampleInterval;
						for (indexOffset = 0; indexOffset < Hardware.vars.TotalMSO; indexOffset++)
						{
							// Every connected unit is flagged for reconfiguration and its capture
							// is marked stale, because the trigger position is shared and has just
							// changed.
							Hardware.vars.DSOD[indexOffset].HardwareNeedsConfiguringMSO = true;
							Hardware.vars.DSOD[indexOffset].DataValid = false;
						}

						// find the corresponding trigger position in the combo box by getting the unit's at its min value
						// Do this instead of searching for exact value because +/- 1024 was being saved but the combobox is
						// in different steps, so the values don't exactly line up.
						if (Hardware.vars.TrigPosition < 0)
						{
							// A negative trigger position is shifted by 1024 and divided by 100 to
							// get the delay in divisions; item n holds n - 1 divisions. For example,
							// a TrigPosition of -1524 gives (-500)/100 = -5, which selects item 6.
							// Integer division truncates, so nearby positions map to the same item.
							i = (Hardware.vars.TrigPosition + 1024) / 100;
							if (i < 0)
							{
								// The sign is dropped in case the position was below -1024, so the
								// result can be compared with the divisions of each item.
								i *= -1;
							}
							for(index=0; index<cbTrigDelay.Items.Count; index++)
							{
								r = index - 1;
								if (i == r)
								{
									// it matches
									cbTrigDelay.SelectedIndex = index;
								}
							}
						}
						else
						{
							// A trigger position of zero or more always selects the first delay
							// item.
							cbTrigDelay.SelectedIndex = 0;
						}

					}

					hScrollBar1.Value = Disp.ScrollPos;
					SetupAllKnobsButtons();
					CalcDataAreaSize(this.Width, this.Height);

				}
				catch
				{
					MessageBox.Show("Error opening file [" + fname + "]");
				}

				// Capture files (.msd) mark every unit as holding valid data.
				if (fileExtension == ".msd")
				{
					for (indexOffset = 0; indexOffset < Hardware.vars.TotalMSO; indexOffset++) Hardware.vars.DSOD[indexOffset].DataValid = true;
				}
				btnDataLogMinus.Visible = btnDataLogPlus.Visible = Disp.DataLogFileOpen;
			}

			// These checks keep the window inside the virtual screen. A window too wide or too
			// tall, or running past the right or bottom edge, is moved to the edge and resized to
			// the full screen. They run even when no file was opened.
			if (this.Width > SystemInformation.VirtualScreen.Width)
			{
				this.Left = SystemInformation.VirtualScreen.Left;
				this.Width = SystemInformation.VirtualScreen.Width;
			}

			if (this.Left < SystemInformation.VirtualScreen.Left)
			{
				this.Left = SystemInformation.VirtualScreen.Left;
			}

			if (this.Left > SystemInformation.VirtualScreen.Width)
			{
				this.Left = SystemInformation.VirtualScreen.Left;
			}

			if (this.Left + this.Width > SystemInformation.VirtualScreen.Width)
			{
				this.Left = SystemInformation.VirtualScreen.Left;
				this.Width = SystemInformation.VirtualScreen.Width;
			}

			if (this.Height > SystemInformation.VirtualScreen.Height)
			{
				this.Top = SystemInformation.VirtualScreen.Top;
				this.Height = SystemInformation.VirtualScreen.Height;
			}

			if (this.Top > SystemInformation.VirtualScreen.Height)
			{
				this.Top = 0;
			}

			if (this.Top + this.Height > SystemInformation.VirtualScreen.Height)
			{
				this.Top = SystemInformation.VirtualScreen.Top;
				this.Height = SystemInformation.VirtualScreen.Height;
			}

			//recalc cursor voltage positions for older file versions
			if (filever < 4)
			{
				// Both old cursor voltages are converted through channel A's scale and offset for
				// the active unit.
				Disp.CurAVoltsPosDbl = CalcRawCursorValueFromVoltage(curAVolts, (int)hwvarType.Channels.DSO0, ActiveMSO) - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[(int)hwvarType.Channels.DSO0];

				Disp.CurBVoltsPosDbl = CalcRawCursorValueFromVoltage(curBVolts, (int)hwvarType.Channels.DSO0, ActiveMSO) - Hardware.vars.DSOD[ActiveMSO].OffsetDbl[(int)hwvarType.Channels.DSO0];
			}

			// A small change below 1 is raised to 1 both before and after the values are set,
			// because the scroll bars are also held at 1 or more afterward.
			if (sbVoltCurA.SmallChange < 1)
			{
				sbVoltCurA.SmallChange = 1;
			}
			if (sbVoltCurB.SmallChange < 1)
			{
				sbVoltCurB.SmallChange = 1;
			}
			sbVoltCurA.Value = (int)Disp.CurAVoltsPosDbl;                             //need to do this to get #s to sync properly
			sbVoltCurB.Value = (int)Disp.CurBVoltsPosDbl;                             //need to do this to get #s to sync properly

			if (sbVoltCurA.SmallChange < 1)
			{
				sbVoltCurA.SmallChange = 1;
			}
			if (sbVoltCurB.SmallChange < 1)
			{
				sbVoltCurB.SmallChange = 1;
			}


			// Probe attenuations other than 1 and 10 leave the probe menu as it is. Channel B's
			// probe is applied only on units with two DSO channels.
			if (Hardware.vars.DSOD[ActiveMSO].ProbeAttn[(int)hwvarType.Channels.DSO0] == 1)
			{
				toolStripProb1x.PerformClick();
			}
			else if (Hardware.vars.DSOD[ActiveMSO].ProbeAttn[(int)hwvarType.Channels.DSO0] == 10)
			{
				toolStripProb10x.PerformClick();
			}

			if (Hardware.vars.DSOD[ActiveMSO].NumDSOCh > 1)
			{
				if (Hardware.vars.DSOD[ActiveMSO].ProbeAttn[(int)hwvarType.Channels.DSO1] == 1)
				{
					toolStripProb1x2.PerformClick();
				}
				else if (Hardware.vars.DSOD[ActiveMSO].ProbeAttn[(int)hwvarType.Channels.DSO1] == 10)
				{
					toolStripProb10x2.PerformClick();
				}
			}

			if (Hardware.vars.DSOD[ActiveMSO].Display[(int)hwvarType.Channels.DSO0])
			{
				CH1DispOn.Checked = true;
				CH1DispOff.Checked = false;
			}
			else
			{
				CH1DispOn.Checked = false;
				CH1DispOff.Checked = true;
			}
			if (Hardware.vars.DSOD[ActiveMSO].Display[(int)hwvarType.Channels.DSO1])
			{
				CH2DispOn.Checked = true;
				CH2DispOff.Checked = false;
			}
			else
			{
				CH2DispOn.Checked = false;
				CH2DispOff.Checked = true;
			}
			// Colors are checked last, after every section that could set them has been read.
			Setup.AreColorsGood();
		}
	}
}

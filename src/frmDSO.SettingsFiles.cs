/*
 * Saves and loads this form's small text files and replays stored trigger state onto the toolbar.
 * The save methods write text in which every line starts with CRLF, so each file begins with a
 * blank line and has no final newline. The load methods read line by line and split each line on
 * space, '=' and ','. A lone non-empty token sets the current section, and keys are honoured only
 * inside known sections. FileLoadBasicSettings sets the shared FilePath that FileSaveBasicSettings
 * uses to place MSO.ini, so it must run first; btnSaveFile_Click routes the save dialog's result
 * by file extension.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Resources;


namespace MSO1800
{
    public partial class frmDSO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Clamps a value into ±2147483647, the symmetric int range, so -2147483648 is not
        /// reachable. For example, 3e9 becomes 2147483647 and -3e9 becomes -2147483647. Values
        /// already in range are returned unchanged, and so is NaN, because both comparisons are
        /// false for it.
        /// </summary>
        private double CheckVoltValue(double val)
        {
            if (val > 2147483647)
            {
                val = 2147483647;
            }
            else if (val < (-2147483647))
            {
                val = (-2147483647);
            }

            return val;
        }

        /// <summary>
        /// Replays the active device's trigger source, mode and slope by clicking the matching
        /// toolbar buttons, so their click handlers run just as if the user had clicked them. A
        /// TrigChan outside 0-4 clicks nothing. A slope other than 0 or 1 selects no edge button.
        /// </summary>
        private void SetupTrigModeButtons()
        {
            // The slope is looked up by TrigChan itself, so TrigSlope holds one entry per trigger
            // source.
            switch (Hardware.vars.DSOD[ActiveMSO].TrigChan)
            {
                case 0: /* DSO */
                    // In Normal mode the source button is clicked before the edge button. In WGE
                    // and WLT modes only an edge button is clicked.
                    if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 0)/* Normal */
                    {
                        TrigSourceDSO.PerformClick();
                        if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                        {
                            TrigEdgeRising.PerformClick();
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                        {
                            TrigEdgeFalling.PerformClick();
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 1) /* WGE */
                    {
                        if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                        {
                            TrigEdgeRisingWGE.PerformClick();
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                        {
                            TrigEdgeFallingWGE.PerformClick();
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 2) /* WLT */
                    {
                        if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                        {
                            TrigEdgeRisingWLT.PerformClick();
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                        {
                            TrigEdgeFallingWLT.PerformClick();
                        }
                    }
                    break;

                // Same as the DSO case except that the source button is TrigSourceDSO2. The edge
                // buttons are shared by both channels.
                case 1: /* DSO2 */
                    if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 0) /* Normal */
                    {
                        TrigSourceDSO2.PerformClick();
                        if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                        {
                            TrigEdgeRising.PerformClick();
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                        {
                            TrigEdgeFalling.PerformClick();
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 1) /* WGE */
                    {
                        if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                        {
                            TrigEdgeRisingWGE.PerformClick();
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                        {
                            TrigEdgeFallingWGE.PerformClick();
                        }
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigModeDSO == 2) /* WLT  */
                    {
                        if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                        {
                            TrigEdgeRisingWLT.PerformClick();
                        }
                        else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                        {
                            TrigEdgeFallingWLT.PerformClick();
                        }
                    }
                    break;

                // The logic analyser source has its own edge pair: slope 0 clicks TrigEdgeFT and
                // slope 1 clicks TrigEdgeTF.
                case 2: /* LA */
                    TrigSourceLA.PerformClick();
                    if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 0)/* Rising */
                    {
                        TrigEdgeFT.PerformClick();
                    }
                    else if (Hardware.vars.DSOD[ActiveMSO].TrigSlope[Hardware.vars.DSOD[ActiveMSO].TrigChan] == 1)/* Falling */
                    {
                        TrigEdgeTF.PerformClick();
                    }
                    break;

                // The I2C and SPI sources only select the source button, and their slope is not
                // used.
                case 3: /* I2C */
                    TrigSourceI2C.PerformClick();
                    break;

                case 4: /* SPI */
                    TrigSourceSPI.PerformClick();
                    break;
            }
        }


        /// <summary>
        /// Writes MSO.ini with a [MSO] section and a [Datalog] section, whose keys
        /// FileLoadBasicSettings reads back. FileMode.Create replaces any existing file.
        /// </summary>
        private void FileSaveBasicSettings()
        {
            // DirectoryName drops the last segment of FilePath, so the file lands in the folder
            // that holds FilePath's last entry.
            System.IO.FileInfo oFileInfo = new System.IO.FileInfo(FilePath);
            string fname = oFileInfo.DirectoryName + "\\MSO.ini";

            try
            {
                using (System.IO.FileStream fs = System.IO.File.Open(fname, System.IO.FileMode.Create))
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                    // Because each line begins with CRLF, the file opens with an empty line. The
                    // loader splits that line into a single empty token and skips it.
                    sw.Write("\r\n[MSO]");
                    sw.Write("\r\nAutoSaveSettings=" + Disp.AutoSaveSettingsData.ToString());
                    sw.Write("\r\n[Datalog]");
                    sw.Write("\r\nDataLogCount=" + Disp.DataLogCounter.ToString());
                    sw.Write("\r\nDataLog=" + Disp.DataLog.ToString());
                    // The file and folder names are written raw, with no quoting. The loader reads
                    // them back by fixed offset, not by splitting, so spaces and commas in them
                    // survive.
                    sw.Write("\r\nDataLogFileName=" + Disp.DataLogFileName);
                    sw.Write("\r\nDataLogFolderName=" + Disp.DataLogFolderName);
                    sw.Write("\r\nLoadMemoryFromDatalogFiles=" + Disp.LoadMemoryFromDatalogFiles.ToString());


                    // Closing the writer flushes its buffered text into the stream before the
                    // stream itself is closed.
                    sw.Close();
                    fs.Close();
                }
            }
            catch
            {
                // Any failure is reported only by a message box and is not rethrown, so callers
                // cannot tell that the save failed.
                MessageBox.Show("Error opening file[" + fname + "]");
            }
        }

        /// <summary>
        /// Appends one calibration row for the active device to a CSV log. The column header is
        /// written only when the file is empty on open, so repeated calls build a single table. The
        /// header and every row end with a trailing comma.
        /// </summary>
        private void FileSaveCALData(string fname)
        {
            try
            {
                using (System.IO.FileStream fs = System.IO.File.Open(fname, System.IO.FileMode.Append))
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                    long l = fs.Position;
                    // In Append mode the length is the existing file size, so a length of 0 means
                    // a new or empty file that still needs the header.
                    if (fs.Length == 0)
                    {
                        sw.Write("Serialnum,Date,vbitDiv10[0],vbitDiv10[1],OffsetVBitDiv10[0],OffsetVBitDiv10[1],OffsetCenterValDiv10[0],OffsetCenterValDiv10[1],vbit[0],vbit[1],OffsetVBit[0],OffsetVBit[1],OffsetCenterVal[0],OffsetCenterVal[1],");
                    }

                    // DateTime.ToString uses the current culture's format, so the date column's
                    // text varies from machine to machine.
                    System.DateTime dt = System.DateTime.Now;
                    // The fields follow the header order: serial number, timestamp, then six pairs
                    // of values for index 0 and index 1. The leading CRLF puts each row on a new
                    // line, because the previous row ended with no newline.
                    sw.Write("\r\n" + Hardware.vars.DSOD[ActiveMSO].SerialNumber.ToString() + "," + dt.ToString() + "," +
                                            Hardware.vars.DSOD[ActiveMSO].vbitDiv10[0].ToString() + "," + Hardware.vars.DSOD[ActiveMSO].vbitDiv10[1].ToString() + "," +
                                            Hardware.vars.DSOD[ActiveMSO].OffsetVBitDiv10[0].ToString() + "," + Hardware.vars.DSOD[ActiveMSO].OffsetVBitDiv10[1].ToString() + "," +
                                            Hardware.vars.DSOD[ActiveMSO].OffsetCenterValDiv10[0].ToString() + "," + Hardware.vars.DSOD[ActiveMSO].OffsetCenterValDiv10[1].ToString() + "," +
                                            Hardware.vars.DSOD[ActiveMSO].vbit[0].ToString() + "," + Hardware.vars.DSOD[ActiveMSO].vbit[1].ToString() + "," +
                                            Hardware.vars.DSOD[ActiveMSO].OffsetVBit[0].ToString() + "," + Hardware.vars.DSOD[ActiveMSO].OffsetVBit[1].ToString() + "," +
                                            Hardware.vars.DSOD[ActiveMSO].OffsetCenterVal[0].ToString() + "," + Hardware.vars.DSOD[ActiveMSO].OffsetCenterVal[1].ToString() + ",");

                    sw.Close();
                    fs.Close();
                }
            }
            catch
            {
                MessageBox.Show("Error opening file[" + fname + "]");
            }
        }

        /// <summary>
        /// Overwrites the file with a [lastsn] section that holds the active device's serial
        /// number, in the format that FileLoadLastSNFile parses.
        /// </summary>
        private void FileSaveLastSNFile(string fname)
        {
            try
            {
                using (System.IO.FileStream fs = System.IO.File.Open(fname, System.IO.FileMode.Create))
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                    sw.Write("\r\n[lastsn]");
                    sw.Write("\r\nlastsn=" + Hardware.vars.DSOD[ActiveMSO].SerialNumber.ToString());

                    sw.Close();
                    fs.Close();
                }
            }
            catch
            {
                MessageBox.Show("Error opening file[" + fname + "]");
            }
        }

        /// <summary>
        /// Restores the active device's serial number from a file written by FileSaveLastSNFile. A
        /// missing file is skipped silently, and an I/O error only shows a message box.
        /// </summary>
        public void FileLoadLastSNFile(string fname)
        {
            System.IO.FileInfo oFileInfo = new System.IO.FileInfo(fname);

            if (oFileInfo.Exists)
            {
                try
                {
                    using (System.IO.FileStream fs = System.IO.File.Open(fname, System.IO.FileMode.Open))
                    {
                        System.IO.StreamReader sr = new System.IO.StreamReader(fs);

                        int NumToks = 0;
                        string[] Toks;
                        string s = "";
                        string ToLowerToken = "";
                        string ParmStg = "";
                        s = "";
                        while (s != null)
                        {
                            s = sr.ReadLine();
                            if (s != null)
                            {
                                // "lastsn=123" splits into ["lastsn", "123"]. The "[lastsn]"
                                // header line splits into a single token.
                                Toks = s.Split(' ', '=', ',');
                                NumToks = Toks.Length;

                                // Any line holding one non-empty word becomes the current section,
                                // not just bracketed headers. Blank lines leave the section
                                // unchanged.
                                if ((NumToks == 1) && (Toks[0] != ""))
                                {
                                    ToLowerToken = Toks[0].ToLower();
                                }
                                // Keys that appear before the [lastsn] header, or under another
                                // section, are ignored.
                                if (ToLowerToken == "[lastsn]")
                                {
                                    // On a one-token line ParmStg keeps its previous value. This
                                    // does no harm here, because the header token itself matches
                                    // no case in the switch.
                                    if (NumToks >= 2)
                                        ParmStg = Toks[1];

                                    switch (Toks[0].ToLower())
                                    {
                                        // The key is matched case-insensitively, since the token
                                        // is lowercased before the switch.
                                        case "lastsn": Hardware.vars.DSOD[ActiveMSO].SerialNumber = ConvertStringToInt(ParmStg);
                                            break;
                                    }
                                }
                            }
                        }

                        sr.Close();
                        fs.Close();
                    }
                }
                catch
                {
                    MessageBox.Show("Error opening file[" + fname + "]");
                }
            }
        }


        /// <summary>
        /// Loads the [MSO] and [Datalog] settings into Disp and decides where MSO.ini lives, which
        /// in turn decides where FileSaveBasicSettings will write it. If MSO.ini sits beside the
        /// executable, FilePath becomes the executable path; otherwise it becomes
        /// CommonAppDataPath.
        /// </summary>
        private void FileLoadBasicSettings()
        {
            System.IO.FileInfo path = new System.IO.FileInfo(Application.StartupPath + "\\MSO.ini");

            if (path.Exists)
                FilePath = Application.ExecutablePath;
            else
                FilePath = Application.CommonAppDataPath;
            string fname = path.DirectoryName + "\\MSO.ini";

            System.IO.FileInfo oFileInfo = new System.IO.FileInfo(FilePath);
            // This is the path actually read. It is built from FilePath's DirectoryName, so for
            // the executable path it is the startup folder.
            fname = oFileInfo.DirectoryName + "\\MSO.ini";

            System.IO.FileInfo oSettingsFileInfo = new System.IO.FileInfo(fname);
            if (oSettingsFileInfo.Exists)
            {
                try
                {
                    using (System.IO.FileStream fs = System.IO.File.Open(fname, System.IO.FileMode.Open))
                    {
                        System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                        System.IO.StreamReader sr = new System.IO.StreamReader(fs);

                        int NumToks = 0;
                        string[] Toks;
                        string s = "";
                        string ToLowerToken = "";
                        string ParmStg = "";
                        s = "";
                        while (s != null)
                        {
                            s = sr.ReadLine();
                            if (s != null)
                            {
                                // The parsing matches FileLoadLastSNFile: one-token lines set the
                                // section, and a value is the second token.
                                Toks = s.Split(' ', '=', ',');
                                NumToks = Toks.Length;

                                if ((NumToks == 1) && (Toks[0] != ""))
                                {
                                    ToLowerToken = Toks[0].ToLower();
                                }
                                // Only the [mso] and [datalog] sections are read, and keys under
                                // any other section are skipped.
                                if (ToLowerToken == "[mso]")
                                {
                                    if (NumToks >= 2)
                                        ParmStg = Toks[1];

                                    switch (Toks[0].ToLower())
                                    {
                                        case "autosavesettings": Disp.AutoSaveSettingsData = ConvertStringToBoolean(ParmStg);
                                            break;
                                    }
                                }
                                else if (ToLowerToken == "[datalog]")
                                {
                                    if (NumToks >= 2)
                                        ParmStg = Toks[1];

                                    switch (Toks[0].ToLower())
                                    {
                                        case "datalogcount": Disp.DataLogCounter = ConvertStringToInt(ParmStg); break;
                                        // When the file turns datalogging on, the user is asked to
                                        // confirm it on every load. Answering No clears the flag
                                        // in memory only; the file still says True until the next
                                        // save.
                                        case "datalog": Disp.DataLog = ConvertStringToBoolean(ParmStg);
                                            if (Disp.DataLog == true)
                                            {
                                                if (DialogResult.No == System.Windows.Forms.MessageBox.Show("Note: Datalogging is turned on. A file will be saved after each capture. Click Yes to enable this feature.", ModelStg, System.Windows.Forms.MessageBoxButtons.YesNo))
                                                {
                                                    Disp.DataLog = false;
                                                }
                                            }
                                            break;
                                        // The offset 16 is the length of "DataLogFileName=". For
                                        // "DataLogFileName=my file.txt" the split would give only
                                        // "my", while this substring keeps "my file.txt". The
                                        // offset fits whatever the case of the key, but not a key
                                        // that has leading spaces, although such a line would not
                                        // match the case anyway.
                                        case "datalogfilename": Disp.DataLogFileName = s.Substring(16, s.Length - 16); break;
                                        // The offset 18 is the length of "DataLogFolderName=", so
                                        // the folder name keeps any spaces or commas, as above.
                                        case "datalogfoldername": Disp.DataLogFolderName = s.Substring(18, s.Length - 18); break;
                                        case "loadmemoryfromdatalogfiles": Disp.LoadMemoryFromDatalogFiles = ConvertStringToBoolean(ParmStg); break;
                                    }
                                }
                            }
                        }

                        sr.Close();
                        br.Close();
                        fs.Close();
                    }
                }
                catch
                {
                    MessageBox.Show("Error opening file[" + fname + "]");
                }
            }
        }

        /// <summary>
        /// Shows the save dialog and dispatches on the chosen file's lowercased extension. The FFT
        /// export is offered only when DisplayMode is 2. FilterIndex 1 preselects the first filter,
        /// *.MSD.
        /// </summary>
        private void btnSaveFile_Click(object sender, System.EventArgs e)
        {
            helpProvider1.SetHelpKeyword(tbTrigWord, "1019");

            saveFileDialog1.InitialDirectory = "";
            saveFileDialog1.Title = "Save a file";
            saveFileDialog1.FileName = "";
            saveFileDialog1.FilterIndex = 1;
            if (Disp.DisplayMode == 2) // FFT
            {
                saveFileDialog1.Filter = "Data & settings (*.MSD)|*.MSD|Settings only(*.MSS)|*.MSS|Export (*.CSV)|*.CSV|FFT Export (*.FFT)|*.FFT";
            }
            else
            {
                saveFileDialog1.Filter = "Data & settings (*.MSD)|*.MSD|Settings only(*.MSS)|*.MSS|Export (*.CSV)|*.CSV";
            }

            if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                string Extension = "";
                // Only a non-empty extension is used. With no extension, Extension stays "" and
                // nothing is saved.
                System.IO.DirectoryInfo oExtInfo = new System.IO.DirectoryInfo(saveFileDialog1.FileName);

                if (oExtInfo.Extension.Length != 0)
                {
                    oExtInfo = null;

                    System.IO.FileInfo oExt = new System.IO.FileInfo(saveFileDialog1.FileName);
                    Extension = oExt.Extension.ToLower();
                }

                // Only the four listed extensions lead to a save, and any other extension does
                // nothing. .mss, .msd and .csv all go to FileSaveBody with the extension and
                // false.
                if (Extension == ".fft")
                {
                    FileSaveBodyFFT(saveFileDialog1.FileName, Extension);
                }
                else if (Extension == ".mss" || Extension == ".msd" || Extension == ".csv")
                {
                    FileSaveBody(saveFileDialog1.FileName, Extension, false);
                }
            }
        }

        /// <summary>
        /// Writes the active device's FFT as CSV. The file starts with a date line and the window
        /// and mode names, then a column header, then one row per frequency bin across the first
        /// half of the FFT. Each header label is added under the same flag that adds its data
        /// column, so the columns stay aligned with the header.
        /// </summary>
        private void FileSaveBodyFFT(string fname, string Extension)
        {
            int CurrentMSO;

            // ActiveMSO is read once, so every lookup in this method uses the same device.
            CurrentMSO = ActiveMSO;

            if (Extension == ".fft")
            {
                try
                {
                    using (System.IO.FileStream fs = System.IO.File.Open(fname, System.IO.FileMode.Create))
                    {
                        System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                        System.DateTime dt = System.DateTime.Now;
                        string timestring = dt.TimeOfDay.ToString();
                        sw.Write("\r\nDate," + dt.ToString() + ",,,");
                        sw.Write("\r\nFFT Window=" + toolStripFFTWindow.Text);
                        sw.Write("\r\nFFT Mode=" + toolStripFFTType.Text);

                        string stg = "";
                        // FFTMode 0 or 1 labels the columns dBm; every other mode labels them V.
                        // Only the labels differ, and the data written is the same.
                        if (Hardware.vars.DSOD[CurrentMSO].FFTMode == 0 || Hardware.vars.DSOD[CurrentMSO].FFTMode == 1) // dB or dBm
                        {
                            stg = "\r\nIndex,Frequency(MHz),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTDispFFTBuf[0])
                                stg += "FFT(dBm),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTDispAvg[0])
                                stg += "FFT AVG(dBm),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTDispMem[0])
                                stg += "FFT Memory(dBm),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTMath[0] == 1)
                                stg += "FFT AVG-MEM(dBm),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTMath[0] == 2)
                                stg += "FFT MEM-AVG(dBm),";
                            // The second channel's labels are added only when there are at least
                            // two channels. The data loop likewise runs over NumDSOCh channels.
                            if (Hardware.vars.DSOD[CurrentMSO].NumDSOCh > 1)
                            {
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispFFTBuf[1])
                                    stg += "FFT2(dBm),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispAvg[1])
                                    stg += "FFT2 AVG(dBm),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispMem[1])
                                    stg += "FFT2 Memory(dBm),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTMath[1] == 1)
                                    stg += "FFT2 AVG-MEM(dBm),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTMath[1] == 2)
                                    stg += "FFT2 MEM-AVG(dBm),";
                            }
                            sw.Write(stg);
                        }
                        else // V
                        {
                            stg = "\r\nIndex,Frequency(MHz),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTDispFFTBuf[0])
                                stg += "FFT(V),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTDispAvg[0])
                                stg += "FFT AVG(V),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTDispMem[0])
                                stg += "FFT Memory(V),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTMath[0] == 1)
                                stg += "FFT AVG-MEM(V),";
                            if (Hardware.vars.DSOD[CurrentMSO].FFTMath[0] == 2)
                                stg += "FFT MEM-AVG(V),";
                            if (Hardware.vars.DSOD[CurrentMSO].NumDSOCh > 1)
                            {
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispFFTBuf[1])
                                    stg += "FFT2(V),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispAvg[1])
                                    stg += "FFT2 AVG(V),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispMem[1])
                                    stg += "FFT2 Memory(V),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTMath[1] == 1)
                                    stg += "FFT2 AVG-MEM(V),";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTMath[1] == 2)
                                    stg += "FFT2 MEM-AVG(V),";
                            }
                            sw.Write(stg);
                        }

                        double FreqStep = 0;
                        // SampleRate is 1000 divided by the effective interval, sampleInterval /
                        // RisFactor, and FreqStep divides it by FFTSamples. For example, an
                        // interval of 10 with RisFactor 1 gives a SampleRate of 100, and with 1024
                        // samples FreqStep is about 0.0977.
                        double SampleRate = 1000.0 / ((double)Hardware.vars.sampleInterval / (double)Hardware.vars.RisFactor);
                        FreqStep = SampleRate / Hardware.vars.DSOD[CurrentMSO].FFTSamples;

                        int i, ch;
                        // Integer division limits the rows to the first half of the bins. With
                        // 1024 samples there are 512 rows, indexed 0-511, each at frequency i *
                        // FreqStep.
                        for (i = 0; i < Hardware.vars.DSOD[CurrentMSO].FFTSamples / 2; i++)
                        {
                            stg = "\r\n" + i.ToString() + "," + (i * FreqStep).ToString() + ",";
                            for (ch = 0; ch < Hardware.vars.DSOD[CurrentMSO].NumDSOCh; ch++)
                            {
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispFFTBuf[ch])
                                    stg = stg + Hardware.vars.DSOD[CurrentMSO].FFTDataRe[ch][i + 1].ToString() + ",";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispAvg[ch])
                                    stg = stg + Hardware.vars.DSOD[CurrentMSO].FFTAvgRe[ch][i + 1].ToString() + ",";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTDispMem[ch])
                                    stg = stg + Hardware.vars.DSOD[CurrentMSO].FFTMemRe[ch][i + 1].ToString() + ",";
                                // Math modes 1 and 2 both write FFTMathBuf. Only the header label
                                // tells AVG-MEM apart from MEM-AVG.
                                if (Hardware.vars.DSOD[CurrentMSO].FFTMath[ch] == 1)
                                    stg = stg + Hardware.vars.DSOD[CurrentMSO].FFTMathBuf[ch][i + 1].ToString() + ",";
                                if (Hardware.vars.DSOD[CurrentMSO].FFTMath[ch] == 2)
                                    stg = stg + Hardware.vars.DSOD[CurrentMSO].FFTMathBuf[ch][i + 1].ToString() + ",";
                            }
                            sw.Write(stg);
                        }

                        // The StreamWriter is closed first so that its buffered text reaches the
                        // file before the shared stream closes.
                        sw.Close();
                        bw.Close();
                        fs.Close();
                    }
                }
                catch
                {
                    MessageBox.Show("Error opening file[" + fname + "]");
                }
            }
        }
    }
};

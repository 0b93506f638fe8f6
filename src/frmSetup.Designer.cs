namespace MSO1800
{
    partial class frmSetup
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup));
            this.colorDlgDSO = new System.Windows.Forms.ColorDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.tabMisc = new System.Windows.Forms.TabPage();
            this.groupFFTSettings = new System.Windows.Forms.GroupBox();
            this.cbFFTEnableCustomUnits = new System.Windows.Forms.CheckBox();
            this.FFTVertUnits = new System.Windows.Forms.TextBox();
            this.FFTVertScale = new System.Windows.Forms.TextBox();
            this.FFTVertUnitsTxt = new System.Windows.Forms.Label();
            this.FFTVertScaleTxt = new System.Windows.Forms.Label();
            this.cbKnobControl = new System.Windows.Forms.CheckBox();
            this.cbDisplaySampleRate = new System.Windows.Forms.CheckBox();
            this.btnFuncSine = new System.Windows.Forms.Button();
            this.btnFuncSaw = new System.Windows.Forms.Button();
            this.btnFuncTriangle = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.cgOutConnectorMode = new System.Windows.Forms.ComboBox();
            this.cbTimeAsTime = new System.Windows.Forms.CheckBox();
            this.cbCursorMeasurementsRelativeToTrig = new System.Windows.Forms.CheckBox();
            this.tabMeasurements = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPulseWidthFall = new System.Windows.Forms.CheckBox();
            this.chkPulseWidthRise = new System.Windows.Forms.CheckBox();
            this.cbVoltCurBt = new System.Windows.Forms.CheckBox();
            this.cbVoltCurAt = new System.Windows.Forms.CheckBox();
            this.chkACRMS = new System.Windows.Forms.CheckBox();
            this.chkFalltime = new System.Windows.Forms.CheckBox();
            this.chkRisetime = new System.Windows.Forms.CheckBox();
            this.chkMedian = new System.Windows.Forms.CheckBox();
            this.chkMean = new System.Windows.Forms.CheckBox();
            this.cbRange = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkPeakPeak = new System.Windows.Forms.CheckBox();
            this.chkFreq = new System.Windows.Forms.CheckBox();
            this.chkMax = new System.Windows.Forms.CheckBox();
            this.chkCycles = new System.Windows.Forms.CheckBox();
            this.chkMin = new System.Windows.Forms.CheckBox();
            this.chkPeriod = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.chkTimeDiv = new System.Windows.Forms.CheckBox();
            this.chkCurAB = new System.Windows.Forms.CheckBox();
            this.chkCurB = new System.Windows.Forms.CheckBox();
            this.chkCurA = new System.Windows.Forms.CheckBox();
            this.tabFile = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbLoadMemoryFromDatalogFiles = new System.Windows.Forms.CheckBox();
            this.tbDataLogFolderName = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.bBrowse = new System.Windows.Forms.Button();
            this.bDatalogCounterReset = new System.Windows.Forms.Button();
            this.lDataLogFileNameLabel = new System.Windows.Forms.Label();
            this.tbDataLogFileName = new System.Windows.Forms.TextBox();
            this.cbDataLog = new System.Windows.Forms.CheckBox();
            this.cbAutoSave = new System.Windows.Forms.CheckBox();
            this.tabCursors = new System.Windows.Forms.TabPage();
            this.cbCurBVolt = new System.Windows.Forms.CheckBox();
            this.cbCurAVolt = new System.Windows.Forms.CheckBox();
            this.cbCurBTime = new System.Windows.Forms.CheckBox();
            this.cbCurATime = new System.Windows.Forms.CheckBox();
            this.tabPrint = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cbPrintCursorAB = new System.Windows.Forms.CheckBox();
            this.cbPrintEntireBuffer = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cbPrnColor = new System.Windows.Forms.CheckBox();
            this.cbPrnBW = new System.Windows.Forms.CheckBox();
            this.cbPrnUserDef = new System.Windows.Forms.CheckBox();
            this.tabLA = new System.Windows.Forms.TabPage();
            this.label33 = new System.Windows.Forms.Label();
            this.cbPulseWidthDisplay = new System.Windows.Forms.ComboBox();
            this.lbMSOLATab = new System.Windows.Forms.Label();
            this.cbMSOSelectLATab = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.Invert8 = new System.Windows.Forms.CheckBox();
            this.Invert7 = new System.Windows.Forms.CheckBox();
            this.Invert6 = new System.Windows.Forms.CheckBox();
            this.Invert5 = new System.Windows.Forms.CheckBox();
            this.Invert4 = new System.Windows.Forms.CheckBox();
            this.Invert3 = new System.Windows.Forms.CheckBox();
            this.Invert2 = new System.Windows.Forms.CheckBox();
            this.Invert1 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnResetLANames = new System.Windows.Forms.Button();
            this.tbLAName1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbLAName2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbLAName3 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbLAName4 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbLAName5 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbLAName6 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbLAName7 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbLAName8 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cbLAThreshold = new System.Windows.Forms.ComboBox();
            this.tabColors = new System.Windows.Forms.TabPage();
            this.ResetColors = new System.Windows.Forms.Button();
            this.lbMSO = new System.Windows.Forms.Label();
            this.cbMSOSelect = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnColorCur1 = new System.Windows.Forms.Button();
            this.btnColorText = new System.Windows.Forms.Button();
            this.btnColorTrig = new System.Windows.Forms.Button();
            this.btnColorCur2 = new System.Windows.Forms.Button();
            this.btnGrid = new System.Windows.Forms.Button();
            this.cbLineThickness = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.labelLA7 = new System.Windows.Forms.Label();
            this.labelLA4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelLA6 = new System.Windows.Forms.Label();
            this.labelFFT4 = new System.Windows.Forms.Label();
            this.labelLA1 = new System.Windows.Forms.Label();
            this.labelFFT3 = new System.Windows.Forms.Label();
            this.labelLA5 = new System.Windows.Forms.Label();
            this.LabelFFT2 = new System.Windows.Forms.Label();
            this.labelLA2 = new System.Windows.Forms.Label();
            this.LabelFFT1 = new System.Windows.Forms.Label();
            this.labelBackground = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelLA3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelDSO = new System.Windows.Forms.Label();
            this.gbColors = new System.Windows.Forms.GroupBox();
            this.btnFFTMath2 = new System.Windows.Forms.Button();
            this.btnFFTMem2 = new System.Windows.Forms.Button();
            this.btnFFTAvg2 = new System.Windows.Forms.Button();
            this.btnFFT2 = new System.Windows.Forms.Button();
            this.btnColorDSOmem2 = new System.Windows.Forms.Button();
            this.btnColorDSO2 = new System.Windows.Forms.Button();
            this.btnColorDSOmem = new System.Windows.Forms.Button();
            this.btnFFTMath = new System.Windows.Forms.Button();
            this.btnColorBackPGOut = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnFFTMem = new System.Windows.Forms.Button();
            this.btnColorLA5 = new System.Windows.Forms.Button();
            this.btnColorLA6 = new System.Windows.Forms.Button();
            this.btnFFTAvg = new System.Windows.Forms.Button();
            this.btnColorLA8 = new System.Windows.Forms.Button();
            this.btnColorLA7 = new System.Windows.Forms.Button();
            this.btnFFT = new System.Windows.Forms.Button();
            this.btnColorBack = new System.Windows.Forms.Button();
            this.btnColorLA2 = new System.Windows.Forms.Button();
            this.btnColorLA3 = new System.Windows.Forms.Button();
            this.btnColorLA4 = new System.Windows.Forms.Button();
            this.btnColorLA1 = new System.Windows.Forms.Button();
            this.btnColorDSO = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelLA8 = new System.Windows.Forms.Label();
            this.tabSetup = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label_HWDetectStat = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lbSoftwareVersion = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lbPortStg = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.lbSerialStg = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.directoryEntry2 = new System.DirectoryServices.DirectoryEntry();
            this.tabMisc.SuspendLayout();
            this.groupFFTSettings.SuspendLayout();
            this.tabMeasurements.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabFile.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabCursors.SuspendLayout();
            this.tabPrint.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabLA.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabColors.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbColors.SuspendLayout();
            this.tabSetup.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(554, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Done";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabMisc
            // 
            this.tabMisc.Controls.Add(this.groupFFTSettings);
            this.tabMisc.Controls.Add(this.cbKnobControl);
            this.tabMisc.Controls.Add(this.cbDisplaySampleRate);
            this.tabMisc.Controls.Add(this.btnFuncSine);
            this.tabMisc.Controls.Add(this.btnFuncSaw);
            this.tabMisc.Controls.Add(this.btnFuncTriangle);
            this.tabMisc.Controls.Add(this.label19);
            this.tabMisc.Controls.Add(this.cgOutConnectorMode);
            this.tabMisc.Controls.Add(this.cbTimeAsTime);
            this.tabMisc.Controls.Add(this.cbCursorMeasurementsRelativeToTrig);
            this.tabMisc.Location = new System.Drawing.Point(4, 22);
            this.tabMisc.Name = "tabMisc";
            this.tabMisc.Padding = new System.Windows.Forms.Padding(3);
            this.tabMisc.Size = new System.Drawing.Size(528, 323);
            this.tabMisc.TabIndex = 5;
            this.tabMisc.Text = "Misc.";
            this.tabMisc.UseVisualStyleBackColor = true;
            // 
            // groupFFTSettings
            // 
            this.groupFFTSettings.Controls.Add(this.cbFFTEnableCustomUnits);
            this.groupFFTSettings.Controls.Add(this.FFTVertUnits);
            this.groupFFTSettings.Controls.Add(this.FFTVertScale);
            this.groupFFTSettings.Controls.Add(this.FFTVertUnitsTxt);
            this.groupFFTSettings.Controls.Add(this.FFTVertScaleTxt);
            this.groupFFTSettings.Location = new System.Drawing.Point(301, 23);
            this.groupFFTSettings.Name = "groupFFTSettings";
            this.groupFFTSettings.Size = new System.Drawing.Size(221, 112);
            this.groupFFTSettings.TabIndex = 122;
            this.groupFFTSettings.TabStop = false;
            this.groupFFTSettings.Text = "FFT settings";
            // 
            // cbFFTEnableCustomUnits
            // 
            this.cbFFTEnableCustomUnits.AutoSize = true;
            this.cbFFTEnableCustomUnits.Location = new System.Drawing.Point(14, 19);
            this.cbFFTEnableCustomUnits.Name = "cbFFTEnableCustomUnits";
            this.cbFFTEnableCustomUnits.Size = new System.Drawing.Size(165, 17);
            this.cbFFTEnableCustomUnits.TabIndex = 4;
            this.cbFFTEnableCustomUnits.Text = "Enable Custom Vertical Scale";
            this.cbFFTEnableCustomUnits.UseVisualStyleBackColor = true;
            this.cbFFTEnableCustomUnits.CheckedChanged += new System.EventHandler(this.cbFFTEnableCustomUnits_CheckedChanged);
            // 
            // FFTVertUnits
            // 
            this.FFTVertUnits.Location = new System.Drawing.Point(123, 66);
            this.FFTVertUnits.Name = "FFTVertUnits";
            this.FFTVertUnits.Size = new System.Drawing.Size(90, 20);
            this.FFTVertUnits.TabIndex = 3;
            this.FFTVertUnits.TextChanged += new System.EventHandler(this.FFTVertUnits_TextChanged);
            // 
            // FFTVertScale
            // 
            this.FFTVertScale.Location = new System.Drawing.Point(123, 43);
            this.FFTVertScale.Name = "FFTVertScale";
            this.FFTVertScale.Size = new System.Drawing.Size(90, 20);
            this.FFTVertScale.TabIndex = 2;
            this.FFTVertScale.TextChanged += new System.EventHandler(this.FFTVertScale_TextChanged);
            // 
            // FFTVertUnitsTxt
            // 
            this.FFTVertUnitsTxt.AutoSize = true;
            this.FFTVertUnitsTxt.Location = new System.Drawing.Point(11, 66);
            this.FFTVertUnitsTxt.Name = "FFTVertUnitsTxt";
            this.FFTVertUnitsTxt.Size = new System.Drawing.Size(99, 13);
            this.FFTVertUnitsTxt.TabIndex = 1;
            this.FFTVertUnitsTxt.Text = "Vertical Scale Units";
            // 
            // FFTVertScaleTxt
            // 
            this.FFTVertScaleTxt.AutoSize = true;
            this.FFTVertScaleTxt.Location = new System.Drawing.Point(11, 43);
            this.FFTVertScaleTxt.Name = "FFTVertScaleTxt";
            this.FFTVertScaleTxt.Size = new System.Drawing.Size(105, 13);
            this.FFTVertScaleTxt.TabIndex = 0;
            this.FFTVertScaleTxt.Text = "Vertical Scale Factor";
            // 
            // cbKnobControl
            // 
            this.cbKnobControl.AutoSize = true;
            this.cbKnobControl.Location = new System.Drawing.Point(6, 80);
            this.cbKnobControl.Name = "cbKnobControl";
            this.cbKnobControl.Size = new System.Drawing.Size(112, 17);
            this.cbKnobControl.TabIndex = 121;
            this.cbKnobControl.Text = "Use knob controls";
            this.cbKnobControl.UseVisualStyleBackColor = true;
            this.cbKnobControl.CheckedChanged += new System.EventHandler(this.cbKnobControl_CheckedChanged);
            // 
            // cbDisplaySampleRate
            // 
            this.cbDisplaySampleRate.AutoSize = true;
            this.cbDisplaySampleRate.Location = new System.Drawing.Point(6, 57);
            this.cbDisplaySampleRate.Name = "cbDisplaySampleRate";
            this.cbDisplaySampleRate.Size = new System.Drawing.Size(117, 17);
            this.cbDisplaySampleRate.TabIndex = 120;
            this.cbDisplaySampleRate.Tag = "Display sample rate under rate knob.";
            this.cbDisplaySampleRate.Text = "Display sample rate";
            this.cbDisplaySampleRate.UseVisualStyleBackColor = true;
            this.cbDisplaySampleRate.CheckedChanged += new System.EventHandler(this.cbDisplaySampleRate_CheckedChanged);
            // 
            // btnFuncSine
            // 
            this.btnFuncSine.Location = new System.Drawing.Point(133, 182);
            this.btnFuncSine.Name = "btnFuncSine";
            this.btnFuncSine.Size = new System.Drawing.Size(65, 23);
            this.btnFuncSine.TabIndex = 117;
            this.btnFuncSine.Text = "Sine";
            this.btnFuncSine.UseVisualStyleBackColor = true;
            this.btnFuncSine.Click += new System.EventHandler(this.btnFuncSine_Click);
            // 
            // btnFuncSaw
            // 
            this.btnFuncSaw.Location = new System.Drawing.Point(133, 124);
            this.btnFuncSaw.Name = "btnFuncSaw";
            this.btnFuncSaw.Size = new System.Drawing.Size(65, 23);
            this.btnFuncSaw.TabIndex = 118;
            this.btnFuncSaw.Text = "Saw";
            this.btnFuncSaw.UseVisualStyleBackColor = true;
            this.btnFuncSaw.Click += new System.EventHandler(this.btnFuncSaw_Click);
            // 
            // btnFuncTriangle
            // 
            this.btnFuncTriangle.Location = new System.Drawing.Point(133, 153);
            this.btnFuncTriangle.Name = "btnFuncTriangle";
            this.btnFuncTriangle.Size = new System.Drawing.Size(65, 23);
            this.btnFuncTriangle.TabIndex = 119;
            this.btnFuncTriangle.Text = "Triangle";
            this.btnFuncTriangle.UseVisualStyleBackColor = true;
            this.btnFuncTriangle.Click += new System.EventHandler(this.btnFuncTriangle_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 105);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(104, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "Out connector mode";
            // 
            // cgOutConnectorMode
            // 
            this.cgOutConnectorMode.FormattingEnabled = true;
            this.cgOutConnectorMode.Items.AddRange(new object[] {
            "Trigger out",
            "Function generator",
            "White noise"});
            this.cgOutConnectorMode.Location = new System.Drawing.Point(6, 123);
            this.cgOutConnectorMode.Name = "cgOutConnectorMode";
            this.cgOutConnectorMode.Size = new System.Drawing.Size(121, 21);
            this.cgOutConnectorMode.TabIndex = 2;
            this.cgOutConnectorMode.SelectedIndexChanged += new System.EventHandler(this.cgOutConnectorMode_SelectedIndexChanged);
            // 
            // cbTimeAsTime
            // 
            this.cbTimeAsTime.AutoSize = true;
            this.cbTimeAsTime.Location = new System.Drawing.Point(6, 35);
            this.cbTimeAsTime.Name = "cbTimeAsTime";
            this.cbTimeAsTime.Size = new System.Drawing.Size(132, 17);
            this.cbTimeAsTime.TabIndex = 1;
            this.cbTimeAsTime.Text = "Time displayed as time";
            this.cbTimeAsTime.UseVisualStyleBackColor = true;
            this.cbTimeAsTime.CheckedChanged += new System.EventHandler(this.cbTimeAsTime_CheckedChanged);
            // 
            // cbCursorMeasurementsRelativeToTrig
            // 
            this.cbCursorMeasurementsRelativeToTrig.AutoSize = true;
            this.cbCursorMeasurementsRelativeToTrig.Location = new System.Drawing.Point(6, 13);
            this.cbCursorMeasurementsRelativeToTrig.Name = "cbCursorMeasurementsRelativeToTrig";
            this.cbCursorMeasurementsRelativeToTrig.Size = new System.Drawing.Size(247, 17);
            this.cbCursorMeasurementsRelativeToTrig.TabIndex = 0;
            this.cbCursorMeasurementsRelativeToTrig.Text = "Cursor measurements relative to trigger position";
            this.cbCursorMeasurementsRelativeToTrig.UseVisualStyleBackColor = true;
            this.cbCursorMeasurementsRelativeToTrig.CheckedChanged += new System.EventHandler(this.cbCursorMeasurementsRelativeToTrig_CheckedChanged);
            // 
            // tabMeasurements
            // 
            this.tabMeasurements.Controls.Add(this.groupBox2);
            this.tabMeasurements.Controls.Add(this.label31);
            this.tabMeasurements.Controls.Add(this.chkTimeDiv);
            this.tabMeasurements.Controls.Add(this.chkCurAB);
            this.tabMeasurements.Controls.Add(this.chkCurB);
            this.tabMeasurements.Controls.Add(this.chkCurA);
            this.tabMeasurements.Location = new System.Drawing.Point(4, 22);
            this.tabMeasurements.Name = "tabMeasurements";
            this.tabMeasurements.Padding = new System.Windows.Forms.Padding(3);
            this.tabMeasurements.Size = new System.Drawing.Size(528, 323);
            this.tabMeasurements.TabIndex = 6;
            this.tabMeasurements.Text = "Measurements";
            this.tabMeasurements.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkPulseWidthFall);
            this.groupBox2.Controls.Add(this.chkPulseWidthRise);
            this.groupBox2.Controls.Add(this.cbVoltCurBt);
            this.groupBox2.Controls.Add(this.cbVoltCurAt);
            this.groupBox2.Controls.Add(this.chkACRMS);
            this.groupBox2.Controls.Add(this.chkFalltime);
            this.groupBox2.Controls.Add(this.chkRisetime);
            this.groupBox2.Controls.Add(this.chkMedian);
            this.groupBox2.Controls.Add(this.chkMean);
            this.groupBox2.Controls.Add(this.cbRange);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.chkPeakPeak);
            this.groupBox2.Controls.Add(this.chkFreq);
            this.groupBox2.Controls.Add(this.chkMax);
            this.groupBox2.Controls.Add(this.chkCycles);
            this.groupBox2.Controls.Add(this.chkMin);
            this.groupBox2.Controls.Add(this.chkPeriod);
            this.groupBox2.Location = new System.Drawing.Point(140, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 306);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            // 
            // chkPulseWidthFall
            // 
            this.chkPulseWidthFall.AutoSize = true;
            this.chkPulseWidthFall.Location = new System.Drawing.Point(127, 75);
            this.chkPulseWidthFall.Name = "chkPulseWidthFall";
            this.chkPulseWidthFall.Size = new System.Drawing.Size(110, 17);
            this.chkPulseWidthFall.TabIndex = 20;
            this.chkPulseWidthFall.Text = "Pulse width falling";
            this.chkPulseWidthFall.UseVisualStyleBackColor = true;
            this.chkPulseWidthFall.CheckedChanged += new System.EventHandler(this.chkPulseWidthFall_CheckedChanged);
            // 
            // chkPulseWidthRise
            // 
            this.chkPulseWidthRise.AutoSize = true;
            this.chkPulseWidthRise.Location = new System.Drawing.Point(127, 54);
            this.chkPulseWidthRise.Name = "chkPulseWidthRise";
            this.chkPulseWidthRise.Size = new System.Drawing.Size(107, 17);
            this.chkPulseWidthRise.TabIndex = 19;
            this.chkPulseWidthRise.Text = "Pulse width rising";
            this.chkPulseWidthRise.UseVisualStyleBackColor = true;
            this.chkPulseWidthRise.CheckedChanged += new System.EventHandler(this.chkPulseWidthRise_CheckedChanged);
            // 
            // cbVoltCurBt
            // 
            this.cbVoltCurBt.AutoSize = true;
            this.cbVoltCurBt.Location = new System.Drawing.Point(127, 197);
            this.cbVoltCurBt.Name = "cbVoltCurBt";
            this.cbVoltCurBt.Size = new System.Drawing.Size(126, 17);
            this.cbVoltCurBt.TabIndex = 18;
            this.cbVoltCurBt.Text = "Voltage at Cursor B(t)";
            this.cbVoltCurBt.UseVisualStyleBackColor = true;
            this.cbVoltCurBt.CheckedChanged += new System.EventHandler(this.cbVoltCurBt_CheckedChanged);
            // 
            // cbVoltCurAt
            // 
            this.cbVoltCurAt.AutoSize = true;
            this.cbVoltCurAt.Location = new System.Drawing.Point(127, 176);
            this.cbVoltCurAt.Name = "cbVoltCurAt";
            this.cbVoltCurAt.Size = new System.Drawing.Size(126, 17);
            this.cbVoltCurAt.TabIndex = 17;
            this.cbVoltCurAt.Text = "Voltage at Cursor A(t)";
            this.cbVoltCurAt.UseVisualStyleBackColor = true;
            this.cbVoltCurAt.CheckedChanged += new System.EventHandler(this.cbVoltCurAt_CheckedChanged);
            // 
            // chkACRMS
            // 
            this.chkACRMS.AutoSize = true;
            this.chkACRMS.Location = new System.Drawing.Point(6, 280);
            this.chkACRMS.Name = "chkACRMS";
            this.chkACRMS.Size = new System.Drawing.Size(67, 17);
            this.chkACRMS.TabIndex = 16;
            this.chkACRMS.Text = "AC-RMS";
            this.chkACRMS.UseVisualStyleBackColor = true;
            this.chkACRMS.CheckedChanged += new System.EventHandler(this.chkACRMS_CheckedChanged);
            // 
            // chkFalltime
            // 
            this.chkFalltime.AutoSize = true;
            this.chkFalltime.Location = new System.Drawing.Point(6, 138);
            this.chkFalltime.Name = "chkFalltime";
            this.chkFalltime.Size = new System.Drawing.Size(61, 17);
            this.chkFalltime.TabIndex = 15;
            this.chkFalltime.Text = "Falltime";
            this.chkFalltime.UseVisualStyleBackColor = true;
            this.chkFalltime.CheckedChanged += new System.EventHandler(this.chkFalltime_CheckedChanged);
            // 
            // chkRisetime
            // 
            this.chkRisetime.AutoSize = true;
            this.chkRisetime.Location = new System.Drawing.Point(6, 117);
            this.chkRisetime.Name = "chkRisetime";
            this.chkRisetime.Size = new System.Drawing.Size(66, 17);
            this.chkRisetime.TabIndex = 14;
            this.chkRisetime.Text = "Risetime";
            this.chkRisetime.UseVisualStyleBackColor = true;
            this.chkRisetime.CheckedChanged += new System.EventHandler(this.chkRisetime_CheckedChanged);
            // 
            // chkMedian
            // 
            this.chkMedian.AutoSize = true;
            this.chkMedian.Location = new System.Drawing.Point(6, 260);
            this.chkMedian.Name = "chkMedian";
            this.chkMedian.Size = new System.Drawing.Size(61, 17);
            this.chkMedian.TabIndex = 13;
            this.chkMedian.Text = "Median";
            this.chkMedian.UseVisualStyleBackColor = true;
            this.chkMedian.CheckedChanged += new System.EventHandler(this.chkMedian_CheckedChanged);
            // 
            // chkMean
            // 
            this.chkMean.AutoSize = true;
            this.chkMean.Location = new System.Drawing.Point(6, 239);
            this.chkMean.Name = "chkMean";
            this.chkMean.Size = new System.Drawing.Size(53, 17);
            this.chkMean.TabIndex = 12;
            this.chkMean.Text = "Mean";
            this.chkMean.UseVisualStyleBackColor = true;
            this.chkMean.CheckedChanged += new System.EventHandler(this.chkMean_CheckedChanged);
            // 
            // cbRange
            // 
            this.cbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRange.FormattingEnabled = true;
            this.cbRange.Location = new System.Drawing.Point(6, 29);
            this.cbRange.Name = "cbRange";
            this.cbRange.Size = new System.Drawing.Size(121, 21);
            this.cbRange.TabIndex = 9;
            this.cbRange.SelectedIndexChanged += new System.EventHandler(this.cbRange_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(101, 13);
            this.label18.TabIndex = 11;
            this.label18.Text = "Measurement range";
            // 
            // chkPeakPeak
            // 
            this.chkPeakPeak.AutoSize = true;
            this.chkPeakPeak.Location = new System.Drawing.Point(6, 218);
            this.chkPeakPeak.Name = "chkPeakPeak";
            this.chkPeakPeak.Size = new System.Drawing.Size(90, 17);
            this.chkPeakPeak.TabIndex = 8;
            this.chkPeakPeak.Text = "Peak to peak";
            this.chkPeakPeak.UseVisualStyleBackColor = true;
            this.chkPeakPeak.CheckedChanged += new System.EventHandler(this.chkPeakPeak_CheckedChanged);
            // 
            // chkFreq
            // 
            this.chkFreq.AutoSize = true;
            this.chkFreq.Location = new System.Drawing.Point(6, 54);
            this.chkFreq.Name = "chkFreq";
            this.chkFreq.Size = new System.Drawing.Size(76, 17);
            this.chkFreq.TabIndex = 3;
            this.chkFreq.Text = "Frequency";
            this.chkFreq.UseVisualStyleBackColor = true;
            this.chkFreq.CheckedChanged += new System.EventHandler(this.chkFreq_CheckedChanged);
            // 
            // chkMax
            // 
            this.chkMax.AutoSize = true;
            this.chkMax.Location = new System.Drawing.Point(6, 197);
            this.chkMax.Name = "chkMax";
            this.chkMax.Size = new System.Drawing.Size(70, 17);
            this.chkMax.TabIndex = 7;
            this.chkMax.Text = "Maximum";
            this.chkMax.UseVisualStyleBackColor = true;
            this.chkMax.CheckedChanged += new System.EventHandler(this.chkMax_CheckedChanged);
            // 
            // chkCycles
            // 
            this.chkCycles.AutoSize = true;
            this.chkCycles.Location = new System.Drawing.Point(6, 75);
            this.chkCycles.Name = "chkCycles";
            this.chkCycles.Size = new System.Drawing.Size(57, 17);
            this.chkCycles.TabIndex = 4;
            this.chkCycles.Text = "Cycles";
            this.chkCycles.UseVisualStyleBackColor = true;
            this.chkCycles.CheckedChanged += new System.EventHandler(this.chkCycles_CheckedChanged);
            // 
            // chkMin
            // 
            this.chkMin.AutoSize = true;
            this.chkMin.Location = new System.Drawing.Point(6, 176);
            this.chkMin.Name = "chkMin";
            this.chkMin.Size = new System.Drawing.Size(67, 17);
            this.chkMin.TabIndex = 6;
            this.chkMin.Text = "Minimum";
            this.chkMin.UseVisualStyleBackColor = true;
            this.chkMin.CheckedChanged += new System.EventHandler(this.chkMin_CheckedChanged);
            // 
            // chkPeriod
            // 
            this.chkPeriod.AutoSize = true;
            this.chkPeriod.Location = new System.Drawing.Point(6, 96);
            this.chkPeriod.Name = "chkPeriod";
            this.chkPeriod.Size = new System.Drawing.Size(56, 17);
            this.chkPeriod.TabIndex = 5;
            this.chkPeriod.Text = "Period";
            this.chkPeriod.UseVisualStyleBackColor = true;
            this.chkPeriod.CheckedChanged += new System.EventHandler(this.chkPeriod_CheckedChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 11);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(116, 13);
            this.label31.TabIndex = 18;
            this.label31.Text = "Display on main screen";
            // 
            // chkTimeDiv
            // 
            this.chkTimeDiv.AutoSize = true;
            this.chkTimeDiv.Location = new System.Drawing.Point(6, 43);
            this.chkTimeDiv.Name = "chkTimeDiv";
            this.chkTimeDiv.Size = new System.Drawing.Size(105, 17);
            this.chkTimeDiv.TabIndex = 17;
            this.chkTimeDiv.Text = "Time/div && v/div";
            this.chkTimeDiv.UseVisualStyleBackColor = true;
            this.chkTimeDiv.CheckedChanged += new System.EventHandler(this.chkTimeDiv_CheckedChanged);
            // 
            // chkCurAB
            // 
            this.chkCurAB.AutoSize = true;
            this.chkCurAB.Location = new System.Drawing.Point(6, 107);
            this.chkCurAB.Name = "chkCurAB";
            this.chkCurAB.Size = new System.Drawing.Size(76, 17);
            this.chkCurAB.TabIndex = 15;
            this.chkCurAB.Text = "Cursor A-B";
            this.chkCurAB.UseVisualStyleBackColor = true;
            this.chkCurAB.CheckedChanged += new System.EventHandler(this.chkCurAB_CheckedChanged);
            // 
            // chkCurB
            // 
            this.chkCurB.AutoSize = true;
            this.chkCurB.Location = new System.Drawing.Point(6, 86);
            this.chkCurB.Name = "chkCurB";
            this.chkCurB.Size = new System.Drawing.Size(66, 17);
            this.chkCurB.TabIndex = 14;
            this.chkCurB.Text = "Cursor B";
            this.chkCurB.UseVisualStyleBackColor = true;
            this.chkCurB.CheckedChanged += new System.EventHandler(this.chkCurB_CheckedChanged);
            // 
            // chkCurA
            // 
            this.chkCurA.AutoSize = true;
            this.chkCurA.Location = new System.Drawing.Point(6, 65);
            this.chkCurA.Name = "chkCurA";
            this.chkCurA.Size = new System.Drawing.Size(66, 17);
            this.chkCurA.TabIndex = 13;
            this.chkCurA.Text = "Cursor A";
            this.chkCurA.UseVisualStyleBackColor = true;
            this.chkCurA.CheckedChanged += new System.EventHandler(this.chkCurA_CheckedChanged);
            // 
            // tabFile
            // 
            this.tabFile.Controls.Add(this.groupBox4);
            this.tabFile.Controls.Add(this.cbAutoSave);
            this.tabFile.Location = new System.Drawing.Point(4, 22);
            this.tabFile.Name = "tabFile";
            this.tabFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabFile.Size = new System.Drawing.Size(528, 323);
            this.tabFile.TabIndex = 4;
            this.tabFile.Text = "File";
            this.tabFile.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbLoadMemoryFromDatalogFiles);
            this.groupBox4.Controls.Add(this.tbDataLogFolderName);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.bBrowse);
            this.groupBox4.Controls.Add(this.bDatalogCounterReset);
            this.groupBox4.Controls.Add(this.lDataLogFileNameLabel);
            this.groupBox4.Controls.Add(this.tbDataLogFileName);
            this.groupBox4.Controls.Add(this.cbDataLog);
            this.groupBox4.Location = new System.Drawing.Point(6, 96);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(516, 158);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Datalogging";
            // 
            // cbLoadMemoryFromDatalogFiles
            // 
            this.cbLoadMemoryFromDatalogFiles.AutoSize = true;
            this.cbLoadMemoryFromDatalogFiles.Location = new System.Drawing.Point(6, 135);
            this.cbLoadMemoryFromDatalogFiles.Name = "cbLoadMemoryFromDatalogFiles";
            this.cbLoadMemoryFromDatalogFiles.Size = new System.Drawing.Size(220, 17);
            this.cbLoadMemoryFromDatalogFiles.TabIndex = 8;
            this.cbLoadMemoryFromDatalogFiles.Text = "Load memory channels from datalog files.";
            this.cbLoadMemoryFromDatalogFiles.UseVisualStyleBackColor = true;
            this.cbLoadMemoryFromDatalogFiles.CheckStateChanged += new System.EventHandler(this.cbLoadMemoryFromDatalogFiles_CheckStateChanged);
            // 
            // tbDataLogFolderName
            // 
            this.tbDataLogFolderName.Location = new System.Drawing.Point(102, 39);
            this.tbDataLogFolderName.Name = "tbDataLogFolderName";
            this.tbDataLogFolderName.Size = new System.Drawing.Size(328, 20);
            this.tbDataLogFolderName.TabIndex = 7;
            this.tbDataLogFolderName.TextChanged += new System.EventHandler(this.tbDataLogFolderName_TextChanged);
            this.tbDataLogFolderName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDataLogFolderName_KeyPress);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 43);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(36, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Folder";
            // 
            // bBrowse
            // 
            this.bBrowse.Location = new System.Drawing.Point(435, 38);
            this.bBrowse.Name = "bBrowse";
            this.bBrowse.Size = new System.Drawing.Size(75, 23);
            this.bBrowse.TabIndex = 5;
            this.bBrowse.Text = "Browse";
            this.bBrowse.UseVisualStyleBackColor = true;
            this.bBrowse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.bBrowse_MouseClick);
            // 
            // bDatalogCounterReset
            // 
            this.bDatalogCounterReset.Location = new System.Drawing.Point(6, 89);
            this.bDatalogCounterReset.Name = "bDatalogCounterReset";
            this.bDatalogCounterReset.Size = new System.Drawing.Size(88, 23);
            this.bDatalogCounterReset.TabIndex = 3;
            this.bDatalogCounterReset.Text = "Counter Reset";
            this.bDatalogCounterReset.UseVisualStyleBackColor = true;
            this.bDatalogCounterReset.Click += new System.EventHandler(this.bDatalogCounterReset_Click);
            // 
            // lDataLogFileNameLabel
            // 
            this.lDataLogFileNameLabel.AutoSize = true;
            this.lDataLogFileNameLabel.Location = new System.Drawing.Point(6, 67);
            this.lDataLogFileNameLabel.Name = "lDataLogFileNameLabel";
            this.lDataLogFileNameLabel.Size = new System.Drawing.Size(77, 13);
            this.lDataLogFileNameLabel.TabIndex = 2;
            this.lDataLogFileNameLabel.Text = "Filename prefix";
            // 
            // tbDataLogFileName
            // 
            this.tbDataLogFileName.Location = new System.Drawing.Point(102, 63);
            this.tbDataLogFileName.Name = "tbDataLogFileName";
            this.tbDataLogFileName.Size = new System.Drawing.Size(185, 20);
            this.tbDataLogFileName.TabIndex = 1;
            this.tbDataLogFileName.TextChanged += new System.EventHandler(this.tbDataLogFileName_TextChanged);
            this.tbDataLogFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDataLogFileName_KeyPress);
            // 
            // cbDataLog
            // 
            this.cbDataLog.AutoSize = true;
            this.cbDataLog.Location = new System.Drawing.Point(6, 19);
            this.cbDataLog.Name = "cbDataLog";
            this.cbDataLog.Size = new System.Drawing.Size(172, 17);
            this.cbDataLog.TabIndex = 0;
            this.cbDataLog.Text = "Save data to disk after capture";
            this.cbDataLog.UseVisualStyleBackColor = true;
            this.cbDataLog.CheckStateChanged += new System.EventHandler(this.cbDataLog_CheckStateChanged);
            // 
            // cbAutoSave
            // 
            this.cbAutoSave.AutoSize = true;
            this.cbAutoSave.Location = new System.Drawing.Point(6, 21);
            this.cbAutoSave.Name = "cbAutoSave";
            this.cbAutoSave.Size = new System.Drawing.Size(155, 17);
            this.cbAutoSave.TabIndex = 0;
            this.cbAutoSave.Text = "Autosave settings and data";
            this.cbAutoSave.UseVisualStyleBackColor = true;
            this.cbAutoSave.CheckedChanged += new System.EventHandler(this.cbAutoSave_CheckedChanged);
            this.cbAutoSave.CheckStateChanged += new System.EventHandler(this.cbAutoSave_CheckStateChanged);
            // 
            // tabCursors
            // 
            this.tabCursors.Controls.Add(this.cbCurBVolt);
            this.tabCursors.Controls.Add(this.cbCurAVolt);
            this.tabCursors.Controls.Add(this.cbCurBTime);
            this.tabCursors.Controls.Add(this.cbCurATime);
            this.tabCursors.Location = new System.Drawing.Point(4, 22);
            this.tabCursors.Name = "tabCursors";
            this.tabCursors.Padding = new System.Windows.Forms.Padding(3);
            this.tabCursors.Size = new System.Drawing.Size(528, 323);
            this.tabCursors.TabIndex = 3;
            this.tabCursors.Text = "Cursors";
            this.tabCursors.UseVisualStyleBackColor = true;
            // 
            // cbCurBVolt
            // 
            this.cbCurBVolt.AutoSize = true;
            this.cbCurBVolt.Location = new System.Drawing.Point(6, 93);
            this.cbCurBVolt.Name = "cbCurBVolt";
            this.cbCurBVolt.Size = new System.Drawing.Size(146, 17);
            this.cbCurBVolt.TabIndex = 3;
            this.cbCurBVolt.Text = "Display cursor B (voltage)";
            this.cbCurBVolt.UseVisualStyleBackColor = true;
            this.cbCurBVolt.CheckedChanged += new System.EventHandler(this.cbCurBVolt_CheckedChanged);
            // 
            // cbCurAVolt
            // 
            this.cbCurAVolt.AutoSize = true;
            this.cbCurAVolt.Location = new System.Drawing.Point(6, 70);
            this.cbCurAVolt.Name = "cbCurAVolt";
            this.cbCurAVolt.Size = new System.Drawing.Size(146, 17);
            this.cbCurAVolt.TabIndex = 2;
            this.cbCurAVolt.Text = "Display cursor A (voltage)";
            this.cbCurAVolt.UseVisualStyleBackColor = true;
            this.cbCurAVolt.CheckedChanged += new System.EventHandler(this.cbCurAVolt_CheckedChanged);
            // 
            // cbCurBTime
            // 
            this.cbCurBTime.AutoSize = true;
            this.cbCurBTime.Location = new System.Drawing.Point(6, 38);
            this.cbCurBTime.Name = "cbCurBTime";
            this.cbCurBTime.Size = new System.Drawing.Size(130, 17);
            this.cbCurBTime.TabIndex = 1;
            this.cbCurBTime.Text = "Display cursor B (time)";
            this.cbCurBTime.UseVisualStyleBackColor = true;
            this.cbCurBTime.CheckedChanged += new System.EventHandler(this.cbCurBTime_CheckedChanged);
            // 
            // cbCurATime
            // 
            this.cbCurATime.AutoSize = true;
            this.cbCurATime.Location = new System.Drawing.Point(6, 15);
            this.cbCurATime.Name = "cbCurATime";
            this.cbCurATime.Size = new System.Drawing.Size(130, 17);
            this.cbCurATime.TabIndex = 0;
            this.cbCurATime.Text = "Display cursor A (time)";
            this.cbCurATime.UseVisualStyleBackColor = true;
            this.cbCurATime.CheckedChanged += new System.EventHandler(this.cbCurATime_CheckedChanged);
            // 
            // tabPrint
            // 
            this.tabPrint.Controls.Add(this.groupBox9);
            this.tabPrint.Controls.Add(this.groupBox8);
            this.tabPrint.Location = new System.Drawing.Point(4, 22);
            this.tabPrint.Name = "tabPrint";
            this.tabPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrint.Size = new System.Drawing.Size(528, 323);
            this.tabPrint.TabIndex = 2;
            this.tabPrint.Text = "Print";
            this.tabPrint.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cbPrintCursorAB);
            this.groupBox9.Controls.Add(this.cbPrintEntireBuffer);
            this.groupBox9.Location = new System.Drawing.Point(212, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(200, 100);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Data Range";
            // 
            // cbPrintCursorAB
            // 
            this.cbPrintCursorAB.AutoSize = true;
            this.cbPrintCursorAB.Location = new System.Drawing.Point(21, 42);
            this.cbPrintCursorAB.Name = "cbPrintCursorAB";
            this.cbPrintCursorAB.Size = new System.Drawing.Size(147, 17);
            this.cbPrintCursorAB.TabIndex = 1;
            this.cbPrintCursorAB.Text = "From Cursor A to Cursor B";
            this.cbPrintCursorAB.UseVisualStyleBackColor = true;
            this.cbPrintCursorAB.CheckedChanged += new System.EventHandler(this.cbPrintCursorAB_CheckedChanged);
            // 
            // cbPrintEntireBuffer
            // 
            this.cbPrintEntireBuffer.AutoSize = true;
            this.cbPrintEntireBuffer.Location = new System.Drawing.Point(21, 19);
            this.cbPrintEntireBuffer.Name = "cbPrintEntireBuffer";
            this.cbPrintEntireBuffer.Size = new System.Drawing.Size(107, 17);
            this.cbPrintEntireBuffer.TabIndex = 0;
            this.cbPrintEntireBuffer.Text = "Entire data buffer";
            this.cbPrintEntireBuffer.UseVisualStyleBackColor = true;
            this.cbPrintEntireBuffer.CheckedChanged += new System.EventHandler(this.cbPrintEntireBuffer_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cbPrnColor);
            this.groupBox8.Controls.Add(this.cbPrnBW);
            this.groupBox8.Controls.Add(this.cbPrnUserDef);
            this.groupBox8.Location = new System.Drawing.Point(6, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(200, 100);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Color scheme";
            // 
            // cbPrnColor
            // 
            this.cbPrnColor.AutoSize = true;
            this.cbPrnColor.Location = new System.Drawing.Point(21, 65);
            this.cbPrnColor.Name = "cbPrnColor";
            this.cbPrnColor.Size = new System.Drawing.Size(50, 17);
            this.cbPrnColor.TabIndex = 2;
            this.cbPrnColor.Text = "Color";
            this.cbPrnColor.UseVisualStyleBackColor = true;
            this.cbPrnColor.CheckedChanged += new System.EventHandler(this.cbPrnColor_CheckedChanged);
            // 
            // cbPrnBW
            // 
            this.cbPrnBW.AutoSize = true;
            this.cbPrnBW.Location = new System.Drawing.Point(21, 42);
            this.cbPrnBW.Name = "cbPrnBW";
            this.cbPrnBW.Size = new System.Drawing.Size(102, 17);
            this.cbPrnBW.TabIndex = 1;
            this.cbPrnBW.Text = "Black and white";
            this.cbPrnBW.UseVisualStyleBackColor = true;
            this.cbPrnBW.CheckedChanged += new System.EventHandler(this.cbPrnBW_CheckedChanged);
            // 
            // cbPrnUserDef
            // 
            this.cbPrnUserDef.AutoSize = true;
            this.cbPrnUserDef.Location = new System.Drawing.Point(21, 19);
            this.cbPrnUserDef.Name = "cbPrnUserDef";
            this.cbPrnUserDef.Size = new System.Drawing.Size(86, 17);
            this.cbPrnUserDef.TabIndex = 0;
            this.cbPrnUserDef.Text = "User defined";
            this.cbPrnUserDef.UseVisualStyleBackColor = true;
            this.cbPrnUserDef.CheckedChanged += new System.EventHandler(this.cbPrnUserDef_CheckedChanged);
            // 
            // tabLA
            // 
            this.tabLA.Controls.Add(this.label33);
            this.tabLA.Controls.Add(this.cbPulseWidthDisplay);
            this.tabLA.Controls.Add(this.lbMSOLATab);
            this.tabLA.Controls.Add(this.cbMSOSelectLATab);
            this.tabLA.Controls.Add(this.groupBox5);
            this.tabLA.Controls.Add(this.groupBox1);
            this.tabLA.Controls.Add(this.label17);
            this.tabLA.Controls.Add(this.cbLAThreshold);
            this.tabLA.Location = new System.Drawing.Point(4, 22);
            this.tabLA.Name = "tabLA";
            this.tabLA.Padding = new System.Windows.Forms.Padding(3);
            this.tabLA.Size = new System.Drawing.Size(528, 323);
            this.tabLA.TabIndex = 1;
            this.tabLA.Text = "Logic Analyzer";
            this.tabLA.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(297, 89);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(151, 13);
            this.label33.TabIndex = 139;
            this.label33.Text = "Pulse width/Frequency display";
            // 
            // cbPulseWidthDisplay
            // 
            this.cbPulseWidthDisplay.FormattingEnabled = true;
            this.cbPulseWidthDisplay.Items.AddRange(new object[] {
            "Normal display",
            "Pulse width ",
            "Frequency (high/low)",
            "Frequency (low/high)"});
            this.cbPulseWidthDisplay.Location = new System.Drawing.Point(300, 107);
            this.cbPulseWidthDisplay.Name = "cbPulseWidthDisplay";
            this.cbPulseWidthDisplay.Size = new System.Drawing.Size(136, 21);
            this.cbPulseWidthDisplay.TabIndex = 138;
            this.cbPulseWidthDisplay.SelectedIndexChanged += new System.EventHandler(this.cbPulseWidthDisplay_SelectedIndexChanged);
            // 
            // lbMSOLATab
            // 
            this.lbMSOLATab.AutoSize = true;
            this.lbMSOLATab.Location = new System.Drawing.Point(6, 11);
            this.lbMSOLATab.Name = "lbMSOLATab";
            this.lbMSOLATab.Size = new System.Drawing.Size(31, 13);
            this.lbMSOLATab.TabIndex = 136;
            this.lbMSOLATab.Text = "MSO";
            // 
            // cbMSOSelectLATab
            // 
            this.cbMSOSelectLATab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMSOSelectLATab.FormattingEnabled = true;
            this.cbMSOSelectLATab.Items.AddRange(new object[] {
            "Demo mode"});
            this.cbMSOSelectLATab.Location = new System.Drawing.Point(6, 29);
            this.cbMSOSelectLATab.Name = "cbMSOSelectLATab";
            this.cbMSOSelectLATab.Size = new System.Drawing.Size(91, 21);
            this.cbMSOSelectLATab.TabIndex = 137;
            this.cbMSOSelectLATab.SelectedIndexChanged += new System.EventHandler(this.cbMSOSelectLATab_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.Invert8);
            this.groupBox5.Controls.Add(this.Invert7);
            this.groupBox5.Controls.Add(this.Invert6);
            this.groupBox5.Controls.Add(this.Invert5);
            this.groupBox5.Controls.Add(this.Invert4);
            this.groupBox5.Controls.Add(this.Invert3);
            this.groupBox5.Controls.Add(this.Invert2);
            this.groupBox5.Controls.Add(this.Invert1);
            this.groupBox5.Location = new System.Drawing.Point(224, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(61, 257);
            this.groupBox5.TabIndex = 121;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Invert";
            // 
            // Invert8
            // 
            this.Invert8.AutoSize = true;
            this.Invert8.Location = new System.Drawing.Point(20, 206);
            this.Invert8.Name = "Invert8";
            this.Invert8.Size = new System.Drawing.Size(15, 14);
            this.Invert8.TabIndex = 7;
            this.Invert8.UseVisualStyleBackColor = true;
            this.Invert8.CheckedChanged += new System.EventHandler(this.Invert8_CheckedChanged);
            // 
            // Invert7
            // 
            this.Invert7.AutoSize = true;
            this.Invert7.Location = new System.Drawing.Point(20, 180);
            this.Invert7.Name = "Invert7";
            this.Invert7.Size = new System.Drawing.Size(15, 14);
            this.Invert7.TabIndex = 6;
            this.Invert7.UseVisualStyleBackColor = true;
            this.Invert7.CheckedChanged += new System.EventHandler(this.Invert7_CheckedChanged);
            // 
            // Invert6
            // 
            this.Invert6.AutoSize = true;
            this.Invert6.Location = new System.Drawing.Point(20, 154);
            this.Invert6.Name = "Invert6";
            this.Invert6.Size = new System.Drawing.Size(15, 14);
            this.Invert6.TabIndex = 5;
            this.Invert6.UseVisualStyleBackColor = true;
            this.Invert6.CheckedChanged += new System.EventHandler(this.Invert6_CheckedChanged);
            // 
            // Invert5
            // 
            this.Invert5.AutoSize = true;
            this.Invert5.Location = new System.Drawing.Point(20, 128);
            this.Invert5.Name = "Invert5";
            this.Invert5.Size = new System.Drawing.Size(15, 14);
            this.Invert5.TabIndex = 4;
            this.Invert5.UseVisualStyleBackColor = true;
            this.Invert5.CheckedChanged += new System.EventHandler(this.Invert5_CheckedChanged);
            // 
            // Invert4
            // 
            this.Invert4.AutoSize = true;
            this.Invert4.Location = new System.Drawing.Point(20, 102);
            this.Invert4.Name = "Invert4";
            this.Invert4.Size = new System.Drawing.Size(15, 14);
            this.Invert4.TabIndex = 3;
            this.Invert4.UseVisualStyleBackColor = true;
            this.Invert4.CheckedChanged += new System.EventHandler(this.Invert4_CheckedChanged);
            // 
            // Invert3
            // 
            this.Invert3.AutoSize = true;
            this.Invert3.Location = new System.Drawing.Point(20, 76);
            this.Invert3.Name = "Invert3";
            this.Invert3.Size = new System.Drawing.Size(15, 14);
            this.Invert3.TabIndex = 2;
            this.Invert3.UseVisualStyleBackColor = true;
            this.Invert3.CheckedChanged += new System.EventHandler(this.Invert3_CheckedChanged);
            // 
            // Invert2
            // 
            this.Invert2.AutoSize = true;
            this.Invert2.Location = new System.Drawing.Point(20, 50);
            this.Invert2.Name = "Invert2";
            this.Invert2.Size = new System.Drawing.Size(15, 14);
            this.Invert2.TabIndex = 1;
            this.Invert2.UseVisualStyleBackColor = true;
            this.Invert2.CheckedChanged += new System.EventHandler(this.Invert2_CheckedChanged);
            // 
            // Invert1
            // 
            this.Invert1.AutoSize = true;
            this.Invert1.Location = new System.Drawing.Point(20, 23);
            this.Invert1.Name = "Invert1";
            this.Invert1.Size = new System.Drawing.Size(15, 14);
            this.Invert1.TabIndex = 0;
            this.Invert1.UseVisualStyleBackColor = true;
            this.Invert1.CheckedChanged += new System.EventHandler(this.Invert1_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnResetLANames);
            this.groupBox1.Controls.Add(this.tbLAName1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tbLAName2);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.tbLAName3);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.tbLAName4);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.tbLAName5);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbLAName6);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.tbLAName7);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.tbLAName8);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Location = new System.Drawing.Point(103, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(115, 257);
            this.groupBox1.TabIndex = 120;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel names";
            // 
            // btnResetLANames
            // 
            this.btnResetLANames.Location = new System.Drawing.Point(13, 227);
            this.btnResetLANames.Name = "btnResetLANames";
            this.btnResetLANames.Size = new System.Drawing.Size(88, 23);
            this.btnResetLANames.TabIndex = 117;
            this.btnResetLANames.Text = "Reset names";
            this.btnResetLANames.UseVisualStyleBackColor = true;
            this.btnResetLANames.Click += new System.EventHandler(this.btnResetLANames_Click);
            // 
            // tbLAName1
            // 
            this.tbLAName1.Location = new System.Drawing.Point(49, 19);
            this.tbLAName1.MaxLength = 8;
            this.tbLAName1.Name = "tbLAName1";
            this.tbLAName1.Size = new System.Drawing.Size(52, 20);
            this.tbLAName1.TabIndex = 99;
            this.tbLAName1.TextChanged += new System.EventHandler(this.tbLAName1_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 116;
            this.label9.Text = "Ch 1";
            // 
            // tbLAName2
            // 
            this.tbLAName2.Location = new System.Drawing.Point(49, 45);
            this.tbLAName2.MaxLength = 8;
            this.tbLAName2.Name = "tbLAName2";
            this.tbLAName2.Size = new System.Drawing.Size(52, 20);
            this.tbLAName2.TabIndex = 100;
            this.tbLAName2.TextChanged += new System.EventHandler(this.tbLAName2_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 205);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 13);
            this.label10.TabIndex = 115;
            this.label10.Text = "Ch 7";
            // 
            // tbLAName3
            // 
            this.tbLAName3.Location = new System.Drawing.Point(49, 71);
            this.tbLAName3.MaxLength = 8;
            this.tbLAName3.Name = "tbLAName3";
            this.tbLAName3.Size = new System.Drawing.Size(52, 20);
            this.tbLAName3.TabIndex = 101;
            this.tbLAName3.TextChanged += new System.EventHandler(this.tbLAName3_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 179);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 13);
            this.label11.TabIndex = 114;
            this.label11.Text = "Ch 6";
            // 
            // tbLAName4
            // 
            this.tbLAName4.Location = new System.Drawing.Point(49, 97);
            this.tbLAName4.MaxLength = 8;
            this.tbLAName4.Name = "tbLAName4";
            this.tbLAName4.Size = new System.Drawing.Size(52, 20);
            this.tbLAName4.TabIndex = 102;
            this.tbLAName4.TextChanged += new System.EventHandler(this.tbLAName4_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 13);
            this.label12.TabIndex = 113;
            this.label12.Text = "Ch 5";
            // 
            // tbLAName5
            // 
            this.tbLAName5.Location = new System.Drawing.Point(49, 123);
            this.tbLAName5.MaxLength = 8;
            this.tbLAName5.Name = "tbLAName5";
            this.tbLAName5.Size = new System.Drawing.Size(52, 20);
            this.tbLAName5.TabIndex = 103;
            this.tbLAName5.TextChanged += new System.EventHandler(this.tbLAName5_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 127);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 13);
            this.label13.TabIndex = 112;
            this.label13.Text = "Ch 4";
            // 
            // tbLAName6
            // 
            this.tbLAName6.Location = new System.Drawing.Point(49, 149);
            this.tbLAName6.MaxLength = 8;
            this.tbLAName6.Name = "tbLAName6";
            this.tbLAName6.Size = new System.Drawing.Size(52, 20);
            this.tbLAName6.TabIndex = 104;
            this.tbLAName6.TextChanged += new System.EventHandler(this.tbLAName6_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 101);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 13);
            this.label14.TabIndex = 111;
            this.label14.Text = "Ch 3";
            // 
            // tbLAName7
            // 
            this.tbLAName7.Location = new System.Drawing.Point(49, 175);
            this.tbLAName7.MaxLength = 8;
            this.tbLAName7.Name = "tbLAName7";
            this.tbLAName7.Size = new System.Drawing.Size(52, 20);
            this.tbLAName7.TabIndex = 105;
            this.tbLAName7.TextChanged += new System.EventHandler(this.tbLAName7_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 75);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 13);
            this.label15.TabIndex = 110;
            this.label15.Text = "Ch 2";
            // 
            // tbLAName8
            // 
            this.tbLAName8.Location = new System.Drawing.Point(49, 201);
            this.tbLAName8.MaxLength = 8;
            this.tbLAName8.Name = "tbLAName8";
            this.tbLAName8.Size = new System.Drawing.Size(52, 20);
            this.tbLAName8.TabIndex = 106;
            this.tbLAName8.TextChanged += new System.EventHandler(this.tbLAName8_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 13);
            this.label16.TabIndex = 109;
            this.label16.Text = "Ch 0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(297, 11);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 119;
            this.label17.Text = "Logic Family";
            this.label17.Click += new System.EventHandler(this.label17_Click);
            // 
            // cbLAThreshold
            // 
            this.cbLAThreshold.FormattingEnabled = true;
            this.cbLAThreshold.Items.AddRange(new object[] {
            "1.2V Logic",
            "1.5V Logic",
            "1.8V Logic",
            "2.5V Logic",
            "3.0V Logic",
            "3.3V/5.0V Logic"});
            this.cbLAThreshold.Location = new System.Drawing.Point(300, 29);
            this.cbLAThreshold.Name = "cbLAThreshold";
            this.cbLAThreshold.Size = new System.Drawing.Size(136, 21);
            this.cbLAThreshold.TabIndex = 118;
            this.cbLAThreshold.SelectedIndexChanged += new System.EventHandler(this.cbLAThreshold_SelectedIndexChanged);
            // 
            // tabColors
            // 
            this.tabColors.Controls.Add(this.ResetColors);
            this.tabColors.Controls.Add(this.lbMSO);
            this.tabColors.Controls.Add(this.cbMSOSelect);
            this.tabColors.Controls.Add(this.groupBox3);
            this.tabColors.Controls.Add(this.cbLineThickness);
            this.tabColors.Controls.Add(this.label8);
            this.tabColors.Controls.Add(this.labelLA7);
            this.tabColors.Controls.Add(this.labelLA4);
            this.tabColors.Controls.Add(this.label7);
            this.tabColors.Controls.Add(this.labelLA6);
            this.tabColors.Controls.Add(this.labelFFT4);
            this.tabColors.Controls.Add(this.labelLA1);
            this.tabColors.Controls.Add(this.labelFFT3);
            this.tabColors.Controls.Add(this.labelLA5);
            this.tabColors.Controls.Add(this.LabelFFT2);
            this.tabColors.Controls.Add(this.labelLA2);
            this.tabColors.Controls.Add(this.LabelFFT1);
            this.tabColors.Controls.Add(this.labelBackground);
            this.tabColors.Controls.Add(this.label6);
            this.tabColors.Controls.Add(this.labelLA3);
            this.tabColors.Controls.Add(this.label1);
            this.tabColors.Controls.Add(this.label4);
            this.tabColors.Controls.Add(this.labelDSO);
            this.tabColors.Controls.Add(this.gbColors);
            this.tabColors.Controls.Add(this.label2);
            this.tabColors.Controls.Add(this.label3);
            this.tabColors.Controls.Add(this.labelLA8);
            this.tabColors.Location = new System.Drawing.Point(4, 22);
            this.tabColors.Name = "tabColors";
            this.tabColors.Padding = new System.Windows.Forms.Padding(3);
            this.tabColors.Size = new System.Drawing.Size(528, 323);
            this.tabColors.TabIndex = 0;
            this.tabColors.Text = "Colors and lines";
            this.tabColors.UseVisualStyleBackColor = true;
            // 
            // ResetColors
            // 
            this.ResetColors.Location = new System.Drawing.Point(6, 284);
            this.ResetColors.Name = "ResetColors";
            this.ResetColors.Size = new System.Drawing.Size(88, 23);
            this.ResetColors.TabIndex = 136;
            this.ResetColors.Text = "Reset colors";
            this.ResetColors.UseVisualStyleBackColor = true;
            this.ResetColors.Click += new System.EventHandler(this.ResetColors_Click);
            // 
            // lbMSO
            // 
            this.lbMSO.AutoSize = true;
            this.lbMSO.Location = new System.Drawing.Point(6, 7);
            this.lbMSO.Name = "lbMSO";
            this.lbMSO.Size = new System.Drawing.Size(31, 13);
            this.lbMSO.TabIndex = 134;
            this.lbMSO.Text = "MSO";
            // 
            // cbMSOSelect
            // 
            this.cbMSOSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMSOSelect.FormattingEnabled = true;
            this.cbMSOSelect.Items.AddRange(new object[] {
            "Demo mode"});
            this.cbMSOSelect.Location = new System.Drawing.Point(6, 23);
            this.cbMSOSelect.Name = "cbMSOSelect";
            this.cbMSOSelect.Size = new System.Drawing.Size(91, 21);
            this.cbMSOSelect.TabIndex = 135;
            this.cbMSOSelect.SelectedIndexChanged += new System.EventHandler(this.cbMSOSelect_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnColorCur1);
            this.groupBox3.Controls.Add(this.btnColorText);
            this.groupBox3.Controls.Add(this.btnColorTrig);
            this.groupBox3.Controls.Add(this.btnColorCur2);
            this.groupBox3.Controls.Add(this.btnGrid);
            this.groupBox3.Location = new System.Drawing.Point(442, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(75, 124);
            this.groupBox3.TabIndex = 35;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Colors";
            // 
            // btnColorCur1
            // 
            this.btnColorCur1.Location = new System.Drawing.Point(6, 58);
            this.btnColorCur1.Name = "btnColorCur1";
            this.btnColorCur1.Size = new System.Drawing.Size(23, 13);
            this.btnColorCur1.TabIndex = 26;
            this.btnColorCur1.UseVisualStyleBackColor = true;
            this.btnColorCur1.Click += new System.EventHandler(this.btnColorCur1_Click);
            // 
            // btnColorText
            // 
            this.btnColorText.Location = new System.Drawing.Point(6, 16);
            this.btnColorText.Name = "btnColorText";
            this.btnColorText.Size = new System.Drawing.Size(23, 13);
            this.btnColorText.TabIndex = 24;
            this.btnColorText.UseVisualStyleBackColor = true;
            this.btnColorText.Click += new System.EventHandler(this.btnColorText_Click);
            // 
            // btnColorTrig
            // 
            this.btnColorTrig.Location = new System.Drawing.Point(6, 37);
            this.btnColorTrig.Name = "btnColorTrig";
            this.btnColorTrig.Size = new System.Drawing.Size(23, 13);
            this.btnColorTrig.TabIndex = 25;
            this.btnColorTrig.UseVisualStyleBackColor = true;
            this.btnColorTrig.Click += new System.EventHandler(this.btnColorTrig_Click);
            // 
            // btnColorCur2
            // 
            this.btnColorCur2.Location = new System.Drawing.Point(6, 79);
            this.btnColorCur2.Name = "btnColorCur2";
            this.btnColorCur2.Size = new System.Drawing.Size(23, 13);
            this.btnColorCur2.TabIndex = 27;
            this.btnColorCur2.UseVisualStyleBackColor = true;
            this.btnColorCur2.Click += new System.EventHandler(this.btnColorCur2_Click);
            // 
            // btnGrid
            // 
            this.btnGrid.Location = new System.Drawing.Point(6, 101);
            this.btnGrid.Name = "btnGrid";
            this.btnGrid.Size = new System.Drawing.Size(23, 13);
            this.btnGrid.TabIndex = 29;
            this.btnGrid.UseVisualStyleBackColor = true;
            this.btnGrid.Click += new System.EventHandler(this.btnGrid_Click);
            // 
            // cbLineThickness
            // 
            this.cbLineThickness.FormattingEnabled = true;
            this.cbLineThickness.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cbLineThickness.Location = new System.Drawing.Point(432, 296);
            this.cbLineThickness.Name = "cbLineThickness";
            this.cbLineThickness.Size = new System.Drawing.Size(80, 21);
            this.cbLineThickness.TabIndex = 21;
            this.cbLineThickness.SelectedIndexChanged += new System.EventHandler(this.cbLineThickness_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(148, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "DSO(Memory)";
            // 
            // labelLA7
            // 
            this.labelLA7.AutoSize = true;
            this.labelLA7.Location = new System.Drawing.Point(148, 175);
            this.labelLA7.Name = "labelLA7";
            this.labelLA7.Size = new System.Drawing.Size(32, 13);
            this.labelLA7.TabIndex = 6;
            this.labelLA7.Text = "LA 7 ";
            // 
            // labelLA4
            // 
            this.labelLA4.AutoSize = true;
            this.labelLA4.Location = new System.Drawing.Point(148, 118);
            this.labelLA4.Name = "labelLA4";
            this.labelLA4.Size = new System.Drawing.Size(32, 13);
            this.labelLA4.TabIndex = 5;
            this.labelLA4.Text = "LA 4 ";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(360, 299);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Line thickness";
            // 
            // labelLA6
            // 
            this.labelLA6.AutoSize = true;
            this.labelLA6.Location = new System.Drawing.Point(148, 156);
            this.labelLA6.Name = "labelLA6";
            this.labelLA6.Size = new System.Drawing.Size(29, 13);
            this.labelLA6.TabIndex = 7;
            this.labelLA6.Text = "LA 6";
            // 
            // labelFFT4
            // 
            this.labelFFT4.AutoSize = true;
            this.labelFFT4.Location = new System.Drawing.Point(148, 289);
            this.labelFFT4.Name = "labelFFT4";
            this.labelFFT4.Size = new System.Drawing.Size(53, 13);
            this.labelFFT4.TabIndex = 19;
            this.labelFFT4.Text = "FFT Math";
            // 
            // labelLA1
            // 
            this.labelLA1.AutoSize = true;
            this.labelLA1.Location = new System.Drawing.Point(148, 61);
            this.labelLA1.Name = "labelLA1";
            this.labelLA1.Size = new System.Drawing.Size(32, 13);
            this.labelLA1.TabIndex = 4;
            this.labelLA1.Text = "LA 1 ";
            // 
            // labelFFT3
            // 
            this.labelFFT3.AutoSize = true;
            this.labelFFT3.Location = new System.Drawing.Point(148, 270);
            this.labelFFT3.Name = "labelFFT3";
            this.labelFFT3.Size = new System.Drawing.Size(66, 13);
            this.labelFFT3.TabIndex = 18;
            this.labelFFT3.Text = "FFT Memory";
            // 
            // labelLA5
            // 
            this.labelLA5.AutoSize = true;
            this.labelLA5.Location = new System.Drawing.Point(148, 137);
            this.labelLA5.Name = "labelLA5";
            this.labelLA5.Size = new System.Drawing.Size(32, 13);
            this.labelLA5.TabIndex = 8;
            this.labelLA5.Text = "LA 5 ";
            // 
            // LabelFFT2
            // 
            this.LabelFFT2.AutoSize = true;
            this.LabelFFT2.Location = new System.Drawing.Point(148, 251);
            this.LabelFFT2.Name = "LabelFFT2";
            this.LabelFFT2.Size = new System.Drawing.Size(69, 13);
            this.LabelFFT2.TabIndex = 17;
            this.LabelFFT2.Text = "FFT Average";
            // 
            // labelLA2
            // 
            this.labelLA2.AutoSize = true;
            this.labelLA2.Location = new System.Drawing.Point(148, 80);
            this.labelLA2.Name = "labelLA2";
            this.labelLA2.Size = new System.Drawing.Size(32, 13);
            this.labelLA2.TabIndex = 3;
            this.labelLA2.Text = "LA 2 ";
            // 
            // LabelFFT1
            // 
            this.LabelFFT1.AutoSize = true;
            this.LabelFFT1.Location = new System.Drawing.Point(148, 233);
            this.LabelFFT1.Name = "LabelFFT1";
            this.LabelFFT1.Size = new System.Drawing.Size(26, 13);
            this.LabelFFT1.TabIndex = 16;
            this.LabelFFT1.Text = "FFT";
            // 
            // labelBackground
            // 
            this.labelBackground.AutoSize = true;
            this.labelBackground.Location = new System.Drawing.Point(148, 213);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(65, 13);
            this.labelBackground.TabIndex = 9;
            this.labelBackground.Text = "Background";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(364, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Grid";
            // 
            // labelLA3
            // 
            this.labelLA3.AutoSize = true;
            this.labelLA3.Location = new System.Drawing.Point(148, 99);
            this.labelLA3.Name = "labelLA3";
            this.labelLA3.Size = new System.Drawing.Size(32, 13);
            this.labelLA3.TabIndex = 2;
            this.labelLA3.Text = "LA 3 ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(364, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Text";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(364, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Cursor B";
            // 
            // labelDSO
            // 
            this.labelDSO.AutoSize = true;
            this.labelDSO.Location = new System.Drawing.Point(148, 23);
            this.labelDSO.Name = "labelDSO";
            this.labelDSO.Size = new System.Drawing.Size(30, 13);
            this.labelDSO.TabIndex = 0;
            this.labelDSO.Text = "DSO";
            // 
            // gbColors
            // 
            this.gbColors.Controls.Add(this.btnFFTMath2);
            this.gbColors.Controls.Add(this.btnFFTMem2);
            this.gbColors.Controls.Add(this.btnFFTAvg2);
            this.gbColors.Controls.Add(this.btnFFT2);
            this.gbColors.Controls.Add(this.btnColorDSOmem2);
            this.gbColors.Controls.Add(this.btnColorDSO2);
            this.gbColors.Controls.Add(this.btnColorDSOmem);
            this.gbColors.Controls.Add(this.btnFFTMath);
            this.gbColors.Controls.Add(this.btnColorBackPGOut);
            this.gbColors.Controls.Add(this.label5);
            this.gbColors.Controls.Add(this.btnFFTMem);
            this.gbColors.Controls.Add(this.btnColorLA5);
            this.gbColors.Controls.Add(this.btnColorLA6);
            this.gbColors.Controls.Add(this.btnFFTAvg);
            this.gbColors.Controls.Add(this.btnColorLA8);
            this.gbColors.Controls.Add(this.btnColorLA7);
            this.gbColors.Controls.Add(this.btnFFT);
            this.gbColors.Controls.Add(this.btnColorBack);
            this.gbColors.Controls.Add(this.btnColorLA2);
            this.gbColors.Controls.Add(this.btnColorLA3);
            this.gbColors.Controls.Add(this.btnColorLA4);
            this.gbColors.Controls.Add(this.btnColorLA1);
            this.gbColors.Controls.Add(this.btnColorDSO);
            this.gbColors.Location = new System.Drawing.Point(227, 4);
            this.gbColors.Name = "gbColors";
            this.gbColors.Size = new System.Drawing.Size(129, 316);
            this.gbColors.TabIndex = 2;
            this.gbColors.TabStop = false;
            this.gbColors.Text = "Colors";
            // 
            // btnFFTMath2
            // 
            this.btnFFTMath2.Location = new System.Drawing.Point(44, 285);
            this.btnFFTMath2.Name = "btnFFTMath2";
            this.btnFFTMath2.Size = new System.Drawing.Size(23, 13);
            this.btnFFTMath2.TabIndex = 40;
            this.btnFFTMath2.UseVisualStyleBackColor = true;
            this.btnFFTMath2.Click += new System.EventHandler(this.btnFFTMath2_Click);
            // 
            // btnFFTMem2
            // 
            this.btnFFTMem2.Location = new System.Drawing.Point(44, 266);
            this.btnFFTMem2.Name = "btnFFTMem2";
            this.btnFFTMem2.Size = new System.Drawing.Size(23, 13);
            this.btnFFTMem2.TabIndex = 39;
            this.btnFFTMem2.UseVisualStyleBackColor = true;
            this.btnFFTMem2.Click += new System.EventHandler(this.btnFFTMem2_Click);
            // 
            // btnFFTAvg2
            // 
            this.btnFFTAvg2.Location = new System.Drawing.Point(44, 247);
            this.btnFFTAvg2.Name = "btnFFTAvg2";
            this.btnFFTAvg2.Size = new System.Drawing.Size(23, 13);
            this.btnFFTAvg2.TabIndex = 38;
            this.btnFFTAvg2.UseVisualStyleBackColor = true;
            this.btnFFTAvg2.Click += new System.EventHandler(this.btnFFTAvg2_Click);
            // 
            // btnFFT2
            // 
            this.btnFFT2.Location = new System.Drawing.Point(44, 228);
            this.btnFFT2.Name = "btnFFT2";
            this.btnFFT2.Size = new System.Drawing.Size(23, 13);
            this.btnFFT2.TabIndex = 37;
            this.btnFFT2.UseVisualStyleBackColor = true;
            this.btnFFT2.Click += new System.EventHandler(this.btnFFT2_Click);
            // 
            // btnColorDSOmem2
            // 
            this.btnColorDSOmem2.Location = new System.Drawing.Point(44, 38);
            this.btnColorDSOmem2.Name = "btnColorDSOmem2";
            this.btnColorDSOmem2.Size = new System.Drawing.Size(23, 13);
            this.btnColorDSOmem2.TabIndex = 36;
            this.btnColorDSOmem2.UseVisualStyleBackColor = true;
            this.btnColorDSOmem2.Click += new System.EventHandler(this.btnColorDSOmem2_Click);
            // 
            // btnColorDSO2
            // 
            this.btnColorDSO2.Location = new System.Drawing.Point(44, 19);
            this.btnColorDSO2.Name = "btnColorDSO2";
            this.btnColorDSO2.Size = new System.Drawing.Size(23, 13);
            this.btnColorDSO2.TabIndex = 35;
            this.btnColorDSO2.UseVisualStyleBackColor = true;
            this.btnColorDSO2.Click += new System.EventHandler(this.btnColorDSO2_Click);
            // 
            // btnColorDSOmem
            // 
            this.btnColorDSOmem.Location = new System.Drawing.Point(12, 38);
            this.btnColorDSOmem.Name = "btnColorDSOmem";
            this.btnColorDSOmem.Size = new System.Drawing.Size(23, 13);
            this.btnColorDSOmem.TabIndex = 34;
            this.btnColorDSOmem.UseVisualStyleBackColor = true;
            this.btnColorDSOmem.Click += new System.EventHandler(this.btnColorDSOmem_Click);
            // 
            // btnFFTMath
            // 
            this.btnFFTMath.Location = new System.Drawing.Point(12, 285);
            this.btnFFTMath.Name = "btnFFTMath";
            this.btnFFTMath.Size = new System.Drawing.Size(23, 13);
            this.btnFFTMath.TabIndex = 33;
            this.btnFFTMath.UseVisualStyleBackColor = true;
            this.btnFFTMath.Click += new System.EventHandler(this.btnFFTMath_Click);
            // 
            // btnColorBackPGOut
            // 
            this.btnColorBackPGOut.Location = new System.Drawing.Point(99, 209);
            this.btnColorBackPGOut.Name = "btnColorBackPGOut";
            this.btnColorBackPGOut.Size = new System.Drawing.Size(23, 13);
            this.btnColorBackPGOut.TabIndex = 28;
            this.btnColorBackPGOut.UseVisualStyleBackColor = true;
            this.btnColorBackPGOut.Click += new System.EventHandler(this.btnColorBackPGOut_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(41, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "PG output";
            // 
            // btnFFTMem
            // 
            this.btnFFTMem.Location = new System.Drawing.Point(12, 266);
            this.btnFFTMem.Name = "btnFFTMem";
            this.btnFFTMem.Size = new System.Drawing.Size(23, 13);
            this.btnFFTMem.TabIndex = 32;
            this.btnFFTMem.UseVisualStyleBackColor = true;
            this.btnFFTMem.Click += new System.EventHandler(this.btnFFTMem_Click);
            // 
            // btnColorLA5
            // 
            this.btnColorLA5.Location = new System.Drawing.Point(12, 133);
            this.btnColorLA5.Name = "btnColorLA5";
            this.btnColorLA5.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA5.TabIndex = 22;
            this.btnColorLA5.UseVisualStyleBackColor = true;
            this.btnColorLA5.Click += new System.EventHandler(this.btnColorLA5_Click);
            // 
            // btnColorLA6
            // 
            this.btnColorLA6.Location = new System.Drawing.Point(12, 152);
            this.btnColorLA6.Name = "btnColorLA6";
            this.btnColorLA6.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA6.TabIndex = 21;
            this.btnColorLA6.UseVisualStyleBackColor = true;
            this.btnColorLA6.Click += new System.EventHandler(this.btnColorLA6_Click);
            // 
            // btnFFTAvg
            // 
            this.btnFFTAvg.Location = new System.Drawing.Point(12, 247);
            this.btnFFTAvg.Name = "btnFFTAvg";
            this.btnFFTAvg.Size = new System.Drawing.Size(23, 13);
            this.btnFFTAvg.TabIndex = 31;
            this.btnFFTAvg.UseVisualStyleBackColor = true;
            this.btnFFTAvg.Click += new System.EventHandler(this.btnFFTAvg_Click);
            // 
            // btnColorLA8
            // 
            this.btnColorLA8.Location = new System.Drawing.Point(12, 190);
            this.btnColorLA8.Name = "btnColorLA8";
            this.btnColorLA8.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA8.TabIndex = 20;
            this.btnColorLA8.UseVisualStyleBackColor = true;
            this.btnColorLA8.Click += new System.EventHandler(this.btnColorLA8_Click);
            // 
            // btnColorLA7
            // 
            this.btnColorLA7.Location = new System.Drawing.Point(12, 171);
            this.btnColorLA7.Name = "btnColorLA7";
            this.btnColorLA7.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA7.TabIndex = 19;
            this.btnColorLA7.UseVisualStyleBackColor = true;
            this.btnColorLA7.Click += new System.EventHandler(this.btnColorLA7_Click);
            // 
            // btnFFT
            // 
            this.btnFFT.Location = new System.Drawing.Point(12, 228);
            this.btnFFT.Name = "btnFFT";
            this.btnFFT.Size = new System.Drawing.Size(23, 13);
            this.btnFFT.TabIndex = 30;
            this.btnFFT.UseVisualStyleBackColor = true;
            this.btnFFT.Click += new System.EventHandler(this.btnFFT_Click);
            // 
            // btnColorBack
            // 
            this.btnColorBack.Location = new System.Drawing.Point(12, 209);
            this.btnColorBack.Name = "btnColorBack";
            this.btnColorBack.Size = new System.Drawing.Size(23, 13);
            this.btnColorBack.TabIndex = 23;
            this.btnColorBack.UseVisualStyleBackColor = true;
            this.btnColorBack.Click += new System.EventHandler(this.btnColorBack_Click);
            // 
            // btnColorLA2
            // 
            this.btnColorLA2.Location = new System.Drawing.Point(12, 76);
            this.btnColorLA2.Name = "btnColorLA2";
            this.btnColorLA2.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA2.TabIndex = 18;
            this.btnColorLA2.UseVisualStyleBackColor = true;
            this.btnColorLA2.Click += new System.EventHandler(this.btnColorLA2_Click);
            // 
            // btnColorLA3
            // 
            this.btnColorLA3.Location = new System.Drawing.Point(12, 95);
            this.btnColorLA3.Name = "btnColorLA3";
            this.btnColorLA3.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA3.TabIndex = 17;
            this.btnColorLA3.UseVisualStyleBackColor = true;
            this.btnColorLA3.Click += new System.EventHandler(this.btnColorLA3_Click);
            // 
            // btnColorLA4
            // 
            this.btnColorLA4.Location = new System.Drawing.Point(12, 114);
            this.btnColorLA4.Name = "btnColorLA4";
            this.btnColorLA4.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA4.TabIndex = 16;
            this.btnColorLA4.UseVisualStyleBackColor = true;
            this.btnColorLA4.Click += new System.EventHandler(this.btnColorLA4_Click);
            // 
            // btnColorLA1
            // 
            this.btnColorLA1.Location = new System.Drawing.Point(12, 57);
            this.btnColorLA1.Name = "btnColorLA1";
            this.btnColorLA1.Size = new System.Drawing.Size(23, 13);
            this.btnColorLA1.TabIndex = 15;
            this.btnColorLA1.UseVisualStyleBackColor = true;
            this.btnColorLA1.Click += new System.EventHandler(this.btnColorLA1_Click);
            // 
            // btnColorDSO
            // 
            this.btnColorDSO.Location = new System.Drawing.Point(12, 19);
            this.btnColorDSO.Name = "btnColorDSO";
            this.btnColorDSO.Size = new System.Drawing.Size(23, 13);
            this.btnColorDSO.TabIndex = 14;
            this.btnColorDSO.UseVisualStyleBackColor = true;
            this.btnColorDSO.Click += new System.EventHandler(this.btnColorDSO_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(364, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Trigger cursor";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(364, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Cursor A";
            // 
            // labelLA8
            // 
            this.labelLA8.AutoSize = true;
            this.labelLA8.Location = new System.Drawing.Point(148, 194);
            this.labelLA8.Name = "labelLA8";
            this.labelLA8.Size = new System.Drawing.Size(32, 13);
            this.labelLA8.TabIndex = 1;
            this.labelLA8.Text = "LA 8 ";
            // 
            // tabSetup
            // 
            this.tabSetup.Controls.Add(this.tabColors);
            this.tabSetup.Controls.Add(this.tabLA);
            this.tabSetup.Controls.Add(this.tabPrint);
            this.tabSetup.Controls.Add(this.tabCursors);
            this.tabSetup.Controls.Add(this.tabFile);
            this.tabSetup.Controls.Add(this.tabMeasurements);
            this.tabSetup.Controls.Add(this.tabMisc);
            this.tabSetup.Controls.Add(this.tabPage1);
            this.tabSetup.Location = new System.Drawing.Point(12, 3);
            this.tabSetup.Name = "tabSetup";
            this.tabSetup.SelectedIndex = 0;
            this.tabSetup.Size = new System.Drawing.Size(536, 349);
            this.tabSetup.TabIndex = 23;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label_HWDetectStat);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.lbSoftwareVersion);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.lbPortStg);
            this.tabPage1.Controls.Add(this.lbStatus);
            this.tabPage1.Controls.Add(this.lbSerialStg);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(528, 323);
            this.tabPage1.TabIndex = 7;
            this.tabPage1.Text = "About";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // label_HWDetectStat
            // 
            this.label_HWDetectStat.AutoSize = true;
            this.label_HWDetectStat.Location = new System.Drawing.Point(256, 81);
            this.label_HWDetectStat.Name = "label_HWDetectStat";
            this.label_HWDetectStat.Size = new System.Drawing.Size(105, 13);
            this.label_HWDetectStat.TabIndex = 21;
            this.label_HWDetectStat.Text = "label_HWDetectStat";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(132, 39);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(157, 13);
            this.label30.TabIndex = 20;
            this.label30.Text = "(C) 2015..2009 Example Devices";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(18, 263);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(145, 13);
            this.label29.TabIndex = 19;
            this.label29.Text = "support@exampledevices.example";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(18, 246);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(126, 13);
            this.label28.TabIndex = 18;
            this.label28.Text = "www.exampledevices.example";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(18, 229);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(73, 13);
            this.label27.TabIndex = 17;
            this.label27.Text = "555-010-0100";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(18, 212);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(95, 13);
            this.label26.TabIndex = 16;
            this.label26.Text = "Sampletown, ST 00000";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(18, 195);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(111, 13);
            this.label25.TabIndex = 15;
            this.label25.Text = "1 Sample Street";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(18, 178);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(84, 13);
            this.label21.TabIndex = 14;
            this.label21.Text = "Example Devices";
            // 
            // lbSoftwareVersion
            // 
            this.lbSoftwareVersion.AutoSize = true;
            this.lbSoftwareVersion.Location = new System.Drawing.Point(132, 18);
            this.lbSoftwareVersion.Name = "lbSoftwareVersion";
            this.lbSoftwareVersion.Size = new System.Drawing.Size(27, 13);
            this.lbSoftwareVersion.TabIndex = 13;
            this.lbSoftwareVersion.Text = "N/A";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(14, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(86, 13);
            this.label24.TabIndex = 12;
            this.label24.Text = "Software version";
            // 
            // lbPortStg
            // 
            this.lbPortStg.AutoSize = true;
            this.lbPortStg.Location = new System.Drawing.Point(132, 102);
            this.lbPortStg.Name = "lbPortStg";
            this.lbPortStg.Size = new System.Drawing.Size(25, 13);
            this.lbPortStg.TabIndex = 11;
            this.lbPortStg.Text = "port";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(132, 81);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(24, 13);
            this.lbStatus.TabIndex = 10;
            this.lbStatus.Text = "stat";
            // 
            // lbSerialStg
            // 
            this.lbSerialStg.AutoSize = true;
            this.lbSerialStg.Location = new System.Drawing.Point(132, 60);
            this.lbSerialStg.Name = "lbSerialStg";
            this.lbSerialStg.Size = new System.Drawing.Size(71, 13);
            this.lbSerialStg.TabIndex = 8;
            this.lbSerialStg.Text = "Serial number";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 102);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(99, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "Connection method";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 81);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(37, 13);
            this.label22.TabIndex = 6;
            this.label22.Text = "Status";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(14, 60);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 13);
            this.label20.TabIndex = 4;
            this.label20.Text = "Serial number";
            // 
            // frmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 360);
            this.Controls.Add(this.tabSetup);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSetup";
            this.ShowInTaskbar = false;
            this.Text = "Setup";
            this.Load += new System.EventHandler(this.frmSetup_Load);
            this.tabMisc.ResumeLayout(false);
            this.tabMisc.PerformLayout();
            this.groupFFTSettings.ResumeLayout(false);
            this.groupFFTSettings.PerformLayout();
            this.tabMeasurements.ResumeLayout(false);
            this.tabMeasurements.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabFile.ResumeLayout(false);
            this.tabFile.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabCursors.ResumeLayout(false);
            this.tabCursors.PerformLayout();
            this.tabPrint.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabLA.ResumeLayout(false);
            this.tabLA.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabColors.ResumeLayout(false);
            this.tabColors.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.gbColors.ResumeLayout(false);
            this.gbColors.PerformLayout();
            this.tabSetup.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ColorDialog colorDlgDSO;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabMisc;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cgOutConnectorMode;
        private System.Windows.Forms.CheckBox cbTimeAsTime;
        private System.Windows.Forms.CheckBox cbCursorMeasurementsRelativeToTrig;
        private System.Windows.Forms.TabPage tabMeasurements;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkFalltime;
        private System.Windows.Forms.CheckBox chkRisetime;
        private System.Windows.Forms.CheckBox chkMedian;
        private System.Windows.Forms.CheckBox chkMean;
        private System.Windows.Forms.ComboBox cbRange;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkPeakPeak;
        private System.Windows.Forms.CheckBox chkFreq;
        private System.Windows.Forms.CheckBox chkMax;
        private System.Windows.Forms.CheckBox chkCycles;
        private System.Windows.Forms.CheckBox chkMin;
        private System.Windows.Forms.CheckBox chkPeriod;
        private System.Windows.Forms.CheckBox chkCurAB;
        private System.Windows.Forms.CheckBox chkCurB;
        private System.Windows.Forms.CheckBox chkCurA;
        private System.Windows.Forms.TabPage tabFile;
        private System.Windows.Forms.CheckBox cbAutoSave;
        private System.Windows.Forms.TabPage tabCursors;
        private System.Windows.Forms.CheckBox cbCurBVolt;
        private System.Windows.Forms.CheckBox cbCurAVolt;
        private System.Windows.Forms.CheckBox cbCurBTime;
        private System.Windows.Forms.CheckBox cbCurATime;
        private System.Windows.Forms.TabPage tabPrint;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox cbPrintCursorAB;
        private System.Windows.Forms.CheckBox cbPrintEntireBuffer;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox cbPrnColor;
        private System.Windows.Forms.CheckBox cbPrnBW;
        private System.Windows.Forms.CheckBox cbPrnUserDef;
        private System.Windows.Forms.TabPage tabLA;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbLAThreshold;
        private System.Windows.Forms.TabPage tabColors;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnColorCur1;
        private System.Windows.Forms.Button btnFFTMath;
        private System.Windows.Forms.Button btnColorText;
        private System.Windows.Forms.Button btnFFTMem;
        private System.Windows.Forms.Button btnColorTrig;
        private System.Windows.Forms.Button btnFFTAvg;
        private System.Windows.Forms.Button btnColorCur2;
        private System.Windows.Forms.Button btnFFT;
        private System.Windows.Forms.Button btnGrid;
        private System.Windows.Forms.ComboBox cbLineThickness;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelLA7;
        private System.Windows.Forms.Label labelLA4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelLA6;
        private System.Windows.Forms.Label labelFFT4;
        private System.Windows.Forms.Label labelLA1;
        private System.Windows.Forms.Label labelFFT3;
        private System.Windows.Forms.Label labelLA5;
        private System.Windows.Forms.Label LabelFFT2;
        private System.Windows.Forms.Label labelLA2;
        private System.Windows.Forms.Label LabelFFT1;
        private System.Windows.Forms.Label labelBackground;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelLA3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelDSO;
        private System.Windows.Forms.GroupBox gbColors;
        private System.Windows.Forms.Button btnColorDSOmem;
        private System.Windows.Forms.Button btnColorBackPGOut;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnColorLA5;
        private System.Windows.Forms.Button btnColorLA6;
        private System.Windows.Forms.Button btnColorLA8;
        private System.Windows.Forms.Button btnColorLA7;
        private System.Windows.Forms.Button btnColorBack;
        private System.Windows.Forms.Button btnColorLA2;
        private System.Windows.Forms.Button btnColorLA3;
        private System.Windows.Forms.Button btnColorLA4;
        private System.Windows.Forms.Button btnColorLA1;
        private System.Windows.Forms.Button btnColorDSO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelLA8;
        private System.Windows.Forms.TabControl tabSetup;
        private System.Windows.Forms.Button btnFuncSine;
        private System.Windows.Forms.Button btnFuncSaw;
        private System.Windows.Forms.Button btnFuncTriangle;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lbSerialStg;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lbPortStg;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lbSoftwareVersion;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkTimeDiv;
        private System.Windows.Forms.Label label_HWDetectStat;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lDataLogFileNameLabel;
        private System.Windows.Forms.TextBox tbDataLogFileName;
        private System.Windows.Forms.CheckBox cbDataLog;
        private System.Windows.Forms.Button bDatalogCounterReset;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
        private System.DirectoryServices.DirectoryEntry directoryEntry2;
        private System.Windows.Forms.Button bBrowse;
        private System.Windows.Forms.TextBox tbDataLogFolderName;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox cbLoadMemoryFromDatalogFiles;
        private System.Windows.Forms.CheckBox cbDisplaySampleRate;
        private System.Windows.Forms.CheckBox cbKnobControl;
        private System.Windows.Forms.Label lbMSO;
        private System.Windows.Forms.ComboBox cbMSOSelect;
        private System.Windows.Forms.Button ResetColors;
        private System.Windows.Forms.Button btnColorDSOmem2;
        private System.Windows.Forms.Button btnColorDSO2;
        private System.Windows.Forms.Button btnFFTMath2;
        private System.Windows.Forms.Button btnFFTMem2;
        private System.Windows.Forms.Button btnFFTAvg2;
        private System.Windows.Forms.Button btnFFT2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox Invert8;
        private System.Windows.Forms.CheckBox Invert7;
        private System.Windows.Forms.CheckBox Invert6;
        private System.Windows.Forms.CheckBox Invert5;
        private System.Windows.Forms.CheckBox Invert4;
        private System.Windows.Forms.CheckBox Invert3;
        private System.Windows.Forms.CheckBox Invert2;
        private System.Windows.Forms.CheckBox Invert1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnResetLANames;
        private System.Windows.Forms.TextBox tbLAName1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbLAName2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbLAName3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbLAName4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbLAName5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbLAName6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbLAName7;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbLAName8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbMSOLATab;
        private System.Windows.Forms.ComboBox cbMSOSelectLATab;
        private System.Windows.Forms.CheckBox chkACRMS;
        private System.Windows.Forms.GroupBox groupFFTSettings;
        private System.Windows.Forms.TextBox FFTVertUnits;
        private System.Windows.Forms.TextBox FFTVertScale;
        private System.Windows.Forms.Label FFTVertUnitsTxt;
        private System.Windows.Forms.Label FFTVertScaleTxt;
        private System.Windows.Forms.CheckBox cbFFTEnableCustomUnits;
        private System.Windows.Forms.CheckBox cbVoltCurBt;
        private System.Windows.Forms.CheckBox cbVoltCurAt;
        private System.Windows.Forms.CheckBox chkPulseWidthFall;
        private System.Windows.Forms.CheckBox chkPulseWidthRise;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cbPulseWidthDisplay;
    }
}

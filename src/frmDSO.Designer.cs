using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO.Ports; 

namespace MSO1800
{
	public partial class frmDSO : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds every control of the main window, sets its layout and wires its events. Handlers
		/// are attached only after the initial values are set, so those values do not raise events
		/// while the form is being built.
		/// </summary>
		private void InitializeComponent ()
		{
			// This container owns the context menus created with it below, so they are disposed
			// when the form's components are disposed.
			this.components = new System.ComponentModel.Container ();
			// Reads the images and the icon stored in the form's resource file by key. The keys
			// must match the entries in that file, or GetObject returns null and the image is left
			// empty.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(MSO1800.frmDSO));
			this.Status = new System.Windows.Forms.Label ();
			this.GoCap = new System.Windows.Forms.Button ();
			this.tbTriggerStatus = new System.Windows.Forms.Label ();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator ();
			// Despite its name, this is a separator, sized like the other separators of
			// 25-pixel-high strips.
			this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator ();
			this.gbTrigChan = new System.Windows.Forms.GroupBox ();
			this.cbPulseWidth = new System.Windows.Forms.ComboBox ();
			this.lLSB = new System.Windows.Forms.Label ();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip ();
			this.TrigSource = new System.Windows.Forms.ToolStripDropDownButton ();
			this.TrigSourceDSO = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigSourceDSO2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigSourceLA = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigSourceSPI = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigSourceI2C = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeList = new System.Windows.Forms.ToolStripDropDownButton ();
			this.TrigEdgeRising = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeFalling = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeRisingWGE = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeRisingWLT = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeFallingWLT = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeFallingWGE = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeFT = new System.Windows.Forms.ToolStripMenuItem ();
			this.TrigEdgeTF = new System.Windows.Forms.ToolStripMenuItem ();
			this.cbSPIMode = new System.Windows.Forms.ComboBox ();
			this.tbTrigWord = new System.Windows.Forms.TextBox ();
			this.tbSerialWd1 = new System.Windows.Forms.TextBox ();
			this.txtPulseWidthTitle = new System.Windows.Forms.Label ();
			this.knobTriggerLevel = new KnobControl.KnobControl ();
			this.tbSerialWd4 = new System.Windows.Forms.TextBox ();
			this.tbSerialWd2 = new System.Windows.Forms.TextBox ();
			this.tbSerialWd3 = new System.Windows.Forms.TextBox ();
			this.labelSerialWord1 = new System.Windows.Forms.Label ();
			this.labelSerialWord4 = new System.Windows.Forms.Label ();
			this.labelSerialWord2 = new System.Windows.Forms.Label ();
			this.labelSerialWord3 = new System.Windows.Forms.Label ();
			this.cbTrigDelay = new System.Windows.Forms.ComboBox ();
			this.label5 = new System.Windows.Forms.Label ();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar ();
			this.label3 = new System.Windows.Forms.Label ();
			this.label1 = new System.Windows.Forms.Label ();
			this.toolStrip4 = new System.Windows.Forms.ToolStrip ();
			this.toolStripProbe = new System.Windows.Forms.ToolStripDropDownButton ();
			this.toolStripProb1x = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripProb10x = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripCouple = new System.Windows.Forms.ToolStripDropDownButton ();
			this.toolStripCoupleAC = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripCoupleDC = new System.Windows.Forms.ToolStripMenuItem ();
			this.CH1Display = new System.Windows.Forms.ToolStripDropDownButton ();
			this.CH1DispOn = new System.Windows.Forms.ToolStripMenuItem ();
			this.CH1DispOff = new System.Windows.Forms.ToolStripMenuItem ();
			this.gbHorizontal = new System.Windows.Forms.GroupBox ();
			this.lbSampleRate = new System.Windows.Forms.Label ();
			this.knobRate = new KnobControl.KnobControl ();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip ();
			this.ZoomControl = new System.Windows.Forms.ToolStripDropDownButton ();
			this.ZoomFit = new System.Windows.Forms.ToolStripMenuItem ();
			this.Zoom1to1 = new System.Windows.Forms.ToolStripMenuItem ();
			this.Zoom1to2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.Zoom1to5 = new System.Windows.Forms.ToolStripMenuItem ();
			this.Zoom1to10 = new System.Windows.Forms.ToolStripMenuItem ();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog ();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog ();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider ();
			this.printDialog1 = new System.Windows.Forms.PrintDialog ();
			this.btnAuto = new System.Windows.Forms.Button ();
			this.btnNormal = new System.Windows.Forms.Button ();
			this.btnSingle = new System.Windows.Forms.Button ();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip (this.components);
			this.CurAPosStart = new System.Windows.Forms.ToolStripMenuItem ();
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip (this.components);
			this.asdfaasdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripFFTSetup = new System.Windows.Forms.ToolStrip ();
			this.toolStripFFT1Label = new System.Windows.Forms.ToolStripLabel ();
			this.toolStripFFT = new System.Windows.Forms.ToolStripDropDownButton ();
			this.FFTDispFFT = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispMemory = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispAvg = new System.Windows.Forms.ToolStripMenuItem ();
			this.differenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispAVGminusMEM = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispMEMminusAVG = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.storeFFTToMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.storeAverageToMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.FFToolStripAvgOn = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator ();
			this.FFTToolStripAVGreset = new System.Windows.Forms.ToolStripMenuItem ();
			this.resetAfterNCapturesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTResetOff = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset10 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset20 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset50 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset100 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripFFTWindow = new System.Windows.Forms.ToolStripComboBox ();
			this.toolStripFFTType = new System.Windows.Forms.ToolStripComboBox ();
			this.cbFFTVertscale = new System.Windows.Forms.ToolStripComboBox ();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar ();
			this.btnCalibrate = new System.Windows.Forms.Button ();
			this.btnCalibrateStop = new System.Windows.Forms.Button ();
			this.tbCalData = new System.Windows.Forms.TextBox ();
			this.btnCalVbit = new System.Windows.Forms.Button ();
			this.btnPG_GO_STOP = new System.Windows.Forms.Button ();
			this.toolStripTDR = new System.Windows.Forms.ToolStrip ();
			this.TDRstep = new System.Windows.Forms.ToolStripButton ();
			this.TDRpulse = new System.Windows.Forms.ToolStripButton ();
			this.VOP = new System.Windows.Forms.ToolStripLabel ();
			this.toolStripComboBoxVOP = new System.Windows.Forms.ToolStripComboBox ();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator ();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip ();
			this.newToolStripButton = new System.Windows.Forms.ToolStripButton ();
			this.btnFileOpen = new System.Windows.Forms.ToolStripButton ();
			this.btnDataLogMinus = new System.Windows.Forms.ToolStripButton ();
			this.btnDataLogPlus = new System.Windows.Forms.ToolStripButton ();
			this.btnSaveFile = new System.Windows.Forms.ToolStripButton ();
			this.menuDropDownSetup = new System.Windows.Forms.ToolStripButton ();
			this.toolStripEditPG = new System.Windows.Forms.ToolStripButton ();
			this.printToolStripButton = new System.Windows.Forms.ToolStripButton ();
			this.btnTimingMSO = new System.Windows.Forms.ToolStripButton ();
			this.btnTimingDSO = new System.Windows.Forms.ToolStripButton ();
			this.btnTimingLA = new System.Windows.Forms.ToolStripButton ();
			this.btnXY = new System.Windows.Forms.ToolStripButton ();
			this.btnFFT = new System.Windows.Forms.ToolStripButton ();
			this.btnTDR = new System.Windows.Forms.ToolStripButton ();
			this.btnStatelist = new System.Windows.Forms.ToolStripButton ();
			this.btnSPI = new System.Windows.Forms.ToolStripButton ();
			this.btnI2C = new System.Windows.Forms.ToolStripButton ();
			this.btnAutoSetup = new System.Windows.Forms.ToolStripButton ();
			this.btnScreenCapture = new System.Windows.Forms.ToolStripButton ();
			this.btnCalibrateProbe = new System.Windows.Forms.ToolStripLabel ();
			this.toolStripDropDownMemoryBtn = new System.Windows.Forms.ToolStripDropDownButton ();
			this.copyDSODataToMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.displayDSOMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator ();
			this.copyLADataToMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.displayLAMemoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.helpToolStripButton = new System.Windows.Forms.ToolStripButton ();
			this.label2 = new System.Windows.Forms.Label ();
			this.groupBox1 = new System.Windows.Forms.GroupBox ();
			this.sbVoltCurB = new System.Windows.Forms.VScrollBar ();
			this.contextMenuStripsbVoltCurB = new System.Windows.Forms.ContextMenuStrip (this.components);
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem ();
			this.sbTimeCurB = new System.Windows.Forms.HScrollBar ();
			this.contextMenuStripsbTimeCurB = new System.Windows.Forms.ContextMenuStrip (this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem ();
			this.label4 = new System.Windows.Forms.Label ();
			this.sbVoltCurA = new System.Windows.Forms.VScrollBar ();
			this.contextMenuStripsbVoltCurA = new System.Windows.Forms.ContextMenuStrip (this.components);
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem ();
			this.sbTimeCurA = new System.Windows.Forms.HScrollBar ();
			this.contextMenuStripCurATime = new System.Windows.Forms.ContextMenuStrip (this.components);
			this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.endToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
			this.checkboxScrollmode = new System.Windows.Forms.CheckBox ();
			this.btnCalVbit200 = new System.Windows.Forms.Button ();
			this.btnCalibrate200 = new System.Windows.Forms.Button ();
			this.CalOffsetBoth = new System.Windows.Forms.Button ();
			this.tbCalData200 = new System.Windows.Forms.TextBox ();
			this.rdMSO0 = new System.Windows.Forms.RadioButton ();
			this.rdMSO1 = new System.Windows.Forms.RadioButton ();
			this.rdMSO2 = new System.Windows.Forms.RadioButton ();
			this.rdMSO3 = new System.Windows.Forms.RadioButton ();
			this.rdMSO4 = new System.Windows.Forms.RadioButton ();
			this.rdMSO5 = new System.Windows.Forms.RadioButton ();
			this.rdMSO6 = new System.Windows.Forms.RadioButton ();
			this.rdMSO7 = new System.Windows.Forms.RadioButton ();
			this.vScrollBarLA = new System.Windows.Forms.VScrollBar ();
			this.toolStripFFTSetup2 = new System.Windows.Forms.ToolStrip ();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel ();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.FFTDispFFT2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispMemory2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispAvg2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispAVGminusMEM2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTDispMEMminusAVG2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.storeFFTToMemoryToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.storeAverageToMemoryToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.FFToolStripAvgOn2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator ();
			this.FFTToolStripAVGreset2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTResetOff2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset10_2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset20_2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset50_2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.FFTReset100_2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.bReadEprom = new System.Windows.Forms.Button ();
			this.bWriteEEP = new System.Windows.Forms.Button ();
			this.tabVertical = new System.Windows.Forms.TabControl ();
			this.CH1 = new System.Windows.Forms.TabPage ();
			this.btnCH1 = new System.Windows.Forms.Button ();
			this.knobOffset = new KnobControl.KnobControl ();
			this.knobVDiv = new KnobControl.KnobControl ();
			this.CH2 = new System.Windows.Forms.TabPage ();
			this.btnCH2 = new System.Windows.Forms.Button ();
			this.toolStrip5 = new System.Windows.Forms.ToolStrip ();
			this.toolStripProbe2 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.toolStripProb1x2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripProb10x2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripCouple2 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.toolStripCoupleAC2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripCoupleDC2 = new System.Windows.Forms.ToolStripMenuItem ();
			this.toolStripDropDownButton6 = new System.Windows.Forms.ToolStripDropDownButton ();
			this.CH2DispOn = new System.Windows.Forms.ToolStripMenuItem ();
			this.CH2DispOff = new System.Windows.Forms.ToolStripMenuItem ();
			this.label6 = new System.Windows.Forms.Label ();
			this.label7 = new System.Windows.Forms.Label ();
			this.knobOffset2 = new KnobControl.KnobControl ();
			this.knobVDiv2 = new KnobControl.KnobControl ();
			this.btnCalVbit10 = new System.Windows.Forms.Button ();
			this.btnCalVbit10_CH2 = new System.Windows.Forms.Button ();
			this.labelCalCH1 = new System.Windows.Forms.Label ();
			this.labelCalCH2 = new System.Windows.Forms.Label ();
			this.btnCalVbit_CH2 = new System.Windows.Forms.Button ();
			this.btnCalibrate_CH2 = new System.Windows.Forms.Button ();
			this.tbCalVbit10_CH1 = new System.Windows.Forms.TextBox ();
			this.tbCalVbit10_CH2 = new System.Windows.Forms.TextBox ();
			this.tbCalVbit_CH1 = new System.Windows.Forms.TextBox ();
			this.tbCalVbit_CH2 = new System.Windows.Forms.TextBox ();
			this.tbCalOffset10_CH1 = new System.Windows.Forms.TextBox ();
			this.tbCalOffset10_CH2 = new System.Windows.Forms.TextBox ();
			this.tbCalVbit200msa_CH1 = new System.Windows.Forms.TextBox ();
			this.tbCalOffset_CH1 = new System.Windows.Forms.TextBox ();
			this.tbCalOffset_CH2 = new System.Windows.Forms.TextBox ();
			this.bEraseEPP = new System.Windows.Forms.Button ();
			this.ebSerialNum = new System.Windows.Forms.TextBox ();
			this.labelCALSN = new System.Windows.Forms.Label ();
			this.bClearStatBoxes = new System.Windows.Forms.Button ();
			this.label_offset10_CH1 = new System.Windows.Forms.Label ();
			this.label_offset10_CH2 = new System.Windows.Forms.Label ();
			this.bWriteEEPUser = new System.Windows.Forms.Button ();
			this.label8 = new System.Windows.Forms.Label ();
			this.cbUserCal = new System.Windows.Forms.ComboBox ();
			this.bUpUser = new System.Windows.Forms.Button ();
			this.bDownUser = new System.Windows.Forms.Button ();
			this.lUser1 = new System.Windows.Forms.Label ();
			this.lUser2 = new System.Windows.Forms.Label ();
			// Layout is suspended on every container before its children are set up. This keeps
			// each property assignment from triggering a relayout, and it must be matched by the
			// ResumeLayout calls at the end.
			this.gbTrigChan.SuspendLayout ();
			this.toolStrip3.SuspendLayout ();
			this.toolStrip4.SuspendLayout ();
			this.gbHorizontal.SuspendLayout ();
			this.toolStrip2.SuspendLayout ();
			this.contextMenuStrip1.SuspendLayout ();
			this.contextMenuStrip2.SuspendLayout ();
			this.toolStripFFTSetup.SuspendLayout ();
			this.toolStripTDR.SuspendLayout ();
			this.toolStrip1.SuspendLayout ();
			this.groupBox1.SuspendLayout ();
			this.contextMenuStripsbVoltCurB.SuspendLayout ();
			this.contextMenuStripsbTimeCurB.SuspendLayout ();
			this.contextMenuStripsbVoltCurA.SuspendLayout ();
			this.contextMenuStripCurATime.SuspendLayout ();
			this.toolStripFFTSetup2.SuspendLayout ();
			this.tabVertical.SuspendLayout ();
			this.CH1.SuspendLayout ();
			this.CH2.SuspendLayout ();
			this.toolStrip5.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// Status
			// 
			this.Status.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			// All positions and sizes are in pixels at the 6x13 font base set in
			// AutoScaleDimensions. They are rescaled together when the system font differs.
			this.Status.Location = new System.Drawing.Point (395, 489);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size (64, 20);
			this.Status.TabIndex = 16;
			// 
			// GoCap
			// 
			this.GoCap.Location = new System.Drawing.Point (84, 36);
			this.GoCap.Name = "GoCap";
			this.GoCap.Size = new System.Drawing.Size (74, 26);
			this.GoCap.TabIndex = 17;
			this.GoCap.Text = "GO";
			this.GoCap.UseVisualStyleBackColor = true;
			// Starts capture. Only the Click event is wired; the text "GO" may be changed
			// elsewhere at run time.
			this.GoCap.Click += new System.EventHandler (this.GoCap_Click);
			// 
			// tbTriggerStatus
			// 
			this.tbTriggerStatus.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.tbTriggerStatus.Location = new System.Drawing.Point (1, 39);
			this.tbTriggerStatus.Name = "tbTriggerStatus";
			// Right-to-left reading order aligns the status text to the right edge of the label.
			this.tbTriggerStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbTriggerStatus.Size = new System.Drawing.Size (74, 21);
			this.tbTriggerStatus.TabIndex = 19;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size (6, 25);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size (6, 25);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size (6, 25);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size (6, 25);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size (6, 25);
			// 
			// gbTrigChan
			// 
			this.gbTrigChan.BackColor = System.Drawing.SystemColors.Control;
			// Adding order sets z-order within the group: controls added first sit on top where
			// they overlap.
			this.gbTrigChan.Controls.Add (this.cbPulseWidth);
			this.gbTrigChan.Controls.Add (this.lLSB);
			this.gbTrigChan.Controls.Add (this.toolStrip3);
			this.gbTrigChan.Controls.Add (this.cbSPIMode);
			this.gbTrigChan.Controls.Add (this.tbTrigWord);
			this.gbTrigChan.Controls.Add (this.tbSerialWd1);
			this.gbTrigChan.Controls.Add (this.txtPulseWidthTitle);
			this.gbTrigChan.Controls.Add (this.knobTriggerLevel);
			this.gbTrigChan.Controls.Add (this.tbSerialWd4);
			this.gbTrigChan.Controls.Add (this.tbSerialWd2);
			this.gbTrigChan.Controls.Add (this.tbSerialWd3);
			this.gbTrigChan.Controls.Add (this.labelSerialWord1);
			this.gbTrigChan.Controls.Add (this.labelSerialWord4);
			this.gbTrigChan.Controls.Add (this.labelSerialWord2);
			this.gbTrigChan.Controls.Add (this.labelSerialWord3);
			this.gbTrigChan.Location = new System.Drawing.Point (1, 203);
			this.gbTrigChan.Name = "gbTrigChan";
			this.gbTrigChan.Size = new System.Drawing.Size (163, 142);
			this.gbTrigChan.TabIndex = 58;
			this.gbTrigChan.TabStop = false;
			this.gbTrigChan.Text = "Trigger";
			// 
			// cbPulseWidth
			// 
			this.cbPulseWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPulseWidth.FormattingEnabled = true;
			this.cbPulseWidth.Location = new System.Drawing.Point (6, 117);
			this.cbPulseWidth.Name = "cbPulseWidth";
			this.cbPulseWidth.Size = new System.Drawing.Size (83, 21);
			this.cbPulseWidth.TabIndex = 102;
			this.cbPulseWidth.SelectedIndexChanged += new System.EventHandler (this.cbPulseWidth_SelectedIndexChanged);
			// 
			// lLSB
			// 
			this.lLSB.AutoSize = true;
			this.lLSB.Location = new System.Drawing.Point (103, 56);
			this.lLSB.Name = "lLSB";
			this.lLSB.Size = new System.Drawing.Size (20, 13);
			this.lLSB.TabIndex = 111;
			this.lLSB.Text = "lsb";
			// 
			// toolStrip3
			// 
			this.toolStrip3.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// The drop-down buttons appear in the strip in this order.
			this.toolStrip3.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.TrigSource,
			this.TrigEdgeList});
			this.toolStrip3.Location = new System.Drawing.Point (5, 16);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new System.Drawing.Size (88, 25);
			this.toolStrip3.TabIndex = 110;
			this.toolStrip3.Text = "TrigSource";
			// 
			// TrigSource
			// 
			this.TrigSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// The order of these items is the order shown in the trigger source menu. Each item
			// has its own Click handler, so reordering changes only what is displayed.
			this.TrigSource.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.TrigSourceDSO,
			this.TrigSourceDSO2,
			this.TrigSourceLA,
			this.TrigSourceSPI,
			this.TrigSourceI2C});
			// Images for these drop-down buttons come from the form's resource file, while the
			// menu items below use the project's shared resources.
			this.TrigSource.Image = ((System.Drawing.Image)(resources.GetObject ("TrigSource.Image")));
			// Magenta pixels in the image are drawn as transparent. Artwork must use exactly this
			// color for its background.
			this.TrigSource.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TrigSource.Name = "TrigSource";
			this.TrigSource.Size = new System.Drawing.Size (56, 22);
			this.TrigSource.Text = "Source";
			this.TrigSource.ToolTipText = "Trigger source";
			// 
			// TrigSourceDSO
			// 
			this.TrigSourceDSO.Name = "TrigSourceDSO";
			this.TrigSourceDSO.Size = new System.Drawing.Size (122, 22);
			this.TrigSourceDSO.Text = "DSO";
			this.TrigSourceDSO.Click += new System.EventHandler (this.TrigSourceDSO_Click);
			// 
			// TrigSourceDSO2
			// 
			this.TrigSourceDSO2.Name = "TrigSourceDSO2";
			this.TrigSourceDSO2.Size = new System.Drawing.Size (122, 22);
			this.TrigSourceDSO2.Text = "DSO (A2)";
			this.TrigSourceDSO2.Click += new System.EventHandler (this.TrigSourceDSO2_Click);
			// 
			// TrigSourceLA
			// 
			this.TrigSourceLA.Name = "TrigSourceLA";
			this.TrigSourceLA.Size = new System.Drawing.Size (122, 22);
			this.TrigSourceLA.Text = "LA";
			this.TrigSourceLA.Click += new System.EventHandler (this.TrigSourceLA_Click);
			// 
			// TrigSourceSPI
			// 
			this.TrigSourceSPI.Name = "TrigSourceSPI";
			this.TrigSourceSPI.Size = new System.Drawing.Size (122, 22);
			this.TrigSourceSPI.Text = "SPI";
			this.TrigSourceSPI.Click += new System.EventHandler (this.TrigSourceSPI_Click);
			// 
			// TrigSourceI2C
			// 
			this.TrigSourceI2C.Name = "TrigSourceI2C";
			this.TrigSourceI2C.Size = new System.Drawing.Size (122, 22);
			this.TrigSourceI2C.Text = "I2C";
			this.TrigSourceI2C.Click += new System.EventHandler (this.TrigSourceI2C_Click);
			// 
			// TrigEdgeList
			// 
			this.TrigEdgeList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// Eight trigger conditions. WGE and WLT items carry ">=" and "<" in their text,
			// pairing them with the pulse-width selection in cbPulseWidth.
			this.TrigEdgeList.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.TrigEdgeRising,
			this.TrigEdgeFalling,
			this.TrigEdgeRisingWGE,
			this.TrigEdgeRisingWLT,
			this.TrigEdgeFallingWLT,
			this.TrigEdgeFallingWGE,
			this.TrigEdgeFT,
			this.TrigEdgeTF});
			this.TrigEdgeList.Image = ((System.Drawing.Image)(resources.GetObject ("TrigEdgeList.Image")));
			// Scaling is off so the edge icons keep their native pixel size instead of being
			// stretched to the item height.
			this.TrigEdgeList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeList.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TrigEdgeList.Name = "TrigEdgeList";
			this.TrigEdgeList.Size = new System.Drawing.Size (29, 22);
			this.TrigEdgeList.Text = "Edge";
			this.TrigEdgeList.ToolTipText = "Trigger edge";
			// 
			// TrigEdgeRising
			// 
			this.TrigEdgeRising.Image = global::MSO1800.Properties.Resources.R_EDGE;
			this.TrigEdgeRising.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeRising.Name = "TrigEdgeRising";
			// Items are 28 pixels high to fit the unscaled edge images.
			this.TrigEdgeRising.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeRising.Text = "Rising";
			this.TrigEdgeRising.Click += new System.EventHandler (this.TrigEdgeRising_Click);
			// 
			// TrigEdgeFalling
			// 
			this.TrigEdgeFalling.Image = global::MSO1800.Properties.Resources.F_EDGE;
			this.TrigEdgeFalling.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeFalling.Name = "TrigEdgeFalling";
			this.TrigEdgeFalling.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeFalling.Text = "Falling";
			this.TrigEdgeFalling.Click += new System.EventHandler (this.TrigEdgeFalling_Click);
			// 
			// TrigEdgeRisingWGE
			// 
			this.TrigEdgeRisingWGE.Image = global::MSO1800.Properties.Resources.btnWGE;
			this.TrigEdgeRisingWGE.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeRisingWGE.Name = "TrigEdgeRisingWGE";
			this.TrigEdgeRisingWGE.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeRisingWGE.Text = "Rising pulse ( >= )";
			this.TrigEdgeRisingWGE.Click += new System.EventHandler (this.TrigEdgeRisingWGE_Click);
			// 
			// TrigEdgeRisingWLT
			// 
			this.TrigEdgeRisingWLT.Image = global::MSO1800.Properties.Resources.btnWLT;
			this.TrigEdgeRisingWLT.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeRisingWLT.Name = "TrigEdgeRisingWLT";
			this.TrigEdgeRisingWLT.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeRisingWLT.Text = "Rising pulse ( < )";
			this.TrigEdgeRisingWLT.Click += new System.EventHandler (this.TrigEdgeRisingWLT_Click);
			// 
			// TrigEdgeFallingWLT
			// 
			this.TrigEdgeFallingWLT.Image = global::MSO1800.Properties.Resources.btnWLTneg;
			this.TrigEdgeFallingWLT.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeFallingWLT.Name = "TrigEdgeFallingWLT";
			this.TrigEdgeFallingWLT.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeFallingWLT.Text = "Falling pulse ( < )";
			this.TrigEdgeFallingWLT.Click += new System.EventHandler (this.TrigEdgeFallingWLT_Click);
			// 
			// TrigEdgeFallingWGE
			// 
			this.TrigEdgeFallingWGE.Image = global::MSO1800.Properties.Resources.btnWGEneg;
			this.TrigEdgeFallingWGE.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeFallingWGE.Name = "TrigEdgeFallingWGE";
			this.TrigEdgeFallingWGE.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeFallingWGE.Text = "Falling pulse (>= )";
			this.TrigEdgeFallingWGE.Click += new System.EventHandler (this.TrigEdgeFallingWGE_Click);
			// 
			// TrigEdgeFT
			// 
			this.TrigEdgeFT.Image = global::MSO1800.Properties.Resources.btnFT;
			this.TrigEdgeFT.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeFT.Name = "TrigEdgeFT";
			this.TrigEdgeFT.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeFT.Text = "False->True";
			this.TrigEdgeFT.Click += new System.EventHandler (this.TrigEdgeFT_Click);
			// 
			// TrigEdgeTF
			// 
			this.TrigEdgeTF.Image = global::MSO1800.Properties.Resources.btnTF;
			this.TrigEdgeTF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TrigEdgeTF.Name = "TrigEdgeTF";
			this.TrigEdgeTF.Size = new System.Drawing.Size (185, 28);
			this.TrigEdgeTF.Text = "True->False";
			this.TrigEdgeTF.Click += new System.EventHandler (this.TrigEdgeTF_Click);
			// 
			// cbSPIMode
			// 
			this.cbSPIMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSPIMode.FormattingEnabled = true;
			// The item position is the index the change handler receives, so the four entries must
			// stay in this order.
			this.cbSPIMode.Items.AddRange (new object[] {
			"Mode 0",
			"Mode 1",
			"Mode 2",
			"Mode 3"});
			this.cbSPIMode.Location = new System.Drawing.Point (84, 18);
			this.cbSPIMode.Name = "cbSPIMode";
			this.cbSPIMode.Size = new System.Drawing.Size (75, 21);
			this.cbSPIMode.TabIndex = 94;
			this.cbSPIMode.SelectedIndexChanged += new System.EventHandler (this.cbSPIMode_SelectedIndexChanged);
			// 
			// tbTrigWord
			// 
			this.helpProvider1.SetHelpKeyword (this.tbTrigWord, "1000");
			this.helpProvider1.SetHelpNavigator (this.tbTrigWord, System.Windows.Forms.HelpNavigator.TopicId);
			this.helpProvider1.SetHelpString (this.tbTrigWord, "");
			// Same location as tbSerialWd1, so the two boxes overlap on screen.
			this.tbTrigWord.Location = new System.Drawing.Point (22, 49);
			this.tbTrigWord.Name = "tbTrigWord";
			this.helpProvider1.SetShowHelp (this.tbTrigWord, true);
			this.tbTrigWord.Size = new System.Drawing.Size (67, 20);
			this.tbTrigWord.TabIndex = 0;
			// Three handlers: TextChanged for every edit, KeyPress to see keys before they are
			// inserted, and Leave when focus moves away.
			this.tbTrigWord.TextChanged += new System.EventHandler (this.tbTrigWord_TextChanged);
			this.tbTrigWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.tbTrigWord_KeyPress);
			this.tbTrigWord.Leave += new System.EventHandler (this.tbTrigWord_Leave);
			// 
			// tbSerialWd1
			// 
			this.helpProvider1.SetHelpKeyword (this.tbSerialWd1, "1000");
			this.helpProvider1.SetHelpNavigator (this.tbSerialWd1, System.Windows.Forms.HelpNavigator.TopicId);
			this.helpProvider1.SetHelpString (this.tbSerialWd1, "");
			// Same location as tbTrigWord, so the two boxes overlap. The four serial word boxes
			// step down by 23 pixels each: 49, 72, 95, 118.
			this.tbSerialWd1.Location = new System.Drawing.Point (22, 49);
			this.tbSerialWd1.Name = "tbSerialWd1";
			this.helpProvider1.SetShowHelp (this.tbSerialWd1, true);
			this.tbSerialWd1.Size = new System.Drawing.Size (77, 20);
			this.tbSerialWd1.TabIndex = 90;
			this.tbSerialWd1.TextChanged += new System.EventHandler (this.tbSerialWd1_TextChanged);
			this.tbSerialWd1.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.tbSerialWd1_KeyPress);
			// 
			// txtPulseWidthTitle
			// 
			this.txtPulseWidthTitle.AutoSize = true;
			this.txtPulseWidthTitle.Location = new System.Drawing.Point (6, 98);
			this.txtPulseWidthTitle.Name = "txtPulseWidthTitle";
			this.txtPulseWidthTitle.Size = new System.Drawing.Size (61, 13);
			this.txtPulseWidthTitle.TabIndex = 105;
			this.txtPulseWidthTitle.Text = "Pulse width";
			// 
			// knobTriggerLevel
			// 
			this.knobTriggerLevel.ImeMode = System.Windows.Forms.ImeMode.On;
			// The knob carries 100 label strings, "0" to "99", indexed by Value. Minimum and
			// Maximum below limit Value to 0 through 25.
			this.knobTriggerLevel.ItemStgList = new string[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31",
			"32",
			"33",
			"34",
			"35",
			"36",
			"37",
			"38",
			"39",
			"40",
			"41",
			"42",
			"43",
			"44",
			"45",
			"46",
			"47",
			"48",
			"49",
			"50",
			"51",
			"52",
			"53",
			"54",
			"55",
			"56",
			"57",
			"58",
			"59",
			"60",
			"61",
			"62",
			"63",
			"64",
			"65",
			"66",
			"67",
			"68",
			"69",
			"70",
			"71",
			"72",
			"73",
			"74",
			"75",
			"76",
			"77",
			"78",
			"79",
			"80",
			"81",
			"82",
			"83",
			"84",
			"85",
			"86",
			"87",
			"88",
			"89",
			"90",
			"91",
			"92",
			"93",
			"94",
			"95",
			"96",
			"97",
			"98",
			"99"};
			// LargeChange 5 and SmallChange 1 set the step sizes. With Maximum 25, five large
			// steps span the full range.
			this.knobTriggerLevel.LargeChange = 5;
			this.knobTriggerLevel.Location = new System.Drawing.Point (77, 49);
			this.knobTriggerLevel.Maximum = 25;
			this.knobTriggerLevel.Minimum = 0;
			this.knobTriggerLevel.Name = "knobTriggerLevel";
			this.knobTriggerLevel.ShowLargeScale = true;
			this.knobTriggerLevel.ShowSmallScale = false;
			this.knobTriggerLevel.ShowValue = true;
			this.knobTriggerLevel.Size = new System.Drawing.Size (82, 82);
			this.knobTriggerLevel.SmallChange = 1;
			this.knobTriggerLevel.TabIndex = 76;
			// Value is set before ValueChanged is attached on the next line, so this initial 0
			// does not reach the handler.
			this.knobTriggerLevel.Value = 0;
			this.knobTriggerLevel.ValueChanged += new KnobControl.ValueChangedEventHandler (this.knobTriggerLevel_ValueChanged);
			// 
			// tbSerialWd4
			// 
			this.helpProvider1.SetHelpKeyword (this.tbSerialWd4, "1000");
			this.helpProvider1.SetHelpNavigator (this.tbSerialWd4, System.Windows.Forms.HelpNavigator.TopicId);
			this.helpProvider1.SetHelpString (this.tbSerialWd4, "");
			this.tbSerialWd4.Location = new System.Drawing.Point (22, 118);
			this.tbSerialWd4.Name = "tbSerialWd4";
			this.helpProvider1.SetShowHelp (this.tbSerialWd4, true);
			this.tbSerialWd4.Size = new System.Drawing.Size (77, 20);
			this.tbSerialWd4.TabIndex = 93;
			this.tbSerialWd4.TextChanged += new System.EventHandler (this.tbSerialWd4_TextChanged);
			this.tbSerialWd4.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.tbSerialWd4_KeyPress);
			// 
			// tbSerialWd2
			// 
			this.helpProvider1.SetHelpKeyword (this.tbSerialWd2, "1000");
			this.helpProvider1.SetHelpNavigator (this.tbSerialWd2, System.Windows.Forms.HelpNavigator.TopicId);
			this.helpProvider1.SetHelpString (this.tbSerialWd2, "");
			this.tbSerialWd2.Location = new System.Drawing.Point (22, 72);
			this.tbSerialWd2.Name = "tbSerialWd2";
			this.helpProvider1.SetShowHelp (this.tbSerialWd2, true);
			this.tbSerialWd2.Size = new System.Drawing.Size (77, 20);
			this.tbSerialWd2.TabIndex = 91;
			this.tbSerialWd2.TextChanged += new System.EventHandler (this.tbSerialWd2_TextChanged);
			this.tbSerialWd2.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.tbSerialWd2_KeyPress);
			// 
			// tbSerialWd3
			// 
			this.helpProvider1.SetHelpKeyword (this.tbSerialWd3, "1000");
			this.helpProvider1.SetHelpNavigator (this.tbSerialWd3, System.Windows.Forms.HelpNavigator.TopicId);
			this.helpProvider1.SetHelpString (this.tbSerialWd3, "");
			this.tbSerialWd3.Location = new System.Drawing.Point (22, 95);
			this.tbSerialWd3.Name = "tbSerialWd3";
			this.helpProvider1.SetShowHelp (this.tbSerialWd3, true);
			this.tbSerialWd3.Size = new System.Drawing.Size (77, 20);
			this.tbSerialWd3.TabIndex = 92;
			this.tbSerialWd3.TextChanged += new System.EventHandler (this.tbSerialWd3_TextChanged);
			this.tbSerialWd3.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.tbSerialWd3_KeyPress);
			// 
			// labelSerialWord1
			// 
			this.labelSerialWord1.AutoSize = true;
			this.labelSerialWord1.Location = new System.Drawing.Point (5, 53);
			this.labelSerialWord1.Name = "labelSerialWord1";
			this.labelSerialWord1.Size = new System.Drawing.Size (13, 13);
			this.labelSerialWord1.TabIndex = 112;
			this.labelSerialWord1.Text = "1";
			// 
			// labelSerialWord4
			// 
			this.labelSerialWord4.AutoSize = true;
			this.labelSerialWord4.Location = new System.Drawing.Point (5, 122);
			this.labelSerialWord4.Name = "labelSerialWord4";
			this.labelSerialWord4.Size = new System.Drawing.Size (13, 13);
			this.labelSerialWord4.TabIndex = 115;
			this.labelSerialWord4.Text = "4";
			// 
			// labelSerialWord2
			// 
			this.labelSerialWord2.AutoSize = true;
			this.labelSerialWord2.Location = new System.Drawing.Point (5, 76);
			this.labelSerialWord2.Name = "labelSerialWord2";
			this.labelSerialWord2.Size = new System.Drawing.Size (13, 13);
			this.labelSerialWord2.TabIndex = 113;
			this.labelSerialWord2.Text = "2";
			// 
			// labelSerialWord3
			// 
			this.labelSerialWord3.AutoSize = true;
			this.labelSerialWord3.Location = new System.Drawing.Point (5, 99);
			this.labelSerialWord3.Name = "labelSerialWord3";
			this.labelSerialWord3.Size = new System.Drawing.Size (13, 13);
			this.labelSerialWord3.TabIndex = 114;
			this.labelSerialWord3.Text = "3";
			// 
			// cbTrigDelay
			// 
			this.cbTrigDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTrigDelay.FormattingEnabled = true;
			// 24 entries. The selected index is the position in this list: 0 is "Off", 1 to 10 are
			// one division each, and above that the steps grow to 2 and then 5 divisions. Index 23
			// is "60 Divisions".
			this.cbTrigDelay.Items.AddRange (new object[] {
			"Off",
			"1 Division",
			"2 Divisions",
			"3 Divisions",
			"4 Divisions",
			"5 Divisions",
			"6 Divisions",
			"7 Divisions",
			"8 Divisions",
			"9 Divisions",
			"10 Divisions",
			"12 Divisions",
			"14 Divisions",
			"16 Divisions",
			"18 Divisions",
			"20 Divisions",
			"25 Divisions",
			"30 Divisions",
			"35 Divisions",
			"40 Divisions",
			"45 Divisions",
			"50 Divisions",
			"55 Divisions",
			"60 Divisions"});
			this.cbTrigDelay.Location = new System.Drawing.Point (4, 82);
			this.cbTrigDelay.Name = "cbTrigDelay";
			this.cbTrigDelay.Size = new System.Drawing.Size (75, 21);
			this.cbTrigDelay.TabIndex = 99;
			// SelectedIndexChanged also fires when code sets SelectedIndex, while
			// SelectionChangeCommitted fires only when the user picks an item. Both are handled.
			this.cbTrigDelay.SelectedIndexChanged += new System.EventHandler (this.cbTrigDelay_SelectedIndexChanged);
			this.cbTrigDelay.SelectionChangeCommitted += new System.EventHandler (this.cbTrigDelay_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point (4, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size (41, 13);
			this.label5.TabIndex = 100;
			this.label5.Text = "Holdoff";
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Location = new System.Drawing.Point (184, 837);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size (785, 17);
			this.hScrollBar1.TabIndex = 64;
			// The Scroll event fires only on user interaction, not when Value is set in code.
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler (this.hScrollBar1_Scroll);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point (24, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size (35, 13);
			this.label3.TabIndex = 90;
			this.label3.Text = "V/Div";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point (98, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (35, 13);
			this.label1.TabIndex = 89;
			this.label1.Text = "Offset";
			// 
			// toolStrip4
			// 
			this.toolStrip4.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip4.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// Probe, coupling and display drop-downs for channel A1. toolStrip5 repeats the same
			// set for A2.
			this.toolStrip4.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProbe,
			this.toolStripCouple,
			this.CH1Display});
			this.toolStrip4.Location = new System.Drawing.Point (1, 103);
			this.toolStrip4.Name = "toolStrip4";
			this.toolStrip4.Size = new System.Drawing.Size (130, 25);
			this.toolStrip4.TabIndex = 117;
			this.toolStrip4.Text = "Vertical";
			// 
			// toolStripProbe
			// 
			this.toolStripProbe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripProbe.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProb1x,
			this.toolStripProb10x});
			this.toolStripProbe.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripProbe.Image")));
			this.toolStripProbe.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripProbe.Name = "toolStripProbe";
			this.toolStripProbe.Size = new System.Drawing.Size (33, 22);
			// The button text starts as "1X" and "AC". Only the drop-down items carry Click
			// handlers, so changes to the shown text happen in those handlers, not here.
			this.toolStripProbe.Text = "1X";
			this.toolStripProbe.ToolTipText = "Probe attenuation";
			// 
			// toolStripProb1x
			// 
			this.toolStripProb1x.Name = "toolStripProb1x";
			this.toolStripProb1x.Size = new System.Drawing.Size (125, 22);
			this.toolStripProb1x.Text = "1x probe";
			this.toolStripProb1x.Click += new System.EventHandler (this.toolStripProb1x_Click);
			// 
			// toolStripProb10x
			// 
			this.toolStripProb10x.Name = "toolStripProb10x";
			this.toolStripProb10x.Size = new System.Drawing.Size (125, 22);
			this.toolStripProb10x.Text = "10x probe";
			this.toolStripProb10x.Click += new System.EventHandler (this.toolStripProb10x_Click);
			// 
			// toolStripCouple
			// 
			this.toolStripCouple.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripCouple.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripCoupleAC,
			this.toolStripCoupleDC});
			this.toolStripCouple.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripCouple.Image")));
			this.toolStripCouple.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCouple.Name = "toolStripCouple";
			this.toolStripCouple.Size = new System.Drawing.Size (36, 22);
			this.toolStripCouple.Text = "AC";
			this.toolStripCouple.ToolTipText = "Probe coupling";
			// 
			// toolStripCoupleAC
			// 
			this.toolStripCoupleAC.Name = "toolStripCoupleAC";
			this.toolStripCoupleAC.Size = new System.Drawing.Size (90, 22);
			this.toolStripCoupleAC.Text = "AC";
			this.toolStripCoupleAC.Click += new System.EventHandler (this.toolStripCoupleAC_Click);
			// 
			// toolStripCoupleDC
			// 
			this.toolStripCoupleDC.Name = "toolStripCoupleDC";
			this.toolStripCoupleDC.Size = new System.Drawing.Size (90, 22);
			this.toolStripCoupleDC.Text = "DC";
			this.toolStripCoupleDC.Click += new System.EventHandler (this.toolStripCoupleDC_Click);
			// 
			// CH1Display
			// 
			this.CH1Display.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.CH1Display.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.CH1DispOn,
			this.CH1DispOff});
			this.CH1Display.Image = ((System.Drawing.Image)(resources.GetObject ("CH1Display.Image")));
			this.CH1Display.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CH1Display.Name = "CH1Display";
			this.CH1Display.Size = new System.Drawing.Size (58, 22);
			this.CH1Display.Text = "Display";
			// The tooltip reads "Ch1 1 Display". The A2 strip uses the same text.
			this.CH1Display.ToolTipText = "Ch1 1 Display";
			// 
			// CH1DispOn
			// 
			this.CH1DispOn.Name = "CH1DispOn";
			this.CH1DispOn.Size = new System.Drawing.Size (91, 22);
			this.CH1DispOn.Text = "On";
			this.CH1DispOn.Click += new System.EventHandler (this.CH1DispOn_Click);
			// 
			// CH1DispOff
			// 
			this.CH1DispOff.Name = "CH1DispOff";
			this.CH1DispOff.Size = new System.Drawing.Size (91, 22);
			this.CH1DispOff.Text = "Off";
			this.CH1DispOff.Click += new System.EventHandler (this.CH1DispOff_Click);
			// 
			// gbHorizontal
			// 
			this.gbHorizontal.Controls.Add (this.lbSampleRate);
			this.gbHorizontal.Controls.Add (this.cbTrigDelay);
			this.gbHorizontal.Controls.Add (this.knobRate);
			this.gbHorizontal.Controls.Add (this.toolStrip2);
			this.gbHorizontal.Controls.Add (this.label5);
			this.gbHorizontal.Location = new System.Drawing.Point (1, 94);
			this.gbHorizontal.Name = "gbHorizontal";
			this.gbHorizontal.Size = new System.Drawing.Size (163, 107);
			this.gbHorizontal.TabIndex = 73;
			this.gbHorizontal.TabStop = false;
			this.gbHorizontal.Text = "Horizontal";
			// 
			// lbSampleRate
			// 
			this.lbSampleRate.AutoSize = true;
			this.lbSampleRate.Location = new System.Drawing.Point (85, 90);
			this.lbSampleRate.Name = "lbSampleRate";
			this.lbSampleRate.Size = new System.Drawing.Size (60, 13);
			this.lbSampleRate.TabIndex = 129;
			// Placeholder text that shows until the sample-rate label is first updated.
			this.lbSampleRate.Text = "000ns/sam";
			// 
			// knobRate
			// 
			this.helpProvider1.SetHelpKeyword (this.knobRate, "Timeperdivision");
			this.helpProvider1.SetHelpNavigator (this.knobRate, System.Windows.Forms.HelpNavigator.Topic);
			this.knobRate.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobRate.ItemStgList = new string[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31",
			"32",
			"33",
			"34",
			"35",
			"36",
			"37",
			"38",
			"39",
			"40",
			"41",
			"42",
			"43",
			"44",
			"45",
			"46",
			"47",
			"48",
			"49",
			"50",
			"51",
			"52",
			"53",
			"54",
			"55",
			"56",
			"57",
			"58",
			"59",
			"60",
			"61",
			"62",
			"63",
			"64",
			"65",
			"66",
			"67",
			"68",
			"69",
			"70",
			"71",
			"72",
			"73",
			"74",
			"75",
			"76",
			"77",
			"78",
			"79",
			"80",
			"81",
			"82",
			"83",
			"84",
			"85",
			"86",
			"87",
			"88",
			"89",
			"90",
			"91",
			"92",
			"93",
			"94",
			"95",
			"96",
			"97",
			"98",
			"99"};
			this.knobRate.LargeChange = 5;
			this.knobRate.Location = new System.Drawing.Point (75, 9);
			this.knobRate.Maximum = 25;
			this.knobRate.Minimum = 0;
			this.knobRate.Name = "knobRate";
			this.helpProvider1.SetShowHelp (this.knobRate, true);
			this.knobRate.ShowLargeScale = true;
			this.knobRate.ShowSmallScale = false;
			this.knobRate.ShowValue = true;
			this.knobRate.Size = new System.Drawing.Size (86, 86);
			this.knobRate.SmallChange = 1;
			this.knobRate.TabIndex = 75;
			this.knobRate.Value = 0;
			this.knobRate.ValueChanged += new KnobControl.ValueChangedEventHandler (this.knobRate_ValueChanged);
			// 
			// toolStrip2
			// 
			this.toolStrip2.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// This strip holds only the zoom drop-down. Its Text repeats "TrigSource" but is not
			// shown.
			this.toolStrip2.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.ZoomControl});
			this.toolStrip2.Location = new System.Drawing.Point (4, 16);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size (32, 25);
			this.toolStrip2.TabIndex = 111;
			this.toolStrip2.Text = "TrigSource";
			// 
			// ZoomControl
			// 
			this.ZoomControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// Zoom choices in display order, each with its own Click handler.
			this.ZoomControl.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.ZoomFit,
			this.Zoom1to1,
			this.Zoom1to2,
			this.Zoom1to5,
			this.Zoom1to10});
			this.ZoomControl.Image = ((System.Drawing.Image)(resources.GetObject ("ZoomControl.Image")));
			this.ZoomControl.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ZoomControl.Name = "ZoomControl";
			this.ZoomControl.Size = new System.Drawing.Size (29, 22);
			this.ZoomControl.Text = "toolStripDropDownButton2";
			this.ZoomControl.ToolTipText = "Zoom";
			// 
			// ZoomFit
			// 
			this.ZoomFit.Image = global::MSO1800.Properties.Resources.zoomfit;
			this.ZoomFit.Name = "ZoomFit";
			this.ZoomFit.Size = new System.Drawing.Size (134, 22);
			this.ZoomFit.Text = "Zoom to fit";
			this.ZoomFit.Click += new System.EventHandler (this.ZoomFit_Click);
			// 
			// Zoom1to1
			// 
			this.Zoom1to1.Image = global::MSO1800.Properties.Resources.zoom100;
			this.Zoom1to1.Name = "Zoom1to1";
			this.Zoom1to1.Size = new System.Drawing.Size (134, 22);
			this.Zoom1to1.Text = "Zoom 1:1";
			this.Zoom1to1.Click += new System.EventHandler (this.Zoom1to1_Click);
			// 
			// Zoom1to2
			// 
			this.Zoom1to2.Image = global::MSO1800.Properties.Resources.zoom200;
			this.Zoom1to2.Name = "Zoom1to2";
			this.Zoom1to2.Size = new System.Drawing.Size (134, 22);
			this.Zoom1to2.Text = "Zoom 1:2";
			this.Zoom1to2.Click += new System.EventHandler (this.Zoom1to2_Click);
			// 
			// Zoom1to5
			// 
			this.Zoom1to5.Image = global::MSO1800.Properties.Resources.zoom500;
			this.Zoom1to5.Name = "Zoom1to5";
			this.Zoom1to5.Size = new System.Drawing.Size (134, 22);
			this.Zoom1to5.Text = "Zoom 1:5";
			this.Zoom1to5.Click += new System.EventHandler (this.Zoom1to5_Click);
			// 
			// Zoom1to10
			// 
			this.Zoom1to10.Image = global::MSO1800.Properties.Resources.zoom1000;
			this.Zoom1to10.Name = "Zoom1to10";
			this.Zoom1to10.Size = new System.Drawing.Size (134, 22);
			this.Zoom1to10.Text = "Zoom 1:10";
			this.Zoom1to10.Click += new System.EventHandler (this.Zoom1to10_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "mso19.chm";
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// btnAuto
			// 
			this.btnAuto.Location = new System.Drawing.Point (1, 68);
			this.btnAuto.Name = "btnAuto";
			this.btnAuto.Size = new System.Drawing.Size (52, 23);
			this.btnAuto.TabIndex = 86;
			this.btnAuto.Text = "Auto";
			this.btnAuto.UseVisualStyleBackColor = true;
			this.btnAuto.Click += new System.EventHandler (this.btnAuto_Click);
			// 
			// btnNormal
			// 
			this.btnNormal.Location = new System.Drawing.Point (56, 68);
			this.btnNormal.Name = "btnNormal";
			this.btnNormal.Size = new System.Drawing.Size (52, 23);
			this.btnNormal.TabIndex = 87;
			this.btnNormal.Text = "Normal";
			this.btnNormal.UseVisualStyleBackColor = true;
			this.btnNormal.Click += new System.EventHandler (this.btnNormal_Click);
			// 
			// btnSingle
			// 
			this.btnSingle.Location = new System.Drawing.Point (111, 68);
			this.btnSingle.Name = "btnSingle";
			this.btnSingle.Size = new System.Drawing.Size (52, 23);
			this.btnSingle.TabIndex = 88;
			this.btnSingle.Text = "Single";
			this.btnSingle.UseVisualStyleBackColor = true;
			this.btnSingle.Click += new System.EventHandler (this.btnSingle_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.CurAPosStart});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size (99, 26);
			// 
			// CurAPosStart
			// 
			this.CurAPosStart.Name = "CurAPosStart";
			this.CurAPosStart.Size = new System.Drawing.Size (98, 22);
			this.CurAPosStart.Text = "Start";
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.asdfaasdfToolStripMenuItem});
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new System.Drawing.Size (125, 26);
			// 
			// asdfaasdfToolStripMenuItem
			// 
			this.asdfaasdfToolStripMenuItem.Name = "asdfaasdfToolStripMenuItem";
			this.asdfaasdfToolStripMenuItem.Size = new System.Drawing.Size (124, 22);
			this.asdfaasdfToolStripMenuItem.Text = "asdfaasdf";
			// 
			// toolStripFFTSetup
			// 
			this.toolStripFFTSetup.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripFFTSetup.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripFFTSetup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// Items appear in this order. The three combo boxes at the end take the remaining
			// width of the 547-pixel strip.
			this.toolStripFFTSetup.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripFFT1Label,
			this.toolStripFFT,
			this.toolStripDropDownButton3,
			this.toolStripDropDownButton2,
			this.toolStripFFTWindow,
			this.toolStripFFTType,
			this.cbFFTVertscale});
			this.toolStripFFTSetup.Location = new System.Drawing.Point (171, 85);
			this.toolStripFFTSetup.Name = "toolStripFFTSetup";
			this.toolStripFFTSetup.Size = new System.Drawing.Size (547, 25);
			this.toolStripFFTSetup.TabIndex = 115;
			this.toolStripFFTSetup.Text = "Setup";
			// 
			// toolStripFFT1Label
			// 
			this.toolStripFFT1Label.BackColor = System.Drawing.Color.Black;
			this.toolStripFFT1Label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.toolStripFFT1Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripFFT1Label.Name = "toolStripFFT1Label";
			this.toolStripFFT1Label.Size = new System.Drawing.Size (21, 22);
			this.toolStripFFT1Label.Text = "A1";
			this.toolStripFFT1Label.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// toolStripFFT
			// 
			this.toolStripFFT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// The submenu "Difference" has no Click handler of its own; only its two children act.
			this.toolStripFFT.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFTDispFFT,
			this.FFTDispMemory,
			this.FFTDispAvg,
			this.differenceToolStripMenuItem});
			this.toolStripFFT.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripFFT.Image")));
			this.toolStripFFT.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripFFT.Name = "toolStripFFT";
			this.toolStripFFT.Size = new System.Drawing.Size (58, 22);
			this.toolStripFFT.Text = "Display";
			this.toolStripFFT.ToolTipText = "FFT Setup";
			// 
			// FFTDispFFT
			// 
			this.FFTDispFFT.Name = "FFTDispFFT";
			this.FFTDispFFT.Size = new System.Drawing.Size (128, 22);
			this.FFTDispFFT.Text = "FFT";
			this.FFTDispFFT.Click += new System.EventHandler (this.FFTDispFFT_Click);
			// 
			// FFTDispMemory
			// 
			this.FFTDispMemory.Name = "FFTDispMemory";
			this.FFTDispMemory.Size = new System.Drawing.Size (128, 22);
			this.FFTDispMemory.Text = "Memory";
			this.FFTDispMemory.Click += new System.EventHandler (this.FFTDispMemory_Click);
			// 
			// FFTDispAvg
			// 
			this.FFTDispAvg.Name = "FFTDispAvg";
			this.FFTDispAvg.Size = new System.Drawing.Size (128, 22);
			this.FFTDispAvg.Text = "Average";
			this.FFTDispAvg.Click += new System.EventHandler (this.FFTDispAvg_Click);
			// 
			// differenceToolStripMenuItem
			// 
			this.differenceToolStripMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFTDispAVGminusMEM,
			this.FFTDispMEMminusAVG});
			this.differenceToolStripMenuItem.Name = "differenceToolStripMenuItem";
			this.differenceToolStripMenuItem.Size = new System.Drawing.Size (128, 22);
			this.differenceToolStripMenuItem.Text = "Difference";
			// 
			// FFTDispAVGminusMEM
			// 
			this.FFTDispAVGminusMEM.Name = "FFTDispAVGminusMEM";
			this.FFTDispAVGminusMEM.Size = new System.Drawing.Size (173, 22);
			this.FFTDispAVGminusMEM.Text = "Average - Memory";
			this.FFTDispAVGminusMEM.Click += new System.EventHandler (this.FFTDispAVGminusMEM_Click);
			// 
			// FFTDispMEMminusAVG
			// 
			this.FFTDispMEMminusAVG.Name = "FFTDispMEMminusAVG";
			this.FFTDispMEMminusAVG.Size = new System.Drawing.Size (173, 22);
			this.FFTDispMEMminusAVG.Text = "Memory - Average";
			this.FFTDispMEMminusAVG.Click += new System.EventHandler (this.FFTDispMEMminusAVG_Click);
			// 
			// toolStripDropDownButton3
			// 
			this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton3.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.storeFFTToMemoryToolStripMenuItem,
			this.storeAverageToMemoryToolStripMenuItem});
			this.toolStripDropDownButton3.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDropDownButton3.Image")));
			this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
			this.toolStripDropDownButton3.Size = new System.Drawing.Size (65, 22);
			this.toolStripDropDownButton3.Text = "Memory";
			// 
			// storeFFTToMemoryToolStripMenuItem
			// 
			this.storeFFTToMemoryToolStripMenuItem.Name = "storeFFTToMemoryToolStripMenuItem";
			this.storeFFTToMemoryToolStripMenuItem.Size = new System.Drawing.Size (209, 22);
			this.storeFFTToMemoryToolStripMenuItem.Text = "Store FFT to Memory";
			this.storeFFTToMemoryToolStripMenuItem.Click += new System.EventHandler (this.storeFFTToMemoryToolStripMenuItem_Click);
			// 
			// storeAverageToMemoryToolStripMenuItem
			// 
			this.storeAverageToMemoryToolStripMenuItem.Name = "storeAverageToMemoryToolStripMenuItem";
			this.storeAverageToMemoryToolStripMenuItem.Size = new System.Drawing.Size (209, 22);
			this.storeAverageToMemoryToolStripMenuItem.Text = "Store Average to Memory";
			this.storeAverageToMemoryToolStripMenuItem.Click += new System.EventHandler (this.storeAverageToMemoryToolStripMenuItem_Click);
			// 
			// toolStripDropDownButton2
			// 
			this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			// The separator splits the on/off toggle from the reset actions.
			this.toolStripDropDownButton2.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFToolStripAvgOn,
			this.toolStripSeparator10,
			this.FFTToolStripAVGreset,
			this.resetAfterNCapturesToolStripMenuItem1});
			this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDropDownButton2.Image")));
			this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
			this.toolStripDropDownButton2.Size = new System.Drawing.Size (63, 22);
			this.toolStripDropDownButton2.Text = "Average";
			// 
			// FFToolStripAvgOn
			// 
			this.FFToolStripAvgOn.Name = "FFToolStripAvgOn";
			this.FFToolStripAvgOn.Size = new System.Drawing.Size (189, 22);
			this.FFToolStripAvgOn.Text = "On";
			this.FFToolStripAvgOn.Click += new System.EventHandler (this.FFToolStripAvgOn_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size (186, 6);
			// 
			// FFTToolStripAVGreset
			// 
			this.FFTToolStripAVGreset.Name = "FFTToolStripAVGreset";
			this.FFTToolStripAVGreset.Size = new System.Drawing.Size (189, 22);
			this.FFTToolStripAVGreset.Text = "Reset";
			this.FFTToolStripAVGreset.Click += new System.EventHandler (this.FFTToolStripAVGreset_Click);
			// 
			// resetAfterNCapturesToolStripMenuItem1
			// 
			this.resetAfterNCapturesToolStripMenuItem1.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFTResetOff,
			this.FFTReset10,
			this.FFTReset20,
			this.FFTReset50,
			this.FFTReset100});
			this.resetAfterNCapturesToolStripMenuItem1.Name = "resetAfterNCapturesToolStripMenuItem1";
			this.resetAfterNCapturesToolStripMenuItem1.Size = new System.Drawing.Size (189, 22);
			this.resetAfterNCapturesToolStripMenuItem1.Text = "Reset after N captures";
			// 
			// FFTResetOff
			// 
			this.FFTResetOff.Name = "FFTResetOff";
			this.FFTResetOff.Size = new System.Drawing.Size (140, 22);
			this.FFTResetOff.Text = "Off";
			this.FFTResetOff.Click += new System.EventHandler (this.FFTResetOff_Click);
			// 
			// FFTReset10
			// 
			this.FFTReset10.Name = "FFTReset10";
			this.FFTReset10.Size = new System.Drawing.Size (140, 22);
			this.FFTReset10.Text = "10 captures";
			this.FFTReset10.Click += new System.EventHandler (this.FFTReset10_Click);
			// 
			// FFTReset20
			// 
			this.FFTReset20.Name = "FFTReset20";
			this.FFTReset20.Size = new System.Drawing.Size (140, 22);
			this.FFTReset20.Text = "20 captures";
			this.FFTReset20.Click += new System.EventHandler (this.FFTReset20_Click);
			// 
			// FFTReset50
			// 
			this.FFTReset50.Name = "FFTReset50";
			this.FFTReset50.Size = new System.Drawing.Size (140, 22);
			this.FFTReset50.Text = "50 captures";
			this.FFTReset50.Click += new System.EventHandler (this.FFTReset50_Click);
			// 
			// FFTReset100
			// 
			this.FFTReset100.Name = "FFTReset100";
			this.FFTReset100.Size = new System.Drawing.Size (140, 22);
			this.FFTReset100.Text = "100 captures";
			this.FFTReset100.Click += new System.EventHandler (this.FFTReset100_Click);
			// 
			// toolStripFFTWindow
			// 
			this.toolStripFFTWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// Seven window functions. The position in this list is the SelectedIndex the handler
			// receives.
			this.toolStripFFTWindow.Items.AddRange (new object[] {
			"Rectangular",
			"Tapered rectangular",
			"Triangular",
			"Hamming",
			"Hanning",
			"Flat-Top",
			"Blackman-Harris"});
			this.toolStripFFTWindow.Name = "toolStripFFTWindow";
			this.toolStripFFTWindow.Size = new System.Drawing.Size (125, 25);
			this.toolStripFFTWindow.SelectedIndexChanged += new System.EventHandler (this.toolStripFFTWindow_SelectedIndexChanged);
			// 
			// toolStripFFTType
			// 
			this.toolStripFFTType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// Five display types, indexed in this order by the change handler.
			this.toolStripFFTType.Items.AddRange (new object[] {
			"Magnitude",
			"Power Spectrum",
			"Power Density",
			"Real",
			"Imaginary"});
			this.toolStripFFTType.Name = "toolStripFFTType";
			this.toolStripFFTType.Size = new System.Drawing.Size (111, 25);
			this.toolStripFFTType.SelectedIndexChanged += new System.EventHandler (this.toolStripFFTType_SelectedIndexChanged);
			// 
			// cbFFTVertscale
			// 
			this.cbFFTVertscale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// No items are added here, so the list stays empty until filled at run time.
			// SelectedIndex remains -1 until then.
			this.cbFFTVertscale.Name = "cbFFTVertscale";
			this.cbFFTVertscale.Size = new System.Drawing.Size (95, 25);
			this.cbFFTVertscale.SelectedIndexChanged += new System.EventHandler (this.cbFFTVertscale_SelectedIndexChanged);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Location = new System.Drawing.Point (199, 203);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size (16, 264);
			this.vScrollBar1.TabIndex = 116;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler (this.vScrollBar1_Scroll);
			// 
			// btnCalibrate
			// 
			this.btnCalibrate.Location = new System.Drawing.Point (234, 289);
			this.btnCalibrate.Name = "btnCalibrate";
			this.btnCalibrate.Size = new System.Drawing.Size (96, 23);
			this.btnCalibrate.TabIndex = 118;
			// The trailing space in "Cal Offset " is part of the displayed text.
			this.btnCalibrate.Text = "Cal Offset ";
			this.btnCalibrate.UseVisualStyleBackColor = true;
			this.btnCalibrate.Click += new System.EventHandler (this.btnCalibrate_Click);
			// 
			// btnCalibrateStop
			// 
			this.btnCalibrateStop.Location = new System.Drawing.Point (330, 148);
			this.btnCalibrateStop.Name = "btnCalibrateStop";
			this.btnCalibrateStop.Size = new System.Drawing.Size (101, 23);
			this.btnCalibrateStop.TabIndex = 119;
			this.btnCalibrateStop.Text = "Calibrate Stop";
			this.btnCalibrateStop.UseVisualStyleBackColor = true;
			this.btnCalibrateStop.Click += new System.EventHandler (this.btnCalibrateStop_Click);
			// 
			// tbCalData
			// 
			this.tbCalData.Location = new System.Drawing.Point (389, 345);
			this.tbCalData.Name = "tbCalData";
			this.tbCalData.Size = new System.Drawing.Size (301, 20);
			this.tbCalData.TabIndex = 120;
			// 
			// btnCalVbit
			// 
			this.btnCalVbit.Location = new System.Drawing.Point (234, 203);
			this.btnCalVbit.Name = "btnCalVbit";
			this.btnCalVbit.Size = new System.Drawing.Size (96, 23);
			this.btnCalVbit.TabIndex = 121;
			this.btnCalVbit.Text = "Cal VBit";
			this.btnCalVbit.UseVisualStyleBackColor = true;
			this.btnCalVbit.Click += new System.EventHandler (this.btnCalVbit_Click);
			// 
			// btnPG_GO_STOP
			// 
			this.btnPG_GO_STOP.Location = new System.Drawing.Point (3, 550);
			this.btnPG_GO_STOP.Name = "btnPG_GO_STOP";
			this.btnPG_GO_STOP.Size = new System.Drawing.Size (75, 23);
			this.btnPG_GO_STOP.TabIndex = 122;
			this.btnPG_GO_STOP.Text = "PG GO";
			this.btnPG_GO_STOP.UseVisualStyleBackColor = true;
			this.btnPG_GO_STOP.Click += new System.EventHandler (this.btnPG_GO_STOP_Click);
			// 
			// toolStripTDR
			// 
			this.toolStripTDR.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripTDR.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripTDR.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// Step and pulse buttons, then the VOP label and its combo box.
			this.toolStripTDR.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.TDRstep,
			this.TDRpulse,
			this.VOP,
			this.toolStripComboBoxVOP});
			this.toolStripTDR.Location = new System.Drawing.Point (168, 36);
			this.toolStripTDR.Name = "toolStripTDR";
			this.toolStripTDR.Size = new System.Drawing.Size (162, 25);
			this.toolStripTDR.TabIndex = 125;
			this.toolStripTDR.Text = "Setup";
			// 
			// TDRstep
			// 
			this.TDRstep.AutoSize = false;
			this.TDRstep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TDRstep.Image = global::MSO1800.Properties.Resources.btnTDRStep18;
			this.TDRstep.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TDRstep.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TDRstep.Name = "TDRstep";
			this.TDRstep.Size = new System.Drawing.Size (23, 22);
			this.TDRstep.Text = "TDR step";
			this.TDRstep.Click += new System.EventHandler (this.TDRstep_Click);
			// 
			// TDRpulse
			// 
			this.TDRpulse.AutoSize = false;
			this.TDRpulse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TDRpulse.Image = global::MSO1800.Properties.Resources.btnTDRPulse18;
			this.TDRpulse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.TDRpulse.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TDRpulse.Name = "TDRpulse";
			this.TDRpulse.Size = new System.Drawing.Size (23, 22);
			this.TDRpulse.Text = "TDR pulse";
			this.TDRpulse.Click += new System.EventHandler (this.TDRpulse_Click);
			// 
			// VOP
			// 
			this.VOP.Name = "VOP";
			this.VOP.Size = new System.Drawing.Size (30, 22);
			this.VOP.Text = "VOP";
			// 
			// toolStripComboBoxVOP
			// 
			this.toolStripComboBoxVOP.Name = "toolStripComboBoxVOP";
			this.toolStripComboBoxVOP.Size = new System.Drawing.Size (81, 25);
			this.toolStripComboBoxVOP.SelectedIndexChanged += new System.EventHandler (this.toolStripComboBoxVOP_SelectedIndexChanged);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			// These separators are 32 pixels high to match toolStrip1, which is 32 high, unlike
			// the 25-pixel separators above.
			this.toolStripSeparator.Size = new System.Drawing.Size (6, 32);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size (6, 32);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size (6, 32);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size (6, 32);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size (6, 32);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// The order here is the left-to-right button order on the main toolbar. Separators
			// group the file buttons, the view buttons, the bus views, autosetup, and the
			// capture/memory/help buttons.
			this.toolStrip1.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripButton,
			this.btnFileOpen,
			this.btnDataLogMinus,
			this.btnDataLogPlus,
			this.btnSaveFile,
			this.menuDropDownSetup,
			this.toolStripEditPG,
			this.printToolStripButton,
			this.toolStripSeparator,
			this.btnTimingMSO,
			this.btnTimingDSO,
			this.btnTimingLA,
			this.btnXY,
			this.btnFFT,
			this.btnTDR,
			this.toolStripSeparator9,
			this.btnStatelist,
			this.btnSPI,
			this.btnI2C,
			this.toolStripSeparator7,
			this.btnAutoSetup,
			this.toolStripSeparator8,
			this.btnScreenCapture,
			this.btnCalibrateProbe,
			this.toolStripDropDownMemoryBtn,
			this.helpToolStripButton,
			this.toolStripSeparator2});
			this.toolStrip1.Location = new System.Drawing.Point (1, 3);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size (546, 32);
			this.toolStrip1.TabIndex = 47;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// newToolStripButton
			// 
			this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newToolStripButton.Image = global::MSO1800.Properties.Resources.btnClear;
			this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newToolStripButton.Name = "newToolStripButton";
			this.newToolStripButton.Size = new System.Drawing.Size (23, 29);
			this.newToolStripButton.Text = "Clear window";
			this.newToolStripButton.Click += new System.EventHandler (this.newToolStripButton_Click);
			// 
			// btnFileOpen
			// 
			this.btnFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFileOpen.Image = ((System.Drawing.Image)(resources.GetObject ("btnFileOpen.Image")));
			this.btnFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFileOpen.Name = "btnFileOpen";
			this.btnFileOpen.Size = new System.Drawing.Size (23, 29);
			// The ampersand makes O the mnemonic letter. The same applies to &Save, &Print and
			// He&lp.
			this.btnFileOpen.Text = "&Open";
			this.btnFileOpen.Click += new System.EventHandler (this.btnFileOpen_Click);
			// 
			// btnDataLogMinus
			// 
			this.btnDataLogMinus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDataLogMinus.Image = global::MSO1800.Properties.Resources.btnDataLogM;
			this.btnDataLogMinus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDataLogMinus.Name = "btnDataLogMinus";
			this.btnDataLogMinus.Size = new System.Drawing.Size (23, 29);
			this.btnDataLogMinus.Text = "Previous Datalog file";
			// Handler names drop the "btn" prefix of the button names.
			this.btnDataLogMinus.Click += new System.EventHandler (this.DataLogMinus_Click);
			// 
			// btnDataLogPlus
			// 
			this.btnDataLogPlus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDataLogPlus.Image = global::MSO1800.Properties.Resources.btnDataLogP;
			this.btnDataLogPlus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDataLogPlus.Name = "btnDataLogPlus";
			this.btnDataLogPlus.Size = new System.Drawing.Size (23, 29);
			this.btnDataLogPlus.Text = "Next Datalog file";
			this.btnDataLogPlus.Click += new System.EventHandler (this.DataLogPlus_Click);
			// 
			// btnSaveFile
			// 
			this.btnSaveFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSaveFile.Image = ((System.Drawing.Image)(resources.GetObject ("btnSaveFile.Image")));
			this.btnSaveFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSaveFile.Name = "btnSaveFile";
			this.btnSaveFile.Size = new System.Drawing.Size (23, 29);
			this.btnSaveFile.Text = "&Save";
			this.btnSaveFile.Click += new System.EventHandler (this.btnSaveFile_Click);
			// 
			// menuDropDownSetup
			// 
			this.menuDropDownSetup.AutoSize = false;
			this.menuDropDownSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.menuDropDownSetup.Image = global::MSO1800.Properties.Resources.btnSetup18;
			this.menuDropDownSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.menuDropDownSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuDropDownSetup.Name = "menuDropDownSetup";
			this.menuDropDownSetup.Size = new System.Drawing.Size (26, 29);
			this.menuDropDownSetup.Text = "Setup";
			this.menuDropDownSetup.Click += new System.EventHandler (this.menuDropDownSetup_Click);
			// 
			// toolStripEditPG
			// 
			this.toolStripEditPG.AutoSize = false;
			this.toolStripEditPG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripEditPG.Image = global::MSO1800.Properties.Resources.btnEditPG;
			this.toolStripEditPG.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripEditPG.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripEditPG.Name = "toolStripEditPG";
			this.toolStripEditPG.Size = new System.Drawing.Size (26, 29);
			this.toolStripEditPG.Text = "Pattern generator editor";
			this.toolStripEditPG.Click += new System.EventHandler (this.toolStripEditPG_Click);
			// 
			// printToolStripButton
			// 
			this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject ("printToolStripButton.Image")));
			this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Size = new System.Drawing.Size (23, 29);
			this.printToolStripButton.Text = "&Print";
			this.printToolStripButton.Click += new System.EventHandler (this.printToolStripButton_Click);
			// 
			// btnTimingMSO
			// 
			this.btnTimingMSO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTimingMSO.Image = global::MSO1800.Properties.Resources.btnTimingMSO;
			this.btnTimingMSO.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTimingMSO.Name = "btnTimingMSO";
			this.btnTimingMSO.Size = new System.Drawing.Size (23, 29);
			this.btnTimingMSO.Text = "MSO Display";
			this.btnTimingMSO.Click += new System.EventHandler (this.btnTimingMSO_Click);
			// 
			// btnTimingDSO
			// 
			this.btnTimingDSO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTimingDSO.Image = global::MSO1800.Properties.Resources.btnTimingDSO;
			this.btnTimingDSO.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTimingDSO.Name = "btnTimingDSO";
			this.btnTimingDSO.Size = new System.Drawing.Size (23, 29);
			this.btnTimingDSO.Text = "Oscilloscope display";
			this.btnTimingDSO.Click += new System.EventHandler (this.btnTimingDSO_Click);
			// 
			// btnTimingLA
			// 
			this.btnTimingLA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTimingLA.Image = global::MSO1800.Properties.Resources.btnTimingLA;
			this.btnTimingLA.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTimingLA.Name = "btnTimingLA";
			this.btnTimingLA.Size = new System.Drawing.Size (23, 29);
			this.btnTimingLA.Text = "Logic Analyzer Timing Display";
			this.btnTimingLA.Click += new System.EventHandler (this.btnTimingLA_Click);
			// 
			// btnXY
			// 
			this.btnXY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnXY.Image = ((System.Drawing.Image)(resources.GetObject ("btnXY.Image")));
			this.btnXY.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnXY.Name = "btnXY";
			this.btnXY.Size = new System.Drawing.Size (23, 29);
			this.btnXY.Text = "XY Plot";
			this.btnXY.Click += new System.EventHandler (this.btnXY_Click);
			// 
			// btnFFT
			// 
			this.btnFFT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFFT.Image = global::MSO1800.Properties.Resources.btnFFT;
			this.btnFFT.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFFT.Name = "btnFFT";
			this.btnFFT.Size = new System.Drawing.Size (23, 29);
			this.btnFFT.Text = "FFT display";
			this.btnFFT.Click += new System.EventHandler (this.btnFFT_Click);
			// 
			// btnTDR
			// 
			this.btnTDR.AutoSize = false;
			this.btnTDR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTDR.Image = global::MSO1800.Properties.Resources.btnTDR18;
			this.btnTDR.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTDR.Name = "btnTDR";
			this.btnTDR.Size = new System.Drawing.Size (25, 29);
			this.btnTDR.Text = "TDR display";
			this.btnTDR.Click += new System.EventHandler (this.btnTDR_Click);
			// 
			// btnStatelist
			// 
			this.btnStatelist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnStatelist.Image = global::MSO1800.Properties.Resources.btnStatelist;
			this.btnStatelist.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStatelist.Name = "btnStatelist";
			this.btnStatelist.Size = new System.Drawing.Size (23, 29);
			this.btnStatelist.Text = "Logic Analzyer Statelist";
			this.btnStatelist.Click += new System.EventHandler (this.btnStatelist_Click);
			// 
			// btnSPI
			// 
			this.btnSPI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSPI.Image = global::MSO1800.Properties.Resources.btnSPI;
			this.btnSPI.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSPI.Name = "btnSPI";
			this.btnSPI.Size = new System.Drawing.Size (23, 29);
			this.btnSPI.Text = "SPI Window";
			this.btnSPI.Click += new System.EventHandler (this.btnSPI_Click);
			// 
			// btnI2C
			// 
			this.btnI2C.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnI2C.Image = global::MSO1800.Properties.Resources.btnI2C;
			this.btnI2C.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnI2C.Name = "btnI2C";
			this.btnI2C.Size = new System.Drawing.Size (23, 29);
			this.btnI2C.Text = "I2C Window";
			this.btnI2C.Click += new System.EventHandler (this.btnI2C_Click);
			// 
			// btnAutoSetup
			// 
			this.btnAutoSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAutoSetup.Image = global::MSO1800.Properties.Resources.btnAUTOSET;
			this.btnAutoSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAutoSetup.Name = "btnAutoSetup";
			this.btnAutoSetup.Size = new System.Drawing.Size (23, 29);
			this.btnAutoSetup.Text = "Autosetup";
			this.btnAutoSetup.Click += new System.EventHandler (this.btnAutoSetup_Click);
			// 
			// btnScreenCapture
			// 
			this.btnScreenCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnScreenCapture.Image = global::MSO1800.Properties.Resources.Black_and_white_camera_icon;
			this.btnScreenCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnScreenCapture.Name = "btnScreenCapture";
			this.btnScreenCapture.Size = new System.Drawing.Size (23, 29);
			this.btnScreenCapture.Text = "Screen capture";
			this.btnScreenCapture.Click += new System.EventHandler (this.btnScreenCapture_Click);
			// 
			// btnCalibrateProbe
			// 
			this.btnCalibrateProbe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCalibrateProbe.Image = global::MSO1800.Properties.Resources.btnCAL;
			this.btnCalibrateProbe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnCalibrateProbe.Name = "btnCalibrateProbe";
			this.btnCalibrateProbe.Size = new System.Drawing.Size (16, 29);
			this.btnCalibrateProbe.Text = "Calibrate";
			this.btnCalibrateProbe.Click += new System.EventHandler (this.btnCalibrateProbe_Click);
			// 
			// toolStripDropDownMemoryBtn
			// 
			this.toolStripDropDownMemoryBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// DSO and LA memory actions, split by a separator. The button itself has no Click
			// handler; only the menu items act.
			this.toolStripDropDownMemoryBtn.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.copyDSODataToMemoryToolStripMenuItem,
			this.displayDSOMemoryToolStripMenuItem,
			this.toolStripSeparator6,
			this.copyLADataToMemoryToolStripMenuItem,
			this.displayLAMemoryToolStripMenuItem});
			this.toolStripDropDownMemoryBtn.Image = global::MSO1800.Properties.Resources.btnMem;
			this.toolStripDropDownMemoryBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownMemoryBtn.Name = "toolStripDropDownMemoryBtn";
			this.toolStripDropDownMemoryBtn.Size = new System.Drawing.Size (29, 29);
			this.toolStripDropDownMemoryBtn.Text = "Memory setup";
			// 
			// copyDSODataToMemoryToolStripMenuItem
			// 
			this.copyDSODataToMemoryToolStripMenuItem.Name = "copyDSODataToMemoryToolStripMenuItem";
			this.copyDSODataToMemoryToolStripMenuItem.Size = new System.Drawing.Size (214, 22);
			this.copyDSODataToMemoryToolStripMenuItem.Text = "copy DSO data to memory";
			this.copyDSODataToMemoryToolStripMenuItem.Click += new System.EventHandler (this.copyDSODataToMemoryToolStripMenuItem_Click);
			// 
			// displayDSOMemoryToolStripMenuItem
			// 
			this.displayDSOMemoryToolStripMenuItem.Name = "displayDSOMemoryToolStripMenuItem";
			this.displayDSOMemoryToolStripMenuItem.Size = new System.Drawing.Size (214, 22);
			this.displayDSOMemoryToolStripMenuItem.Text = "Display DSO memory";
			this.displayDSOMemoryToolStripMenuItem.Click += new System.EventHandler (this.displayDSOMemoryToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size (211, 6);
			// 
			// copyLADataToMemoryToolStripMenuItem
			// 
			this.copyLADataToMemoryToolStripMenuItem.Name = "copyLADataToMemoryToolStripMenuItem";
			this.copyLADataToMemoryToolStripMenuItem.Size = new System.Drawing.Size (214, 22);
			this.copyLADataToMemoryToolStripMenuItem.Text = "copy LA data to memory";
			this.copyLADataToMemoryToolStripMenuItem.Click += new System.EventHandler (this.copyLADataToMemoryToolStripMenuItem_Click);
			// 
			// displayLAMemoryToolStripMenuItem
			// 
			this.displayLAMemoryToolStripMenuItem.Name = "displayLAMemoryToolStripMenuItem";
			this.displayLAMemoryToolStripMenuItem.Size = new System.Drawing.Size (214, 22);
			this.displayLAMemoryToolStripMenuItem.Text = "Display LA memory";
			this.displayLAMemoryToolStripMenuItem.Click += new System.EventHandler (this.displayLAMemoryToolStripMenuItem_Click);
			// 
			// helpToolStripButton
			// 
			this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject ("helpToolStripButton.Image")));
			this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolStripButton.Name = "helpToolStripButton";
			this.helpToolStripButton.Size = new System.Drawing.Size (23, 29);
			this.helpToolStripButton.Text = "He&lp";
			this.helpToolStripButton.Click += new System.EventHandler (this.helpToolStripButton_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point (5, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size (14, 13);
			this.label2.TabIndex = 126;
			this.label2.Text = "A";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add (this.sbVoltCurB);
			this.groupBox1.Controls.Add (this.sbTimeCurB);
			this.groupBox1.Controls.Add (this.label4);
			this.groupBox1.Controls.Add (this.sbVoltCurA);
			this.groupBox1.Controls.Add (this.sbTimeCurA);
			this.groupBox1.Controls.Add (this.label2);
			this.groupBox1.Location = new System.Drawing.Point (1, 493);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size (163, 53);
			this.groupBox1.TabIndex = 127;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Cursor Controls";
			// 
			// sbVoltCurB
			// 
			this.sbVoltCurB.ContextMenuStrip = this.contextMenuStripsbVoltCurB;
			this.sbVoltCurB.Location = new System.Drawing.Point (137, 18);
			this.sbVoltCurB.Name = "sbVoltCurB";
			this.sbVoltCurB.Size = new System.Drawing.Size (16, 26);
			this.sbVoltCurB.TabIndex = 131;
			this.sbVoltCurB.Scroll += new System.Windows.Forms.ScrollEventHandler (this.sbVoltCurB_Scroll);
			// 
			// contextMenuStripsbVoltCurB
			// 
			this.contextMenuStripsbVoltCurB.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem5,
			this.toolStripMenuItem7});
			// Three of the cursor menus carry the same Name string, "contextMenuStripCurATime",
			// although they are separate objects.
			this.contextMenuStripsbVoltCurB.Name = "contextMenuStripCurATime";
			this.contextMenuStripsbVoltCurB.Size = new System.Drawing.Size (115, 48);
			this.contextMenuStripsbVoltCurB.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler (this.contextMenuStripsbVoltCurB_ItemClicked);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size (114, 22);
			this.toolStripMenuItem5.Text = "Top";
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size (114, 22);
			this.toolStripMenuItem7.Text = "Bottom";
			// 
			// sbTimeCurB
			// 
			this.sbTimeCurB.ContextMenuStrip = this.contextMenuStripsbTimeCurB;
			this.sbTimeCurB.Location = new System.Drawing.Point (106, 18);
			this.sbTimeCurB.Name = "sbTimeCurB";
			this.sbTimeCurB.Size = new System.Drawing.Size (28, 16);
			this.sbTimeCurB.TabIndex = 130;
			this.sbTimeCurB.Scroll += new System.Windows.Forms.ScrollEventHandler (this.sbTimeCurB_Scroll);
			// 
			// contextMenuStripsbTimeCurB
			// 
			this.contextMenuStripsbTimeCurB.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem1,
			this.toolStripMenuItem2,
			this.toolStripMenuItem3});
			this.contextMenuStripsbTimeCurB.Name = "contextMenuStripCurATime";
			this.contextMenuStripsbTimeCurB.Size = new System.Drawing.Size (119, 70);
			this.contextMenuStripsbTimeCurB.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler (this.contextMenuStripsbTimeCurB_ItemClicked);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size (118, 22);
			this.toolStripMenuItem1.Text = "Start";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size (118, 22);
			this.toolStripMenuItem2.Text = "Window";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size (118, 22);
			this.toolStripMenuItem3.Text = "End";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point (89, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size (14, 13);
			this.label4.TabIndex = 129;
			this.label4.Text = "B";
			// 
			// sbVoltCurA
			// 
			this.sbVoltCurA.ContextMenuStrip = this.contextMenuStripsbVoltCurA;
			this.sbVoltCurA.Location = new System.Drawing.Point (53, 18);
			this.sbVoltCurA.Name = "sbVoltCurA";
			this.sbVoltCurA.Size = new System.Drawing.Size (16, 26);
			// SmallChange 3 applies only to this scroll bar. The other cursor bars keep the
			// default of 1.
			this.sbVoltCurA.SmallChange = 3;
			this.sbVoltCurA.TabIndex = 128;
			this.sbVoltCurA.Scroll += new System.Windows.Forms.ScrollEventHandler (this.sbVoltCurA_Scroll);
			// 
			// contextMenuStripsbVoltCurA
			// 
			this.contextMenuStripsbVoltCurA.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem4,
			this.toolStripMenuItem6});
			this.contextMenuStripsbVoltCurA.Name = "contextMenuStripCurATime";
			this.contextMenuStripsbVoltCurA.Size = new System.Drawing.Size (115, 48);
			this.contextMenuStripsbVoltCurA.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler (this.contextMenuStripsbVoltCurA_ItemClicked);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size (114, 22);
			this.toolStripMenuItem4.Text = "Top";
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size (114, 22);
			this.toolStripMenuItem6.Text = "Bottom";
			// 
			// sbTimeCurA
			// 
			this.sbTimeCurA.ContextMenuStrip = this.contextMenuStripCurATime;
			this.sbTimeCurA.Location = new System.Drawing.Point (22, 18);
			this.sbTimeCurA.Name = "sbTimeCurA";
			this.sbTimeCurA.Size = new System.Drawing.Size (28, 16);
			this.sbTimeCurA.TabIndex = 127;
			this.sbTimeCurA.Scroll += new System.Windows.Forms.ScrollEventHandler (this.sbTimeCurA_Scroll);
			// 
			// contextMenuStripCurATime
			// 
			this.contextMenuStripCurATime.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.startToolStripMenuItem,
			this.windowToolStripMenuItem,
			this.endToolStripMenuItem});
			this.contextMenuStripCurATime.Name = "contextMenuStripCurATime";
			this.contextMenuStripCurATime.Size = new System.Drawing.Size (119, 70);
			this.contextMenuStripCurATime.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler (this.contextMenuStripCurATime_ItemClicked);
			// 
			// startToolStripMenuItem
			// 
			this.startToolStripMenuItem.Name = "startToolStripMenuItem";
			this.startToolStripMenuItem.Size = new System.Drawing.Size (118, 22);
			this.startToolStripMenuItem.Text = "Start";
			// 
			// windowToolStripMenuItem
			// 
			this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
			this.windowToolStripMenuItem.Size = new System.Drawing.Size (118, 22);
			this.windowToolStripMenuItem.Text = "Window";
			// 
			// endToolStripMenuItem
			// 
			this.endToolStripMenuItem.Name = "endToolStripMenuItem";
			this.endToolStripMenuItem.Size = new System.Drawing.Size (118, 22);
			this.endToolStripMenuItem.Text = "End";
			// 
			// checkboxScrollmode
			// 
			this.checkboxScrollmode.AutoSize = true;
			this.checkboxScrollmode.Location = new System.Drawing.Point (45, 598);
			this.checkboxScrollmode.Name = "checkboxScrollmode";
			this.checkboxScrollmode.Size = new System.Drawing.Size (78, 17);
			this.checkboxScrollmode.TabIndex = 128;
			this.checkboxScrollmode.Text = "Scrollmode";
			this.checkboxScrollmode.UseVisualStyleBackColor = true;
			// CheckedChanged fires both on user clicks and when Checked is set in code.
			this.checkboxScrollmode.CheckedChanged += new System.EventHandler (this.checkboxScrollmode_CheckedChanged);
			// 
			// btnCalVbit200
			// 
			this.btnCalVbit200.Location = new System.Drawing.Point (234, 229);
			this.btnCalVbit200.Name = "btnCalVbit200";
			this.btnCalVbit200.Size = new System.Drawing.Size (96, 23);
			this.btnCalVbit200.TabIndex = 130;
			this.btnCalVbit200.Text = "Cal VBit 200msa";
			this.btnCalVbit200.UseVisualStyleBackColor = true;
			this.btnCalVbit200.Click += new System.EventHandler (this.btnCalVbit200_Click);
			// 
			// btnCalibrate200
			// 
			this.btnCalibrate200.Location = new System.Drawing.Point (234, 317);
			this.btnCalibrate200.Name = "btnCalibrate200";
			this.btnCalibrate200.Size = new System.Drawing.Size (96, 23);
			this.btnCalibrate200.TabIndex = 129;
			this.btnCalibrate200.Text = "Cal Offset 200";
			this.btnCalibrate200.UseVisualStyleBackColor = true;
			this.btnCalibrate200.Click += new System.EventHandler (this.btnCalibrate200_Click);
			// 
			// CalOffsetBoth
			// 
			this.CalOffsetBoth.Location = new System.Drawing.Point (493, 148);
			this.CalOffsetBoth.Name = "CalOffsetBoth";
			this.CalOffsetBoth.Size = new System.Drawing.Size (111, 23);
			this.CalOffsetBoth.TabIndex = 131;
			this.CalOffsetBoth.Text = "Cal Offset both";
			this.CalOffsetBoth.UseVisualStyleBackColor = true;
			this.CalOffsetBoth.Click += new System.EventHandler (this.CalOffsetBoth_Click);
			// 
			// tbCalData200
			// 
			this.tbCalData200.Location = new System.Drawing.Point (333, 319);
			this.tbCalData200.Name = "tbCalData200";
			this.tbCalData200.Size = new System.Drawing.Size (304, 20);
			this.tbCalData200.TabIndex = 132;
			// 
			// rdMSO0
			// 
			this.rdMSO0.AutoSize = true;
			// The eight radio buttons sit in one row at y 65 and share the form as parent, so
			// checking one unchecks the others. CheckedChanged fires on both the button that turns
			// on and the one that turns off.
			this.rdMSO0.Location = new System.Drawing.Point (171, 65);
			this.rdMSO0.Name = "rdMSO0";
			this.rdMSO0.Size = new System.Drawing.Size (64, 17);
			this.rdMSO0.TabIndex = 134;
			this.rdMSO0.Text = "rdMSO0";
			this.rdMSO0.UseVisualStyleBackColor = true;
			this.rdMSO0.CheckedChanged += new System.EventHandler (this.rdMSO0_CheckedChanged);
			// 
			// rdMSO1
			// 
			this.rdMSO1.AutoSize = true;
			this.rdMSO1.Location = new System.Drawing.Point (245, 65);
			this.rdMSO1.Name = "rdMSO1";
			this.rdMSO1.Size = new System.Drawing.Size (64, 17);
			this.rdMSO1.TabIndex = 135;
			this.rdMSO1.Text = "rdMSO1";
			this.rdMSO1.UseVisualStyleBackColor = true;
			this.rdMSO1.CheckedChanged += new System.EventHandler (this.rdMSO1_CheckedChanged);
			// 
			// rdMSO2
			// 
			this.rdMSO2.AutoSize = true;
			this.rdMSO2.Location = new System.Drawing.Point (330, 65);
			this.rdMSO2.Name = "rdMSO2";
			this.rdMSO2.Size = new System.Drawing.Size (64, 17);
			this.rdMSO2.TabIndex = 136;
			this.rdMSO2.Text = "rdMSO2";
			this.rdMSO2.UseVisualStyleBackColor = true;
			this.rdMSO2.CheckedChanged += new System.EventHandler (this.rdMSO2_CheckedChanged);
			// 
			// rdMSO3
			// 
			this.rdMSO3.AutoSize = true;
			this.rdMSO3.Location = new System.Drawing.Point (419, 65);
			this.rdMSO3.Name = "rdMSO3";
			this.rdMSO3.Size = new System.Drawing.Size (64, 17);
			this.rdMSO3.TabIndex = 137;
			this.rdMSO3.Text = "rdMSO3";
			this.rdMSO3.UseVisualStyleBackColor = true;
			this.rdMSO3.CheckedChanged += new System.EventHandler (this.rdMSO3_CheckedChanged);
			// 
			// rdMSO4
			// 
			this.rdMSO4.AutoSize = true;
			this.rdMSO4.Location = new System.Drawing.Point (493, 65);
			this.rdMSO4.Name = "rdMSO4";
			this.rdMSO4.Size = new System.Drawing.Size (64, 17);
			this.rdMSO4.TabIndex = 138;
			this.rdMSO4.Text = "rdMSO4";
			this.rdMSO4.UseVisualStyleBackColor = true;
			this.rdMSO4.CheckedChanged += new System.EventHandler (this.rdMSO4_CheckedChanged);
			// 
			// rdMSO5
			// 
			this.rdMSO5.AutoSize = true;
			this.rdMSO5.Location = new System.Drawing.Point (582, 65);
			this.rdMSO5.Name = "rdMSO5";
			this.rdMSO5.Size = new System.Drawing.Size (64, 17);
			this.rdMSO5.TabIndex = 139;
			this.rdMSO5.Text = "rdMSO5";
			this.rdMSO5.UseVisualStyleBackColor = true;
			this.rdMSO5.CheckedChanged += new System.EventHandler (this.rdMSO5_CheckedChanged);
			// 
			// rdMSO6
			// 
			this.rdMSO6.AutoSize = true;
			this.rdMSO6.Location = new System.Drawing.Point (670, 65);
			this.rdMSO6.Name = "rdMSO6";
			this.rdMSO6.Size = new System.Drawing.Size (64, 17);
			this.rdMSO6.TabIndex = 140;
			this.rdMSO6.Text = "rdMSO6";
			this.rdMSO6.UseVisualStyleBackColor = true;
			this.rdMSO6.CheckedChanged += new System.EventHandler (this.rdMSO6_CheckedChanged);
			// 
			// rdMSO7
			// 
			this.rdMSO7.AutoSize = true;
			this.rdMSO7.Location = new System.Drawing.Point (744, 65);
			this.rdMSO7.Name = "rdMSO7";
			this.rdMSO7.Size = new System.Drawing.Size (64, 17);
			this.rdMSO7.TabIndex = 141;
			this.rdMSO7.Text = "rdMSO7";
			this.rdMSO7.UseVisualStyleBackColor = true;
			this.rdMSO7.CheckedChanged += new System.EventHandler (this.rdMSO7_CheckedChanged);
			// 
			// vScrollBarLA
			// 
			this.vScrollBarLA.Location = new System.Drawing.Point (219, 431);
			this.vScrollBarLA.Name = "vScrollBarLA";
			this.vScrollBarLA.Size = new System.Drawing.Size (16, 36);
			this.vScrollBarLA.TabIndex = 142;
			this.vScrollBarLA.Scroll += new System.Windows.Forms.ScrollEventHandler (this.vScrollBarLA_Scroll);
			// 
			// toolStripFFTSetup2
			// 
			this.toolStripFFTSetup2.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripFFTSetup2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripFFTSetup2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// A shorter second FFT strip for A2. It has display, memory and average menus but no
			// window, type or scale combos.
			this.toolStripFFTSetup2.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel1,
			this.toolStripDropDownButton1,
			this.toolStripDropDownButton4,
			this.toolStripDropDownButton5});
			this.toolStripFFTSetup2.Location = new System.Drawing.Point (171, 110);
			this.toolStripFFTSetup2.Name = "toolStripFFTSetup2";
			this.toolStripFFTSetup2.Size = new System.Drawing.Size (210, 25);
			this.toolStripFFTSetup2.TabIndex = 143;
			this.toolStripFFTSetup2.Text = "Setup";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.BackColor = System.Drawing.Color.Black;
			this.toolStripLabel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size (21, 22);
			this.toolStripLabel1.Text = "A2";
			this.toolStripLabel1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton1.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFTDispFFT2,
			this.FFTDispMemory2,
			this.FFTDispAvg2,
			this.toolStripMenuItem11});
			this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDropDownButton1.Image")));
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size (58, 22);
			this.toolStripDropDownButton1.Text = "Display";
			this.toolStripDropDownButton1.ToolTipText = "FFT Setup";
			// 
			// FFTDispFFT2
			// 
			this.FFTDispFFT2.Name = "FFTDispFFT2";
			this.FFTDispFFT2.Size = new System.Drawing.Size (128, 22);
			this.FFTDispFFT2.Text = "FFT";
			this.FFTDispFFT2.Click += new System.EventHandler (this.FFTDispFFT2_Click);
			// 
			// FFTDispMemory2
			// 
			this.FFTDispMemory2.Name = "FFTDispMemory2";
			this.FFTDispMemory2.Size = new System.Drawing.Size (128, 22);
			this.FFTDispMemory2.Text = "Memory";
			this.FFTDispMemory2.Click += new System.EventHandler (this.FFTDispMemory2_Click);
			// 
			// FFTDispAvg2
			// 
			this.FFTDispAvg2.Name = "FFTDispAvg2";
			this.FFTDispAvg2.Size = new System.Drawing.Size (128, 22);
			this.FFTDispAvg2.Text = "Average";
			this.FFTDispAvg2.Click += new System.EventHandler (this.FFTDispAvg2_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFTDispAVGminusMEM2,
			this.FFTDispMEMminusAVG2});
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size (128, 22);
			this.toolStripMenuItem11.Text = "Difference";
			// 
			// FFTDispAVGminusMEM2
			// 
			this.FFTDispAVGminusMEM2.Name = "FFTDispAVGminusMEM2";
			this.FFTDispAVGminusMEM2.Size = new System.Drawing.Size (173, 22);
			this.FFTDispAVGminusMEM2.Text = "Average - Memory";
			this.FFTDispAVGminusMEM2.Click += new System.EventHandler (this.FFTDispAVGminusMEM2_Click);
			// 
			// FFTDispMEMminusAVG2
			// 
			this.FFTDispMEMminusAVG2.Name = "FFTDispMEMminusAVG2";
			this.FFTDispMEMminusAVG2.Size = new System.Drawing.Size (173, 22);
			this.FFTDispMEMminusAVG2.Text = "Memory - Average";
			this.FFTDispMEMminusAVG2.Click += new System.EventHandler (this.FFTDispMEMminusAVG2_Click);
			// 
			// toolStripDropDownButton4
			// 
			this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton4.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.storeFFTToMemoryToolStripMenuItem2,
			this.storeAverageToMemoryToolStripMenuItem2});
			this.toolStripDropDownButton4.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDropDownButton4.Image")));
			this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
			this.toolStripDropDownButton4.Size = new System.Drawing.Size (65, 22);
			this.toolStripDropDownButton4.Text = "Memory";
			// 
			// storeFFTToMemoryToolStripMenuItem2
			// 
			this.storeFFTToMemoryToolStripMenuItem2.Name = "storeFFTToMemoryToolStripMenuItem2";
			this.storeFFTToMemoryToolStripMenuItem2.Size = new System.Drawing.Size (209, 22);
			this.storeFFTToMemoryToolStripMenuItem2.Text = "Store FFT to Memory";
			this.storeFFTToMemoryToolStripMenuItem2.Click += new System.EventHandler (this.storeFFTToMemoryToolStripMenuItem2_Click);
			// 
			// storeAverageToMemoryToolStripMenuItem2
			// 
			this.storeAverageToMemoryToolStripMenuItem2.Name = "storeAverageToMemoryToolStripMenuItem2";
			this.storeAverageToMemoryToolStripMenuItem2.Size = new System.Drawing.Size (209, 22);
			this.storeAverageToMemoryToolStripMenuItem2.Text = "Store Average to Memory";
			this.storeAverageToMemoryToolStripMenuItem2.Click += new System.EventHandler (this.storeAverageToMemoryToolStripMenuItem2_Click);
			// 
			// toolStripDropDownButton5
			// 
			this.toolStripDropDownButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton5.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFToolStripAvgOn2,
			this.toolStripSeparator11,
			this.FFTToolStripAVGreset2,
			this.toolStripMenuItem18});
			this.toolStripDropDownButton5.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDropDownButton5.Image")));
			this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
			this.toolStripDropDownButton5.Size = new System.Drawing.Size (63, 22);
			this.toolStripDropDownButton5.Text = "Average";
			// 
			// FFToolStripAvgOn2
			// 
			this.FFToolStripAvgOn2.Name = "FFToolStripAvgOn2";
			this.FFToolStripAvgOn2.Size = new System.Drawing.Size (189, 22);
			this.FFToolStripAvgOn2.Text = "On";
			this.FFToolStripAvgOn2.Click += new System.EventHandler (this.FFToolStripAvgOn2_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size (186, 6);
			// 
			// FFTToolStripAVGreset2
			// 
			this.FFTToolStripAVGreset2.Name = "FFTToolStripAVGreset2";
			this.FFTToolStripAVGreset2.Size = new System.Drawing.Size (189, 22);
			this.FFTToolStripAVGreset2.Text = "Reset";
			this.FFTToolStripAVGreset2.Click += new System.EventHandler (this.FFTToolStripAVGreset2_Click);
			// 
			// toolStripMenuItem18
			// 
			this.toolStripMenuItem18.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.FFTResetOff2,
			this.FFTReset10_2,
			this.FFTReset20_2,
			this.FFTReset50_2,
			this.FFTReset100_2});
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			this.toolStripMenuItem18.Size = new System.Drawing.Size (189, 22);
			this.toolStripMenuItem18.Text = "Reset after N captures";
			// 
			// FFTResetOff2
			// 
			this.FFTResetOff2.Name = "FFTResetOff2";
			this.FFTResetOff2.Size = new System.Drawing.Size (140, 22);
			this.FFTResetOff2.Text = "Off";
			this.FFTResetOff2.Click += new System.EventHandler (this.FFTResetOff2_Click);
			// 
			// FFTReset10_2
			// 
			this.FFTReset10_2.Name = "FFTReset10_2";
			this.FFTReset10_2.Size = new System.Drawing.Size (140, 22);
			this.FFTReset10_2.Text = "10 captures";
			this.FFTReset10_2.Click += new System.EventHandler (this.FFTReset10_2_Click);
			// 
			// FFTReset20_2
			// 
			this.FFTReset20_2.Name = "FFTReset20_2";
			this.FFTReset20_2.Size = new System.Drawing.Size (140, 22);
			this.FFTReset20_2.Text = "20 captures";
			this.FFTReset20_2.Click += new System.EventHandler (this.FFTReset20_2_Click);
			// 
			// FFTReset50_2
			// 
			this.FFTReset50_2.Name = "FFTReset50_2";
			this.FFTReset50_2.Size = new System.Drawing.Size (140, 22);
			this.FFTReset50_2.Text = "50 captures";
			this.FFTReset50_2.Click += new System.EventHandler (this.FFTReset50_2_Click);
			// 
			// FFTReset100_2
			// 
			this.FFTReset100_2.Name = "FFTReset100_2";
			this.FFTReset100_2.Size = new System.Drawing.Size (140, 22);
			this.FFTReset100_2.Text = "100 captures";
			this.FFTReset100_2.Click += new System.EventHandler (this.FFTReset100_2_Click);
			// 
			// bReadEprom
			// 
			this.bReadEprom.Location = new System.Drawing.Point (733, 147);
			this.bReadEprom.Name = "bReadEprom";
			this.bReadEprom.Size = new System.Drawing.Size (86, 23);
			this.bReadEprom.TabIndex = 144;
			this.bReadEprom.Text = "read EEprom";
			this.bReadEprom.UseVisualStyleBackColor = true;
			this.bReadEprom.Click += new System.EventHandler (this.bReadEprom_Click);
			// 
			// bWriteEEP
			// 
			this.bWriteEEP.Location = new System.Drawing.Point (670, 188);
			this.bWriteEEP.Name = "bWriteEEP";
			this.bWriteEEP.Size = new System.Drawing.Size (138, 23);
			this.bWriteEEP.TabIndex = 145;
			// The doubled ampersand shows a single "&" instead of marking a mnemonic.
			this.bWriteEEP.Text = "Erase && Write EEP";
			this.bWriteEEP.UseVisualStyleBackColor = true;
			this.bWriteEEP.Click += new System.EventHandler (this.bWriteEEP_Click);
			// 
			// tabVertical
			// 
			this.tabVertical.Controls.Add (this.CH1);
			this.tabVertical.Controls.Add (this.CH2);
			this.tabVertical.Location = new System.Drawing.Point (1, 348);
			// Zero margin and zero tab padding keep the tab pages tight inside the 163-pixel
			// column.
			this.tabVertical.Margin = new System.Windows.Forms.Padding (0);
			this.tabVertical.Name = "tabVertical";
			this.tabVertical.Padding = new System.Drawing.Point (0, 0);
			// SelectedIndex is set before the change handler is attached, so selecting A1 here
			// raises no event.
			this.tabVertical.SelectedIndex = 0;
			this.tabVertical.Size = new System.Drawing.Size (163, 157);
			this.tabVertical.TabIndex = 146;
			this.tabVertical.SelectedIndexChanged += new System.EventHandler (this.tabVertical_SelectedIndexChanged);
			// 
			// CH1
			// 
			this.CH1.Controls.Add (this.btnCH1);
			this.CH1.Controls.Add (this.label1);
			this.CH1.Controls.Add (this.label3);
			this.CH1.Controls.Add (this.knobOffset);
			this.CH1.Controls.Add (this.knobVDiv);
			this.CH1.Controls.Add (this.toolStrip4);
			// Both tab pages share location and size; only the selected page is visible.
			this.CH1.Location = new System.Drawing.Point (4, 22);
			this.CH1.Margin = new System.Windows.Forms.Padding (0);
			this.CH1.Name = "CH1";
			this.CH1.Size = new System.Drawing.Size (155, 131);
			this.CH1.TabIndex = 0;
			// The tab captions read "A1" and "A2", while the page names are CH1 and CH2.
			this.CH1.Text = "A1";
			this.CH1.UseVisualStyleBackColor = true;
			// 
			// btnCH1
			// 
			this.btnCH1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnCH1.Location = new System.Drawing.Point (5, 5);
			this.btnCH1.Margin = new System.Windows.Forms.Padding (0);
			this.btnCH1.Name = "btnCH1";
			this.btnCH1.Size = new System.Drawing.Size (17, 17);
			this.btnCH1.TabIndex = 147;
			this.btnCH1.UseVisualStyleBackColor = true;
			// 
			// knobOffset
			// 
			this.knobOffset.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobOffset.ItemStgList = new string[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31",
			"32",
			"33",
			"34",
			"35",
			"36",
			"37",
			"38",
			"39",
			"40",
			"41",
			"42",
			"43",
			"44",
			"45",
			"46",
			"47",
			"48",
			"49",
			"50",
			"51",
			"52",
			"53",
			"54",
			"55",
			"56",
			"57",
			"58",
			"59",
			"60",
			"61",
			"62",
			"63",
			"64",
			"65",
			"66",
			"67",
			"68",
			"69",
			"70",
			"71",
			"72",
			"73",
			"74",
			"75",
			"76",
			"77",
			"78",
			"79",
			"80",
			"81",
			"82",
			"83",
			"84",
			"85",
			"86",
			"87",
			"88",
			"89",
			"90",
			"91",
			"92",
			"93",
			"94",
			"95",
			"96",
			"97",
			"98",
			"99"};
			this.knobOffset.LargeChange = 5;
			this.knobOffset.Location = new System.Drawing.Point (80, 28);
			this.knobOffset.Maximum = 25;
			this.knobOffset.Minimum = 0;
			this.knobOffset.Name = "knobOffset";
			this.knobOffset.ShowLargeScale = true;
			this.knobOffset.ShowSmallScale = false;
			this.knobOffset.ShowValue = true;
			this.knobOffset.Size = new System.Drawing.Size (75, 75);
			this.knobOffset.SmallChange = 1;
			this.knobOffset.TabIndex = 75;
			this.knobOffset.Value = 0;
			this.knobOffset.ValueChanged += new KnobControl.ValueChangedEventHandler (this.knobOffset_ValueChanged);
			// 
			// knobVDiv
			// 
			this.knobVDiv.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobVDiv.ItemStgList = new string[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31",
			"32",
			"33",
			"34",
			"35",
			"36",
			"37",
			"38",
			"39",
			"40",
			"41",
			"42",
			"43",
			"44",
			"45",
			"46",
			"47",
			"48",
			"49",
			"50",
			"51",
			"52",
			"53",
			"54",
			"55",
			"56",
			"57",
			"58",
			"59",
			"60",
			"61",
			"62",
			"63",
			"64",
			"65",
			"66",
			"67",
			"68",
			"69",
			"70",
			"71",
			"72",
			"73",
			"74",
			"75",
			"76",
			"77",
			"78",
			"79",
			"80",
			"81",
			"82",
			"83",
			"84",
			"85",
			"86",
			"87",
			"88",
			"89",
			"90",
			"91",
			"92",
			"93",
			"94",
			"95",
			"96",
			"97",
			"98",
			"99"};
			this.knobVDiv.LargeChange = 5;
			// The V/Div knob sits left of the Offset knob (3 and 80), under their labels at 24 and
			// 98.
			this.knobVDiv.Location = new System.Drawing.Point (3, 28);
			this.knobVDiv.Maximum = 25;
			this.knobVDiv.Minimum = 0;
			this.knobVDiv.Name = "knobVDiv";
			this.knobVDiv.ShowLargeScale = true;
			this.knobVDiv.ShowSmallScale = false;
			this.knobVDiv.ShowValue = true;
			this.knobVDiv.Size = new System.Drawing.Size (75, 75);
			this.knobVDiv.SmallChange = 1;
			this.knobVDiv.TabIndex = 77;
			this.knobVDiv.Value = 0;
			this.knobVDiv.ValueChanged += new KnobControl.ValueChangedEventHandler (this.knobVDiv_ValueChanged);
			// 
			// CH2
			// 
			this.CH2.Controls.Add (this.btnCH2);
			this.CH2.Controls.Add (this.toolStrip5);
			this.CH2.Controls.Add (this.label6);
			this.CH2.Controls.Add (this.label7);
			this.CH2.Controls.Add (this.knobOffset2);
			this.CH2.Controls.Add (this.knobVDiv2);
			this.CH2.Location = new System.Drawing.Point (4, 22);
			this.CH2.Margin = new System.Windows.Forms.Padding (0);
			this.CH2.Name = "CH2";
			this.CH2.Size = new System.Drawing.Size (155, 131);
			this.CH2.TabIndex = 1;
			this.CH2.Text = "A2";
			this.CH2.UseVisualStyleBackColor = true;
			// 
			// btnCH2
			// 
			this.btnCH2.Location = new System.Drawing.Point (5, 5);
			this.btnCH2.Name = "btnCH2";
			this.btnCH2.Size = new System.Drawing.Size (17, 17);
			this.btnCH2.TabIndex = 148;
			this.btnCH2.UseVisualStyleBackColor = true;
			// 
			// toolStrip5
			// 
			this.toolStrip5.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip5.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip5.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProbe2,
			this.toolStripCouple2,
			this.toolStripDropDownButton6});
			this.toolStrip5.Location = new System.Drawing.Point (1, 103);
			this.toolStrip5.Name = "toolStrip5";
			this.toolStrip5.Size = new System.Drawing.Size (130, 25);
			this.toolStrip5.TabIndex = 122;
			this.toolStrip5.Text = "Vertical";
			// 
			// toolStripProbe2
			// 
			this.toolStripProbe2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripProbe2.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripProb1x2,
			this.toolStripProb10x2});
			this.toolStripProbe2.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripProbe2.Image")));
			this.toolStripProbe2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripProbe2.Name = "toolStripProbe2";
			this.toolStripProbe2.Size = new System.Drawing.Size (33, 22);
			this.toolStripProbe2.Text = "1X";
			this.toolStripProbe2.ToolTipText = "Probe attenuation";
			// 
			// toolStripProb1x2
			// 
			this.toolStripProb1x2.Name = "toolStripProb1x2";
			this.toolStripProb1x2.Size = new System.Drawing.Size (125, 22);
			this.toolStripProb1x2.Text = "1x probe";
			this.toolStripProb1x2.Click += new System.EventHandler (this.toolStripProb1x2_Click);
			// 
			// toolStripProb10x2
			// 
			this.toolStripProb10x2.Name = "toolStripProb10x2";
			this.toolStripProb10x2.Size = new System.Drawing.Size (125, 22);
			this.toolStripProb10x2.Text = "10x probe";
			this.toolStripProb10x2.Click += new System.EventHandler (this.toolStripProb10x2_Click);
			// 
			// toolStripCouple2
			// 
			this.toolStripCouple2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripCouple2.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.toolStripCoupleAC2,
			this.toolStripCoupleDC2});
			this.toolStripCouple2.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripCouple2.Image")));
			this.toolStripCouple2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCouple2.Name = "toolStripCouple2";
			this.toolStripCouple2.Size = new System.Drawing.Size (36, 22);
			this.toolStripCouple2.Text = "AC";
			this.toolStripCouple2.ToolTipText = "Probe coupling";
			// 
			// toolStripCoupleAC2
			// 
			this.toolStripCoupleAC2.Name = "toolStripCoupleAC2";
			this.toolStripCoupleAC2.Size = new System.Drawing.Size (90, 22);
			this.toolStripCoupleAC2.Text = "AC";
			this.toolStripCoupleAC2.Click += new System.EventHandler (this.toolStripCoupleAC2_Click);
			// 
			// toolStripCoupleDC2
			// 
			this.toolStripCoupleDC2.Name = "toolStripCoupleDC2";
			this.toolStripCoupleDC2.Size = new System.Drawing.Size (90, 22);
			this.toolStripCoupleDC2.Text = "DC";
			this.toolStripCoupleDC2.Click += new System.EventHandler (this.toolStripCoupleDC2_Click);
			// 
			// toolStripDropDownButton6
			// 
			this.toolStripDropDownButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton6.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
			this.CH2DispOn,
			this.CH2DispOff});
			this.toolStripDropDownButton6.Image = ((System.Drawing.Image)(resources.GetObject ("toolStripDropDownButton6.Image")));
			this.toolStripDropDownButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton6.Name = "toolStripDropDownButton6";
			this.toolStripDropDownButton6.Size = new System.Drawing.Size (58, 22);
			this.toolStripDropDownButton6.Text = "Display";
			// The tooltip says "Ch1" although this strip belongs to the A2 page.
			this.toolStripDropDownButton6.ToolTipText = "Ch1 1 Display";
			// 
			// CH2DispOn
			// 
			this.CH2DispOn.Name = "CH2DispOn";
			this.CH2DispOn.Size = new System.Drawing.Size (91, 22);
			this.CH2DispOn.Text = "On";
			this.CH2DispOn.Click += new System.EventHandler (this.CH2DispOn_Click);
			// 
			// CH2DispOff
			// 
			this.CH2DispOff.Name = "CH2DispOff";
			this.CH2DispOff.Size = new System.Drawing.Size (91, 22);
			this.CH2DispOff.Text = "Off";
			this.CH2DispOff.Click += new System.EventHandler (this.CH2DispOff_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point (98, 7);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size (35, 13);
			this.label6.TabIndex = 120;
			this.label6.Text = "Offset";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point (24, 7);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size (35, 13);
			this.label7.TabIndex = 121;
			this.label7.Text = "V/Div";
			// 
			// knobOffset2
			// 
			this.knobOffset2.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobOffset2.ItemStgList = new string[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31",
			"32",
			"33",
			"34",
			"35",
			"36",
			"37",
			"38",
			"39",
			"40",
			"41",
			"42",
			"43",
			"44",
			"45",
			"46",
			"47",
			"48",
			"49",
			"50",
			"51",
			"52",
			"53",
			"54",
			"55",
			"56",
			"57",
			"58",
			"59",
			"60",
			"61",
			"62",
			"63",
			"64",
			"65",
			"66",
			"67",
			"68",
			"69",
			"70",
			"71",
			"72",
			"73",
			"74",
			"75",
			"76",
			"77",
			"78",
			"79",
			"80",
			"81",
			"82",
			"83",
			"84",
			"85",
			"86",
			"87",
			"88",
			"89",
			"90",
			"91",
			"92",
			"93",
			"94",
			"95",
			"96",
			"97",
			"98",
			"99"};
			this.knobOffset2.LargeChange = 5;
			this.knobOffset2.Location = new System.Drawing.Point (80, 28);
			this.knobOffset2.Maximum = 25;
			this.knobOffset2.Minimum = 0;
			this.knobOffset2.Name = "knobOffset2";
			this.knobOffset2.ShowLargeScale = true;
			this.knobOffset2.ShowSmallScale = false;
			this.knobOffset2.ShowValue = true;
			this.knobOffset2.Size = new System.Drawing.Size (75, 75);
			this.knobOffset2.SmallChange = 1;
			this.knobOffset2.TabIndex = 118;
			this.knobOffset2.Value = 0;
			this.knobOffset2.ValueChanged += new KnobControl.ValueChangedEventHandler (this.knobOffset2_ValueChanged);
			// 
			// knobVDiv2
			// 
			this.knobVDiv2.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobVDiv2.ItemStgList = new string[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31",
			"32",
			"33",
			"34",
			"35",
			"36",
			"37",
			"38",
			"39",
			"40",
			"41",
			"42",
			"43",
			"44",
			"45",
			"46",
			"47",
			"48",
			"49",
			"50",
			"51",
			"52",
			"53",
			"54",
			"55",
			"56",
			"57",
			"58",
			"59",
			"60",
			"61",
			"62",
			"63",
			"64",
			"65",
			"66",
			"67",
			"68",
			"69",
			"70",
			"71",
			"72",
			"73",
			"74",
			"75",
			"76",
			"77",
			"78",
			"79",
			"80",
			"81",
			"82",
			"83",
			"84",
			"85",
			"86",
			"87",
			"88",
			"89",
			"90",
			"91",
			"92",
			"93",
			"94",
			"95",
			"96",
			"97",
			"98",
			"99"};
			this.knobVDiv2.LargeChange = 5;
			this.knobVDiv2.Location = new System.Drawing.Point (2, 28);
			this.knobVDiv2.Maximum = 25;
			this.knobVDiv2.Minimum = 0;
			this.knobVDiv2.Name = "knobVDiv2";
			this.knobVDiv2.ShowLargeScale = true;
			this.knobVDiv2.ShowSmallScale = false;
			this.knobVDiv2.ShowValue = true;
			this.knobVDiv2.Size = new System.Drawing.Size (75, 75);
			this.knobVDiv2.SmallChange = 1;
			this.knobVDiv2.TabIndex = 119;
			this.knobVDiv2.Value = 0;
			this.knobVDiv2.ValueChanged += new KnobControl.ValueChangedEventHandler (this.knobVDiv2_ValueChanged);
			// 
			// btnCalVbit10
			// 
			this.btnCalVbit10.Location = new System.Drawing.Point (234, 174);
			this.btnCalVbit10.Name = "btnCalVbit10";
			this.btnCalVbit10.Size = new System.Drawing.Size (96, 23);
			this.btnCalVbit10.TabIndex = 147;
			this.btnCalVbit10.Text = "Cal VBit 10";
			this.btnCalVbit10.UseVisualStyleBackColor = true;
			this.btnCalVbit10.Click += new System.EventHandler (this.btnCalVbit10_Click);
			// 
			// btnCalVbit10_CH2
			// 
			this.btnCalVbit10_CH2.Location = new System.Drawing.Point (234, 369);
			this.btnCalVbit10_CH2.Name = "btnCalVbit10_CH2";
			this.btnCalVbit10_CH2.Size = new System.Drawing.Size (96, 23);
			this.btnCalVbit10_CH2.TabIndex = 148;
			this.btnCalVbit10_CH2.Text = "Cal VBit 10";
			this.btnCalVbit10_CH2.UseVisualStyleBackColor = true;
			this.btnCalVbit10_CH2.Click += new System.EventHandler (this.btnCalVbit10_CH2_Click);
			// 
			// labelCalCH1
			// 
			this.labelCalCH1.AutoSize = true;
			this.labelCalCH1.Location = new System.Drawing.Point (247, 152);
			this.labelCalCH1.Name = "labelCalCH1";
			this.labelCalCH1.Size = new System.Drawing.Size (41, 13);
			this.labelCalCH1.TabIndex = 149;
			this.labelCalCH1.Text = "Chan 1";
			// 
			// labelCalCH2
			// 
			this.labelCalCH2.AutoSize = true;
			this.labelCalCH2.Location = new System.Drawing.Point (242, 347);
			this.labelCalCH2.Name = "labelCalCH2";
			this.labelCalCH2.Size = new System.Drawing.Size (41, 13);
			this.labelCalCH2.TabIndex = 150;
			this.labelCalCH2.Text = "Chan 2";
			// 
			// btnCalVbit_CH2
			// 
			this.btnCalVbit_CH2.Location = new System.Drawing.Point (234, 398);
			this.btnCalVbit_CH2.Name = "btnCalVbit_CH2";
			this.btnCalVbit_CH2.Size = new System.Drawing.Size (96, 23);
			this.btnCalVbit_CH2.TabIndex = 151;
			this.btnCalVbit_CH2.Text = "Cal VBit";
			this.btnCalVbit_CH2.UseVisualStyleBackColor = true;
			this.btnCalVbit_CH2.Click += new System.EventHandler (this.btnCalVbit_CH2_Click);
			// 
			// btnCalibrate_CH2
			// 
			this.btnCalibrate_CH2.Location = new System.Drawing.Point (234, 463);
			this.btnCalibrate_CH2.Name = "btnCalibrate_CH2";
			this.btnCalibrate_CH2.Size = new System.Drawing.Size (96, 23);
			this.btnCalibrate_CH2.TabIndex = 153;
			this.btnCalibrate_CH2.Text = "Cal Offset ";
			this.btnCalibrate_CH2.UseVisualStyleBackColor = true;
			this.btnCalibrate_CH2.Click += new System.EventHandler (this.btnCalibrate_CH2_Click);
			// 
			// tbCalVbit10_CH1
			// 
			this.tbCalVbit10_CH1.Location = new System.Drawing.Point (333, 176);
			this.tbCalVbit10_CH1.Name = "tbCalVbit10_CH1";
			this.tbCalVbit10_CH1.Size = new System.Drawing.Size (83, 20);
			this.tbCalVbit10_CH1.TabIndex = 155;
			// 
			// tbCalVbit10_CH2
			// 
			this.tbCalVbit10_CH2.Location = new System.Drawing.Point (333, 371);
			this.tbCalVbit10_CH2.Name = "tbCalVbit10_CH2";
			this.tbCalVbit10_CH2.Size = new System.Drawing.Size (83, 20);
			this.tbCalVbit10_CH2.TabIndex = 156;
			// 
			// tbCalVbit_CH1
			// 
			this.tbCalVbit_CH1.Location = new System.Drawing.Point (333, 205);
			this.tbCalVbit_CH1.Name = "tbCalVbit_CH1";
			this.tbCalVbit_CH1.Size = new System.Drawing.Size (83, 20);
			this.tbCalVbit_CH1.TabIndex = 158;
			// 
			// tbCalVbit_CH2
			// 
			this.tbCalVbit_CH2.Location = new System.Drawing.Point (333, 401);
			this.tbCalVbit_CH2.Name = "tbCalVbit_CH2";
			this.tbCalVbit_CH2.Size = new System.Drawing.Size (83, 20);
			this.tbCalVbit_CH2.TabIndex = 159;
			// 
			// tbCalOffset10_CH1
			// 
			this.tbCalOffset10_CH1.Location = new System.Drawing.Point (333, 263);
			this.tbCalOffset10_CH1.Name = "tbCalOffset10_CH1";
			this.tbCalOffset10_CH1.Size = new System.Drawing.Size (301, 20);
			this.tbCalOffset10_CH1.TabIndex = 160;
			// 
			// tbCalOffset10_CH2
			// 
			this.tbCalOffset10_CH2.Location = new System.Drawing.Point (333, 437);
			this.tbCalOffset10_CH2.Name = "tbCalOffset10_CH2";
			this.tbCalOffset10_CH2.Size = new System.Drawing.Size (301, 20);
			this.tbCalOffset10_CH2.TabIndex = 161;
			// 
			// tbCalVbit200msa_CH1
			// 
			this.tbCalVbit200msa_CH1.Location = new System.Drawing.Point (333, 232);
			this.tbCalVbit200msa_CH1.Name = "tbCalVbit200msa_CH1";
			this.tbCalVbit200msa_CH1.Size = new System.Drawing.Size (301, 20);
			this.tbCalVbit200msa_CH1.TabIndex = 162;
			// 
			// tbCalOffset_CH1
			// 
			this.tbCalOffset_CH1.Location = new System.Drawing.Point (333, 289);
			this.tbCalOffset_CH1.Name = "tbCalOffset_CH1";
			this.tbCalOffset_CH1.Size = new System.Drawing.Size (301, 20);
			this.tbCalOffset_CH1.TabIndex = 163;
			// 
			// tbCalOffset_CH2
			// 
			this.tbCalOffset_CH2.Location = new System.Drawing.Point (333, 466);
			this.tbCalOffset_CH2.Name = "tbCalOffset_CH2";
			this.tbCalOffset_CH2.Size = new System.Drawing.Size (301, 20);
			this.tbCalOffset_CH2.TabIndex = 164;
			// 
			// bEraseEPP
			// 
			this.bEraseEPP.Location = new System.Drawing.Point (733, 221);
			this.bEraseEPP.Name = "bEraseEPP";
			this.bEraseEPP.Size = new System.Drawing.Size (75, 23);
			this.bEraseEPP.TabIndex = 165;
			this.bEraseEPP.Text = "Erase EEP";
			this.bEraseEPP.UseVisualStyleBackColor = true;
			this.bEraseEPP.Click += new System.EventHandler (this.bEraseEPP_Click);
			// 
			// ebSerialNum
			// 
			this.ebSerialNum.Location = new System.Drawing.Point (614, 151);
			this.ebSerialNum.Name = "ebSerialNum";
			this.ebSerialNum.Size = new System.Drawing.Size (100, 20);
			this.ebSerialNum.TabIndex = 166;
			this.ebSerialNum.TextChanged += new System.EventHandler (this.ebSerialNum_TextChanged);
			this.ebSerialNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.ebSerialNum_KeyPress);
			// 
			// labelCALSN
			// 
			this.labelCALSN.AutoSize = true;
			this.labelCALSN.Location = new System.Drawing.Point (614, 132);
			this.labelCALSN.Name = "labelCALSN";
			this.labelCALSN.Size = new System.Drawing.Size (54, 13);
			this.labelCALSN.TabIndex = 167;
			this.labelCALSN.Text = "serial num";
			// 
			// bClearStatBoxes
			// 
			this.bClearStatBoxes.Location = new System.Drawing.Point (731, 261);
			this.bClearStatBoxes.Name = "bClearStatBoxes";
			this.bClearStatBoxes.Size = new System.Drawing.Size (75, 23);
			this.bClearStatBoxes.TabIndex = 168;
			this.bClearStatBoxes.Text = "Clear stat";
			this.bClearStatBoxes.UseVisualStyleBackColor = true;
			this.bClearStatBoxes.Click += new System.EventHandler (this.bClearStatBoxes_Click);
			// 
			// label_offset10_CH1
			// 
			this.label_offset10_CH1.AutoSize = true;
			this.label_offset10_CH1.Location = new System.Drawing.Point (276, 266);
			this.label_offset10_CH1.Name = "label_offset10_CH1";
			this.label_offset10_CH1.Size = new System.Drawing.Size (45, 13);
			this.label_offset10_CH1.TabIndex = 169;
			this.label_offset10_CH1.Text = "offset10";
			// 
			// label_offset10_CH2
			// 
			this.label_offset10_CH2.AutoSize = true;
			this.label_offset10_CH2.Location = new System.Drawing.Point (276, 442);
			this.label_offset10_CH2.Name = "label_offset10_CH2";
			this.label_offset10_CH2.Size = new System.Drawing.Size (45, 13);
			this.label_offset10_CH2.TabIndex = 170;
			this.label_offset10_CH2.Text = "offset10";
			// 
			// bWriteEEPUser
			// 
			this.bWriteEEPUser.Location = new System.Drawing.Point (688, 525);
			this.bWriteEEPUser.Name = "bWriteEEPUser";
			this.bWriteEEPUser.Size = new System.Drawing.Size (112, 23);
			this.bWriteEEPUser.TabIndex = 193;
			this.bWriteEEPUser.Text = "Write data to MSO";
			this.bWriteEEPUser.UseVisualStyleBackColor = true;
			this.bWriteEEPUser.Click += new System.EventHandler (this.bWriteEEPUser_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point (616, 569);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size (35, 13);
			this.label8.TabIndex = 194;
			this.label8.Text = "label8";
			// 
			// cbUserCal
			// 
			this.cbUserCal.AutoCompleteCustomSource.AddRange (new string[] {
			"A1 5mv(1x)",
			"A1 100mv(1x)",
			"A1 50mv(10x)",
			"A1 1v(10x)",
			"A2 5mv(1x)",
			"A2 100mv(1x)",
			"A2 50mv(10x)",
			"A2 1v(10x)"});
			this.cbUserCal.FormattingEnabled = true;
			// Four entries; the position in this list is the index seen by the change handler. The
			// box is not DropDownList, so typed text is also accepted.
			this.cbUserCal.Items.AddRange (new object[] {
			"A1 5mv(1x)",
			"A1 100mv(1x)",
			"A2 5mv(1x)",
			"A2 100mv(1x)"});
			this.cbUserCal.Location = new System.Drawing.Point (498, 525);
			this.cbUserCal.Name = "cbUserCal";
			this.cbUserCal.Size = new System.Drawing.Size (120, 21);
			this.cbUserCal.TabIndex = 195;
			this.cbUserCal.SelectedIndexChanged += new System.EventHandler (this.cbUserCal_SelectedIndexChanged);
			// 
			// bUpUser
			// 
			this.bUpUser.Location = new System.Drawing.Point (619, 514);
			this.bUpUser.Name = "bUpUser";
			this.bUpUser.Size = new System.Drawing.Size (63, 23);
			this.bUpUser.TabIndex = 197;
			// The backslash is escaped, so the button text shows "/\ UP".
			this.bUpUser.Text = "/\\ UP";
			this.bUpUser.UseVisualStyleBackColor = true;
			this.bUpUser.Click += new System.EventHandler (this.bUpUser_Click);
			// 
			// bDownUser
			// 
			this.bDownUser.Location = new System.Drawing.Point (619, 543);
			this.bDownUser.Name = "bDownUser";
			this.bDownUser.Size = new System.Drawing.Size (63, 23);
			this.bDownUser.TabIndex = 198;
			this.bDownUser.Text = "\\/ Down";
			this.bDownUser.UseVisualStyleBackColor = true;
			this.bDownUser.Click += new System.EventHandler (this.bDownUser_Click);
			// 
			// lUser1
			// 
			this.lUser1.AutoSize = true;
			this.lUser1.Location = new System.Drawing.Point (403, 530);
			this.lUser1.Name = "lUser1";
			this.lUser1.Size = new System.Drawing.Size (89, 13);
			this.lUser1.TabIndex = 199;
			this.lUser1.Text = "Offset adjustment";
			// 
			// lUser2
			// 
			this.lUser2.AutoSize = true;
			this.lUser2.Location = new System.Drawing.Point (498, 509);
			this.lUser2.Name = "lUser2";
			this.lUser2.Size = new System.Drawing.Size (103, 13);
			this.lUser2.TabIndex = 200;
			this.lUser2.Text = "Select vdiv/channel";
			// 
			// frmDSO
			// 
			this.AllowDrop = true;
			// Design base font cell of 6x13 pixels. With AutoScaleMode Font, all sizes scale by
			// the ratio of the actual font to this base.
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size (818, 671);
			// Add order sets z-order: controls added earlier are drawn above those added later
			// where they overlap.
			this.Controls.Add (this.lUser2);
			this.Controls.Add (this.lUser1);
			this.Controls.Add (this.bDownUser);
			this.Controls.Add (this.bUpUser);
			this.Controls.Add (this.cbUserCal);
			this.Controls.Add (this.label8);
			this.Controls.Add (this.bWriteEEPUser);
			this.Controls.Add (this.label_offset10_CH2);
			this.Controls.Add (this.label_offset10_CH1);
			this.Controls.Add (this.bClearStatBoxes);
			this.Controls.Add (this.labelCALSN);
			this.Controls.Add (this.ebSerialNum);
			this.Controls.Add (this.bEraseEPP);
			this.Controls.Add (this.tbCalOffset_CH2);
			this.Controls.Add (this.tbCalOffset_CH1);
			this.Controls.Add (this.tbCalVbit200msa_CH1);
			this.Controls.Add (this.tbCalOffset10_CH2);
			this.Controls.Add (this.tbCalOffset10_CH1);
			this.Controls.Add (this.tbCalVbit_CH2);
			this.Controls.Add (this.tbCalVbit10_CH2);
			this.Controls.Add (this.tbCalVbit10_CH1);
			this.Controls.Add (this.labelCalCH1);
			this.Controls.Add (this.tabVertical);
			this.Controls.Add (this.toolStripFFTSetup2);
			this.Controls.Add (this.tbCalVbit_CH1);
			this.Controls.Add (this.rdMSO7);
			this.Controls.Add (this.rdMSO6);
			this.Controls.Add (this.rdMSO5);
			this.Controls.Add (this.btnCalVbit_CH2);
			this.Controls.Add (this.rdMSO4);
			this.Controls.Add (this.btnCalVbit10);
			this.Controls.Add (this.rdMSO3);
			this.Controls.Add (this.bWriteEEP);
			this.Controls.Add (this.btnCalibrate_CH2);
			this.Controls.Add (this.labelCalCH2);
			this.Controls.Add (this.rdMSO2);
			this.Controls.Add (this.btnCalVbit10_CH2);
			this.Controls.Add (this.rdMSO1);
			this.Controls.Add (this.rdMSO0);
			this.Controls.Add (this.btnNormal);
			this.Controls.Add (this.checkboxScrollmode);
			this.Controls.Add (this.bReadEprom);
			this.Controls.Add (this.groupBox1);
			this.Controls.Add (this.vScrollBarLA);
			this.Controls.Add (this.btnPG_GO_STOP);
			this.Controls.Add (this.btnAuto);
			this.Controls.Add (this.btnCalVbit);
			this.Controls.Add (this.tbCalData200);
			this.Controls.Add (this.btnSingle);
			this.Controls.Add (this.vScrollBar1);
			this.Controls.Add (this.btnCalVbit200);
			this.Controls.Add (this.btnCalibrate200);
			this.Controls.Add (this.hScrollBar1);
			this.Controls.Add (this.gbHorizontal);
			this.Controls.Add (this.CalOffsetBoth);
			this.Controls.Add (this.tbTriggerStatus);
			this.Controls.Add (this.GoCap);
			this.Controls.Add (this.btnCalibrateStop);
			this.Controls.Add (this.Status);
			this.Controls.Add (this.tbCalData);
			this.Controls.Add (this.toolStrip1);
			this.Controls.Add (this.toolStripTDR);
			this.Controls.Add (this.toolStripFFTSetup);
			this.Controls.Add (this.gbTrigChan);
			this.Controls.Add (this.btnCalibrate);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			// Double buffering paints into an off-screen buffer first, which avoids flicker when
			// the Paint handler redraws the whole trace area.
			this.DoubleBuffered = true;
			this.helpProvider1.SetHelpNavigator (this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.Name = "frmDSO";
			this.helpProvider1.SetShowHelp (this, true);
			this.Text = "MSO-19 Mixed Signal Oscilloscope";
			// Many form events are wired. KeyPreview gives KeyDown and KeyPress on the form every
			// key before the focused child sees it.
			this.KeyPreview = true;
			this.Activated += new System.EventHandler (this.frmDSO_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.frmDSO_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler (this.frmDSO_FormClosed);
			this.Load += new System.EventHandler (this.frmDSO_Load);
			this.Shown += new System.EventHandler (this.frmDSO_Shown);
			this.ClientSizeChanged += new System.EventHandler (this.frmDSO_ClientSizeChanged);
			this.DragDrop += new System.Windows.Forms.DragEventHandler (this.frmDSO_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler (this.frmDSO_DragOver);
			this.Paint += new System.Windows.Forms.PaintEventHandler (this.frmDSO_Paint);
			this.Enter += new System.EventHandler (this.frmDSO_Enter);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler (this.frmDSO_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler (this.frmDSO_KeyPress);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler (this.frmDSO_MouseDown);
			this.MouseEnter += new System.EventHandler (this.frmDSO_MouseEnter);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler (this.frmDSO_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler (this.frmDSO_MouseUp);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler (this.frmDSO_PreviewKeyDown);
			this.Resize += new System.EventHandler (this.frmDSO_Resize);
			this.Validated += new System.EventHandler (this.frmDSO_Validated);
			// ResumeLayout(false) lifts the suspension without an immediate relayout, and
			// PerformLayout then lays out once. Context menus skip PerformLayout because they are
			// not shown yet.
			this.gbTrigChan.ResumeLayout (false);
			this.gbTrigChan.PerformLayout ();
			this.toolStrip3.ResumeLayout (false);
			this.toolStrip3.PerformLayout ();
			this.toolStrip4.ResumeLayout (false);
			this.toolStrip4.PerformLayout ();
			this.gbHorizontal.ResumeLayout (false);
			this.gbHorizontal.PerformLayout ();
			this.toolStrip2.ResumeLayout (false);
			this.toolStrip2.PerformLayout ();
			this.contextMenuStrip1.ResumeLayout (false);
			this.contextMenuStrip2.ResumeLayout (false);
			this.toolStripFFTSetup.ResumeLayout (false);
			this.toolStripFFTSetup.PerformLayout ();
			this.toolStripTDR.ResumeLayout (false);
			this.toolStripTDR.PerformLayout ();
			this.toolStrip1.ResumeLayout (false);
			this.toolStrip1.PerformLayout ();
			this.groupBox1.ResumeLayout (false);
			this.groupBox1.PerformLayout ();
			this.contextMenuStripsbVoltCurB.ResumeLayout (false);
			this.contextMenuStripsbTimeCurB.ResumeLayout (false);
			this.contextMenuStripsbVoltCurA.ResumeLayout (false);
			this.contextMenuStripCurATime.ResumeLayout (false);
			this.toolStripFFTSetup2.ResumeLayout (false);
			this.toolStripFFTSetup2.PerformLayout ();
			// The tab control resumes without PerformLayout; its pages and their strips are laid
			// out by their own calls below.
			this.tabVertical.ResumeLayout (false);
			this.CH1.ResumeLayout (false);
			this.CH1.PerformLayout ();
			this.CH2.ResumeLayout (false);
			this.CH2.PerformLayout ();
			this.toolStrip5.ResumeLayout (false);
			this.toolStrip5.PerformLayout ();
			// The form itself resumes last, after all children, so the final layout pass sees
			// every child already arranged.
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}

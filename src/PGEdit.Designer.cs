namespace MSO1800
{
    partial class PGEdit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblZoom;
        private System.Windows.Forms.ComboBox cbZoom;
        private System.Windows.Forms.Button btnHigh;
        private System.Windows.Forms.Button btnLow;
        private System.Windows.Forms.Button btnToggle;
        private System.Windows.Forms.Button btnClock;
        private System.Windows.Forms.Button btnSPI;
        private System.Windows.Forms.Label lblSelection;
        private System.Windows.Forms.Button btnClose;
        private PatternPanel pnlPattern;
        private System.Windows.Forms.HScrollBar sbScroll;
        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.Label lblStartMode;
        private System.Windows.Forms.ComboBox cbStartMode;
        private System.Windows.Forms.CheckBox chkLoop;
        private System.Windows.Forms.Label lblLoopCnt;
        private System.Windows.Forms.NumericUpDown nudLoopCnt;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.NumericUpDown nudStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.NumericUpDown nudEnd;
        private System.Windows.Forms.GroupBox gbEnable;
        private System.Windows.Forms.CheckBox[] chkEnable;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblZoom = new System.Windows.Forms.Label();
            this.cbZoom = new System.Windows.Forms.ComboBox();
            this.btnHigh = new System.Windows.Forms.Button();
            this.btnLow = new System.Windows.Forms.Button();
            this.btnToggle = new System.Windows.Forms.Button();
            this.btnClock = new System.Windows.Forms.Button();
            this.btnSPI = new System.Windows.Forms.Button();
            this.lblSelection = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlPattern = new PatternPanel();
            this.sbScroll = new System.Windows.Forms.HScrollBar();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.lblStartMode = new System.Windows.Forms.Label();
            this.cbStartMode = new System.Windows.Forms.ComboBox();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.lblLoopCnt = new System.Windows.Forms.Label();
            this.nudLoopCnt = new System.Windows.Forms.NumericUpDown();
            this.lblInterval = new System.Windows.Forms.Label();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.lblStart = new System.Windows.Forms.Label();
            this.nudStart = new System.Windows.Forms.NumericUpDown();
            this.lblEnd = new System.Windows.Forms.Label();
            this.nudEnd = new System.Windows.Forms.NumericUpDown();
            this.gbEnable = new System.Windows.Forms.GroupBox();
            this.chkEnable = new System.Windows.Forms.CheckBox[8];
            ((System.ComponentModel.ISupportInitialize)(this.nudLoopCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).BeginInit();
            this.gbSettings.SuspendLayout();
            this.gbEnable.SuspendLayout();
            this.SuspendLayout();
            // lblZoom
            this.lblZoom.AutoSize = true;
            this.lblZoom.Location = new System.Drawing.Point(8, 14);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Text = "Zoom";
            // cbZoom
            this.cbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZoom.Items.AddRange(new object[] {
            "Fit to window",
            "1:1",
            "1:2",
            "1:5",
            "1:10"});
            this.cbZoom.Location = new System.Drawing.Point(48, 10);
            this.cbZoom.Name = "cbZoom";
            this.cbZoom.Size = new System.Drawing.Size(92, 21);
            this.cbZoom.TabIndex = 0;
            this.cbZoom.SelectedIndexChanged += new System.EventHandler(this.cbZoom_SelectedIndexChanged);
            // btnHigh
            this.btnHigh.Location = new System.Drawing.Point(152, 9);
            this.btnHigh.Name = "btnHigh";
            this.btnHigh.Size = new System.Drawing.Size(72, 23);
            this.btnHigh.TabIndex = 1;
            this.btnHigh.Text = "Set high";
            this.btnHigh.UseVisualStyleBackColor = true;
            this.btnHigh.Click += new System.EventHandler(this.btnHigh_Click);
            // btnLow
            this.btnLow.Location = new System.Drawing.Point(228, 9);
            this.btnLow.Name = "btnLow";
            this.btnLow.Size = new System.Drawing.Size(72, 23);
            this.btnLow.TabIndex = 2;
            this.btnLow.Text = "Set low";
            this.btnLow.UseVisualStyleBackColor = true;
            this.btnLow.Click += new System.EventHandler(this.btnLow_Click);
            // btnToggle
            this.btnToggle.Location = new System.Drawing.Point(304, 9);
            this.btnToggle.Name = "btnToggle";
            this.btnToggle.Size = new System.Drawing.Size(72, 23);
            this.btnToggle.TabIndex = 3;
            this.btnToggle.Text = "Toggle";
            this.btnToggle.UseVisualStyleBackColor = true;
            this.btnToggle.Click += new System.EventHandler(this.btnToggle_Click);
            // btnClock
            this.btnClock.Location = new System.Drawing.Point(380, 9);
            this.btnClock.Name = "btnClock";
            this.btnClock.Size = new System.Drawing.Size(72, 23);
            this.btnClock.TabIndex = 4;
            this.btnClock.Text = "Clock...";
            this.btnClock.UseVisualStyleBackColor = true;
            this.btnClock.Click += new System.EventHandler(this.btnClock_Click);
            // btnSPI
            this.btnSPI.Location = new System.Drawing.Point(456, 9);
            this.btnSPI.Name = "btnSPI";
            this.btnSPI.Size = new System.Drawing.Size(72, 23);
            this.btnSPI.TabIndex = 5;
            this.btnSPI.Text = "SPI...";
            this.btnSPI.UseVisualStyleBackColor = true;
            this.btnSPI.Click += new System.EventHandler(this.btnSPI_Click);
            // lblSelection
            this.lblSelection.AutoSize = true;
            this.lblSelection.Location = new System.Drawing.Point(540, 14);
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.Text = "Selection:";
            // btnClose
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(817, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // pnlPattern
            this.pnlPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPattern.BackColor = System.Drawing.Color.Black;
            this.pnlPattern.Location = new System.Drawing.Point(8, 40);
            this.pnlPattern.Name = "pnlPattern";
            this.pnlPattern.Size = new System.Drawing.Size(884, 290);
            this.pnlPattern.TabIndex = 7;
            this.pnlPattern.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPattern_Paint);
            this.pnlPattern.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlPattern_MouseDown);
            this.pnlPattern.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPattern_MouseMove);
            this.pnlPattern.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlPattern_MouseUp);
            this.pnlPattern.Resize += new System.EventHandler(this.pnlPattern_Resize);
            // sbScroll
            this.sbScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbScroll.Location = new System.Drawing.Point(8, 332);
            this.sbScroll.Maximum = 1023;
            this.sbScroll.Name = "sbScroll";
            this.sbScroll.Size = new System.Drawing.Size(884, 17);
            this.sbScroll.TabIndex = 8;
            this.sbScroll.ValueChanged += new System.EventHandler(this.sbScroll_ValueChanged);
            // gbSettings
            this.gbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbSettings.Controls.Add(this.lblStartMode);
            this.gbSettings.Controls.Add(this.cbStartMode);
            this.gbSettings.Controls.Add(this.chkLoop);
            this.gbSettings.Controls.Add(this.lblLoopCnt);
            this.gbSettings.Controls.Add(this.nudLoopCnt);
            this.gbSettings.Controls.Add(this.lblInterval);
            this.gbSettings.Controls.Add(this.nudInterval);
            this.gbSettings.Controls.Add(this.lblStart);
            this.gbSettings.Controls.Add(this.nudStart);
            this.gbSettings.Controls.Add(this.lblEnd);
            this.gbSettings.Controls.Add(this.nudEnd);
            this.gbSettings.Location = new System.Drawing.Point(8, 356);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(470, 105);
            this.gbSettings.TabIndex = 9;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Output";
            // lblStartMode
            this.lblStartMode.AutoSize = true;
            this.lblStartMode.Location = new System.Drawing.Point(10, 22);
            this.lblStartMode.Name = "lblStartMode";
            this.lblStartMode.Text = "Start mode";
            // cbStartMode
            this.cbStartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartMode.Items.AddRange(new object[] {
            "Off",
            "Sync with GO/STOP",
            "Sync with trigger",
            "Manual (PG GO button)"});
            this.cbStartMode.Location = new System.Drawing.Point(90, 19);
            this.cbStartMode.Name = "cbStartMode";
            this.cbStartMode.Size = new System.Drawing.Size(170, 21);
            this.cbStartMode.TabIndex = 0;
            this.cbStartMode.SelectedIndexChanged += new System.EventHandler(this.cbStartMode_SelectedIndexChanged);
            // chkLoop
            this.chkLoop.AutoSize = true;
            this.chkLoop.Location = new System.Drawing.Point(12, 49);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.TabIndex = 1;
            this.chkLoop.Text = "Continuous loop";
            this.chkLoop.UseVisualStyleBackColor = true;
            this.chkLoop.CheckedChanged += new System.EventHandler(this.chkLoop_CheckedChanged);
            // lblLoopCnt
            this.lblLoopCnt.AutoSize = true;
            this.lblLoopCnt.Location = new System.Drawing.Point(130, 50);
            this.lblLoopCnt.Name = "lblLoopCnt";
            this.lblLoopCnt.Text = "Loop count";
            // nudLoopCnt
            this.nudLoopCnt.Location = new System.Drawing.Point(200, 47);
            this.nudLoopCnt.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.nudLoopCnt.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLoopCnt.Name = "nudLoopCnt";
            this.nudLoopCnt.Size = new System.Drawing.Size(60, 20);
            this.nudLoopCnt.TabIndex = 2;
            this.nudLoopCnt.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLoopCnt.ValueChanged += new System.EventHandler(this.nudLoopCnt_ValueChanged);
            // lblInterval
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(10, 78);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Text = "Sample interval (ns)";
            // nudInterval
            this.nudInterval.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudInterval.Location = new System.Drawing.Point(130, 75);
            this.nudInterval.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.nudInterval.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Size = new System.Drawing.Size(130, 20);
            this.nudInterval.TabIndex = 3;
            this.nudInterval.ThousandsSeparator = true;
            this.nudInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudInterval.ValueChanged += new System.EventHandler(this.nudInterval_ValueChanged);
            // lblStart
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(290, 22);
            this.lblStart.Name = "lblStart";
            this.lblStart.Text = "Output start";
            // nudStart
            this.nudStart.Location = new System.Drawing.Point(380, 19);
            this.nudStart.Maximum = new decimal(new int[] { 1023, 0, 0, 0 });
            this.nudStart.Name = "nudStart";
            this.nudStart.Size = new System.Drawing.Size(70, 20);
            this.nudStart.TabIndex = 4;
            this.nudStart.ValueChanged += new System.EventHandler(this.nudStart_ValueChanged);
            // lblEnd
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(290, 50);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Text = "Output end";
            // nudEnd
            this.nudEnd.Location = new System.Drawing.Point(380, 47);
            this.nudEnd.Maximum = new decimal(new int[] { 1023, 0, 0, 0 });
            this.nudEnd.Name = "nudEnd";
            this.nudEnd.Size = new System.Drawing.Size(70, 20);
            this.nudEnd.TabIndex = 5;
            this.nudEnd.Value = new decimal(new int[] { 1023, 0, 0, 0 });
            this.nudEnd.ValueChanged += new System.EventHandler(this.nudEnd_ValueChanged);
            // gbEnable: one check box per channel, bit n of PGOutputEnable
            this.gbEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            for (int ch = 0; ch < 8; ch++)
            {
                this.chkEnable[ch] = new System.Windows.Forms.CheckBox();
                this.chkEnable[ch].AutoSize = true;
                this.chkEnable[ch].Location = new System.Drawing.Point(12 + (ch % 4) * 70, 22 + (ch / 4) * 28);
                this.chkEnable[ch].Name = "chkEnable" + ch.ToString();
                this.chkEnable[ch].TabIndex = ch;
                this.chkEnable[ch].Text = "Ch " + ch.ToString();
                this.chkEnable[ch].UseVisualStyleBackColor = true;
                this.chkEnable[ch].CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
                this.gbEnable.Controls.Add(this.chkEnable[ch]);
            }
            this.gbEnable.Location = new System.Drawing.Point(486, 356);
            this.gbEnable.Name = "gbEnable";
            this.gbEnable.Size = new System.Drawing.Size(290, 105);
            this.gbEnable.TabIndex = 10;
            this.gbEnable.TabStop = false;
            this.gbEnable.Text = "Output enable";
            // PGEdit
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(900, 470);
            this.Controls.Add(this.lblZoom);
            this.Controls.Add(this.cbZoom);
            this.Controls.Add(this.btnHigh);
            this.Controls.Add(this.btnLow);
            this.Controls.Add(this.btnToggle);
            this.Controls.Add(this.btnClock);
            this.Controls.Add(this.btnSPI);
            this.Controls.Add(this.lblSelection);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlPattern);
            this.Controls.Add(this.sbScroll);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.gbEnable);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 460);
            this.Name = "PGEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pattern generator editor";
            this.Load += new System.EventHandler(this.PGEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudLoopCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).EndInit();
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            this.gbEnable.ResumeLayout(false);
            this.gbEnable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

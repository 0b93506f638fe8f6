namespace MSO1800
{
    partial class PGEditSPIWiz
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PGEditSPIWiz));
            this.lbSPICommands = new System.Windows.Forms.ListBox();
            this.btnSOAppend = new System.Windows.Forms.Button();
            this.tbSOData = new System.Windows.Forms.TextBox();
            this.btnSIAppend = new System.Windows.Forms.Button();
            this.tbSIData = new System.Windows.Forms.TextBox();
            this.cbSPISamplesPerClock = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnMoveUP = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.gbSO = new System.Windows.Forms.GroupBox();
            this.gbSI = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkRenameChannels = new System.Windows.Forms.CheckBox();
            this.chkCSActiveLow = new System.Windows.Forms.CheckBox();
            this.chkCSSetUnusedBits = new System.Windows.Forms.CheckBox();
            this.cbSPIMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbSO.SuspendLayout();
            this.gbSI.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbSPICommands
            // 
            this.lbSPICommands.FormattingEnabled = true;
            this.lbSPICommands.Location = new System.Drawing.Point(2, 1);
            this.lbSPICommands.Name = "lbSPICommands";
            this.lbSPICommands.Size = new System.Drawing.Size(147, 264);
            this.lbSPICommands.TabIndex = 0;
            this.lbSPICommands.SelectedIndexChanged += new System.EventHandler(this.lbSPICommands_SelectedIndexChanged);
            // 
            // btnSOAppend
            // 
            this.btnSOAppend.Location = new System.Drawing.Point(53, 18);
            this.btnSOAppend.Name = "btnSOAppend";
            this.btnSOAppend.Size = new System.Drawing.Size(134, 23);
            this.btnSOAppend.TabIndex = 1;
            this.btnSOAppend.Text = "Read 'N' bytes from SO";
            this.btnSOAppend.UseVisualStyleBackColor = true;
            this.btnSOAppend.Click += new System.EventHandler(this.btnSOAppend_Click);
            // 
            // tbSOData
            // 
            this.tbSOData.Location = new System.Drawing.Point(6, 21);
            this.tbSOData.MaxLength = 2;
            this.tbSOData.Name = "tbSOData";
            this.tbSOData.Size = new System.Drawing.Size(27, 20);
            this.tbSOData.TabIndex = 2;
            this.tbSOData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSOData_KeyPress);
            // 
            // btnSIAppend
            // 
            this.btnSIAppend.Location = new System.Drawing.Point(55, 19);
            this.btnSIAppend.Name = "btnSIAppend";
            this.btnSIAppend.Size = new System.Drawing.Size(134, 23);
            this.btnSIAppend.TabIndex = 5;
            this.btnSIAppend.Text = "Add data to SI stream";
            this.btnSIAppend.UseVisualStyleBackColor = true;
            this.btnSIAppend.Click += new System.EventHandler(this.btnSIAppend_Click);
            // 
            // tbSIData
            // 
            this.tbSIData.Location = new System.Drawing.Point(8, 22);
            this.tbSIData.MaxLength = 2;
            this.tbSIData.Name = "tbSIData";
            this.tbSIData.Size = new System.Drawing.Size(27, 20);
            this.tbSIData.TabIndex = 8;
            this.tbSIData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSIData_KeyPress);
            // 
            // cbSPISamplesPerClock
            // 
            this.cbSPISamplesPerClock.FormattingEnabled = true;
            this.cbSPISamplesPerClock.Items.AddRange(new object[] {
            "2",
            "4",
            "6",
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "30",
            "32",
            "34",
            "36",
            "38",
            "40",
            "42",
            "44",
            "46",
            "48",
            "50"});
            this.cbSPISamplesPerClock.Location = new System.Drawing.Point(159, 5);
            this.cbSPISamplesPerClock.Name = "cbSPISamplesPerClock";
            this.cbSPISamplesPerClock.Size = new System.Drawing.Size(57, 21);
            this.cbSPISamplesPerClock.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(222, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Samples per SPI clock";
            // 
            // btnMoveUP
            // 
            this.btnMoveUP.Location = new System.Drawing.Point(2, 271);
            this.btnMoveUP.Name = "btnMoveUP";
            this.btnMoveUP.Size = new System.Drawing.Size(65, 23);
            this.btnMoveUP.TabIndex = 11;
            this.btnMoveUP.Text = "Move up";
            this.btnMoveUP.UseVisualStyleBackColor = true;
            this.btnMoveUP.Click += new System.EventHandler(this.btnMoveUP_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(73, 271);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(76, 23);
            this.btnMoveDown.TabIndex = 12;
            this.btnMoveDown.Text = "Move down";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(38, 300);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(76, 23);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Location = new System.Drawing.Point(352, 12);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(60, 23);
            this.btnDone.TabIndex = 14;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // gbSO
            // 
            this.gbSO.Controls.Add(this.tbSOData);
            this.gbSO.Controls.Add(this.btnSOAppend);
            this.gbSO.Location = new System.Drawing.Point(159, 207);
            this.gbSO.Name = "gbSO";
            this.gbSO.Size = new System.Drawing.Size(195, 51);
            this.gbSO.TabIndex = 15;
            this.gbSO.TabStop = false;
            this.gbSO.Text = "SO";
            // 
            // gbSI
            // 
            this.gbSI.Controls.Add(this.btnSIAppend);
            this.gbSI.Controls.Add(this.tbSIData);
            this.gbSI.Location = new System.Drawing.Point(159, 150);
            this.gbSI.Name = "gbSI";
            this.gbSI.Size = new System.Drawing.Size(195, 51);
            this.gbSI.TabIndex = 16;
            this.gbSI.TabStop = false;
            this.gbSI.Text = "SI";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(159, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "CS = 0,CLK = 1,SI = 2, SO = 3";
            // 
            // chkRenameChannels
            // 
            this.chkRenameChannels.AutoSize = true;
            this.chkRenameChannels.Location = new System.Drawing.Point(159, 99);
            this.chkRenameChannels.Name = "chkRenameChannels";
            this.chkRenameChannels.Size = new System.Drawing.Size(146, 17);
            this.chkRenameChannels.TabIndex = 19;
            this.chkRenameChannels.Text = "Rename channels on exit";
            this.chkRenameChannels.UseVisualStyleBackColor = true;
            // 
            // chkCSActiveLow
            // 
            this.chkCSActiveLow.AutoSize = true;
            this.chkCSActiveLow.Location = new System.Drawing.Point(159, 53);
            this.chkCSActiveLow.Name = "chkCSActiveLow";
            this.chkCSActiveLow.Size = new System.Drawing.Size(135, 17);
            this.chkCSActiveLow.TabIndex = 20;
            this.chkCSActiveLow.Text = "CS active low (default) ";
            this.chkCSActiveLow.UseVisualStyleBackColor = true;
            // 
            // chkCSSetUnusedBits
            // 
            this.chkCSSetUnusedBits.AutoSize = true;
            this.chkCSSetUnusedBits.Location = new System.Drawing.Point(159, 119);
            this.chkCSSetUnusedBits.Name = "chkCSSetUnusedBits";
            this.chkCSSetUnusedBits.Size = new System.Drawing.Size(190, 17);
            this.chkCSSetUnusedBits.TabIndex = 21;
            this.chkCSSetUnusedBits.Text = "Set unused CS samples to inactive";
            this.chkCSSetUnusedBits.UseVisualStyleBackColor = true;
            // 
            // cbSPIMode
            // 
            this.cbSPIMode.FormattingEnabled = true;
            this.cbSPIMode.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cbSPIMode.Location = new System.Drawing.Point(159, 29);
            this.cbSPIMode.Name = "cbSPIMode";
            this.cbSPIMode.Size = new System.Drawing.Size(57, 21);
            this.cbSPIMode.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(222, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "SPI Mode";
            // 
            // PGEditSPIWiz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 335);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbSPIMode);
            this.Controls.Add(this.chkCSSetUnusedBits);
            this.Controls.Add(this.chkCSActiveLow);
            this.Controls.Add(this.chkRenameChannels);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbSI);
            this.Controls.Add(this.gbSO);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbSPISamplesPerClock);
            this.Controls.Add(this.lbSPICommands);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PGEditSPIWiz";
            this.Text = "SPI wizard: Pattern generator ";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PGEditSPIWiz_Load);
            this.gbSO.ResumeLayout(false);
            this.gbSO.PerformLayout();
            this.gbSI.ResumeLayout(false);
            this.gbSI.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox lbSPICommands;
        private System.Windows.Forms.Button btnSOAppend;
        private System.Windows.Forms.TextBox tbSOData;
        private System.Windows.Forms.Button btnSIAppend;
        private System.Windows.Forms.TextBox tbSIData;
        private System.Windows.Forms.ComboBox cbSPISamplesPerClock;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnMoveUP;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.GroupBox gbSO;
        private System.Windows.Forms.GroupBox gbSI;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkRenameChannels;
        private System.Windows.Forms.CheckBox chkCSActiveLow;
        private System.Windows.Forms.CheckBox chkCSSetUnusedBits;
        private System.Windows.Forms.ComboBox cbSPIMode;
        private System.Windows.Forms.Label label2;
    }
}

namespace MSO1800
{
    partial class PGClock
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbLow;
        private System.Windows.Forms.TextBox tbHigh;
        private System.Windows.Forms.ComboBox cbStartMode;
        private System.Windows.Forms.Button button1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PGClock));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbLow = new System.Windows.Forms.TextBox();
            this.tbHigh = new System.Windows.Forms.TextBox();
            this.cbStartMode = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of low samples";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Number of high samples";
            // 
            // tbLow
            // 
            this.tbLow.Location = new System.Drawing.Point(149, 48);
            this.tbLow.Name = "tbLow";
            this.tbLow.Size = new System.Drawing.Size(66, 20);
            this.tbLow.TabIndex = 2;
            this.tbLow.TextChanged += new System.EventHandler(this.tbLow_TextChanged);
            this.tbLow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLow_KeyPress);
            // 
            // tbHigh
            // 
            this.tbHigh.Location = new System.Drawing.Point(149, 74);
            this.tbHigh.Name = "tbHigh";
            this.tbHigh.Size = new System.Drawing.Size(66, 20);
            this.tbHigh.TabIndex = 3;
            this.tbHigh.TextChanged += new System.EventHandler(this.tbHigh_TextChanged);
            this.tbHigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHigh_KeyPress);
            // 
            // cbStartMode
            // 
            this.cbStartMode.FormattingEnabled = true;
            this.cbStartMode.Items.AddRange(new object[] {
            "Start with low",
            "Start with high"});
            this.cbStartMode.Location = new System.Drawing.Point(15, 12);
            this.cbStartMode.Name = "cbStartMode";
            this.cbStartMode.Size = new System.Drawing.Size(147, 21);
            this.cbStartMode.TabIndex = 4;
            this.cbStartMode.SelectedIndexChanged += new System.EventHandler(this.cbStartMode_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(229, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(47, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // PGClock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 110);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cbStartMode);
            this.Controls.Add(this.tbHigh);
            this.Controls.Add(this.tbLow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PGClock";
            this.Text = "Clock wizard: Pattern Generator";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PGClock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace HMT.controls.input
{
    partial class ucLTF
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
            this.gbLTF = new System.Windows.Forms.GroupBox();
            this.pLTF = new System.Windows.Forms.Panel();
            this.nudNLFT = new System.Windows.Forms.NumericUpDown();
            this.lgbLtF = new System.Windows.Forms.Label();
            this.lLTF2 = new System.Windows.Forms.Label();
            this.lLTF1 = new System.Windows.Forms.Label();
            this.lparam = new System.Windows.Forms.Label();
            this.cbLTF = new System.Windows.Forms.ComboBox();
            this.dtbParam = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.gbLTF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNLFT)).BeginInit();
            this.SuspendLayout();
            // 
            // gbLTF
            // 
            this.gbLTF.Controls.Add(this.pLTF);
            this.gbLTF.Controls.Add(this.nudNLFT);
            this.gbLTF.Controls.Add(this.lgbLtF);
            this.gbLTF.Location = new System.Drawing.Point(2, 59);
            this.gbLTF.Name = "gbLTF";
            this.gbLTF.Size = new System.Drawing.Size(301, 175);
            this.gbLTF.TabIndex = 50;
            this.gbLTF.TabStop = false;
            this.gbLTF.Text = "LTF parameters";
            // 
            // pLTF
            // 
            this.pLTF.AutoScroll = true;
            this.pLTF.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pLTF.Location = new System.Drawing.Point(3, 46);
            this.pLTF.Name = "pLTF";
            this.pLTF.Size = new System.Drawing.Size(295, 126);
            this.pLTF.TabIndex = 27;
            // 
            // nudNLFT
            // 
            this.nudNLFT.Location = new System.Drawing.Point(124, 20);
            this.nudNLFT.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.nudNLFT.Name = "nudNLFT";
            this.nudNLFT.Size = new System.Drawing.Size(68, 20);
            this.nudNLFT.TabIndex = 26;
            this.nudNLFT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNLFT.ValueChanged += new System.EventHandler(this.nudNLFT_ValueChanged);
            // 
            // lgbLtF
            // 
            this.lgbLtF.AutoSize = true;
            this.lgbLtF.Location = new System.Drawing.Point(6, 22);
            this.lgbLtF.Name = "lgbLtF";
            this.lgbLtF.Size = new System.Drawing.Size(112, 13);
            this.lgbLtF.TabIndex = 25;
            this.lgbLtF.Text = "Number of time values";
            // 
            // lLTF2
            // 
            this.lLTF2.AutoSize = true;
            this.lLTF2.Location = new System.Drawing.Point(213, 32);
            this.lLTF2.Name = "lLTF2";
            this.lLTF2.Size = new System.Drawing.Size(90, 13);
            this.lLTF2.TabIndex = 49;
            this.lLTF2.Text = "load time function";
            // 
            // lLTF1
            // 
            this.lLTF1.AutoSize = true;
            this.lLTF1.Location = new System.Drawing.Point(13, 32);
            this.lLTF1.Name = "lLTF1";
            this.lLTF1.Size = new System.Drawing.Size(88, 13);
            this.lLTF1.TabIndex = 48;
            this.lLTF1.Text = "LTF of parameter";
            // 
            // lparam
            // 
            this.lparam.AutoSize = true;
            this.lparam.Location = new System.Drawing.Point(18, 6);
            this.lparam.Name = "lparam";
            this.lparam.Size = new System.Drawing.Size(83, 13);
            this.lparam.TabIndex = 52;
            this.lparam.Text = "parameter value";
            // 
            // cbLTF
            // 
            this.cbLTF.FormattingEnabled = true;
            this.cbLTF.Location = new System.Drawing.Point(107, 29);
            this.cbLTF.Name = "cbLTF";
            this.cbLTF.Size = new System.Drawing.Size(100, 21);
            this.cbLTF.TabIndex = 54;
            this.cbLTF.SelectedIndexChanged += new System.EventHandler(this.cbLTF_SelectedIndexChanged);
            // 
            // dtbParam
            // 
            this.dtbParam.Location = new System.Drawing.Point(107, 3);
            this.dtbParam.Name = "dtbParam";
            this.dtbParam.Size = new System.Drawing.Size(100, 20);
            this.dtbParam.TabIndex = 53;
            this.dtbParam.ValueChanged += new System.EventHandler(this.dtbParam_ValueChanged);
            // 
            // ucLTF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbLTF);
            this.Controls.Add(this.dtbParam);
            this.Controls.Add(this.lparam);
            this.Controls.Add(this.gbLTF);
            this.Controls.Add(this.lLTF2);
            this.Controls.Add(this.lLTF1);
            this.Name = "ucLTF";
            this.Size = new System.Drawing.Size(306, 237);
            this.gbLTF.ResumeLayout(false);
            this.gbLTF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNLFT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbLTF;
        private System.Windows.Forms.Panel pLTF;
        private System.Windows.Forms.NumericUpDown nudNLFT;
        private System.Windows.Forms.Label lgbLtF;
        private System.Windows.Forms.Label lLTF2;
        private System.Windows.Forms.Label lLTF1;
        private System.Windows.Forms.Label lparam;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbParam;
        private System.Windows.Forms.ComboBox cbLTF;
    }
}

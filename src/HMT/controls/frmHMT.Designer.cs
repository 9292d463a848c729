namespace HMT.controls
{
    partial class frmHMT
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnGeometry = new System.Windows.Forms.Button();
            this.btnCalculation = new System.Windows.Forms.Button();
            this.btnDR = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnGeometry
            // 
            this.btnGeometry.Location = new System.Drawing.Point(12, 12);
            this.btnGeometry.Name = "btnGeometry";
            this.btnGeometry.Size = new System.Drawing.Size(100, 23);
            this.btnGeometry.TabIndex = 2;
            this.btnGeometry.Text = "Geometry";
            this.btnGeometry.UseVisualStyleBackColor = true;
            this.btnGeometry.Click += new System.EventHandler(this.btnGeometry_Click);
            // 
            // btnCalculation
            // 
            this.btnCalculation.Location = new System.Drawing.Point(119, 12);
            this.btnCalculation.Name = "btnCalculation";
            this.btnCalculation.Size = new System.Drawing.Size(100, 23);
            this.btnCalculation.TabIndex = 3;
            this.btnCalculation.Text = "Calculation";
            this.btnCalculation.UseVisualStyleBackColor = true;
            this.btnCalculation.Click += new System.EventHandler(this.btnCalculation_Click);
            // 
            // btnDR
            // 
            this.btnDR.Location = new System.Drawing.Point(227, 12);
            this.btnDR.Name = "btnDR";
            this.btnDR.Size = new System.Drawing.Size(100, 23);
            this.btnDR.TabIndex = 4;
            this.btnDR.Text = "Display results";
            this.btnDR.UseVisualStyleBackColor = true;
            this.btnDR.Click += new System.EventHandler(this.btnDR_Click);
            // 
            // frmHMT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 48);
            this.Controls.Add(this.btnDR);
            this.Controls.Add(this.btnCalculation);
            this.Controls.Add(this.btnGeometry);
            this.Name = "frmHMT";
            this.Text = "HeMoT (Heat and Moisture Transport)";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnGeometry;
        private System.Windows.Forms.Button btnCalculation;
        private System.Windows.Forms.Button btnDR;
    }
}

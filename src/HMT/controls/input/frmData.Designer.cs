namespace HMT.controls.input
{
    partial class frmData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbGraph = new System.Windows.Forms.GroupBox();
            this.tcInputCoord = new System.Windows.Forms.TabControl();
            this.tpPoints = new System.Windows.Forms.TabPage();
            this.gbValues = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_y = new System.Windows.Forms.Label();
            this.label_x = new System.Windows.Forms.Label();
            this.nudNpoints = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.tpDomains = new System.Windows.Forms.TabPage();
            this.btnMaterials = new System.Windows.Forms.Button();
            this.gbDomains = new System.Windows.Forms.GroupBox();
            this.pDomainColector = new System.Windows.Forms.Panel();
            this.nudNdomains = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.tpBoundary = new System.Windows.Forms.TabPage();
            this.tcCondin = new System.Windows.Forms.TabControl();
            this.tpCondPoints = new System.Windows.Forms.TabPage();
            this.btnInitCond = new System.Windows.Forms.Button();
            this.gbConditions = new System.Windows.Forms.GroupBox();
            this.btnPointBC = new System.Windows.Forms.Button();
            this.tpEdges = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEdgeBC = new System.Windows.Forms.Button();
            this.cbDomains = new System.Windows.Forms.CheckBox();
            this.cbPoints = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbBoundary = new System.Windows.Forms.CheckBox();
            this.ucPointCond1 = new HMT.controls.input.ucPointCond();
            this.ucEdgeCond1 = new HMT.controls.input.ucEdgeCond();
            this.graphPanel1 = new NORRONEX.Bramelor.GraphPanel();
            this.ucPointCond2 = new HMT.controls.input.ucPointCond();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.tcInputCoord.SuspendLayout();
            this.tpPoints.SuspendLayout();
            this.gbValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNpoints)).BeginInit();
            this.tpDomains.SuspendLayout();
            this.gbDomains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNdomains)).BeginInit();
            this.tpBoundary.SuspendLayout();
            this.tcCondin.SuspendLayout();
            this.tpCondPoints.SuspendLayout();
            this.gbConditions.SuspendLayout();
            this.tpEdges.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(27, 424);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(123, 424);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 424);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbGraph
            // 
            this.gbGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGraph.Location = new System.Drawing.Point(326, 27);
            this.gbGraph.Name = "gbGraph";
            this.gbGraph.Size = new System.Drawing.Size(594, 391);
            this.gbGraph.TabIndex = 8;
            this.gbGraph.TabStop = false;
            this.gbGraph.Text = "Graph";
            // 
            // tcInputCoord
            // 
            this.tcInputCoord.Controls.Add(this.tpPoints);
            this.tcInputCoord.Controls.Add(this.tpDomains);
            this.tcInputCoord.Controls.Add(this.tpBoundary);
            this.tcInputCoord.Location = new System.Drawing.Point(6, 12);
            this.tcInputCoord.Name = "tcInputCoord";
            this.tcInputCoord.SelectedIndex = 0;
            this.tcInputCoord.Size = new System.Drawing.Size(317, 406);
            this.tcInputCoord.TabIndex = 17;
            // 
            // tpPoints
            // 
            this.tpPoints.Controls.Add(this.gbValues);
            this.tpPoints.Controls.Add(this.nudNpoints);
            this.tpPoints.Controls.Add(this.label1);
            this.tpPoints.Location = new System.Drawing.Point(4, 22);
            this.tpPoints.Name = "tpPoints";
            this.tpPoints.Padding = new System.Windows.Forms.Padding(3);
            this.tpPoints.Size = new System.Drawing.Size(309, 380);
            this.tpPoints.TabIndex = 0;
            this.tpPoints.Text = "Points";
            this.tpPoints.UseVisualStyleBackColor = true;
            // 
            // gbValues
            // 
            this.gbValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbValues.Controls.Add(this.panel1);
            this.gbValues.Controls.Add(this.label_y);
            this.gbValues.Controls.Add(this.label_x);
            this.gbValues.Location = new System.Drawing.Point(9, 38);
            this.gbValues.Name = "gbValues";
            this.gbValues.Size = new System.Drawing.Size(294, 336);
            this.gbValues.TabIndex = 19;
            this.gbValues.TabStop = false;
            this.gbValues.Text = "Values";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(4, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 298);
            this.panel1.TabIndex = 3;
            // 
            // label_y
            // 
            this.label_y.Location = new System.Drawing.Point(156, 11);
            this.label_y.Name = "label_y";
            this.label_y.Size = new System.Drawing.Size(100, 13);
            this.label_y.TabIndex = 7;
            this.label_y.Text = "y";
            this.label_y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_x
            // 
            this.label_x.Location = new System.Drawing.Point(45, 11);
            this.label_x.Name = "label_x";
            this.label_x.Size = new System.Drawing.Size(100, 13);
            this.label_x.TabIndex = 6;
            this.label_x.Text = "x";
            this.label_x.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nudNpoints
            // 
            this.nudNpoints.Location = new System.Drawing.Point(103, 12);
            this.nudNpoints.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.nudNpoints.Name = "nudNpoints";
            this.nudNpoints.Size = new System.Drawing.Size(68, 20);
            this.nudNpoints.TabIndex = 18;
            this.nudNpoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNpoints.ValueChanged += new System.EventHandler(this.nudNpoints_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Number of points";
            // 
            // tpDomains
            // 
            this.tpDomains.Controls.Add(this.btnMaterials);
            this.tpDomains.Controls.Add(this.gbDomains);
            this.tpDomains.Controls.Add(this.nudNdomains);
            this.tpDomains.Controls.Add(this.label2);
            this.tpDomains.Location = new System.Drawing.Point(4, 22);
            this.tpDomains.Name = "tpDomains";
            this.tpDomains.Padding = new System.Windows.Forms.Padding(3);
            this.tpDomains.Size = new System.Drawing.Size(309, 380);
            this.tpDomains.TabIndex = 1;
            this.tpDomains.Text = "Domains";
            this.tpDomains.UseVisualStyleBackColor = true;
            // 
            // btnMaterials
            // 
            this.btnMaterials.Location = new System.Drawing.Point(228, 9);
            this.btnMaterials.Name = "btnMaterials";
            this.btnMaterials.Size = new System.Drawing.Size(75, 23);
            this.btnMaterials.TabIndex = 22;
            this.btnMaterials.Text = "Materials";
            this.btnMaterials.UseVisualStyleBackColor = true;
            this.btnMaterials.Click += new System.EventHandler(this.btnMaterials_Click);
            // 
            // gbDomains
            // 
            this.gbDomains.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbDomains.Controls.Add(this.pDomainColector);
            this.gbDomains.Location = new System.Drawing.Point(9, 38);
            this.gbDomains.Name = "gbDomains";
            this.gbDomains.Size = new System.Drawing.Size(294, 336);
            this.gbDomains.TabIndex = 21;
            this.gbDomains.TabStop = false;
            this.gbDomains.Text = "Values";
            // 
            // pDomainColector
            // 
            this.pDomainColector.AutoScroll = true;
            this.pDomainColector.BackColor = System.Drawing.Color.Transparent;
            this.pDomainColector.Location = new System.Drawing.Point(4, 19);
            this.pDomainColector.Name = "pDomainColector";
            this.pDomainColector.Size = new System.Drawing.Size(284, 311);
            this.pDomainColector.TabIndex = 8;
            // 
            // nudNdomains
            // 
            this.nudNdomains.Location = new System.Drawing.Point(115, 12);
            this.nudNdomains.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.nudNdomains.Name = "nudNdomains";
            this.nudNdomains.Size = new System.Drawing.Size(68, 20);
            this.nudNdomains.TabIndex = 20;
            this.nudNdomains.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudNdomains.ValueChanged += new System.EventHandler(this.nudNdomains_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Number of domains";
            // 
            // tpBoundary
            // 
            this.tpBoundary.Controls.Add(this.tcCondin);
            this.tpBoundary.Location = new System.Drawing.Point(4, 22);
            this.tpBoundary.Name = "tpBoundary";
            this.tpBoundary.Padding = new System.Windows.Forms.Padding(3);
            this.tpBoundary.Size = new System.Drawing.Size(309, 380);
            this.tpBoundary.TabIndex = 2;
            this.tpBoundary.Text = "Conditions";
            this.tpBoundary.UseVisualStyleBackColor = true;
            // 
            // tcCondin
            // 
            this.tcCondin.Controls.Add(this.tpCondPoints);
            this.tcCondin.Controls.Add(this.tpEdges);
            this.tcCondin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcCondin.Location = new System.Drawing.Point(3, 3);
            this.tcCondin.Name = "tcCondin";
            this.tcCondin.SelectedIndex = 0;
            this.tcCondin.Size = new System.Drawing.Size(303, 374);
            this.tcCondin.TabIndex = 25;
            // 
            // tpCondPoints
            // 
            this.tpCondPoints.Controls.Add(this.btnInitCond);
            this.tpCondPoints.Controls.Add(this.gbConditions);
            this.tpCondPoints.Controls.Add(this.btnPointBC);
            this.tpCondPoints.Location = new System.Drawing.Point(4, 22);
            this.tpCondPoints.Name = "tpCondPoints";
            this.tpCondPoints.Padding = new System.Windows.Forms.Padding(3);
            this.tpCondPoints.Size = new System.Drawing.Size(295, 348);
            this.tpCondPoints.TabIndex = 0;
            this.tpCondPoints.Text = "Points";
            this.tpCondPoints.UseVisualStyleBackColor = true;
            // 
            // btnInitCond
            // 
            this.btnInitCond.Location = new System.Drawing.Point(6, 6);
            this.btnInitCond.Name = "btnInitCond";
            this.btnInitCond.Size = new System.Drawing.Size(140, 23);
            this.btnInitCond.TabIndex = 22;
            this.btnInitCond.Text = "Initial conditions";
            this.btnInitCond.UseVisualStyleBackColor = true;
            this.btnInitCond.Click += new System.EventHandler(this.btnInitCond_Click);
            // 
            // gbConditions
            // 
            this.gbConditions.Controls.Add(this.ucPointCond1);
            this.gbConditions.Location = new System.Drawing.Point(6, 35);
            this.gbConditions.Name = "gbConditions";
            this.gbConditions.Size = new System.Drawing.Size(283, 310);
            this.gbConditions.TabIndex = 24;
            this.gbConditions.TabStop = false;
            this.gbConditions.Text = "Assignment";
            // 
            // btnPointBC
            // 
            this.btnPointBC.Location = new System.Drawing.Point(149, 6);
            this.btnPointBC.Name = "btnPointBC";
            this.btnPointBC.Size = new System.Drawing.Size(140, 23);
            this.btnPointBC.TabIndex = 23;
            this.btnPointBC.Text = "Boundary conditions";
            this.btnPointBC.UseVisualStyleBackColor = true;
            this.btnPointBC.Click += new System.EventHandler(this.btnPointBC_Click);
            // 
            // tpEdges
            // 
            this.tpEdges.Controls.Add(this.groupBox2);
            this.tpEdges.Controls.Add(this.btnEdgeBC);
            this.tpEdges.Location = new System.Drawing.Point(4, 22);
            this.tpEdges.Name = "tpEdges";
            this.tpEdges.Padding = new System.Windows.Forms.Padding(3);
            this.tpEdges.Size = new System.Drawing.Size(295, 348);
            this.tpEdges.TabIndex = 1;
            this.tpEdges.Text = "Edges";
            this.tpEdges.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ucEdgeCond1);
            this.groupBox2.Location = new System.Drawing.Point(6, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(283, 310);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Assignment";
            // 
            // btnEdgeBC
            // 
            this.btnEdgeBC.Location = new System.Drawing.Point(149, 6);
            this.btnEdgeBC.Name = "btnEdgeBC";
            this.btnEdgeBC.Size = new System.Drawing.Size(140, 23);
            this.btnEdgeBC.TabIndex = 0;
            this.btnEdgeBC.Text = "Boundary conditions";
            this.btnEdgeBC.UseVisualStyleBackColor = true;
            this.btnEdgeBC.Click += new System.EventHandler(this.btnEdgeBC_Click);
            // 
            // cbDomains
            // 
            this.cbDomains.AutoSize = true;
            this.cbDomains.Location = new System.Drawing.Point(621, 12);
            this.cbDomains.Name = "cbDomains";
            this.cbDomains.Size = new System.Drawing.Size(102, 17);
            this.cbDomains.TabIndex = 18;
            this.cbDomains.Text = "Display domains";
            this.cbDomains.UseVisualStyleBackColor = true;
            this.cbDomains.CheckedChanged += new System.EventHandler(this.cbDrawing_CheckedChanged);
            // 
            // cbPoints
            // 
            this.cbPoints.AutoSize = true;
            this.cbPoints.Location = new System.Drawing.Point(524, 12);
            this.cbPoints.Name = "cbPoints";
            this.cbPoints.Size = new System.Drawing.Size(91, 17);
            this.cbPoints.TabIndex = 19;
            this.cbPoints.Text = "Display points";
            this.cbPoints.UseVisualStyleBackColor = true;
            this.cbPoints.CheckedChanged += new System.EventHandler(this.cbDrawing_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.graphPanel1);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(326, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(594, 391);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Graph";
            // 
            // cbBoundary
            // 
            this.cbBoundary.AutoSize = true;
            this.cbBoundary.Location = new System.Drawing.Point(729, 12);
            this.cbBoundary.Name = "cbBoundary";
            this.cbBoundary.Size = new System.Drawing.Size(158, 17);
            this.cbBoundary.TabIndex = 20;
            this.cbBoundary.Text = "Display boundary conditions";
            this.cbBoundary.UseVisualStyleBackColor = true;
            this.cbBoundary.CheckedChanged += new System.EventHandler(this.cbDrawing_CheckedChanged);
            // 
            // ucPointCond1
            // 
            this.ucPointCond1.BackColor = System.Drawing.Color.Transparent;
            this.ucPointCond1.Location = new System.Drawing.Point(3, 10);
            this.ucPointCond1.Name = "ucPointCond1";
            this.ucPointCond1.Size = new System.Drawing.Size(277, 291);
            this.ucPointCond1.TabIndex = 1;
            this.ucPointCond1.PropChanged += new System.EventHandler(this.ucPointCond1_PropChanged);
            // 
            // ucEdgeCond1
            // 
            this.ucEdgeCond1.BackColor = System.Drawing.Color.Transparent;
            this.ucEdgeCond1.Location = new System.Drawing.Point(3, 10);
            this.ucEdgeCond1.Name = "ucEdgeCond1";
            this.ucEdgeCond1.Size = new System.Drawing.Size(277, 291);
            this.ucEdgeCond1.TabIndex = 0;
            this.ucEdgeCond1.PropChanged += new System.EventHandler(this.ucEdgeCond1_PropChanged);
            // 
            // graphPanel1
            // 
            this.graphPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPanel1.Location = new System.Drawing.Point(3, 16);
            this.graphPanel1.Name = "graphPanel1";
            this.graphPanel1.Size = new System.Drawing.Size(588, 372);
            this.graphPanel1.TabIndex = 0;
            this.graphPanel1.titleX = null;
            this.graphPanel1.titleY = null;
            // 
            // ucPointCond2
            // 
            this.ucPointCond2.BackColor = System.Drawing.Color.Transparent;
            this.ucPointCond2.Location = new System.Drawing.Point(3, 10);
            this.ucPointCond2.Name = "ucPointCond2";
            this.ucPointCond2.Size = new System.Drawing.Size(277, 291);
            this.ucPointCond2.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(594, 391);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Graph";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(295, -15);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(102, 17);
            this.checkBox1.TabIndex = 18;
            this.checkBox1.Text = "Display domains";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.cbDrawing_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(198, -15);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(91, 17);
            this.checkBox2.TabIndex = 19;
            this.checkBox2.Text = "Display points";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.cbDrawing_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(403, -15);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(158, 17);
            this.checkBox3.TabIndex = 20;
            this.checkBox3.Text = "Display boundary conditions";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.cbDrawing_CheckedChanged);
            // 
            // frmData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(927, 456);
            this.Controls.Add(this.cbBoundary);
            this.Controls.Add(this.cbPoints);
            this.Controls.Add(this.cbDomains);
            this.Controls.Add(this.tcInputCoord);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbGraph);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClear);
            this.Name = "frmData";
            this.Text = "Data";
            this.tcInputCoord.ResumeLayout(false);
            this.tpPoints.ResumeLayout(false);
            this.tpPoints.PerformLayout();
            this.gbValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudNpoints)).EndInit();
            this.tpDomains.ResumeLayout(false);
            this.tpDomains.PerformLayout();
            this.gbDomains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudNdomains)).EndInit();
            this.tpBoundary.ResumeLayout(false);
            this.tcCondin.ResumeLayout(false);
            this.tpCondPoints.ResumeLayout(false);
            this.gbConditions.ResumeLayout(false);
            this.tpEdges.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbGraph;
        private NORRONEX.Bramelor.GraphPanel graphPanel1;
        private System.Windows.Forms.TabControl tcInputCoord;
        private System.Windows.Forms.TabPage tpPoints;
        private System.Windows.Forms.TabPage tpDomains;
        private System.Windows.Forms.GroupBox gbValues;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_y;
        private System.Windows.Forms.Label label_x;
        private System.Windows.Forms.NumericUpDown nudNpoints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudNdomains;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbDomains;
        private System.Windows.Forms.Panel pDomainColector;
        private System.Windows.Forms.CheckBox cbDomains;
        private System.Windows.Forms.CheckBox cbPoints;
        private System.Windows.Forms.TabPage tpBoundary;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbBoundary;
        private System.Windows.Forms.Button btnMaterials;
        private System.Windows.Forms.Button btnPointBC;
        private System.Windows.Forms.Button btnInitCond;
        private System.Windows.Forms.GroupBox gbConditions;
        private System.Windows.Forms.TabControl tcCondin;
        private System.Windows.Forms.TabPage tpCondPoints;
        private System.Windows.Forms.TabPage tpEdges;
        private ucPointCond ucPointCond1;
        private System.Windows.Forms.Button btnEdgeBC;
        private System.Windows.Forms.GroupBox groupBox2;
        private ucPointCond ucPointCond2;
        private ucEdgeCond ucEdgeCond1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}

using static NORRONEX.Solvitra.LC.BC;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HMT.controls.input
{
    partial class ucPropEdge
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbParam = new System.Windows.Forms.GroupBox();
            this.gbConvection = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtbA = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtbC2 = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.dtbT2 = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.dtbC1 = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.dtbT1 = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.cbLoadType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.itbNdofs = new NORRONEX.Welvirel.Controls.IntegerTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.rbHeatAndMoisture = new System.Windows.Forms.RadioButton();
            this.rbHeat = new System.Windows.Forms.RadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this._dtbUnnecessary = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.gbParam.SuspendLayout();
            this.gbConvection.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gbParam);
            this.groupBox1.Controls.Add(this.rbHeatAndMoisture);
            this.groupBox1.Controls.Add(this.rbHeat);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this._dtbUnnecessary);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbxName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(550, 494);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // gbParam
            // 
            this.gbParam.Controls.Add(this.gbConvection);
            this.gbParam.Controls.Add(this.groupBox2);
            this.gbParam.Controls.Add(this.cbLoadType);
            this.gbParam.Controls.Add(this.label3);
            this.gbParam.Controls.Add(this.itbNdofs);
            this.gbParam.Controls.Add(this.label6);
            this.gbParam.Controls.Add(this.label7);
            this.gbParam.Controls.Add(this.cbType);
            this.gbParam.Location = new System.Drawing.Point(6, 101);
            this.gbParam.Name = "gbParam";
            this.gbParam.Size = new System.Drawing.Size(538, 387);
            this.gbParam.TabIndex = 1007;
            this.gbParam.TabStop = false;
            this.gbParam.Text = "Prameters";
            // 
            // gbConvection
            // 
            this.gbConvection.Controls.Add(this.label2);
            this.gbConvection.Controls.Add(this.dtbA);
            this.gbConvection.Controls.Add(this.label5);
            this.gbConvection.Location = new System.Drawing.Point(222, 137);
            this.gbConvection.Name = "gbConvection";
            this.gbConvection.Size = new System.Drawing.Size(301, 51);
            this.gbConvection.TabIndex = 66;
            this.gbConvection.TabStop = false;
            this.gbConvection.Text = "convection coefficient";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(143, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 67;
            this.label2.Text = "assumed to be constant";
            // 
            // dtbA
            // 
            this.dtbA.Location = new System.Drawing.Point(37, 19);
            this.dtbA.Name = "dtbA";
            this.dtbA.Size = new System.Drawing.Size(100, 20);
            this.dtbA.TabIndex = 66;
            this.dtbA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbA.ValueChanged += new System.EventHandler(this.dtbA_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 65;
            this.label5.Text = "a";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.dtbC2);
            this.groupBox2.Controls.Add(this.dtbT2);
            this.groupBox2.Controls.Add(this.dtbC1);
            this.groupBox2.Controls.Add(this.dtbT1);
            this.groupBox2.Location = new System.Drawing.Point(222, 45);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(301, 86);
            this.groupBox2.TabIndex = 65;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "load components";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(44, 61);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "end";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "beginning";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(225, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "c";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(112, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "T [K]";
            // 
            // dtbC2
            // 
            this.dtbC2.Location = new System.Drawing.Point(181, 58);
            this.dtbC2.Name = "dtbC2";
            this.dtbC2.Size = new System.Drawing.Size(100, 20);
            this.dtbC2.TabIndex = 3;
            this.dtbC2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbC2.ValueChanged += new System.EventHandler(this.dtbLoadComponents_ValueChanged);
            // 
            // dtbT2
            // 
            this.dtbT2.Location = new System.Drawing.Point(75, 58);
            this.dtbT2.Name = "dtbT2";
            this.dtbT2.Size = new System.Drawing.Size(100, 20);
            this.dtbT2.TabIndex = 2;
            this.dtbT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbT2.ValueChanged += new System.EventHandler(this.dtbLoadComponents_ValueChanged);
            // 
            // dtbC1
            // 
            this.dtbC1.Location = new System.Drawing.Point(181, 32);
            this.dtbC1.Name = "dtbC1";
            this.dtbC1.Size = new System.Drawing.Size(100, 20);
            this.dtbC1.TabIndex = 1;
            this.dtbC1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbC1.ValueChanged += new System.EventHandler(this.dtbLoadComponents_ValueChanged);
            // 
            // dtbT1
            // 
            this.dtbT1.Location = new System.Drawing.Point(75, 32);
            this.dtbT1.Name = "dtbT1";
            this.dtbT1.Size = new System.Drawing.Size(100, 20);
            this.dtbT1.TabIndex = 0;
            this.dtbT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbT1.ValueChanged += new System.EventHandler(this.dtbLoadComponents_ValueChanged);
            // 
            // cbLoadType
            // 
            this.cbLoadType.FormattingEnabled = true;
            this.cbLoadType.Location = new System.Drawing.Point(99, 142);
            this.cbLoadType.Name = "cbLoadType";
            this.cbLoadType.Size = new System.Drawing.Size(100, 21);
            this.cbLoadType.TabIndex = 60;
            this.cbLoadType.SelectedIndexChanged += new System.EventHandler(this.cbLoadType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(43, 145);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 58;
            this.label3.Text = "load type";
            // 
            // itbNdofs
            // 
            this.itbNdofs.Location = new System.Drawing.Point(99, 24);
            this.itbNdofs.Name = "itbNdofs";
            this.itbNdofs.Size = new System.Drawing.Size(100, 20);
            this.itbNdofs.TabIndex = 57;
            this.itbNdofs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(66, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 56;
            this.label6.Text = "type";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(60, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 55;
            this.label7.Text = "ndofs";
            // 
            // cbType
            // 
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(99, 50);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(100, 21);
            this.cbType.TabIndex = 54;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // rbHeatAndMoisture
            // 
            this.rbHeatAndMoisture.AutoSize = true;
            this.rbHeatAndMoisture.Location = new System.Drawing.Point(114, 78);
            this.rbHeatAndMoisture.Name = "rbHeatAndMoisture";
            this.rbHeatAndMoisture.Size = new System.Drawing.Size(174, 17);
            this.rbHeatAndMoisture.TabIndex = 1005;
            this.rbHeatAndMoisture.TabStop = true;
            this.rbHeatAndMoisture.Text = "Coupled heat and mass transfer";
            this.rbHeatAndMoisture.UseVisualStyleBackColor = true;
            this.rbHeatAndMoisture.CheckedChanged += new System.EventHandler(this.rbTransportProblem_CheckedChanged);
            // 
            // rbHeat
            // 
            this.rbHeat.AutoSize = true;
            this.rbHeat.Location = new System.Drawing.Point(114, 55);
            this.rbHeat.Name = "rbHeat";
            this.rbHeat.Size = new System.Drawing.Size(86, 17);
            this.rbHeat.TabIndex = 1004;
            this.rbHeat.TabStop = true;
            this.rbHeat.Text = "Heat transfer";
            this.rbHeat.UseVisualStyleBackColor = true;
            this.rbHeat.CheckedChanged += new System.EventHandler(this.rbTransportProblem_CheckedChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(92, 13);
            this.label28.TabIndex = 1003;
            this.label28.Text = "Transport problem";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(370, 66);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(119, 13);
            this.label29.TabIndex = 1002;
            this.label29.Text = "Unnecessary parameter";
            // 
            // _dtbUnnecessary
            // 
            this._dtbUnnecessary.Enabled = false;
            this._dtbUnnecessary.Location = new System.Drawing.Point(345, 62);
            this._dtbUnnecessary.Name = "_dtbUnnecessary";
            this._dtbUnnecessary.Size = new System.Drawing.Size(20, 20);
            this._dtbUnnecessary.TabIndex = 1006;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 1001;
            this.label1.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(47, 21);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(197, 20);
            this.tbxName.TabIndex = 1000;
            this.tbxName.TextChanged += new System.EventHandler(this.tbxName_TextChanged);
            // 
            // ucPropEdge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ucPropEdge";
            this.Size = new System.Drawing.Size(550, 494);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbParam.ResumeLayout(false);
            this.gbParam.PerformLayout();
            this.gbConvection.ResumeLayout(false);
            this.gbConvection.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox1;
        private GroupBox gbParam;
        private RadioButton rbHeatAndMoisture;
        private RadioButton rbHeat;
        private Label label28;
        private Label label29;
        private NORRONEX.Welvirel.Controls.DoubleTextBox _dtbUnnecessary;
        private Label label1;
        private TextBox tbxName;
        private ComboBox cbLoadType;
        private Label label3;
        private Label label6;
        private ComboBox cbType;
        private GroupBox groupBox2;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbC2;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbT2;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbC1;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbT1;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label4;
        private GroupBox gbConvection;
        private Label label2;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbA;
        private Label label5;
        private NORRONEX.Welvirel.Controls.IntegerTextBox itbNdofs;
        private Label label7;
        private ucLTF ucLTF1;
        

        private NORRONEX.Solvitra.LC.BC.Edge _boundCond = new NORRONEX.Solvitra.LC.BC.Edge();
        private bool EnableEvent = true; 
    }
}

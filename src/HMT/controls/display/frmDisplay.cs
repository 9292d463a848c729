/*
 * Offers each result field whose output folder holds pictures, and shows one picture per time
 * step. The constructor builds cbField and _folders side by side, so an entry's index is also its
 * folder's index. The picture count of that folder sets the step range, and ShowStep builds the
 * file name from the step and that count through GNUplot.GetOutputFileName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using HMT.controls.calculation;

namespace HMT.controls.display
{
    /// <summary>
    /// Shows the pictures of the last calculation step by step: heat and, where there is one,
    /// moisture.
    /// </summary>
    public class frmDisplay : Form
    {
        /// <summary>
        /// result folder of each entry of cbField
        /// </summary>
        List<string> _folders = new List<string>();

        public frmDisplay()
        {
            InitializeComponent();
            if (Pictures(Constants.gnuPlotDirectoryOutputHeat).Length > 0)
            {
                cbField.Items.Add("heat");
                _folders.Add(Constants.gnuPlotDirectoryOutputHeat);
            }
            if (Pictures(Constants.gnuPlotDirectoryOutputMoist).Length > 0)
            {
                cbField.Items.Add("moisture");
                _folders.Add(Constants.gnuPlotDirectoryOutputMoist);
            }
            if (cbField.Items.Count > 0)
                cbField.SelectedIndex = 0;
            else
            {
                cbField.Enabled = false;
                nudStep.Enabled = false;
                lMessage.Text = "There are no results yet: run Calculation first.";
            }
        }

        /// <summary>
        /// A missing folder counts as having no pictures, instead of letting GetFiles throw.
        /// </summary>
        static string[] Pictures(string folder)
        {
            string path = frmCalculation.RealPath(folder);
            if (!Directory.Exists(path)) return new string[0];
            return Directory.GetFiles(path, Constants.gnuPlotFileOutputName + "*.png");
        }

        void cbField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lowering Maximum clamps a larger step to it: step 40 becomes 20 when the new field
            // has 20 pictures.
            nudStep.Maximum = Pictures(_folders[cbField.SelectedIndex]).Length;
            ShowStep();
        }

        void nudStep_ValueChanged(object sender, EventArgs e)
        {
            // Before a field is chosen, SelectedIndex is -1, which would index _folders out of
            // range.
            if (cbField.SelectedIndex > -1) ShowStep();
        }

        /// <summary>
        /// The picture is copied out of the file, so the next calculation can overwrite it.
        /// </summary>
        void ShowStep()
        {
            string folder = _folders[cbField.SelectedIndex];
            // The count is read again on each call because the file name depends on it.
            int nOfSteps = Pictures(folder).Length;
            string file = Path.Combine(frmCalculation.RealPath(folder), GNUplot.GetOutputFileName((int)nudStep.Value, nOfSteps));
            lMessage.Text = "step " + nudStep.Value + " of " + nOfSteps;
            // The previous bitmap is disposed to free its memory before it is replaced; if the
            // file is missing, the box stays empty.
            if (pbPicture.Image != null) pbPicture.Image.Dispose();
            pbPicture.Image = null;
            if (File.Exists(file))
            {
                // Image.FromStream needs its stream for the image's whole life, so the Bitmap copy
                // is what lets both usings close the file.
                using (FileStream stream = File.OpenRead(file))
                using (Image image = Image.FromStream(stream))
                    pbPicture.Image = new Bitmap(image);
            }
        }

        #region my window designer generated code

        private void InitializeComponent()
        {
            this.lField = new Label();
            this.cbField = new ComboBox();
            this.lStep = new Label();
            this.nudStep = new NumericUpDown();
            this.lMessage = new Label();
            this.pbPicture = new PictureBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).BeginInit();
            this.SuspendLayout();
            // 
            // lField, cbField
            // 
            this.lField.AutoSize = true;
            this.lField.Location = new Point(12, 15);
            this.lField.Name = "lField";
            this.lField.Text = "Result";
            this.cbField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbField.Location = new Point(60, 12);
            this.cbField.Name = "cbField";
            this.cbField.Size = new Size(100, 21);
            this.cbField.TabIndex = 0;
            this.cbField.SelectedIndexChanged += new EventHandler(this.cbField_SelectedIndexChanged);
            // 
            // lStep, nudStep
            // 
            this.lStep.AutoSize = true;
            this.lStep.Location = new Point(180, 15);
            this.lStep.Name = "lStep";
            this.lStep.Text = "Time step";
            this.nudStep.Location = new Point(240, 12);
            this.nudStep.Minimum = 1;
            this.nudStep.Name = "nudStep";
            this.nudStep.Size = new Size(68, 20);
            this.nudStep.TabIndex = 1;
            this.nudStep.TextAlign = HorizontalAlignment.Right;
            this.nudStep.ValueChanged += new EventHandler(this.nudStep_ValueChanged);
            // 
            // lMessage
            // 
            this.lMessage.AutoSize = true;
            this.lMessage.Location = new Point(330, 15);
            this.lMessage.Name = "lMessage";
            // 
            // pbPicture
            // 
            this.pbPicture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pbPicture.BorderStyle = BorderStyle.FixedSingle;
            this.pbPicture.Location = new Point(12, 40);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new Size(642, 482);
            this.pbPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // btnOK, btnCancel
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 530);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(96, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(114, 530);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(96, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmDisplay
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(666, 565);
            this.Controls.Add(this.lField);
            this.Controls.Add(this.cbField);
            this.Controls.Add(this.lStep);
            this.Controls.Add(this.nudStep);
            this.Controls.Add(this.lMessage);
            this.Controls.Add(this.pbPicture);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmDisplay";
            this.Text = "Results";
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lField;
        private ComboBox cbField;
        private Label lStep;
        private NumericUpDown nudStep;
        private Label lMessage;
        private PictureBox pbPicture;
        private Button btnOK;
        private Button btnCancel;

        #endregion
    }
}

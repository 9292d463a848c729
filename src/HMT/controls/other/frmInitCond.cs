/*
 * Edits a list of initial conditions and a set of points, both set through the properties and read
 * back through them. The list box holds the condition objects themselves. Selecting one loads its
 * name, T and c into the editors, and any change in an editor writes all three back and rebuilds
 * the list. EnableEvent keeps the selection handler and the editor handler from running inside
 * each other, because rebuilding or selecting raises SelectedIndexChanged and filling the editors
 * raises their change events. Deleting a condition renumbers the InitCond column of the points so
 * that each remaining point still refers to the same condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace HMT.controls.other
{
    /// <summary>
    /// Dialog for editing the initial conditions; deleting one also renumbers the InitCond column
    /// of the points.
    /// </summary>
    public class frmInitCond : Form
    {
        List<LC.IC> _initCond;
        Data _initGeometry;
        bool EnableEvent = true;

        public frmInitCond(List<LC.IC> initCond, Data points)
        {
            InitializeComponent();
            InitCond = initCond;
            InitGeometry = points;
            // This is called directly so the group and the editors match the start state; nothing
            // is selected yet, so the editors are cleared and the group is disabled.
            lbInitCond_SelectedIndexChanged(this, EventArgs.Empty);
        }
        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<LC.IC> InitCond
        {
            get
            {
                return _initCond;
            }
            set
            {
                // The list is copied and so is each condition, so Cancel leaves the caller's
                // conditions as they were.
                _initCond = new List<LC.IC>();
                foreach (LC.IC initCond in value) _initCond.Add(new LC.IC(initCond));
                LoadInitCond();
            }
        }
        // points
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Data InitGeometry
        {
            get
            {
                return _initGeometry;
            }
            set
            {
                _initGeometry = new Data(value);
            }
        }
        #endregion

        // selection of condition
        private void lbInitCond_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                EnableEvent = false;
                // With no selection the group is disabled, so the editors cannot write into a
                // condition that does not exist.
                gbProperties.Enabled = lbInitCond.SelectedIndex > -1;
                if (lbInitCond.SelectedIndex > -1)
                {
                    LC.IC initCond = _initCond[lbInitCond.SelectedIndex];
                    tbxName.Text = initCond.Name;
                    dtbT.Value = initCond.Parameters[(int)LC.IC.EParameters.T];
                    dtbC.Value = initCond.Parameters[(int)LC.IC.EParameters.c];
                }
                else
                {
                    tbxName.Clear();
                    dtbT.Clear();
                    dtbC.Clear();
                }
                EnableEvent = true;
            }
        }
        // add condition
        private void btnAdd_Click(object sender, EventArgs e)
        {
            _initCond.Add(new LC.IC());
            _initCond[_initCond.Count - 1].Name = "new initial condition";
            lbInitCond.Items.Add(_initCond[_initCond.Count - 1]);
            // Selecting the new item raises SelectedIndexChanged, and that loads its name and
            // values into the editors.
            lbInitCond.SelectedIndex = _initCond.Count - 1;
        }
        // delete condition
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbInitCond.SelectedIndex > -1)
            {
                int selInd = lbInitCond.SelectedIndex;
                _initCond.RemoveAt(selInd);
                lbInitCond.Items.RemoveAt(selInd);
                // The selection stays at the same position, or moves to the new last item. With
                // three conditions, deleting index 2 gives Min(2, 1) = 1. When the list becomes
                // empty, it gives -1 and nothing is selected.
                lbInitCond.SelectedIndex = Math.Min(selInd, _initCond.Count - 1);
                // This is called directly so the editors show the condition now at the selection,
                // whether or not the list box raised its own event for the change.
                lbInitCond_SelectedIndexChanged(this, e);
                // This runs after the removal and is passed the removed index; only the point
                // numbers change, not the conditions.
                OrderChanged(selInd);
            }
        }
        // editor changed
        private void Properties_Changed(object sender, EventArgs e)
        {
            if (EnableEvent && lbInitCond.SelectedIndex > -1)
            {
                // LoadInitCond clears the list, which drops the selection to -1. Without this
                // guard, the selection handler would then clear the editors and disable the group.
                EnableEvent = false;
                int oldInd = lbInitCond.SelectedIndex;
                // All three values are written whichever editor raised the event. Because the name
                // box uses TextChanged, this runs on each keystroke.
                _initCond[oldInd].Name = tbxName.Text;
                _initCond[oldInd].Parameters[(int)LC.IC.EParameters.T] = dtbT.Value;
                _initCond[oldInd].Parameters[(int)LC.IC.EParameters.c] = dtbC.Value;
                // The list is rebuilt so that the shown text follows the name.
                LoadInitCond();
                lbInitCond.SelectedIndex = oldInd;
                EnableEvent = true;
            }
        }
        // insert conditions to listbox
        private void LoadInitCond()
        {
            lbInitCond.Items.Clear();
            for (int i = 0; i < _initCond.Count; i++)
                lbInitCond.Items.Add(_initCond[i]);
        }
        // points of the deleted condition get -1, higher indices move down by one
        void OrderChanged(int SelectedIndex)
        {
            for (int i = 0; i < _initGeometry.Length; i++)
            {
                // Suppose the deleted index is 1 and the points hold 0, 1, 2 and -1. They become
                // 0, -1, 1 and -1. Points already at -1 are below every index and stay as they
                // are.
                if (_initGeometry.Values[i][(int)Constants.EPointVector.InitCond] == SelectedIndex)
                    _initGeometry.Values[i][(int)Constants.EPointVector.InitCond] = -1;
                else if (_initGeometry.Values[i][(int)Constants.EPointVector.InitCond] > SelectedIndex)
                    _initGeometry.Values[i][(int)Constants.EPointVector.InitCond] -= 1;
            }
        }

        #region my window designer generated code

        private void InitializeComponent()
        {
            this.lbInitCond = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbProperties = new System.Windows.Forms.GroupBox();
            this.lName = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.lT = new System.Windows.Forms.Label();
            this.dtbT = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.lC = new System.Windows.Forms.Label();
            this.dtbC = new NORRONEX.Welvirel.Controls.DoubleTextBox();
            this.gbProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbInitCond
            // 
            this.lbInitCond.FormattingEnabled = true;
            this.lbInitCond.Location = new System.Drawing.Point(12, 12);
            this.lbInitCond.Name = "lbInitCond";
            this.lbInitCond.Size = new System.Drawing.Size(340, 108);
            this.lbInitCond.TabIndex = 0;
            this.lbInitCond.SelectedIndexChanged += new System.EventHandler(this.lbInitCond_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(376, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 22);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(376, 40);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(96, 22);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(376, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 22);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(376, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbProperties
            // 
            this.gbProperties.Controls.Add(this.lName);
            this.gbProperties.Controls.Add(this.tbxName);
            this.gbProperties.Controls.Add(this.lT);
            this.gbProperties.Controls.Add(this.dtbT);
            this.gbProperties.Controls.Add(this.lC);
            this.gbProperties.Controls.Add(this.dtbC);
            this.gbProperties.Location = new System.Drawing.Point(12, 126);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new System.Drawing.Size(460, 106);
            this.gbProperties.TabIndex = 5;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "Properties";
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(6, 24);
            this.lName.Name = "lName";
            this.lName.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(150, 21);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(197, 20);
            this.tbxName.TabIndex = 0;
            this.tbxName.TextChanged += new System.EventHandler(this.Properties_Changed);
            // 
            // lT
            // 
            this.lT.AutoSize = true;
            this.lT.Location = new System.Drawing.Point(6, 50);
            this.lT.Name = "lT";
            this.lT.Text = "temperature (T [K])";
            // 
            // dtbT
            // 
            this.dtbT.Location = new System.Drawing.Point(150, 47);
            this.dtbT.Name = "dtbT";
            this.dtbT.Size = new System.Drawing.Size(100, 20);
            this.dtbT.TabIndex = 1;
            this.dtbT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbT.ValueChanged += new System.EventHandler(this.Properties_Changed);
            // 
            // lC
            // 
            this.lC.AutoSize = true;
            this.lC.Location = new System.Drawing.Point(6, 76);
            this.lC.Name = "lC";
            this.lC.Text = "mass concentration (c)";
            // 
            // dtbC
            // 
            this.dtbC.Location = new System.Drawing.Point(150, 73);
            this.dtbC.Name = "dtbC";
            this.dtbC.Size = new System.Drawing.Size(100, 20);
            this.dtbC.TabIndex = 2;
            this.dtbC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dtbC.ValueChanged += new System.EventHandler(this.Properties_Changed);
            // 
            // frmInitCond
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 244);
            this.Controls.Add(this.gbProperties);
            this.Controls.Add(this.lbInitCond);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmInitCond";
            this.Text = "Initial conditions";
            this.gbProperties.ResumeLayout(false);
            this.gbProperties.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbInitCond;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbProperties;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.Label lT;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbT;
        private System.Windows.Forms.Label lC;
        private NORRONEX.Welvirel.Controls.DoubleTextBox dtbC;

        #endregion
    }
}

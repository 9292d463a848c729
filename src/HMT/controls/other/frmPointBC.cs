/*
 * Edits a list of point boundary conditions and a set of points, both set through the properties
 * and read back through them. Each condition keeps, for each LC.BC.EParameters member p, a value,
 * load time function data and a type in arrays indexed by p, and editor _ucLTF[p] edits entry p.
 * Selecting a condition pushes these into the editors through Actualization, and any editor change
 * copies all entries back. Changing the name rebuilds the list so its text follows. EnableEvent
 * keeps these handlers from running inside each other, and deleting a condition renumbers the
 * BoundCond column of the points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using HMT.controls.input;

namespace HMT.controls.other
{
    /// <summary>
    /// Dialog for editing the point boundary conditions: for T and for c a value and its load time
    /// function. Deleting a condition also renumbers the BoundCond column of the points.
    /// </summary>
    public class frmPointBC : Form
    {
        List<LC.BC.Point> _boundCond;
        Data _boundGeometry;
        bool EnableEvent = true;

        public frmPointBC(List<LC.BC.Point> boundCond, Data points)
        {
            InitializeComponent();
            BoundCond = boundCond;
            BoundGeometry = points;
            // This is called directly so the group starts disabled and the editors cleared,
            // because nothing is selected yet.
            lbBoundCond_SelectedIndexChanged(this, EventArgs.Empty);
        }
        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<LC.BC.Point> BoundCond
        {
            get
            {
                return _boundCond;
            }
            set
            {
                // The conditions are copied, so Cancel leaves the caller's ones as they were.
                _boundCond = new List<LC.BC.Point>();
                foreach (LC.BC.Point point in value) _boundCond.Add(new LC.BC.Point(point));
                LoadBoundCond();
            }
        }
        // points
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Data BoundGeometry
        {
            get
            {
                return _boundGeometry;
            }
            set
            {
                _boundGeometry = new Data(value);
            }
        }
        #endregion

        // selection of condition
        private void lbBoundCond_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                EnableEvent = false;
                gbProperties.Enabled = lbBoundCond.SelectedIndex > -1;
                if (lbBoundCond.SelectedIndex > -1)
                {
                    LC.BC.Point point = _boundCond[lbBoundCond.SelectedIndex];
                    tbxName.Text = point.Name;
                    for (int p = 0; p < _ucLTF.Length; p++)
                        _ucLTF[p].Actualization(point.Parameters[p], point.LTFdata[p], (int)point.LTFtype[p]);
                }
                else
                {
                    tbxName.Clear();
                    for (int p = 0; p < _ucLTF.Length; p++)
                        _ucLTF[p].Clear();
                }
                EnableEvent = true;
            }
        }
        // add condition
        private void btnAdd_Click(object sender, EventArgs e)
        {
            _boundCond.Add(new LC.BC.Point());
            _boundCond[_boundCond.Count - 1].Name = "new boundary condition";
            lbBoundCond.Items.Add(_boundCond[_boundCond.Count - 1]);
            lbBoundCond.SelectedIndex = _boundCond.Count - 1;
        }
        // delete condition
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbBoundCond.SelectedIndex > -1)
            {
                int selInd = lbBoundCond.SelectedIndex;
                _boundCond.RemoveAt(selInd);
                lbBoundCond.Items.RemoveAt(selInd);
                // The selection stays at the same position, or moves to the new last item, or
                // becomes -1 when no conditions are left. With two conditions, deleting index 1
                // gives Min(1, 0) = 0.
                lbBoundCond.SelectedIndex = Math.Min(selInd, _boundCond.Count - 1);
                // This is called directly so the editors show the condition now at the selection,
                // whether or not the list box raised its own event.
                lbBoundCond_SelectedIndexChanged(this, e);
                // The points are renumbered after the removal, using the removed index.
                OrderChanged(selInd);
            }
        }
        // name changed
        private void tbxName_TextChanged(object sender, EventArgs e)
        {
            if (EnableEvent && lbBoundCond.SelectedIndex > -1)
            {
                // LoadBoundCond clears the list and drops the selection to -1. Without this guard,
                // the selection handler would clear the editors, and clearing the name box would
                // re-enter this handler.
                EnableEvent = false;
                int oldInd = lbBoundCond.SelectedIndex;
                _boundCond[oldInd].Name = tbxName.Text;
                // The list is rebuilt so that the shown text follows the name.
                LoadBoundCond();
                lbBoundCond.SelectedIndex = oldInd;
                EnableEvent = true;
            }
        }
        // value or load time function of T or c changed
        private void ucLTF_PropChanged(object sender, EventArgs e)
        {
            if (EnableEvent && lbBoundCond.SelectedIndex > -1)
            {
                // Every editor is copied back, not only the sender. So Parameters, LTFdata and
                // LTFtype each need at least as many entries as there are editors.
                LC.BC.Point point = _boundCond[lbBoundCond.SelectedIndex];
                for (int p = 0; p < _ucLTF.Length; p++)
                {
                    point.Parameters[p] = _ucLTF[p].Parameter;
                    // The condition gets a new list object, but the double[] rows in it are the
                    // same arrays that the editor's LTFdata holds.
                    point.LTFdata[p] = new List<double[]>(_ucLTF[p].LTFdata);
                    point.LTFtype[p] = _ucLTF[p].LTFtype;
                }
            }
        }
        // insert conditions to listbox
        private void LoadBoundCond()
        {
            lbBoundCond.Items.Clear();
            for (int i = 0; i < _boundCond.Count; i++)
                lbBoundCond.Items.Add(_boundCond[i]);
        }
        // points of the deleted condition get -1, higher indices move down by one
        void OrderChanged(int SelectedIndex)
        {
            for (int i = 0; i < _boundGeometry.Length; i++)
            {
                // Suppose the deleted index is 0 and the points hold 0, 1 and -1. They become -1,
                // 0 and -1, so point references to the other conditions stay correct.
                if (_boundGeometry.Values[i][(int)Constants.EPointVector.BoundCond] == SelectedIndex)
                    _boundGeometry.Values[i][(int)Constants.EPointVector.BoundCond] = -1;
                else if (_boundGeometry.Values[i][(int)Constants.EPointVector.BoundCond] > SelectedIndex)
                    _boundGeometry.Values[i][(int)Constants.EPointVector.BoundCond] -= 1;
            }
        }

        #region my window designer generated code

        /// <summary>
        /// The editor groups sit side by side 320 px apart. Group 0 is at x 6 and group 1 at x 326,
        /// each 314 wide, so both fit within gbProperties at 652 wide (326 + 314 = 640). Their
        /// TabIndex p + 1 comes after the name box at 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbBoundCond = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbProperties = new System.Windows.Forms.GroupBox();
            this.lName = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.gbProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbBoundCond
            // 
            this.lbBoundCond.FormattingEnabled = true;
            this.lbBoundCond.Location = new System.Drawing.Point(12, 12);
            this.lbBoundCond.Name = "lbBoundCond";
            this.lbBoundCond.Size = new System.Drawing.Size(340, 108);
            this.lbBoundCond.TabIndex = 0;
            this.lbBoundCond.SelectedIndexChanged += new System.EventHandler(this.lbBoundCond_SelectedIndexChanged);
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
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(6, 24);
            this.lName.Name = "lName";
            this.lName.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(47, 21);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(197, 20);
            this.tbxName.TabIndex = 0;
            this.tbxName.TextChanged += new System.EventHandler(this.tbxName_TextChanged);
            // 
            // one group with a load time function editor for T and one for c
            // 
            this._ucLTF = new ucLTF[(int)LC.BC.EParameters.Count];
            for (int p = 0; p < _ucLTF.Length; p++)
            {
                GroupBox gbParameter = new GroupBox();
                gbParameter.Location = new System.Drawing.Point(6 + p * 320, 50);
                gbParameter.Name = "gbParameter" + p;
                gbParameter.Size = new System.Drawing.Size(314, 256);
                gbParameter.Text = NORRONEX.Solvitra.Functions.GetEnumDescription((LC.BC.EParameters)p);
                this._ucLTF[p] = new ucLTF();
                this._ucLTF[p].Location = new System.Drawing.Point(4, 16);
                this._ucLTF[p].Name = "ucLTF" + p;
                this._ucLTF[p].TabIndex = p + 1;
                this._ucLTF[p].PropChanged += new System.EventHandler(this.ucLTF_PropChanged);
                gbParameter.Controls.Add(this._ucLTF[p]);
                this.gbProperties.Controls.Add(gbParameter);
            }
            // 
            // gbProperties
            // 
            this.gbProperties.Controls.Add(this.lName);
            this.gbProperties.Controls.Add(this.tbxName);
            this.gbProperties.Location = new System.Drawing.Point(12, 126);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new System.Drawing.Size(652, 314);
            this.gbProperties.TabIndex = 5;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "Properties";
            // 
            // frmPointBC
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(676, 452);
            this.Controls.Add(this.gbProperties);
            this.Controls.Add(this.lbBoundCond);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmPointBC";
            this.Text = "Point boundary conditions";
            this.gbProperties.ResumeLayout(false);
            this.gbProperties.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbBoundCond;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbProperties;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbxName;
        /// <summary>
        /// Entry p edits the values for (LC.BC.EParameters)p and sits in the group titled with that
        /// member's description.
        /// </summary>
        private ucLTF[] _ucLTF;

        #endregion
    }
}

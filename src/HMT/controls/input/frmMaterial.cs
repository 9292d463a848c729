/*
 * Edits a list of materials in a dialog. A ListBox shows the materials by their display text, and
 * the ucPropMat control edits whichever one is selected. The ListBox items and _matList are kept
 * in the same order, so one selected index addresses both, and every add, delete and property
 * change updates both together. Deleting a material also renumbers the material column of the
 * geometry rows so they still point at the same materials. OK and Cancel only set the dialog
 * result, because edits are applied to the form's own list and geometry as they happen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NORRONEX.Solvitra;
using static NORRONEX.Solvitra.Constants;

namespace HMT.controls.input
{
    public class frmMaterial : System.Windows.Forms.Form
    {
        // bindings
        private System.Collections.Generic.List<Constituent> _matList;
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false)
        ]
        public System.Collections.Generic.List<Constituent> MatList
        {
            get
            {
                return _matList;
            }
            set
            {
                // Stores a new list that holds the same Constituent references, so adding or
                // removing entries here leaves the caller's list unchanged, then refills the
                // ListBox from it.
                _matList = new System.Collections.Generic.List<Constituent>(value);
                LoadMatList();
            }
        }
        private Data _geometry;
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Data Geometry
        {
            get
            {
                return _geometry;
            }
            set
            {
                // Stores the result of Data's one-argument constructor rather than the passed
                // reference, and MaterialOrderChanged edits this stored object.
                _geometry = new Data(value);
            }
        }

        public frmMaterial(System.Collections.Generic.List<Constituent> materials, Data geometry)
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the MatList setter fills lbMaterial.
            MatList = materials;
            Geometry = geometry;
            // Nothing is selected after loading, so this call disables and clears the property
            // editor until the user picks a material.
            lbMaterial_SelectedIndexChanged(this, EventArgs.Empty);
        }

        #region ListBox events
        private void lbMaterial_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lbMaterial.SelectedIndex > -1)
            {
                ucProperties1.Enabled = true;
                ucProperties1.Properties = _matList[lbMaterial.SelectedIndex];
            }
            else 
            {
                ucProperties1.Enabled = false;
                ucProperties1.Properties = null;
            }
        }
        #endregion

        #region Button events
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // The list entry is added before SelectedIndex is set, because setting it runs
            // lbMaterial_SelectedIndexChanged, which reads _matList at the new index.
            _matList.Add(new Constituent());
            _matList[_matList.Count - 1].Name = "new material";
            lbMaterial.Items.Add(_matList[_matList.Count - 1]);
            lbMaterial.SelectedIndex = _matList.Count - 1;
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (lbMaterial.SelectedIndex > -1)
            {
                int selectedMaterial = lbMaterial.SelectedIndex;
                _matList.RemoveAt(lbMaterial.SelectedIndex);
                lbMaterial.Items.RemoveAt(lbMaterial.SelectedIndex);
                // Keeps the same position or moves to the new last item. Deleting index 2 of three
                // items selects index 1, and deleting the only item gives -1, which leaves nothing
                // selected.
                lbMaterial.SelectedIndex = Math.Min(selectedMaterial, _matList.Count - 1);
                // Uses the index saved before the removal, because SelectedIndex has changed by
                // this point.
                MaterialOrderChanged(selectedMaterial);
            }
        }
        #endregion

        #region ucProperties events
        private void ucProp_PropChanged(object sender, System.EventArgs e)
        {
            if (lbMaterial.SelectedIndex > -1)
            {
                int selectedIndex = lbMaterial.SelectedIndex;
                // Puts the object the editor returns in place of the old entry, then refills the
                // ListBox so that each item's text shows the edit. Clearing the items drops the
                // selection, and the selection is restored afterwards.
                _matList[selectedIndex] = ucProperties1.Properties;
                lbMaterial.Items.Clear();
                for (int i = 0; i < _matList.Count; i++) lbMaterial.Items.Add(_matList[i]);
                lbMaterial.SelectedIndex = selectedIndex;
            }
        }
        #endregion

        #region Events
        private void LoadMatList()
        {
            lbMaterial.Items.Clear();
            for (int i = 0; i < _matList.Count; i++) lbMaterial.Items.Add(_matList[i]);
        }

        /// <summary>
        /// sets the material of geometry to -1 if its material is equal selected material and reduces its index if it is greater
        /// </summary>
        /// <param name="SelectedMaterial">index representing the selected material from the list of materials</param>
        private void MaterialOrderChanged(int SelectedMaterial)
        {
            for (int i = 0; i < _geometry.Length; i++)
            {
                // Example: deleting material 1 turns rows with material 1 into -1 and rows with 2
                // into 1, while rows with 0 stay 0.
                if (_geometry.Values[i][(int)EAreaVector.Material] == SelectedMaterial)
                {
                    _geometry.Values[i][(int)EAreaVector.Material] = -1;
                }
                else if (_geometry.Values[i][(int)EAreaVector.Material] > SelectedMaterial)
                {
                    _geometry.Values[i][(int)EAreaVector.Material] -= 1;
                }
            }
        }
        #endregion

        #region my window designer generated code

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            NORRONEX.Solvitra.Constituent constituent1 = new NORRONEX.Solvitra.Constituent();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbMaterial = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.ucProperties1 = new HMT.controls.input.ucPropMat();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(379, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(96, 22);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(379, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbMaterial
            // 
            this.lbMaterial.FormattingEnabled = true;
            this.lbMaterial.Location = new System.Drawing.Point(15, 12);
            this.lbMaterial.Name = "lbMaterial";
            this.lbMaterial.Size = new System.Drawing.Size(340, 108);
            this.lbMaterial.TabIndex = 5;
            this.lbMaterial.SelectedIndexChanged += new System.EventHandler(this.lbMaterial_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(379, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 22);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(379, 40);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(96, 22);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ucProperties1
            // 
            this.ucProperties1.Location = new System.Drawing.Point(12, 126);
            this.ucProperties1.Name = "ucProperties1";
            this.ucProperties1.Properties = constituent1;
            this.ucProperties1.Size = new System.Drawing.Size(505, 476);
            this.ucProperties1.TabIndex = 6;
            this.ucProperties1.PropChanged += new System.EventHandler(this.ucProp_PropChanged);
            // 
            // frmMaterial
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(517, 601);
            this.Controls.Add(this.ucProperties1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lbMaterial);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "frmMaterial";
            this.Text = "List of Materials";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbMaterial;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private ucPropMat ucProperties1;

        #endregion
    }

}

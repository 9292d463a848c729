/*
 * Edits one material held as a private copy. The Properties setter copies the given Constituent
 * and loads the name box and the parameter boxes from it. Leaving the name box or changing any
 * number box writes back into that copy and raises PropChanged. The parameter boxes are built in
 * InitializeComponent, one per Constituent.EParameters member before Count, and box i always maps
 * to Parameters[i].
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using NORRONEX.Welvirel.Controls;

namespace HMT.controls.input
{
    /// <summary>
    /// Editor of one material: its name and one number box per Constituent.EParameters member.
    /// </summary>
    public class ucPropMat : UserControl
    {
        private Constituent _material = new Constituent();
        /// <summary>
        /// LoadProp and Clear set this to false while they fill the boxes, so change events raised
        /// by that filling are not written back and do not raise PropChanged.
        /// </summary>
        private bool EnableEvent = true;

        public ucPropMat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter keeps a copy and loads the controls; null clears them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Constituent Properties
        {
            get
            {
                return _material;
            }
            set
            {
                if (value != null)
                {
                    _material = new Constituent(value);
                    LoadProp();
                }
                else
                {
                    _material = new Constituent();
                    Clear();
                }
            }
        }

        public event EventHandler PropChanged;

        #region METHODS

        private void Clear()
        {
            EnableEvent = false;
            tbxName.Clear();
            foreach (DoubleTextBox dtbParameter in _dtbParameters)
                dtbParameter.Clear();
            EnableEvent = true;
        }

        private void LoadProp()
        {
            EnableEvent = false;
            tbxName.Text = _material.Name;
            // This expects Parameters to have at least as many entries as there are boxes, which
            // is EParameters.Count.
            for (int i = 0; i < _dtbParameters.Length; i++)
                _dtbParameters[i].Value = _material.Parameters[i];
            EnableEvent = true;
        }
        #endregion

        #region CONTROL EVENTS

        /// <summary>
        /// The name is taken when the box is left (Enter moves on too), so reloading the list
        /// while the user types does not disturb the text.
        /// </summary>
        private void tbxName_Leave(object sender, EventArgs e)
        {
            // The comparison keeps PropChanged from firing when the user only passes through the
            // box without changing the name.
            if (EnableEvent && tbxName.Text != _material.Name)
            {
                _material.Name = tbxName.Text;
                if (PropChanged != null)
                    PropChanged(this, EventArgs.Empty);
            }
        }

        private void dtbParameter_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // Every box is copied back, not only the sender, so this one handler serves all
                // parameter boxes.
                for (int i = 0; i < _dtbParameters.Length; i++)
                    _material.Parameters[i] = _dtbParameters[i].Value;
                if (PropChanged != null)
                    PropChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region my window designer generated code

        /// <summary>
        /// The parameter rows are made in a loop, so a new EParameters member gets its own row. Row
        /// i sits at y 53 + 26i, so row 2 is at 105, and its TabIndex i + 1 follows the name box at
        /// 0. The constructor runs this first because LoadProp and Clear both use _dtbParameters.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lName = new System.Windows.Forms.Label();
            this.tbxName = new NORRONEX.Welvirel.Controls.WelvirelTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.tbxName.Location = new System.Drawing.Point(100, 21);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(197, 20);
            this.tbxName.TabIndex = 0;
            this.tbxName.Leave += new System.EventHandler(this.tbxName_Leave);
            // 
            // one labelled number box per parameter, 26 px apart
            // 
            this._dtbParameters = new DoubleTextBox[(int)Constituent.EParameters.Count];
            for (int i = 0; i < _dtbParameters.Length; i++)
            {
                Label lParameter = new Label();
                lParameter.AutoSize = true;
                lParameter.Location = new System.Drawing.Point(6, 56 + i * 26);
                lParameter.Name = "lParameter" + i;
                lParameter.Text = ((Constituent.EParameters)i).ToString();
                this._dtbParameters[i] = new DoubleTextBox();
                this._dtbParameters[i].Location = new System.Drawing.Point(100, 53 + i * 26);
                this._dtbParameters[i].Name = "dtb" + lParameter.Text;
                this._dtbParameters[i].Size = new System.Drawing.Size(100, 20);
                this._dtbParameters[i].TabIndex = i + 1;
                this._dtbParameters[i].TextAlign = HorizontalAlignment.Right;
                this._dtbParameters[i].ValueChanged += new System.EventHandler(this.dtbParameter_ValueChanged);
                this.groupBox1.Controls.Add(lParameter);
                this.groupBox1.Controls.Add(this._dtbParameters[i]);
            }
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lName);
            this.groupBox1.Controls.Add(this.tbxName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Properties";
            // 
            // ucPropMat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ucPropMat";
            this.Size = new System.Drawing.Size(505, 476);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lName;
        private NORRONEX.Welvirel.Controls.WelvirelTextBox tbxName;
        /// <summary>
        /// Entry i edits Parameters[i] and is labelled with the name of (Constituent.EParameters)i.
        /// </summary>
        private DoubleTextBox[] _dtbParameters;

        #endregion
    }
}

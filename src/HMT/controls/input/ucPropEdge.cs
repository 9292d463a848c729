/*
 * Edits one edge boundary condition in a WinForms user control. The Properties setter builds a
 * private working Edge from the given one and fills the controls from it, or resets to a fresh
 * Edge and clears them. Each control handler runs only while EnableEvent is true: it writes the
 * edited value back into that working Edge and raises PropChanged. LoadProp and Clear set
 * EnableEvent to false, so their own changes to the controls are neither written back nor
 * announced. The transport-problem radio handler changes only the ndofs value and field colours,
 * and it is rerun after type changes and loads.
 */
using static NORRONEX.Solvitra.LC.BC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HMT.controls.input
{
    public partial class ucPropEdge : UserControl
    {       

        /// <summary>
        /// InitializeComponent must come first, because InitAll uses the designer-created controls
        /// and adds ucLTF1 to gbParam.
        /// </summary>
        public ucPropEdge()
        {
           InitializeComponent();
           InitAll();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NORRONEX.Solvitra.LC.BC.Edge Properties
        {
            get
            {
                // Returns the working Edge itself, not a copy, so an object a caller already holds
                // shows later edits made in the control.
                return _boundCond;
            }
            set
            {
                if (value != null)
                {
                    // A new Edge is built from value instead of keeping value itself; LoadProp
                    // then fills the controls.
                    _boundCond = new NORRONEX.Solvitra.LC.BC.Edge(value);
                    LoadProp();
                }
                else
                {
                    _boundCond = new NORRONEX.Solvitra.LC.BC.Edge();
                    Clear();
                }
            }
        }

        event System.EventHandler propChanged;
        /// <summary>
        /// Subscribers are kept in the private delegate propChanged, which every handler raises
        /// after it writes a change into _boundCond.
        /// </summary>
        public event System.EventHandler PropChanged
        {
            add
            {
                propChanged += value;
            }
            remove
            {
                propChanged -= value;
            }
        }

        #region METHODS


        private void InitAll()
        {
            rbHeat.Checked = true;

            cbType.DataSource = Enum.GetValues(typeof(Edge.EType));
            // This 2 does not last: the call at the end of InitAll sees rbHeat checked and sets
            // the value to 1.
            itbNdofs.Value = 2;
            itbNdofs.Enabled = false;

            cbLoadType.DataSource = Enum.GetValues(typeof(Edge.ELoadType));

            // ucLTF1 is created here rather than in the designer, and placed inside gbParam below
            // the load-component and convection boxes.
            ucLTF1 = new ucLTF(true);
            ucLTF1.Location = new System.Drawing.Point(2, 194);
            ucLTF1.Name = "ucLTF1";
            ucLTF1.Size = new System.Drawing.Size(525, 184);
            ucLTF1.TabIndex = 52;
            ucLTF1.PropChanged += new System.EventHandler(this.ucLTF1_PropChanged);
            gbParam.Controls.Add(this.ucLTF1);

            // Run by hand so the ndofs value and colours match the default radio choice.
            rbTransportProblem_CheckedChanged(this, EventArgs.Empty);
        }

        private void Clear()
        {
            // Keeps the Clear calls and index resets below from reaching the handlers, which would
            // otherwise write into the fresh Edge and raise PropChanged.
            EnableEvent = false;
            _boundCond = new NORRONEX.Solvitra.LC.BC.Edge();

            tbxName.Clear();

            _dtbUnnecessary.BackColor = SystemColors.Control;

            itbNdofs.Clear();

            cbType.SelectedIndex = -1;
            dtbT1.Clear();
            dtbT2.Clear();
            dtbC1.Clear();
            dtbC1.BackColor = SystemColors.Control;
            dtbC2.Clear();
            dtbC2.BackColor = SystemColors.Control;
            cbLoadType.SelectedIndex = -1;

            dtbA.Clear();

            ucLTF1.Clear();

            EnableEvent = true;
        }

        private void LoadProp()
        {
            EnableEvent = false;

            if (_boundCond != null)
            {
                tbxName.Text = _boundCond.Name;

                // The combo index is taken as the EType value, relying on the list InitAll gave
                // cbType.
                cbType.SelectedIndex = Convert.ToInt32(_boundCond.ParamEdge[(int)Edge.EParamEdge.type]);
                // The handler does not run here, so the end fields follow the type by hand.
                dtbT2.Enabled = dtbC2.Enabled = cbType.SelectedIndex == (int)Edge.EType.linear;

                // Row 0 of Parameters feeds the beginning fields and row 1 the end fields.
                dtbT1.Value = _boundCond.Parameters[0][(int)EParameters.T];
                dtbT2.Value = _boundCond.Parameters[1][(int)EParameters.T];
                dtbC1.Value = _boundCond.Parameters[0][(int)EParameters.c];
                dtbC2.Value = _boundCond.Parameters[1][(int)EParameters.c];

                // A stored load type that matches no ELoadType member falls back to the first
                // entry. The handler is run by hand with events briefly enabled so ParamEdge and
                // the convection box follow the shown choice, and PropChanged is raised during
                // loading. A defined load type sets the convection box here.
                if(Enum.IsDefined(typeof(Edge.ELoadType), Convert.ToInt32(_boundCond.ParamEdge[(int)Edge.EParamEdge.loadtype])))
                {
                    cbLoadType.Text = Convert.ToString((Edge.ELoadType)_boundCond.ParamEdge[(int)Edge.EParamEdge.loadtype]);
                    gbConvection.Enabled = cbLoadType.Text == Edge.ELoadType.convection.ToString();
                }
                else
                {
                    cbLoadType.SelectedIndex = 0;
                    EnableEvent = true;
                    cbLoadType_SelectedIndexChanged(this, EventArgs.Empty);
                    EnableEvent = false;
                }

                dtbA.Value = _boundCond.ParamEdge[(int)Edge.EParamEdge.a];
                
                // If ucLTF1 raises PropChanged while loading, ucLTF1_PropChanged ignores it
                // because EnableEvent is still false.
                ucLTF1.Actualization(0, _boundCond.LTFdata, _boundCond.LTFtype); 

                // Rerun after the end fields' Enabled state is set, so dtbC2 gets the colour that
                // matches it.
                rbTransportProblem_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                Clear();
            }

            EnableEvent = true;
        }
        #endregion

        #region CONTROL EVENTS   

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // The selected index is stored as the type number, the same number LoadProp reads
                // back into SelectedIndex.
                _boundCond.ParamEdge[(int)Edge.EParamEdge.type] =
                           cbType.SelectedIndex;

                if (cbType.SelectedIndex == (int)Edge.EType.constant)
                {
                    dtbT2.Enabled = false;
                    dtbC2.Enabled = false;

                    // For constant, the end values mirror the beginning. For example, with T1 =
                    // 293, switching to constant shows 293 in T2.
                    dtbT2.Value = dtbT1.Value;
                    dtbC2.Value = dtbC1.Value;
                }
                else if (cbType.SelectedIndex == (int)Edge.EType.linear)
                {
                    dtbT2.Enabled = true;
                    dtbC2.Enabled = true;
                }

                // Rerun so dtbC2's colour follows its new Enabled state.
                rbTransportProblem_CheckedChanged(this, EventArgs.Empty);

                if (propChanged != null)
                    propChanged.Invoke(this, e);
            }
        }

        private void cbLoadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // Matches the displayed text against the enum names. For any other text, ParamEdge
                // is left unchanged, but PropChanged is still raised.
                if (cbLoadType.Text == Edge.ELoadType.convection.ToString())
                {
                    _boundCond.ParamEdge[(int)Edge.EParamEdge.loadtype] =
                        (int)Edge.ELoadType.convection;

                    gbConvection.Enabled = true;
                }
                else if (cbLoadType.Text == Edge.ELoadType.flux.ToString())
                {
                    _boundCond.ParamEdge[(int)Edge.EParamEdge.loadtype] =
                       (int)Edge.ELoadType.flux;

                    gbConvection.Enabled = false;
                }

                if (propChanged != null)
                    propChanged.Invoke(this, e);
            }
        }
        private void ucLTF1_PropChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // The list is new, but its double[] rows are the same arrays ucLTF1 holds.
                _boundCond.LTFdata = new List<double[]>(ucLTF1.LTFdata);
                _boundCond.LTFtype = ucLTF1.LTFtype;

                if (propChanged != null)
                    propChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Shared by all four load-component fields.
        /// </summary>
        private void dtbLoadComponents_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // Under constant, the end fields are overwritten with the beginning values before
                // storing, so both rows match. For example, T1 = 300 stores 300 in
                // Parameters[0][T] and in Parameters[1][T]. If neither type is selected, nothing
                // is stored, yet PropChanged is raised.
                if (cbType.SelectedIndex == (int)Edge.EType.constant)
                {
                    dtbT2.Value = dtbT1.Value;
                    dtbC2.Value = dtbC1.Value;

                    _boundCond.Parameters[0][(int)EParameters.T] =
                        dtbT1.Value;
                    _boundCond.Parameters[1][(int)EParameters.T] =
                        dtbT2.Value;
                    _boundCond.Parameters[0][(int)EParameters.c] =
                       dtbC1.Value;
                    _boundCond.Parameters[1][(int)EParameters.c] =
                       dtbC2.Value;
                }
                else if (cbType.SelectedIndex == (int)Edge.EType.linear)
                {
                    _boundCond.Parameters[0][(int)EParameters.T] =
                        dtbT1.Value;
                    _boundCond.Parameters[1][(int)EParameters.T] =
                        dtbT2.Value;
                    _boundCond.Parameters[0][(int)EParameters.c] =
                       dtbC1.Value;
                    _boundCond.Parameters[1][(int)EParameters.c] =
                       dtbC2.Value;
                }

                if (propChanged != null)
                    propChanged.Invoke(this, e);
            }
        }
        
        private void dtbA_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // Stored whatever the load type, even when gbConvection is disabled for flux.
                _boundCond.ParamEdge[(int)Edge.EParamEdge.a] =
                       dtbA.Value;

                if (propChanged != null)
                    propChanged.Invoke(this, e);
            }
        }

      
        private void tbxName_TextChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                if (tbxName.Text != null)
                {
                    if (_boundCond != null)
                    {
                        _boundCond.Name = tbxName.Text;

                        if (propChanged != null)
                        {
                            // Passes EventArgs.Empty rather than the TextBox's own arguments,
                            // unlike the other handlers.
                            propChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not gated by EnableEvent. It never writes to _boundCond and raises no PropChanged, so it
        /// is safe to call during loading. Heat transfer sets ndofs to 1 and colours the c fields
        /// yellow. Coupled transfer sets ndofs to 2 and colours them white. A disabled dtbC2 always
        /// gets the plain control colour.
        /// </summary>
        private void rbTransportProblem_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHeat.Checked)
            {
                itbNdofs.Value = 1;
                _dtbUnnecessary.BackColor = Color.Yellow;
                dtbC1.BackColor = Color.Yellow;
                if (dtbC2.Enabled)
                    dtbC2.BackColor = Color.Yellow;
                else
                    dtbC2.BackColor = SystemColors.Control;
            }
            else if (rbHeatAndMoisture.Checked)
            {
                itbNdofs.Value = 2;
                _dtbUnnecessary.BackColor = Color.Yellow;
                dtbC1.BackColor = Color.White;
                if (dtbC2.Enabled)
                    dtbC2.BackColor = Color.White;
                else
                    dtbC2.BackColor = SystemColors.Control;
            }

        }
        #endregion
    }
}

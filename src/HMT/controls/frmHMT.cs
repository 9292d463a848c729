/*
 * Main window that owns the model data (materials, boundary and initial conditions, element areas,
 * nodes and edges) and an Oofem object, and hands them to three modal dialogs. The geometry dialog
 * receives the current data. When it closes with OK and the user confirms the save prompt, its
 * results replace the held data through the property setters. The calculation dialog receives all
 * of the data plus the Oofem object, and under the same two conditions the Oofem object is
 * replaced by one built from the dialog's. The results dialog is opened with no data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace HMT.controls
{
    public partial class frmHMT : Form
    {
        List<Constituent> _materials = new List<Constituent>();
        LC.BC _bc = new LC.BC();
        List<LC.IC> _initCond = new List<LC.IC>();
        Data _geometry = new Data((int)Constants.EAreaVector.Count); // element areas
        Data _points = new Data((int)Constants.EPointVector.Count); // nodes
        Data _edges = new Data((int)Constants.EEdgeVector.Count); // element boundaries with loads
        Oofem _oofem = new Oofem();

        public frmHMT()
        {
            InitializeComponent();            
            // Replaces the default-constructed Oofem with one holding its initial values.
            _oofem = Oofem.GetInitValues();
        }
        #region Properties
        // material constituents
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<Constituent> Materials
        {
            get
            {
                return _materials;
            }
            set
            {
                // A new List is built from the given one, so later additions or removals on the
                // caller's list leave this one unchanged.
                _materials = new List<Constituent>(value);
            }
        }
        // global boundary conditions
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LC.BC BoundCond
        {
            get
            {
                return _bc;
            }
            set
            {
                _bc = new LC.BC(value);
            }
        }
        // initial conditions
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
                _initCond = new List<LC.IC>(value);
            }
        }
        // elements
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Data Geometry
        {
            get
            {
                return _geometry;
            }
            set
            {
                _geometry = new Data(value);
            }
        }
        // nodes
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Data Points
        {
            get
            {
                return _points;
            }
            set
            {
                _points = new Data(value);
            }
        }
        // element boundaries
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Data Edges
        {
            get
            {
                return _edges;
            }
            set
            {
                _edges = new Data(value);
            }
        }
        #endregion
        #region Events
        // load geometry
        private void btnGeometry_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is handed the form's current objects, and the fields are reassigned
                // below only after both OK and the save prompt are accepted.
                controls.input.frmData frmD = new controls.input.frmData(_materials, _bc, _initCond, _geometry, _edges, _points);
                if (frmD.ShowDialog() == DialogResult.OK)
                {
                    // Choosing Cancel here drops everything the dialog returned, even though the
                    // dialog itself closed with OK.
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // Assigning through the properties rather than the fields routes each
                        // result through its setter, which builds a new List, Data or LC.BC from
                        // the dialog's value.
                        Materials = frmD.MatList;
                        BoundCond = frmD.BoundCond;
                        InitCond = frmD.InitCond;
                        Points = frmD.Points;
                        Edges = frmD.Edges;
                        Geometry = frmD.Geometry;
                    }
                }
                // ShowDialog does not dispose a form when it closes, so the dialog is disposed
                // here whichever button ended it.
                frmD.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            
        }
        // calculation
        private void btnCalculation_Click(object sender, EventArgs e)
        {
            try
            {                
                // Unlike the geometry dialog, this one also receives the Oofem object, and that is
                // the only value taken back from it.
                controls.calculation.frmCalculation frmC = new controls.calculation.frmCalculation(_points, _edges, _geometry, _bc, _initCond, _materials, _oofem);
                if (frmC.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // A new Oofem is built from the dialog's one instead of keeping the
                        // dialog's reference.
                        _oofem = new Oofem(frmC.oofem);
                    }
                }
                frmC.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            
        }
        // display results
        private void btnDR_Click(object sender, EventArgs e)
        {
            try
            {
                // The results dialog takes no model data from this form.
                controls.display.frmDisplay frmD = new controls.display.frmDisplay();
                if (frmD.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                    }
                }
                frmD.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

    }
}

/*
 * Dialog for editing a list of edge loads: a list box shows the entries and a property control
 * edits the selected one. The constructor fills the list through the BoundCond setter, which needs
 * the list box that InitializeComponent creates. It then clears the editor, since nothing is
 * selected yet. When a load is deleted, OrderChanged renumbers the load indices stored in the edge
 * table so they keep pointing at the same loads. The EnableEvent flag suppresses the handlers
 * while the list box is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using HMT;

namespace HMT.controls.input
{
    public partial class frmEdgeLoad : Form
    {
        List<LC.BC.Edge> _boundCond;
        Data _boundGeometry;
        /// <summary>
        /// Cleared only while ucProp_PropChanged rebuilds the list box, so the selection changes
        /// that the rebuild causes do not reload the editor.
        /// </summary>
        bool EnableEvent = true;

        public frmEdgeLoad(List<LC.BC.Edge> boundCond, Data boundGeometry)
        {
            InitializeComponent();
            BoundCond = boundCond;
            BoundGeometry = boundGeometry;
            // Called directly so the editor starts disabled and empty, because a freshly filled
            // list box has no selection.
            lbBoundCond_SelectedIndexChanged(this, EventArgs.Empty);
        }
        #region Properties
        // edge loads
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<LC.BC.Edge> BoundCond
        {
            get
            {
                return _boundCond;
            }
            set
            {
                _boundCond = new List<LC.BC.Edge>(value);
                LoadBoundCond();
            }
        }
        // elements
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

        // selection of load
        private void lbBoundCond_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {                
                if (lbBoundCond.SelectedIndex > -1)
                {
                    ucPropEdge1.Enabled = true;
                    ucPropEdge1.Properties = _boundCond[lbBoundCond.SelectedIndex];
                }
                else
                {
                    ucPropEdge1.Enabled = false;
                    ucPropEdge1.Properties = null;
                }
            }
        }
        // add load
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                _boundCond.Add(new LC.BC.Edge());
                _boundCond[_boundCond.Count - 1].Name = "new boundary condition";
                lbBoundCond.Items.Add(_boundCond[_boundCond.Count - 1]);
                // Selecting the new last entry raises SelectedIndexChanged, which loads it into
                // the editor.
                lbBoundCond.SelectedIndex = _boundCond.Count - 1;
            }
        }
        // delete load
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                if (lbBoundCond.SelectedIndex > -1)
                {
                    int selInd = lbBoundCond.SelectedIndex;
                    _boundCond.RemoveAt(lbBoundCond.SelectedIndex);
                    lbBoundCond.Items.RemoveAt(lbBoundCond.SelectedIndex);
                    // After removal, the next entry takes the freed position. If the last entry
                    // was removed, the previous one is selected, and an emptied list gives -1.
                    // Example: removing index 2 of 3 leaves 2 entries, so min(2, 1) selects index
                    // 1.
                    lbBoundCond.SelectedIndex = Math.Min(selInd, _boundCond.Count - 1);
                    lbBoundCond_SelectedIndexChanged(this, e);
                    OrderChanged(selInd);
                }
            }
        }
        // event - property of load changed
        private void ucProp_PropChanged(object sender, EventArgs e)
        {
            if (EnableEvent && lbBoundCond.SelectedIndex > -1)
            {
                EnableEvent = false;
                int oldInd = lbBoundCond.SelectedIndex;
                // The edited load replaces the stored one. The list box is then rebuilt so its
                // displayed text shows the change, and the same index is reselected.
                _boundCond[oldInd] = ucPropEdge1.Properties;

                lbBoundCond.Items.Clear();
                for (int i = 0; i < _boundCond.Count; i++)
                    lbBoundCond.Items.Add(_boundCond[i]);
                lbBoundCond.SelectedIndex = oldInd;
                EnableEvent = true;
            }
        }
        // insert boundCond to listbox
        private void LoadBoundCond()
        {
            lbBoundCond.Items.Clear();
            for (int i = 0; i < _boundCond.Count; i++)
                lbBoundCond.Items.Add(_boundCond[i]);
        }
        // decrese condition order in grid
        void OrderChanged(int SelectedIndex)
        {
            // Example: after deleting load 1, an edge referring to 1 gets -1, one referring to 2
            // gets 1, and one referring to 0 keeps 0.
            for (int i = 0; i < _boundGeometry.Length; i++)
            {
                if (_boundGeometry.Values[i][(int)Constants.EEdgeVector.BoundCond] == SelectedIndex)
                    _boundGeometry.Values[i][(int)Constants.EEdgeVector.BoundCond] = -1;
                else if (_boundGeometry.Values[i][(int)Constants.EEdgeVector.BoundCond] > SelectedIndex)
                    _boundGeometry.Values[i][(int)Constants.EEdgeVector.BoundCond] -= 1;
            }
        }
    }
}

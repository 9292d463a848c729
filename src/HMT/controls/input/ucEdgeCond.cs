/*
 * Shows one row per edge load and lets the user type that load's edges. Actualization rebuilds the
 * rows from the loads, the edge data and the point count, grouping each edge into _pairs by its
 * BoundCond value. When a text box loses focus, its text is parsed. On success, that load's pairs
 * are replaced, _edges is rebuilt from all loads in load order and PropChanged is raised. Edges
 * whose BoundCond matches no load index are never put in _pairs, so they drop out of the rebuilt
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace HMT.controls.input
{
    /// <summary>
    /// Assigns edge loads to edges: one row per load with its name and its edges typed as text,
    /// such as 1-2;2-3 or 1-2--5. The edge data is rebuilt from the edges of every load.
    /// </summary>
    public class ucEdgeCond : UserControl
    {
        /// <summary>
        /// A load's position in this list is the load index that BoundCond stores and that each
        /// text box carries in Tag.
        /// </summary>
        List<LC.BC.Edge> _edgeLoads = new List<LC.BC.Edge>();
        Data _edges = new Data((int)Constants.EEdgeVector.Count);
        /// <summary>
        /// Handed to the parser along with each text.
        /// </summary>
        int _nPoints = 0;
        /// <summary>
        /// edges of each load as pairs of point numbers
        /// </summary>
        List<List<int[]>> _pairs = new List<List<int[]>>();

        public event EventHandler PropChanged;

        public ucEdgeCond()
        {
            AutoScroll = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Data Edges
        {
            get { return _edges; }
        }

        public void Actualization(List<LC.BC.Edge> edgeLoads, Data edges, int nPoints)
        {
            _edgeLoads = edgeLoads;
            _edges = new Data(edges);
            _nPoints = nPoints;
            // Rows from an earlier call are removed, so the rows and _pairs start over together.
            Controls.Clear();
            _pairs.Clear();
            Label header = new Label();
            header.AutoSize = true;
            header.Location = new Point(3, 3);
            header.Text = "Edge loads";
            Controls.Add(header);
            for (int k = 0; k < _edgeLoads.Count; k++)
            {
                _pairs.Add(new List<int[]>());
                // For example, edges 1-2 and 2-3 with BoundCond 0 and edge 3-4 with BoundCond 1
                // give _pairs[0] = {1-2, 2-3} and _pairs[1] = {3-4}.
                for (int i = 0; i < _edges.Length; i++)
                    if (_edges.Values[i][(int)Constants.EEdgeVector.BoundCond] == k)
                        _pairs[k].Add(new int[] { (int)_edges.Values[i][(int)Constants.EEdgeVector.beg], (int)_edges.Values[i][(int)Constants.EEdgeVector.end] });
                Label name = new Label();
                name.Location = new Point(13, 32 + k * 26);
                name.Size = new Size(110, 20);
                name.Text = _edgeLoads[k].ToString();
                TextBox tbEdges = new TextBox();
                tbEdges.Location = new Point(125, 29 + k * 26);
                tbEdges.Name = "tbEdges" + k;
                tbEdges.Size = new Size(130, 20);
                // Tag carries the row's load index to the shared Leave handler.
                tbEdges.Tag = k;
                tbEdges.Text = PairsToText(_pairs[k]);
                tbEdges.Leave += new EventHandler(tbEdges_Leave);
                Controls.Add(name);
                Controls.Add(tbEdges);
            }
        }

        static string PairsToText(List<int[]> pairs)
        {
            string text = "";
            foreach (int[] pair in pairs)
                text += (text == "" ? "" : ";") + pair[0] + "-" + pair[1];
            return text;
        }

        /// <summary>
        /// Text that ReadTextInputOfEdges refuses is shown as a message and changes nothing.
        /// </summary>
        void tbEdges_Leave(object sender, EventArgs e)
        {
            TextBox tbEdges = (TextBox)sender;
            int k = (int)tbEdges.Tag;
            string text;
            List<int[]> pairs;
            try
            {
                Functions.ReadTextInputOfEdges(tbEdges.Text, _nPoints, out text, out pairs);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Edges", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The last accepted edges are put back in the box.
                tbEdges.Text = PairsToText(_pairs[k]);
                return;
            }
            // The parser's text replaces what was typed.
            tbEdges.Text = text;
            _pairs[k] = pairs;
            // The data starts empty and is filled load by load, each edge taking its load's
            // colour. Edge order therefore follows load order, not the order passed to
            // Actualization.
            _edges = new Data((int)Constants.EEdgeVector.Count);
            for (int load = 0; load < _pairs.Count; load++)
            {
                foreach (int[] pair in _pairs[load])
                {
                    Tensor edge = new Tensor((int)Constants.EEdgeVector.Count);
                    edge[(int)Constants.EEdgeVector.beg] = pair[0];
                    edge[(int)Constants.EEdgeVector.end] = pair[1];
                    edge[(int)Constants.EEdgeVector.BoundCond] = load;
                    _edges.Add(edge, _edgeLoads[load].color);
                }
            }
            // Raised only after a successful parse, once Edges holds the rebuilt data.
            if (PropChanged != null)
                PropChanged(this, EventArgs.Empty);
        }
    }
}

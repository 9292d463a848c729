/*
 * Edits a load time function: an optional parameter value, a function type picked from the ELTF
 * enum, and a list of time/value pairs shown as rows of numeric boxes in a scrolling panel. The
 * private fields are the model. User edits flow from the control handlers into those fields and
 * then out through PropChanged, while Actualization pushes outside data back in through the
 * properties and LoadProp. InitOfLTFParam rebuilds every row from _LTFdata whenever the type or
 * the row count changes. The EnableEvent flag is lowered around programmatic changes so handlers
 * do not write half-loaded control values back into the fields or raise PropChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORRONEX.Welvirel.Controls;
using NORRONEX.Solvitra;
using static NORRONEX.Solvitra.LC.BC;
using Point = System.Drawing.Point;

namespace HMT.controls.input
{
    public partial class ucLTF : UserControl
    {
        /// <summary>
        /// Each entry is one row as {time, value}; InitOfLTFParam reads one entry per row, so the
        /// list must hold at least nudNLFT.Value entries before a rebuild.
        /// </summary>
        private List<double[]> _LTFdata = new List<double[]>();
        /// <summary>
        /// Taken straight from cbLTF.SelectedIndex; comparisons with (int)ELTF values elsewhere
        /// treat this index as the enum value.
        /// </summary>
        private int _LTFtype = 0;
        private double _parameter;
        /// <summary>
        /// Row editors in the same order as _LTFdata: [i][0] edits the time and [i][1] the value of
        /// row i.
        /// </summary>
        private List<DoubleTextBox[]> _dtbLTF;
        private Label[] _lLTF;

        /// <summary>
        /// Gate checked by every handler; code that sets controls itself turns it off first and
        /// back on after.
        /// </summary>
        bool EnableEvent = true;

        public ucLTF()
        {
            InitializeComponent();
            // Binding the enum list can change the selection and raise SelectedIndexChanged; with
            // the gate off that does not rebuild rows or raise PropChanged, and index -1 then
            // leaves no type chosen.
            EnableEvent = false;
            this.cbLTF.DataSource = Enum.GetValues(typeof(NORRONEX.Solvitra.LC.BC.ELTF));
            this.cbLTF.SelectedIndex = -1;
            EnableEvent = true;
        }

        public ucLTF(bool noParam)
        {
            InitializeComponent();
            // Without a parameter the parameter row is hidden, and the combo and the pair group
            // are laid out side by side in a wider control.
            if (noParam)
            {
                dtbParam.Enabled = false;
                dtbParam.Visible = false;
                lparam.Visible = false;
                lLTF1.Visible = false;
                this.Size = new System.Drawing.Size(525, 184);
                lLTF2.Location = new Point(3, 12);
                cbLTF.Location = new Point(97, 9);
                gbLTF.Location = new Point(220, 4);
            }
            EnableEvent = false;
            this.cbLTF.DataSource = Enum.GetValues(typeof(NORRONEX.Solvitra.LC.BC.ELTF));
            this.cbLTF.SelectedIndex = -1;
            EnableEvent = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
       Browsable(false)]
        public List<double[]> LTFdata
        {
            get { return _LTFdata; }
            set
            {
                // The list is copied but its double[] rows are still the caller's arrays, so a
                // caller that changes a row in place changes this control's data too.
                if (value != null)
                    _LTFdata = new List<double[]>(value);
                else
                {    
                    if (_LTFdata != null)
                        _LTFdata.Clear();
                    // A null list resets the whole control, including parameter and type, so in
                    // Actualization a null list discards the param and ltfType set just before it.
                    this.Clear();
                }
            }
        }
        public int LTFtype
        {
            get { return _LTFtype; }
            // Only stores the value; the combo and parameter box are not updated until LoadProp
            // runs, as Actualization does.
            set { _LTFtype = value; }
        }
        public double Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        
        /// <summary>
        /// Raised after each user edit that changed a field, with the sender and arguments of the
        /// control that fired.
        /// </summary>
        public event EventHandler PropChanged = null;

        private void cbLTF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // The new type takes effect by rebuilding the rows before listeners hear of the
                // change.
                this._LTFtype = cbLTF.SelectedIndex;             
                InitOfLTFParam();
                if (PropChanged != null)
                    PropChanged(sender, e);
            }
        }

        private void dtbLTF_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // The whole list is rebuilt from the boxes instead of patching one row, so any
                // time or value edit resyncs every row; _dtbLTF must have at least nudNLFT.Value
                // rows, which the last rebuild provides.
                this._LTFdata.Clear();
                for (int i = 0; i < nudNLFT.Value; i++)    
                    _LTFdata.Add(new double[] { _dtbLTF[i][0].Value, _dtbLTF[i][1].Value });
                if (PropChanged != null)
                    PropChanged(sender, e);
            }
        }

        private void nudNLFT_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                // Pads with zero pairs or trims from the end so the list length equals the
                // counter: with 3 rows and a new value of 1, indexes 2 and 1 are removed; with a
                // new value of 5, two {0, 0} rows are added. Earlier rows keep their data.
                for (int i = _LTFdata.Count; i < nudNLFT.Value; i++)
                    _LTFdata.Add(new double[2]);
                for (int i = _LTFdata.Count - 1; i >= nudNLFT.Value; i--)
                    _LTFdata.RemoveAt(i);
                InitOfLTFParam();
                if (PropChanged != null)
                    PropChanged(sender, e);
            }
        }

        private void dtbParam_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                this._parameter = dtbParam.Value;
                if (PropChanged != null)
                    PropChanged(sender, e);
            }
        }

        /// <summary>
        /// Resets fields and controls with the gate off, so setting the combo and counter triggers
        /// no rebuild or PropChanged.
        /// </summary>
        public void Clear()
        {
            EnableEvent = false;
            _LTFdata = new List<double[]>();
            _LTFtype = 0;
            _parameter = 0;
            dtbParam.Clear();
            cbLTF.SelectedIndex = -1;
            _dtbLTF = new List<DoubleTextBox[]>();
            nudNLFT.Value = new decimal(0);
            // The panel is left empty, with no captions, until the next InitOfLTFParam.
            this.pLTF.Controls.Clear();
            EnableEvent = true;
        }

        private void LoadProp()
        {
            // The combo is set before the counter, and InitOfLTFParam runs once at the end, after
            // both hold their final values.
            EnableEvent = false;
            if (_LTFdata != null)
            {
                dtbParam.Value = this._parameter;
                cbLTF.SelectedIndex = this._LTFtype;
                // The counter is taken from the list length, so rows and data agree when
                // InitOfLTFParam reads _LTFdata[i].
                nudNLFT.Value = this._LTFdata.Count;
                InitOfLTFParam();
            }
            else
            {
                this.Clear();
            }
            EnableEvent = true;
        }

        private void InitOfLTFParam()
        {
            // Constant, peak and Heaviside functions take exactly one time/value pair, so the
            // counter is pinned to 1 and locked.
            if (cbLTF.SelectedIndex == (int)ELTF.ConstantFunction 
                || cbLTF.SelectedIndex == (int)ELTF.PeakFunction
                || cbLTF.SelectedIndex == (int)ELTF.HeavisideLTF)
            {
                // Setting the counter here can raise nudNLFT_ValueChanged, which resizes _LTFdata
                // before the rows below read it; with events off the one pair is added here.
                nudNLFT.Value = 1;
                nudNLFT.Enabled = false;
                // With the gate off, pairs beyond the first are not trimmed; only row 0 is shown.
                if (_LTFdata.Count == 0)
                    _LTFdata.Add(new double[2]);
            }
            else if (cbLTF.SelectedIndex == -1)
                nudNLFT.Value = 0;
            else if (cbLTF.SelectedIndex == (int)ELTF.PiecewiseLinFunction)
                // Only the piecewise linear type unlocks the counter, also with no rows.
                nudNLFT.Enabled = true;
         
            // All rows and captions are discarded, disposed and rebuilt.
            for (int i = this.pLTF.Controls.Count - 1; i >= 0; i--)
                this.pLTF.Controls[i].Dispose();
            this.pLTF.Controls.Clear();

            this._dtbLTF = new List<DoubleTextBox[]>();

            // One row per counter step, 26 pixels apart below the captions: row 0 at y 22, row 2
            // at y 74.
            for (int i = 0; i < nudNLFT.Value; i++)
            {
                this._dtbLTF.Add(new DoubleTextBox[2]);

                this._dtbLTF[i][0] = new DoubleTextBox();
                this._dtbLTF[i][0].Location = new System.Drawing.Point(30, 22 + i * 26);
                this._dtbLTF[i][0].Name = "dtbLTB_t" + i.ToString();
                this._dtbLTF[i][0].TextAlign = HorizontalAlignment.Right;
                this._dtbLTF[i][0].Size = new System.Drawing.Size(100, 20);
                this._dtbLTF[i][0].TabIndex = 21;
                // The value is set before the handler is attached, so filling a new box does not
                // raise dtbLTF_ValueChanged.
                this._dtbLTF[i][0].Value = this._LTFdata[i][0];
                this._dtbLTF[i][0].ValueChanged += new EventHandler(dtbLTF_ValueChanged);
                this._dtbLTF[i][1] = new DoubleTextBox();
                this._dtbLTF[i][1].Location = new System.Drawing.Point(159, 22 + i * 26);
                this._dtbLTF[i][1].Name = "dtbLTB_f" + i.ToString();
                this._dtbLTF[i][1].TextAlign = HorizontalAlignment.Right;
                this._dtbLTF[i][1].Size = new System.Drawing.Size(100, 20);
                this._dtbLTF[i][1].TabIndex = 22;
                this._dtbLTF[i][1].Value =  this._LTFdata[i][1];
                this._dtbLTF[i][1].ValueChanged += new EventHandler(dtbLTF_ValueChanged);

                this.pLTF.Controls.Add(this._dtbLTF[i][0]);
                this.pLTF.Controls.Add(this._dtbLTF[i][1]);

                // A constant function uses only the value, so its time box is disabled and
                // emptied.
                if (this.cbLTF.SelectedIndex == (int)ELTF.ConstantFunction)
                {
                    this._dtbLTF[i][0].Enabled = false;
                    this._dtbLTF[i][0].Clear();
                }
            }

            // Captions are recreated each time because the panel clear above removed them; they
            // sit at y 3 over the two box columns.
            this._lLTF = new Label[2];
            this._lLTF[0] = new Label();
            this._lLTF[0].AutoSize = true;
            this._lLTF[0].Location = new System.Drawing.Point(30, 3);
            this._lLTF[0].Name = "lLTF1";
            this._lLTF[0].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lLTF[0].Size = new System.Drawing.Size(100, 13);
            this._lLTF[0].TabIndex = 23;
            this._lLTF[0].Text = "time t";
            this._lLTF[1] = new Label();
            this._lLTF[1].AutoSize = true;
            this._lLTF[1].Location = new System.Drawing.Point(159, 3);
            this._lLTF[1].Name = "lLTF2";
            this._lLTF[1].TextAlign = ContentAlignment.MiddleRight;
            this._lLTF[1].Size = new System.Drawing.Size(100, 13);
            this._lLTF[1].TabIndex = 24;
            this._lLTF[1].Text = "f(t)";

            this.pLTF.Controls.Add(this._lLTF[0]);
            this.pLTF.Controls.Add(this._lLTF[1]);

            // For a Heaviside function the single pair reads as its origin and value.
            if (this.cbLTF.SelectedIndex == (int)ELTF.HeavisideLTF)
            {
                this._lLTF[0].Text = "origin";
                this._lLTF[1].Text = "value";
            }
            
        }

        /// <summary>
        /// Sets the fields through the properties, then LoadProp copies them into the controls
        /// without raising PropChanged.
        /// </summary>
        public void Actualization(double param, List<double[]> ltfData, int ltfType)
        {
            this.Parameter = param;
            this.LTFtype = ltfType;
            this.LTFdata = ltfData;
            this.LoadProp();
        }

        /// <summary>
        /// Colors go only to the boxes that exist now; rows built by a later InitOfLTFParam are new
        /// boxes without this color, so call again after a rebuild.
        /// </summary>
        public void SetColorOfBoxes(Color color)
        {
            this.dtbParam.BackColor = color;
            this.cbLTF.BackColor = color;
            if (this._dtbLTF != null)
            {
                foreach (DoubleTextBox[] doubleTextBox in _dtbLTF)
                {
                    for (int i = 0; i < doubleTextBox.Length; i++)
                    {
                        // The disabled time box of a constant function and a locked counter keep
                        // the control color so they read as not editable.
                        if (this.cbLTF.SelectedIndex == (int)ELTF.ConstantFunction
                            && i == 0)
                            doubleTextBox[i].BackColor = SystemColors.Control;
                        else
                            doubleTextBox[i].BackColor = color;
                    }
                }
            }

            if (this.nudNLFT.Enabled)
                this.nudNLFT.BackColor = color;
            else
                this.nudNLFT.BackColor = SystemColors.Control;
        }
    }
}

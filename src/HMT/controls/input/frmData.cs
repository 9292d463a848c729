/*
 * Lets the user edit a model's points, domains, materials and initial and boundary conditions, and
 * draws them on a graph panel. The constructor stores the incoming data, then InitAll and
 * LoadFrmData build one row of editors per point inside panel1 and one bordered panel per domain
 * inside pDomainColector. Each editor's change handler writes all rows back into the shared Data
 * stores, and geometry, colour and edge edits then call Plotting to redraw. Buttons open child
 * dialogs whose accepted results replace the stored data. The EnableEvent and _loading flags keep
 * handlers quiet while code sets control values, and select a full rebuild during loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORRONEX.Welvirel.Controls;
using static NORRONEX.Solvitra.LC;
using NORRONEX.Solvitra;
using Constants = NORRONEX.Solvitra.Constants;
using CommonControls;
using HMT.controls.other;

namespace HMT.controls.input
{
    /// <summary>
    /// Form is used for definition of Geometry and BoundCond
    /// </summary>
    public partial class frmData : Form
    {
        #region ATTRIBUTES

        /// <summary>
        /// Active counts of points and domains. They can be smaller than the number of rows held in
        /// _points and _geometry.
        /// </summary>
        int _nPoints = 0;
        int _nDomains = 0;
        Data _geometry;
        
        /// <summary>
        /// Point rows hold x, y and the InitCond and BoundCond columns indexed through
        /// Constants.EPointVector.
        /// </summary>
        Data _points;

        List<Constituent> _matList = new List<Constituent>();
        BC _bc = new BC();
        List<IC> _initCond = new List<IC>();

        /// <summary>
        /// Reused by Plotting, which clears it before each redraw.
        /// </summary>
        List<DataXY> _plotList = new List<DataXY>();

        /// <summary>
        /// Set only by LoadFrmData. It tells the two count handlers to rebuild their control lists
        /// from scratch instead of extending them.
        /// </summary>
        bool _loading = false;

        Data _edges;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Data Geometry
        {
            set 
            {
                // Stores a Data built from value rather than value itself, and takes the active
                // domain count from its length.
                _geometry = new Data(value);
                _nDomains = value.Length;
            }

            get 
            {
                // Only the first _nDomains rows are returned. Rows past that stay in _geometry
                // when the count is lowered, because the count handler only appends, so raising
                // the count again brings them back.
                return _geometry.GetRange(0, _nDomains);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Data Points
        {
            set
            {
                // Setting Points also resets _nPoints, so dialogs that return new point data
                // change the active count.
                _points = new Data(value);
                _nPoints = value.Length;
            }
            get 
            {
                // Returns only the active rows, for the same reason as Geometry.
                return _points.GetRange(0, _nPoints);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Data Edges
        {
            // Unlike Geometry and Points, this returns the stored object itself with no range
            // limit.
            get { return _edges; }
            set { _edges = new Data(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Constituent> MatList
        {
            // Keeps a new list holding the same elements, so the caller's later adds or removes do
            // not reach the form.
            set { _matList = new List<Constituent>(value); }
            get { return _matList; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BC BoundCond
        {
            set { _bc = new BC(value); }
            // Returns the stored BC itself, so assigning BoundCond.point or BoundCond.edge changes
            // the form's own conditions.
            get { return _bc; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IC> InitCond
        {
            set { _initCond = new List<IC>(value); }
            get { return _initCond; }
        }

        #endregion

        #region GEOMETRY

        /// <summary>
        /// Per-row editors kept in lists indexed by point number: one label and an x and y box for
        /// each row.
        /// </summary>
        List<DoubleTextBox> _dtbXData = new List<DoubleTextBox>();
        List<DoubleTextBox> _dtbYData = new List<DoubleTextBox>();
        List<Label> _label = new List<Label>();
        /// <summary>
        /// Per-domain editors indexed by domain number: a panel, five labels, the point-number
        /// boxes, a material list, thickness, colour and element size.
        /// </summary>
        List<Panel> _pDomain = new List<Panel>();
        List<Label[]> _lDomain = new List<Label[]>();
        List<IntegerTextBox[]> _itbDomain = new List<IntegerTextBox[]>();
        List<ComboBox> _cbDomainMaterial = new List<ComboBox>();
        List<DoubleTextBox> _dtbThick = new List<DoubleTextBox>();
        List<ColorComboBox> _ccbColor = new List<ColorComboBox>();
        List<DoubleTextBox> _dtbElemSize = new List<DoubleTextBox>();

        /// <summary>
        /// While false, every change handler returns at once, so code can set control values
        /// without writing them back or replotting.
        /// </summary>
        bool EnableEvent = true;

        #endregion

        #region CONTRUCTOR

        /// <summary>
        /// Simple constructor (defaut values and basic constituent).
        /// </summary>
        public frmData(List<Constituent> materials, BC boundCond, List<IC> initCond, Data geometry, Data edges,
            Data points)
        {
            // The setters only touch fields, so they can run before InitializeComponent. InitAll
            // and LoadFrmData need both the data and the designer controls, so they run last.
            MatList = materials;
            BoundCond = boundCond;
            InitCond = initCond;
            Geometry = geometry;
            
            Edges = edges;
            Points = points;

            InitializeComponent();
            
            InitAll();
            LoadFrmData();
        }
        #endregion

        #region GUI

        private void btnClear_Click(object sender, EventArgs e)
        {
            // After confirmation, every store is replaced by a new Data of the old Width and the
            // lists are emptied. The constructor's InitAll and LoadFrmData sequence then rebuilds
            // the editors from these new stores.
            if (MessageBox.Show("Do you want to clear all sets of data", tpPoints.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
                DialogResult.OK)
            {
                MatList = new List<Constituent>();
                BoundCond = new BC();
                InitCond = new List<IC>();
                Geometry = new Data(_geometry.Width);
                Edges = new Data(_edges.Width);
                Points = new Data(_points.Width);
                InitAll();
                LoadFrmData();
            }
        }

        void InitAll()
        {
            // The checkboxes are ticked with events off, because their handler would call Plotting
            // before any row editors exist.
            EnableEvent = false;
            cbPoints.Checked = true;
            cbDomains.Checked = true;
            cbBoundary.Checked = true;
            EnableEvent = true;

            // Passes the current conditions and geometry to the two condition editors.
            ucPointCond1.Actualization(_initCond, _bc.point, Points);
            ucEdgeCond1.Actualization(_bc.edge, _edges, _nPoints);
        }
        #endregion

        #region Load

        void LoadFrmData()
        {
            // The NumericUpDown is set with events off so its handler does not run with a half-set
            // state. The handler is then called directly once, with _loading true, to force a full
            // rebuild.
            EnableEvent = false;
            _loading = true;
            nudNpoints.Value = _nPoints;
            EnableEvent = true;

            nudNpoints_ValueChanged(this, EventArgs.Empty);
        }
        #endregion

        #region GEOMETRY

        #region POINTS
        /// <summary>
        /// Rebuilds the point rows. When _loading is set, the control lists are recreated for
        /// _nPoints rows. Otherwise the count is read from the spinner and rows are appended only
        /// past the stored length, so existing coordinates survive any lowering and raising of the
        /// count.
        /// </summary>
        void nudNpoints_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                if (_loading)
                {
                    _label.Clear();
                    _dtbXData.Clear();
                    _dtbYData.Clear();
                    for (int i = 0; i < _nPoints; i++)
                    {
                        _label.Add(new Label());
                        _dtbXData.Add(new DoubleTextBox());
                        _dtbYData.Add(new DoubleTextBox());
                    }
                }
                else
                {
                    _nPoints = Convert.ToInt32(nudNpoints.Value);
                    for (int i = _points.Length; i < _nPoints; i++)
                    {
                        // New points start with -1 in both their InitCond and BoundCond columns.
                        _points.Add(new Tensor(_points.Width), Color.Empty);
                        _points.Values[i][(int)Constants.EPointVector.InitCond] = -1;
                        _points.Values[i][(int)Constants.EPointVector.BoundCond] = -1;
                        _label.Add(new Label());
                        _dtbXData.Add(new DoubleTextBox());
                        _dtbYData.Add(new DoubleTextBox());
                    }
                }
                
                // All rows are laid out again from the lists. Rows beyond _nPoints are not added,
                // so they vanish from view but keep their data.
                panel1.Controls.Clear();
                for (int i = 0; i < _nPoints; i++)
                {
                    _label[i].AutoSize = true;
                    // Rows are 26 px apart. For example, row i = 2 has its label at y = 58 and its
                    // boxes at y = 55.
                    _label[i].Location = new System.Drawing.Point(3, 6 + i * 26);
                    _label[i].Name = "line" + i;
                    _label[i].Size = new System.Drawing.Size(37, 13);
                    _label[i].Text = (i + 1).ToString();

                    _dtbXData[i].Location = new System.Drawing.Point(45, 3 + i * 26);
                    _dtbXData[i].Name = "dtbX" + i;
                    _dtbXData[i].Size = new System.Drawing.Size(100, 20);
                    // Tab order runs x then y in each row. Row i = 2 gets tab indices 5 and 6.
                    _dtbXData[i].TabIndex = 1 + i * 2;
                    _dtbXData[i].TextAlign = HorizontalAlignment.Right;
                    _dtbXData[i].Value = _points.Values[i][(int)Constants.EPointVector.x];
                    // Every box uses the same handler, which rereads all rows, so it does not
                    // matter which box raised the event.
                    _dtbXData[i].ValueChanged += new EventHandler(dtbX_ValueChanged);

                    _dtbYData[i].Location = new System.Drawing.Point(156, 3 + i * 26);
                    _dtbYData[i].Name = "dtbY" + i;
                    _dtbYData[i].Size = new System.Drawing.Size(100, 20);
                    _dtbYData[i].TabIndex = 2 + i * 2;
                    _dtbYData[i].TextAlign = HorizontalAlignment.Right;
                    _dtbYData[i].Value = _points.Values[i][(int)Constants.EPointVector.y];
                    _dtbYData[i].ValueChanged += new EventHandler(dtbY_ValueChanged);

                    panel1.Controls.Add(_label[i]);
                    panel1.Controls.Add(_dtbXData[i]);
                    panel1.Controls.Add(_dtbYData[i]);

                }


                Plotting();
                ucPointCond1.Points = Points;
                ucEdgeCond1.Actualization(_bc.edge, _edges, _nPoints);
                // Domains are rebuilt last because their point-number boxes take their Maximum
                // from _nPoints. _loading is still set at this point, so the domains also do a
                // full rebuild during loading.
                nudNdomains_ValueChanged(sender, e);
                // Cleared only after the domain rebuild has used it.
                _loading = false;
            }
            
        }

        /// <summary>
        /// Copies every visible x value into _points. It then redraws and passes the active points
        /// to the point-condition editor.
        /// </summary>
        void dtbX_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nPoints; i++)
                {
                    _points.Values[i][(int)Constants.EPointVector.x] = _dtbXData[i].Value;
                }
                Plotting();
                ucPointCond1.Points = Points;
            }
        }

        void dtbY_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nPoints; i++)
                {
                    _points.Values[i][(int)Constants.EPointVector.y] = _dtbYData[i].Value;
                }

                Plotting();
                ucPointCond1.Points = Points;
            }
        }

        #endregion

        #region DOMAINS

        /// <summary>
        /// Rebuilds the domain panels. This follows the same two modes as nudNpoints_ValueChanged:
        /// a full list rebuild while loading, or appending only rows past _geometry.Length.
        /// </summary>
        void nudNdomains_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                if (_loading)
                {
                    _pDomain.Clear();
                    _lDomain.Clear();
                    _cbDomainMaterial.Clear();
                    _itbDomain.Clear();
                    _dtbThick.Clear();
                    _ccbColor.Clear();
                    _dtbElemSize.Clear();
                    for (int i = 0; i < _nDomains; i++)
                    {
                        _pDomain.Add(new Panel());
                        _lDomain.Add(new Label[5]);
                        _cbDomainMaterial.Add(new ComboBox());
                        _itbDomain.Add(new IntegerTextBox[(int)Constants.EAreaVector.Npoints]);
                        _dtbThick.Add(new DoubleTextBox());
                        _ccbColor.Add(new ColorComboBox());
                        _dtbElemSize.Add(new DoubleTextBox());
                    }
                    // _loading is cleared before the spinner is set. If the value differs, the
                    // spinner's event re-enters this handler in append mode; that rebuild is then
                    // repeated by the layout code below.
                    _loading = false;
                    nudNdomains.Value = _nDomains;
                }
                else
                {
                    // if value changed by nudNdomains
                    _nDomains = Convert.ToInt32(nudNdomains.Value);
                    for (int i = _geometry.Length; i < _nDomains; i++)
                    {
                        _geometry.Add(new Tensor(_geometry.Width), Color.Empty);
                        _pDomain.Add(new Panel());
                        _lDomain.Add(new Label[5]);
                        _cbDomainMaterial.Add(new ComboBox());
                        _itbDomain.Add(new IntegerTextBox[(int)Constants.EAreaVector.Npoints]);
                        _dtbThick.Add(new DoubleTextBox());
                        _ccbColor.Add(new ColorComboBox());
                        _dtbElemSize.Add(new DoubleTextBox());
                    }
                }

                // The inner labels and point boxes are created anew on every layout. The panel,
                // material list, thickness, colour and element-size controls are reused.
                pDomainColector.Controls.Clear();
                for (int i = 0; i < _nDomains; i++)
                {
                    // Domain panels are 112 px high on a 117 px pitch. Domain i = 2 sits at y =
                    // 237.
                    _pDomain[i].Location = new System.Drawing.Point(2, 3 + i * 117);
                    _pDomain[i].Name = "pDomain" + i;
                    _pDomain[i].Size = new System.Drawing.Size(265, 112);
                    _pDomain[i].TabIndex = i + 2;
                    _pDomain[i].BorderStyle = BorderStyle.FixedSingle;
                    _pDomain[i].Controls.Clear();

                    _lDomain[i][0] = new Label();
                    _lDomain[i][0].AutoSize = true;
                    _lDomain[i][0].Font = new System.Drawing.Font("Microsoft Sans Serif", 12F,
                    System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                    ((byte)(238)));
                    _lDomain[i][0].Location = new System.Drawing.Point(6, 58);
                    _lDomain[i][0].Name = "lDomainNum" + i;
                    _lDomain[i][0].Size = new System.Drawing.Size(19, 20);
                    _lDomain[i][0].Text = (i + 1).ToString();

                    _lDomain[i][1] = new Label();
                    _lDomain[i][1].AutoSize = true;
                    _lDomain[i][1].Location = new System.Drawing.Point(37, 9);
                    _lDomain[i][1].Name = "lDomainPoints" + i;
                    _lDomain[i][1].Size = new System.Drawing.Size(35, 13);
                    _lDomain[i][1].Text = "points";

                    _lDomain[i][2] = new Label();
                    _lDomain[i][2].AutoSize = true;
                    _lDomain[i][2].Location = new System.Drawing.Point(28, 36);
                    _lDomain[i][2].Name = "lDomainName" + i;
                    _lDomain[i][2].Size = new System.Drawing.Size(33, 13);
                    _lDomain[i][2].Text = "material";

                    _lDomain[i][3] = new Label();
                    _lDomain[i][3].AutoSize = true;
                    _lDomain[i][3].Location = new System.Drawing.Point(41, 63);
                    _lDomain[i][3].Name = "lThick" + i;
                    _lDomain[i][3].Size = new System.Drawing.Size(30, 13);
                    _lDomain[i][3].Text = "thick";

                    _lDomain[i][4] = new Label();
                    _lDomain[i][4].AutoSize = true;
                    _lDomain[i][4].Location = new System.Drawing.Point(5, 90);
                    _lDomain[i][4].Name = "lElemSize" + i;
                    _lDomain[i][4].Size = new System.Drawing.Size(30, 13);
                    _lDomain[i][4].Text = "element size";

                    // The geometry columns before the Material index hold 1-based point numbers.
                    // This matches the point labels, which show i + 1.
                    for (int j = 0; j < (int)Constants.EAreaVector.Material; j++)
                    { //i-th cell points
                        _itbDomain[i][j] = new IntegerTextBox();
                        _itbDomain[i][j].Location = new System.Drawing.Point(80 + 46 * j, 6);
                        // With no points, Minimum = Min(1, 0) = 0 and Maximum = 0, so every stored
                        // number is clamped to 0.
                        _itbDomain[i][j].Minimum = Math.Min(1, _nPoints); // if _nPoints < 1
                        _itbDomain[i][j].Maximum = _nPoints;
                        _itbDomain[i][j].Name = "itbDomain" + i + "_" + j;
                        _itbDomain[i][j].Size = new System.Drawing.Size(40, 20);
                        _itbDomain[i][j].TabIndex = 1 + j;

                        // set right  value
                        if (Convert.ToInt32(_geometry.Values[i][j]) < _itbDomain[i][j].Minimum)
                        {
                            // The clamped value is also written back, so the store matches what is
                            // shown. For example, a stored 7 with _nPoints = 4 becomes 4 in both
                            // places.
                            _itbDomain[i][j].Value = _itbDomain[i][j].Minimum;
                            _geometry.Values [i][j] = _itbDomain[i][j].Minimum;
                        }
                        else if (Convert.ToInt32(_geometry.Values [i][j]) > _itbDomain[i][j].Maximum)
                        {
                            _itbDomain[i][j].Value = _itbDomain[i][j].Maximum;
                            _geometry.Values[i][j] = _itbDomain[i][j].Maximum;
                        }
                        else
                        {
                            _itbDomain[i][j].Value = Convert.ToInt32(_geometry.Values[i][j]);
                        }

                        _itbDomain[i][j].ValueChanged += new EventHandler(itbDomain_ValueChanged);
                    }

                    _cbDomainMaterial[i].FormattingEnabled = true;
                    _cbDomainMaterial[i].Location = new System.Drawing.Point(80, 33);
                    _cbDomainMaterial[i].Name = "cbDomainMaterial";
                    _cbDomainMaterial[i].Size = new System.Drawing.Size(178, 21);
                    _cbDomainMaterial[i].TabIndex = 5;
                    _cbDomainMaterial[i].Text = "Select material";
                    // Items are refilled from _matList in order, so the stored Material value is a
                    // position in _matList.
                    _cbDomainMaterial[i].Items.Clear();
                    _cbDomainMaterial[i].DropDownStyle = ComboBoxStyle.DropDownList;
                    
                    for (int j = 0; j < _matList.Count; j++)
                        _cbDomainMaterial[i].Items.Add(_matList[j].Name);

                    //check if no material is defined
                    if (_matList.Count == 0)
                        _geometry.Values[i][(int)Constants.EAreaVector.Material] = -1;

                    // A value of -1 leaves the list with no selection, which covers the case with
                    // no materials.
                    _cbDomainMaterial[i].SelectedIndex = Convert.ToInt32(_geometry.Values[i][(int)Constants.EAreaVector.Material]);
                    _cbDomainMaterial[i].SelectedIndexChanged += new EventHandler(cbDomainMaterial_SelectedIndexChanged);

                    _dtbThick[i].Location = new System.Drawing.Point(80, 59);
                    _dtbThick[i].Name = "dtbThick" + i;
                    _dtbThick[i].Size = new System.Drawing.Size(100, 20);
                    _dtbThick[i].TabIndex = 6;
                    _dtbThick[i].Minimum = 0;
                    _dtbThick[i].TextAlign = HorizontalAlignment.Right;
                    _dtbThick[i].Value = _geometry.Values[i][(int)Constants.EAreaVector.Thick];
                    _dtbThick[i].ValueChanged += new EventHandler(dtbThick_ValueChanged);

                    _ccbColor[i].Extended = false;
                    _ccbColor[i].Location = new System.Drawing.Point(188, 59);
                    _ccbColor[i].Name = "cbColor";
                    _ccbColor[i].Size = new System.Drawing.Size(70, 20);
                    _ccbColor[i].TabIndex = 7;
                    // Domains without a colour are given yellow, and this is written back into the
                    // store.
                    if (_geometry.color[i] == Color.Empty) _geometry.color[i] = Color.Yellow;
                    _ccbColor[i].SelectedColor = _geometry.color[i];
                    _ccbColor[i].ColorChanged += new ColorChangedHandler(ccbColor_ColorChanged);

                    _dtbElemSize[i].Location = new System.Drawing.Point(80, 86);
                    _dtbElemSize[i].Name = "dtbElemSize" + i;
                    _dtbElemSize[i].Size = new System.Drawing.Size(100, 20);
                    _dtbElemSize[i].TabIndex = 8;
                    _dtbElemSize[i].Minimum = 0;
                    _dtbElemSize[i].TextAlign = HorizontalAlignment.Right;
                    _dtbElemSize[i].Value = _geometry.Values[i][(int)Constants.EAreaVector.ElemSize];
                    _dtbElemSize[i].ValueChanged += new EventHandler(dtbElemSize_ValueChanged);

                    _pDomain[i].Controls.Add(_lDomain[i][0]);
                    _pDomain[i].Controls.Add(_lDomain[i][1]);
                    _pDomain[i].Controls.Add(_lDomain[i][2]);
                    _pDomain[i].Controls.Add(_lDomain[i][3]);
                    _pDomain[i].Controls.Add(_lDomain[i][4]);
                    _pDomain[i].Controls.Add(_cbDomainMaterial[i]);
                    _pDomain[i].Controls.Add(_dtbThick[i]);
                    _pDomain[i].Controls.Add(_ccbColor[i]);
                    _pDomain[i].Controls.Add(_dtbElemSize[i]);
                    _pDomain[i].Controls.Add(_itbDomain[i][0]);
                    _pDomain[i].Controls.Add(_itbDomain[i][1]);
                    _pDomain[i].Controls.Add(_itbDomain[i][2]);
                    _pDomain[i].Controls.Add(_itbDomain[i][3]);
                    pDomainColector.Controls.Add(_pDomain[i]);

                }
            }
        }

        /// <summary>
        /// Rereads every domain's point-number boxes into the geometry columns and redraws.
        /// </summary>
        void itbDomain_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nDomains; i++)
                {
                    for (int j = 0; j < (int)Constants.EAreaVector.Material; j++)
                    {
                        _geometry.Values[i][j] = _itbDomain[i][j].Value;
                    }
                }

                Plotting();
            }
        }

        /// <summary>
        /// Stores each list's SelectedIndex, which is -1 when nothing is selected. Unlike point
        /// edits, it does not call Plotting.
        /// </summary>
        void cbDomainMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nDomains; i++)
                {
                    _geometry.Values[i][(int)Constants.EAreaVector.Material] = _cbDomainMaterial[i].SelectedIndex;
                }
            }
        }

        #endregion

        #region OTHERS

        void btnMaterials_Click(object sender, EventArgs e)
        {
            try 
            {
                // The material dialog gets the material list and only the active domain rows.
                frmMaterial frm = new frmMaterial(_matList, _geometry.GetRange(0, _nDomains));
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) ==
                        DialogResult.OK)
                    {
                        MatList   = frm.MatList;
                        Geometry = frm.Geometry;
                        // After the materials and geometry are replaced, everything is rebuilt:
                        // the material lists take their items from _matList, and the domain count
                        // may have changed.
                        LoadFrmData();
                    }
                }
                frm.Dispose();
            } 
            catch (Exception ex) 
            {
                // Any failure is raised again as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        void btnPointBC_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the point conditions and the active point rows. On acceptance
                // both are replaced and only the point-condition editor is refreshed.
                frmPointBC frm = new frmPointBC(_bc.point, Points);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) ==
                        DialogResult.OK)
                    {
                        BoundCond.point = frm.BoundCond;
                        // This resets _nPoints to the returned length without rebuilding the row
                        // editors.
                        Points = frm.BoundGeometry;
                        ucPointCond1.Actualization(_initCond, _bc.point, Points);
                    }
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        void btnEdgeBC_Click(object sender, EventArgs e)
        {
            try 
            {
                // Same pattern as the point dialog, but for edge conditions and the full _edges
                // store. Only the edge-condition editor is refreshed afterwards.
                frmEdgeLoad frm = new frmEdgeLoad(_bc.edge, _edges);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) ==
                        DialogResult.OK)
                    {
                        BoundCond.edge = frm.BoundCond;
                        Edges = frm.BoundGeometry;
                        ucEdgeCond1.Actualization(_bc.edge, _edges, _nPoints);
                    }
                }
                frm.Dispose();
            } 
            catch (Exception ex) 
            {
                throw new Exception(ex.Message);
            }
        }

        void btnInitCond_Click(object sender, EventArgs e)
        {
            try 
            {
                // Same pattern as the point dialog, for initial conditions. It replaces _initCond
                // and the point rows.
                frmInitCond frm = new frmInitCond(_initCond, Points);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Do you want to save changes", "Close", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) ==
                        DialogResult.OK)
                    {
                        InitCond = frm.InitCond;
                        Points = frm.InitGeometry;
                        ucPointCond1.Actualization(_initCond, _bc.point, Points); 
                    }
                }
                frm.Dispose();
            } 
            catch (Exception ex) 
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion
        
        /// <summary>
        /// Shared by all the display checkboxes. The checkbox states are read inside Plotting
        /// itself.
        /// </summary>
        void cbDrawing_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                Plotting();
            }
        }

        /// <summary>
        /// Reads the colours of all domains, because one handler serves every colour box.
        /// </summary>
        void ccbColor_ColorChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nDomains; i++)
                {
                    _geometry.color[i] = _ccbColor[i].SelectedColor;
                }

                Plotting();
            }

        }

        #endregion

        #region PLOTTING

        /// <summary>
        /// Takes the point data back from the editor, which resets _nPoints. No redraw follows.
        /// </summary>
        void ucPointCond1_PropChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                Points = ucPointCond1.Points;
            }
        }

        /// <summary>
        /// Takes the edges back from the editor and redraws, because the boundary layer is drawn
        /// from _edges.
        /// </summary>
        void ucEdgeCond1_PropChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                Edges = ucEdgeCond1.Edges;
                Plotting();
            }
        }

     
        /// <summary>
        /// Stores every domain's thickness. The plot is not redrawn.
        /// </summary>
        void dtbThick_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nDomains; i++)
                {
                    _geometry.Values[i][(int)Constants.EAreaVector.Thick] = _dtbThick[i].Value;
                }
            }
        }

        /// <summary>
        /// Stores every domain's element size. The plot is not redrawn.
        /// </summary>
        void dtbElemSize_ValueChanged(object sender, EventArgs e)
        {
            if (EnableEvent)
            {
                for (int i = 0; i < _nDomains; i++)
                {
                    _geometry.Values[i][(int)Constants.EAreaVector.ElemSize] = _dtbElemSize[i].Value;
                }
            }
        }

        #endregion

        #region =FOR OwnDRAWING=

        /// <summary>
        /// Rebuilds the plot list from scratch, adding domains, points and edge conditions in that
        /// order, each only if its checkbox is ticked. Points and domains are limited to their
        /// active rows, while _edges is passed whole.
        /// </summary>
        void Plotting()
        {
            _plotList.Clear();

            if (cbDomains.Checked) Plot.PlotDomains(_points.GetRange(0, _nPoints), _geometry.GetRange(0, _nDomains), ref _plotList);
            if (cbPoints.Checked) Plot.PlotPoints(_points.GetRange(0, _nPoints), ref _plotList);
            if (cbBoundary.Checked) Plot.PlotEdgeBC(_points.GetRange(0, _nPoints), _edges, ref _plotList);

            graphPanel1.DrawGraph(_plotList);
        }

        #endregion
    }
}

/*
 * Edits a private Oofem object through the form's controls and runs the calculation chain on the
 * data given to the constructor. LoadOofem copies the settings into the controls with EnableEvent
 * cleared, and Settings_Changed copies every control back after any change. Calculate writes input
 * files and runs the mesh generator, the converter, the solver and gnuplot in turn, each reading a
 * file an earlier step wrote. It plots the mesh and logs progress along the way. OK and Cancel
 * only set DialogResult; nothing here writes oofem back to the object that was passed in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using NORRONEX.Welvirel.Controls;
using Constants = NORRONEX.Solvitra.Constants;

namespace HMT.controls.calculation
{
    /// <summary>
    /// Edits the solver settings and runs the calculation: mesh generator, converter, solver and
    /// gnuplot, each step logged. The first step that fails stops the chain.
    /// </summary>
    public class frmCalculation : Form
    {
        /// <summary>
        /// the edited copy of the solver settings
        /// </summary>
        public Oofem oofem;

        Data _points;
        Data _edges;
        Data _geometry;
        LC.BC _bc;
        List<LC.IC> _initCond;
        List<Constituent> _materials;
        /// <summary>
        /// Cleared while code sets the controls, because each such change fires Settings_Changed,
        /// which would otherwise write half-loaded values back or re-enter itself.
        /// </summary>
        bool EnableEvent = true;

        public frmCalculation(Data points, Data edges, Data geometry, LC.BC bc, List<LC.IC> initCond, List<Constituent> materials, Oofem oofem)
        {
            _points = points;
            _edges = edges;
            _geometry = geometry;
            _bc = bc;
            _initCond = initCond;
            _materials = materials;
            this.oofem = new Oofem(oofem);
            InitializeComponent();
            // LoadOofem writes to the controls, so it has to follow InitializeComponent.
            LoadOofem();
        }

        /// <summary>
        /// The paths of Constants are written with backslashes; this turns one into a path of the
        /// system the program runs on (on Windows it stays as it is).
        /// </summary>
        internal static string RealPath(string path)
        {
            // For example, a\b.txt becomes a/b.txt where the separator is a slash.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        #region Settings

        void LoadOofem()
        {
            EnableEvent = false;
            rbHeat.Checked = oofem.Problem == Constants.ETransportProblem.Heat;
            rbHeatAndMoisture.Checked = oofem.Problem == Constants.ETransportProblem.HeatAndMoisture;
            // Parameters keeps every setting as a number at its EParameters index: flags as 1 or 0
            // and enumerations as their int value, hence the conversions here.
            itbNsteps.Value = Convert.ToInt32(oofem.Parameters[(int)Oofem.EParameters.nsteps]);
            dtbDeltat.Value = oofem.Parameters[(int)Oofem.EParameters.deltat];
            dtbAlpha.Value = oofem.Parameters[(int)Oofem.EParameters.alpha];
            dtbRtol.Value = oofem.Parameters[(int)Oofem.EParameters.rtol];
            cbLumpedcapa.Checked = oofem.Parameters[(int)Oofem.EParameters.lumpedcapa] == 1;
            cbRenumber.Checked = oofem.Parameters[(int)Oofem.EParameters.renumber] == 1;
            cbVTK.Checked = oofem.Parameters[(int)Oofem.EParameters.VTK] == 1;
            // cbLStype holds the ELStype values themselves, so selecting by value finds the item.
            // LoadSMtype must come after this line, since it reads this selection.
            cbLStype.SelectedItem = (Oofem.ELStype)Convert.ToInt32(oofem.Parameters[(int)Oofem.EParameters.lstype]);
            LoadSMtype();
            EnableEvent = true;
        }

        /// <summary>
        /// Offers only the storage types allowed for the chosen solver type; a stored type that is
        /// not allowed gives way to the first allowed one.
        /// </summary>
        void LoadSMtype()
        {
            cbSMtype.Items.Clear();
            foreach (int smtype in Oofem.SMtypeAllowedForLStype((Oofem.ELStype)cbLStype.SelectedItem))
                cbSMtype.Items.Add(((Oofem.ESMtype)smtype).ToString());
            // Matching is by name text, so a stored type missing from the new list leaves the box
            // unselected, which the next line handles.
            cbSMtype.SelectedItem = ((Oofem.ESMtype)Convert.ToInt32(oofem.Parameters[(int)Oofem.EParameters.smtype])).ToString();
            if (cbSMtype.SelectedIndex < 0 && cbSMtype.Items.Count > 0) cbSMtype.SelectedIndex = 0;
            // Writes back the type actually shown, because the selection above happens with
            // EnableEvent cleared and Settings_Changed does not record it.
            oofem.Parameters[(int)Oofem.EParameters.smtype] = Oofem.GetESMtypeIndex(cbSMtype.Text);
        }

        void Settings_Changed(object sender, EventArgs e)
        {
            // Every change copies all controls, not only the sender, so oofem always matches the
            // whole form.
            if (EnableEvent)
            {
                EnableEvent = false;
                oofem.Problem = rbHeatAndMoisture.Checked ? Constants.ETransportProblem.HeatAndMoisture : Constants.ETransportProblem.Heat;
                oofem.Parameters[(int)Oofem.EParameters.nsteps] = itbNsteps.Value;
                oofem.Parameters[(int)Oofem.EParameters.deltat] = dtbDeltat.Value;
                oofem.Parameters[(int)Oofem.EParameters.alpha] = dtbAlpha.Value;
                oofem.Parameters[(int)Oofem.EParameters.rtol] = dtbRtol.Value;
                oofem.Parameters[(int)Oofem.EParameters.lumpedcapa] = cbLumpedcapa.Checked ? 1 : 0;
                oofem.Parameters[(int)Oofem.EParameters.renumber] = cbRenumber.Checked ? 1 : 0;
                oofem.Parameters[(int)Oofem.EParameters.VTK] = cbVTK.Checked ? 1 : 0;
                oofem.Parameters[(int)Oofem.EParameters.lstype] = (int)(Oofem.ELStype)cbLStype.SelectedItem;
                oofem.Parameters[(int)Oofem.EParameters.smtype] = Oofem.GetESMtypeIndex(cbSMtype.Text);
                // Only a new solver type rebuilds the storage list; the smtype written just above
                // is the one LoadSMtype tries to keep.
                if (sender == cbLStype) LoadSMtype();
                EnableEvent = true;
            }
        }
        #endregion

        #region Calculation

        void btnCalculate_Click(object sender, EventArgs e)
        {
            logLabel1.Clear();
            // Any exception from any step, including a non-zero exit code in Run, ends up here;
            // files written by earlier steps stay on disk.
            try
            {
                Calculate();
                logLabel1.WriteLine("Calculation finished.");
            }
            catch (Exception ex)
            {
                logLabel1.WriteLine("Calculation stopped: " + ex.Message);
            }
        }

        void Calculate()
        {
            // The two output folders get a trailing backslash so that GetDirectoryName returns the
            // folder itself: out\heat\ gives out\heat on Windows rather than its parent, out.
            // Creating a folder that already exists does nothing.
            foreach (string path in new string[] { Constants.t3dFileInput, Constants.t3dToOofemFileInput, Constants.oofemFileInput,
                Constants.gnuPlotFileInput, Constants.gnuPlotDirectoryOutputHeat + "\\", Constants.gnuPlotDirectoryOutputMoist + "\\" })
                Directory.CreateDirectory(Path.GetDirectoryName(RealPath(path)));

            logLabel1.WriteLine("Writing " + Constants.t3dFileInput);
            SourceFiles.T3d.Input(new FileInfo(RealPath(Constants.t3dFileInput)), _points, _edges, _geometry, _initCond.Count, _bc.point.Count, _bc.edge.Count);
            // The generator reads the file just written and writes t3dFileOutput, which the next
            // block reads back as the mesh.
            Run(Constants.t3dSolver, "-i " + RealPath(Constants.t3dFileInput) + " -o " + RealPath(Constants.t3dFileOutput));

            DataXY nodes = new DataXY();
            List<List<int[]>> elements = new List<List<int[]>>();
            SourceFiles.T3d.GetMeshData(new FileInfo(RealPath(Constants.t3dFileOutput)), ref nodes, ref elements);
            List<DataXY> plotList = new List<DataXY>();
            Plot.PlotMesh(nodes, elements, Color.Empty, ref plotList);
            Plot.PlotNodes(nodes, Color.Blue, ref plotList);
            graphPanel1.DrawGraph(plotList);
            // Only the last group of elements is counted as quads; an empty element list throws
            // here and stops the chain.
            logLabel1.WriteLine("Mesh: " + nodes.Count + " nodes, " + elements[elements.Count - 1].Count + " quads");

            logLabel1.WriteLine("Writing " + Constants.t3dToOofemFileInput);
            // The converter input is built from this form's edited oofem, so settings changed here
            // apply to this run even if the form is later cancelled.
            SourceFiles.T3dToOofem.Input(new FileInfo(RealPath(Constants.t3dToOofemFileInput)), _points, _edges, _geometry, _bc, _initCond, _materials, oofem);
            // The third path is the solver input that the next Run passes with -f.
            Run(Constants.t3dToOofemFileSolver, RealPath(Constants.t3dFileOutput) + " " + RealPath(Constants.t3dToOofemFileInput) + " " + RealPath(Constants.oofemFileInput));
            Run(Constants.oofemFileSolver, "-f " + RealPath(Constants.oofemFileInput));

            List<List<double[]>> data = new List<List<double[]>>();
            List<double> time = new List<double>();
            // nodes.Count tells the reader how many node values each step holds; data.Count is
            // then used as the number of time steps.
            GNUplot.GetNodesValues(new FileInfo(RealPath(Constants.oofemFileOutput)), nodes.Count, ref data, ref time);
            logLabel1.WriteLine("Results of " + data.Count + " time steps read from " + Constants.oofemFileOutput);
            GNUplot.InputDataFile(new FileInfo(RealPath(Constants.gnuPlotFileInputData)), nodes, data, time);
            // The script receives the step count, the mesh width and height taken from the node
            // extents, and the value range over all steps.
            SourceFiles.GNUplot.CreateGNUplotFile(new FileInfo(RealPath(Constants.gnuPlotFileInput)), data.Count,
                new double[] { nodes.Xmax - nodes.Xmin, nodes.Ymax - nodes.Ymin }, GNUplot.GetRangeOfNodesValues(data));
            // The pictures of an earlier calculation go, so only this one's are displayed.
            foreach (string folder in new string[] { Constants.gnuPlotDirectoryOutputHeat, Constants.gnuPlotDirectoryOutputMoist })
                foreach (string picture in Directory.GetFiles(RealPath(folder), Constants.gnuPlotFileOutputName + "*.png"))
                    File.Delete(picture);
            Run(Constants.gnuPlotFileSolver, RealPath(Constants.gnuPlotFileInput));
        }

        /// <summary>
        /// Starts an outside program in the current folder and waits for it; a non-zero exit code
        /// throws with what the program wrote to its error output.
        /// </summary>
        void Run(string program, string arguments)
        {
            logLabel1.WriteLine("Running " + program + " " + arguments);
            // A relative program path resolves against the current working directory. Shell
            // execute must be off for the error output to be redirected.
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.GetFullPath(RealPath(program)), arguments);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            {
                // The error output is read to its end before waiting, since a program that fills
                // the pipe would otherwise block while this thread waits for it to exit.
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new Exception(program + " ended with exit code " + process.ExitCode + ": " + error.Trim());
            }
        }
        #endregion

        #region my window designer generated code

        /// <summary>
        /// adds a labelled control to the solver settings, 26 px apart
        /// </summary>
        void AddSetting(string name, Control control, int row)
        {
            Label label = new Label();
            label.AutoSize = true;
            // Row 3 puts the label at y 100 and the control at y 97, so the label sits 3 px lower
            // to line up with the control's text. Nine rows end at y 247, inside the 262 px group.
            label.Location = new Point(6, 22 + row * 26);
            label.Text = name;
            control.Location = new Point(90, 19 + row * 26);
            control.Name = name;
            control.Size = new Size(160, 20);
            control.TabIndex = row;
            gbSolver.Controls.Add(label);
            gbSolver.Controls.Add(control);
        }

        /// <summary>
        /// Every settings control is wired to Settings_Changed here, and cbLStype is filled with
        /// ELStype values before LoadOofem selects one.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbProblem = new GroupBox();
            this.rbHeat = new RadioButton();
            this.rbHeatAndMoisture = new RadioButton();
            this.gbSolver = new GroupBox();
            this.itbNsteps = new IntegerTextBox();
            this.dtbDeltat = new DoubleTextBox();
            this.dtbAlpha = new DoubleTextBox();
            this.dtbRtol = new DoubleTextBox();
            this.cbLumpedcapa = new CheckBox();
            this.cbRenumber = new CheckBox();
            this.cbVTK = new CheckBox();
            this.cbLStype = new ComboBox();
            this.cbSMtype = new ComboBox();
            this.btnCalculate = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.graphPanel1 = new NORRONEX.Bramelor.GraphPanel();
            this.logLabel1 = new LogLabel();
            this.SuspendLayout();
            // 
            // gbProblem
            // 
            this.rbHeat.AutoSize = true;
            this.rbHeat.Location = new Point(10, 19);
            this.rbHeat.Name = "rbHeat";
            this.rbHeat.Text = "Heat transfer";
            this.rbHeat.CheckedChanged += new EventHandler(this.Settings_Changed);
            this.rbHeatAndMoisture.AutoSize = true;
            this.rbHeatAndMoisture.Location = new Point(10, 42);
            this.rbHeatAndMoisture.Name = "rbHeatAndMoisture";
            this.rbHeatAndMoisture.Text = "Coupled heat and mass transfer";
            this.rbHeatAndMoisture.CheckedChanged += new EventHandler(this.Settings_Changed);
            this.gbProblem.Controls.Add(this.rbHeat);
            this.gbProblem.Controls.Add(this.rbHeatAndMoisture);
            this.gbProblem.Location = new Point(12, 12);
            this.gbProblem.Name = "gbProblem";
            this.gbProblem.Size = new Size(260, 68);
            this.gbProblem.Text = "Transport problem";
            // 
            // gbSolver
            // 
            this.gbSolver.Location = new Point(12, 86);
            this.gbSolver.Name = "gbSolver";
            this.gbSolver.Size = new Size(260, 262);
            this.gbSolver.Text = "Solver";
            AddSetting(Oofem.EParameters.nsteps.ToString(), this.itbNsteps, 0);
            AddSetting(Oofem.EParameters.deltat.ToString(), this.dtbDeltat, 1);
            AddSetting(Oofem.EParameters.alpha.ToString(), this.dtbAlpha, 2);
            AddSetting(Oofem.EParameters.rtol.ToString(), this.dtbRtol, 3);
            AddSetting(Oofem.EParameters.lumpedcapa.ToString(), this.cbLumpedcapa, 4);
            AddSetting(Oofem.EParameters.renumber.ToString(), this.cbRenumber, 5);
            AddSetting(Oofem.EParameters.VTK.ToString(), this.cbVTK, 6);
            AddSetting(Oofem.EParameters.lstype.ToString(), this.cbLStype, 7);
            AddSetting(Oofem.EParameters.smtype.ToString(), this.cbSMtype, 8);
            this.itbNsteps.Minimum = 1;
            this.itbNsteps.ValueChanged += new EventHandler(this.Settings_Changed);
            this.dtbDeltat.ValueChanged += new EventHandler(this.Settings_Changed);
            this.dtbAlpha.ValueChanged += new EventHandler(this.Settings_Changed);
            this.dtbRtol.ValueChanged += new EventHandler(this.Settings_Changed);
            this.cbLumpedcapa.CheckedChanged += new EventHandler(this.Settings_Changed);
            this.cbRenumber.CheckedChanged += new EventHandler(this.Settings_Changed);
            this.cbVTK.CheckedChanged += new EventHandler(this.Settings_Changed);
            this.cbLStype.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (Oofem.ELStype lstype in Enum.GetValues(typeof(Oofem.ELStype)))
                this.cbLStype.Items.Add(lstype);
            this.cbLStype.SelectedIndexChanged += new EventHandler(this.Settings_Changed);
            this.cbSMtype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSMtype.SelectedIndexChanged += new EventHandler(this.Settings_Changed);
            // 
            // btnCalculate, btnOK, btnCancel
            // 
            this.btnCalculate.Location = new Point(12, 358);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(96, 23);
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 420);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(96, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(114, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(96, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // graphPanel1
            // 
            this.graphPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.graphPanel1.Location = new Point(284, 12);
            this.graphPanel1.Name = "graphPanel1";
            this.graphPanel1.Size = new Size(480, 300);
            // 
            // logLabel1
            // 
            this.logLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.logLabel1.Location = new Point(284, 318);
            this.logLabel1.Name = "logLabel1";
            this.logLabel1.Size = new Size(480, 125);
            // 
            // frmCalculation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(776, 455);
            this.Controls.Add(this.gbProblem);
            this.Controls.Add(this.gbSolver);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.graphPanel1);
            this.Controls.Add(this.logLabel1);
            this.Name = "frmCalculation";
            this.Text = "Calculation";
            this.ResumeLayout(false);
        }

        private GroupBox gbProblem;
        private RadioButton rbHeat;
        private RadioButton rbHeatAndMoisture;
        private GroupBox gbSolver;
        private IntegerTextBox itbNsteps;
        private DoubleTextBox dtbDeltat;
        private DoubleTextBox dtbAlpha;
        private DoubleTextBox dtbRtol;
        private CheckBox cbLumpedcapa;
        private CheckBox cbRenumber;
        private CheckBox cbVTK;
        private ComboBox cbLStype;
        private ComboBox cbSMtype;
        private Button btnCalculate;
        private Button btnOK;
        private Button btnCancel;
        private NORRONEX.Bramelor.GraphPanel graphPanel1;
        private LogLabel logLabel1;

        #endregion
    }
}

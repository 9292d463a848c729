/*
 * Drives the input dialogs by hand through the Ui helpers and checks the data they leave behind:
 * geometry, materials, initial conditions, point and edge boundary conditions, and clearing. Each
 * test either opens frmData directly through Geometry, or goes through the main window and reads
 * what it keeps after OK. Changes are made in modal dialogs, then checked in the data tables of
 * the form, often one column at a time through Model.Column, and in its private plot list. Many
 * checks trace how deleting a list entry renumbers the references that points, edges or domains
 * hold.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonControls;
using HMT.controls;
using HMT.controls.calculation;
using HMT.controls.display;
using HMT.controls.input;
using NORRONEX.Solvitra;
using NORRONEX.Welvirel.Controls;
using Xunit;
using Constants = NORRONEX.Solvitra.Constants;
using TextBox = System.Windows.Forms.TextBox;

namespace HMT.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Builds the data form with empty material, condition and boundary lists, the given points
        /// and domains, and the standard edges. The form is returned shown and open, and callers
        /// close it.
        /// </summary>
        static frmData Geometry(Data points, Data domains)
        {
            frmData data = new frmData(new List<Constituent>(), new LC.BC(), new List<LC.IC>(), domains, Model.Edges(), points);
            data.Show();
            return data;
        }

        static List<DataXY> Plotted(frmData data, Constants.EDrawKind kind)
        {
            // Picks, from the private plot list, the drawn items of one kind, such as polygon
            // areas, point crosses or lines.
            return Ui.Field<List<DataXY>>(data, "_plotList").Where(d => d.type == kind).ToList();
        }

        [Fact]
        public void Start_MainWindowButtonsOpenTheirDialogs()
        {
            frmHMT main = new frmHMT();
            main.Show();
            // Each main window button opens its own dialog type; Cancel closes it so that the next
            // one can open.
            Ui.Modal(() => Ui.Click(main, "Geometry"), f => { Assert.IsType<frmData>(f); Ui.Click(f, "Cancel"); });
            Ui.Modal(() => Ui.Click(main, "Calculation"), f => { Assert.IsType<frmCalculation>(f); Ui.Click(f, "Cancel"); });
            Ui.Modal(() => Ui.Click(main, "Display results"), f => { Assert.IsType<frmDisplay>(f); Ui.Click(f, "Cancel"); });
            main.Close();
        }

        [Fact]
        public void Geometry_TypedModelIsDrawnAndHandedBackAfterOkAndSave()
        {
            frmHMT main = new frmHMT();
            main.Show();
            Ui.Modal(() => Ui.Click(main, "Geometry"), f =>
            {
                // The point count is set before typing, since the box lists are then indexed 0 to
                // 3.
                Ui.Field<NumericUpDown>(f, "nudNpoints").Value = 4;
                string[,] square = { { "0", "0" }, { "1", "0" }, { "1", "1" }, { "0", "1" } };
                for (int i = 0; i < 4; i++)
                {
                    Ui.Type(Ui.Field<List<DoubleTextBox>>(f, "_dtbXData")[i], square[i, 0]);
                    Ui.Type(Ui.Field<List<DoubleTextBox>>(f, "_dtbYData")[i], square[i, 1]);
                }
                Ui.Field<NumericUpDown>(f, "nudNdomains").Value = 2;
                // Two domains: one on points 1, 2, 3, 4 and one on points 1, 3, 4, 4.
                string[,] corners = { { "1", "2", "3", "4" }, { "1", "3", "4", "4" } };
                for (int i = 0; i < 2; i++)
                    for (int j = 0; j < 4; j++)
                        Ui.Type(Ui.Field<List<IntegerTextBox[]>>(f, "_itbDomain")[i][j], corners[i, j]);
                // a number beyond the int range ends at the highest point number
                IntegerTextBox corner = Ui.Field<List<IntegerTextBox[]>>(f, "_itbDomain")[1][3];
                Ui.Type(corner, "99999999999");
                Assert.Equal(4, corner.Value);
                frmData data = (frmData)f;
                // Each domain is drawn as its own area, while the four points form a single cross
                // item holding all four.
                Assert.Equal(2, Plotted(data, Constants.EDrawKind.PolygonArea).Count);
                Assert.Equal(4, Plotted(data, Constants.EDrawKind.PointCross)[0].Count);
                // the user picks blue for the second domain: it is redrawn in blue
                ColorComboBox color = Ui.Field<List<ColorComboBox>>(f, "_ccbColor")[1];
                color.SelectedIndex = color.Items.IndexOf(Color.Blue);
                Assert.Equal(Color.Blue, Plotted(data, Constants.EDrawKind.PolygonArea)[1].color);
                Ui.Click(f, "OK");
            }, Ui.Ok);
            // The main window holds the typed x values of the square, and both domains start at
            // point 1.
            Assert.Equal(new double[] { 0, 1, 1, 0 }, Model.Column(main.Points, (int)Constants.EPointVector.x));
            Assert.Equal(new double[] { 1, 1 }, Model.Column(main.Geometry, (int)Constants.EAreaVector.Point1));
            Assert.Equal(Color.Blue, main.Geometry.color[1]);
            Ui.Modal(() => Ui.Click(main, "Geometry"), f =>
            {
                // Reopening the dialog reloads the stored y of point 3 as the value 1 and the text
                // "1".
                Assert.Equal(1, Ui.Field<List<DoubleTextBox>>(f, "_dtbYData")[2].Value);
                Assert.Equal("1", Ui.Field<List<DoubleTextBox>>(f, "_dtbYData")[2].Text);
                Assert.Equal(2, Plotted((frmData)f, Constants.EDrawKind.PolygonArea).Count);
                Ui.Click(f, "Cancel");
            });
            main.Close();
        }

        [Fact]
        public void Materials_AddedEditedAndDeletedFollowTheDomains()
        {
            // Two domains whose materials the dialog below must keep in step with its own list.
            frmData data = Geometry(Model.Square(-1, -1), Model.Domains(new double[] { 1, 2, 3, 4, 0, 1, 0.25 }, new double[] { 1, 3, 4, 4, 0, 1, 0.25 }));
            Ui.Modal(() => Ui.Press(data, "btnMaterials"), f =>
            {
                Ui.Click(f, "Add");
                Ui.Click(f, "Add");
                // After the second Add, the properties panel shows the newest entry, so the name
                // and values below go to index 1.
                ucPropMat properties = Ui.Find<ucPropMat>(f, c => true);
                Ui.Type(Ui.Find<TextBox>(properties, t => t.Name == "tbxName"), "brick");
                Ui.Type(Ui.Find<DoubleTextBox>(properties, t => t.Name == "dtbrho"), "1800");
                Ui.Type(Ui.Find<DoubleTextBox>(properties, t => t.Name == "dtbchi_eff"), "0.8");
                Ui.Type(Ui.Find<DoubleTextBox>(properties, t => t.Name == "dtbc"), "900");
                Assert.Equal(new[] { "new material", "brick" }, Ui.Find<ListBox>(f, l => true).Items.Cast<object>().Select(o => o.ToString()));
                Ui.Click(f, "OK");
            }, Ui.Ok);
            Assert.Equal(1800, data.MatList[1].Parameters[(int)Constituent.EParameters.rho]);
            Assert.Equal(900, data.MatList[1].Parameters[(int)Constituent.EParameters.c]);
            // Each domain's material box lists the material names in order; the second domain is
            // set to brick.
            ComboBox second = Ui.Field<List<ComboBox>>(data, "_cbDomainMaterial")[1];
            Assert.Equal(new[] { "new material", "brick" }, second.Items.Cast<string>());
            second.SelectedIndex = 1;
            Ui.Modal(() => Ui.Press(data, "btnMaterials"), f =>
            {
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 0;
                Ui.Click(f, "Delete");
                Ui.Click(f, "OK");
            }, Ui.Ok);
            Assert.Equal(new[] { "brick" }, data.MatList.Select(m => m.Name));
            // Deleting the first material leaves the first domain without one (-1), and the second
            // domain's brick moves from 1 to 0.
            Assert.Equal(new double[] { -1, 0 }, Model.Column(data.Geometry, (int)Constants.EAreaVector.Material));
            data.Close();
        }

        [Fact]
        public void InitialConditions_AddedAssignedAndDeletedRenumberThePoints()
        {
            frmData data = Geometry(Model.Square(-1, -1), Model.Domains());
            Ui.Modal(() => Ui.Press(data, "btnInitCond"), f =>
            {
                Ui.Click(f, "Add");
                Ui.Find<TextBox>(f, t => t.Name == "tbxName").Text = "cold";
                Ui.Type(Ui.Find<DoubleTextBox>(f, t => t.Name == "dtbT"), "273");
                // The concentration typed after the second Add belongs to that second condition.
                Ui.Click(f, "Add");
                Ui.Type(Ui.Find<DoubleTextBox>(f, t => t.Name == "dtbC"), "0.2");
                Ui.Click(f, "OK");
            }, Ui.Ok);
            Assert.Equal(new[] { "cold", "new initial condition" }, data.InitCond.Select(c => c.Name));
            Assert.Equal(273, data.InitCond[0].Parameters[(int)LC.IC.EParameters.T]);
            Assert.Equal(0.2, data.InitCond[1].Parameters[(int)LC.IC.EParameters.c]);
            // assignment: points typed as text
            Ui.Type(Ui.Find<TextBox>(data, t => t.Name == "tbPoints2_0"), "1 - 2");
            Ui.Type(Ui.Find<TextBox>(data, t => t.Name == "tbPoints2_1"), "4;3");
            Assert.Equal("4;3", Ui.Find<TextBox>(data, t => t.Name == "tbPoints2_1").Text);
            // Points 1 and 2 refer to condition 0, and points 4 and 3 to condition 1.
            Assert.Equal(new double[] { 0, 0, 1, 1 }, Model.Column(data.Points, (int)Constants.EPointVector.InitCond));
            Ui.Type(Ui.Find<TextBox>(data, t => t.Name == "tbPoints2_0"), "1");
            // Retyping condition 0 as only point 1 frees point 2, which drops to -1.
            Assert.Equal(new double[] { 0, -1, 1, 1 }, Model.Column(data.Points, (int)Constants.EPointVector.InitCond));
            Ui.Modal(() => Ui.Press(data, "btnInitCond"), f =>
            {
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 0;
                Ui.Click(f, "Delete");
                Ui.Click(f, "OK");
            }, Ui.Ok);
            // Deleting condition 0 frees point 1, and points 3 and 4 move from 1 to 0. The
            // remaining box is rewritten as the range "3-4".
            Assert.Equal(new double[] { -1, -1, 0, 0 }, Model.Column(data.Points, (int)Constants.EPointVector.InitCond));
            Assert.Equal("3-4", Ui.Find<TextBox>(data, t => t.Name == "tbPoints2_0").Text);
            data.Close();
        }

        [Fact]
        public void PointBoundaryConditions_KeepTheirTimeFunctionAndDeleteRenumbersThePoints()
        {
            frmData data = Geometry(Model.Square(-1, -1), Model.Domains());
            Ui.Modal(() => Ui.Press(data, "btnPointBC"), f =>
            {
                // The second Add makes the new point the one shown, so the function typed below
                // belongs to index 1.
                Ui.Click(f, "Add");
                Ui.Click(f, "Add");
                ucLTF temperature = Ui.Field<ucLTF[]>(f, "_ucLTF")[(int)LC.BC.EParameters.T];
                Ui.Type(Ui.Field<DoubleTextBox>(temperature, "dtbParam"), "293");
                Ui.Field<ComboBox>(temperature, "cbLTF").SelectedIndex = (int)LC.BC.ELTF.PiecewiseLinFunction;
                Ui.Field<NumericUpDown>(temperature, "nudNLFT").Value = 3;
                // Three pairs of time and value: (0, 1), (10, 2), (20, 3).
                for (int i = 0; i < 3; i++)
                {
                    Ui.Type(Ui.Field<List<DoubleTextBox[]>>(temperature, "_dtbLTF")[i][0], (i * 10).ToString());
                    Ui.Type(Ui.Field<List<DoubleTextBox[]>>(temperature, "_dtbLTF")[i][1], (1 + i).ToString());
                }
                // a piecewise linear function left with no rows can get rows again after a
                // constant one was shown
                ucLTF concentration = Ui.Field<ucLTF[]>(f, "_ucLTF")[(int)LC.BC.EParameters.c];
                Ui.Field<ComboBox>(concentration, "cbLTF").SelectedIndex = (int)LC.BC.ELTF.PiecewiseLinFunction;
                Ui.Field<NumericUpDown>(concentration, "nudNLFT").Value = 0;
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 0;
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 1;
                Assert.True(Ui.Field<NumericUpDown>(concentration, "nudNLFT").Enabled);
                Ui.Click(f, "OK");
            }, Ui.Ok);
            LC.BC.Point second = data.BoundCond.point[1];
            Assert.Equal(293, second.Parameters[(int)LC.BC.EParameters.T]);
            Assert.Equal((double)LC.BC.ELTF.PiecewiseLinFunction, second.LTFtype[(int)LC.BC.EParameters.T]);
            // Each pair keeps its time at index 0 and its value at index 1.
            Assert.Equal(new[] { 0.0, 10, 20 }, second.LTFdata[(int)LC.BC.EParameters.T].Select(p => p[0]));
            Assert.Equal(new[] { 1.0, 2, 3 }, second.LTFdata[(int)LC.BC.EParameters.T].Select(p => p[1]));
            // Point 1 is given condition 0, and points 2 and 3 condition 1.
            Ui.Type(Ui.Find<TextBox>(data, t => t.Name == "tbPoints3_0"), "1");
            Ui.Type(Ui.Find<TextBox>(data, t => t.Name == "tbPoints3_1"), "2-3");
            Ui.Modal(() => Ui.Press(data, "btnPointBC"), f =>
            {
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 0;
                Ui.Click(f, "Delete");
                Ui.Click(f, "OK");
            }, Ui.Ok);
            // After condition 0 is deleted, point 1 has none, points 2 and 3 move from 1 to 0, and
            // point 4 keeps -1. The remaining condition is the one that held 293.
            Assert.Equal(new double[] { -1, 0, 0, -1 }, Model.Column(data.Points, (int)Constants.EPointVector.BoundCond));
            Assert.Equal(293, data.BoundCond.point[0].Parameters[(int)LC.BC.EParameters.T]);
            data.Close();
            // a one-pair function gets its pair when it is picked before any data, or loaded
            // with none
            ucLTF function = new ucLTF();
            Ui.Field<ComboBox>(function, "cbLTF").SelectedIndex = (int)LC.BC.ELTF.PeakFunction;
            Assert.Single(function.LTFdata);
            // Loading a value of 293 with an empty pair list and the Heaviside type still leaves
            // one pair.
            function.Actualization(293, new List<double[]>(), (int)LC.BC.ELTF.HeavisideLTF);
            Assert.Single(function.LTFdata);
        }

        [Fact]
        public void EdgeLoads_KeepTheirValuesAreAssignedToEdgesAndDrawn()
        {
            frmData data = Geometry(Model.Square(-1, -1), Model.Domains());
            Ui.Modal(() => Ui.Press(data, "btnEdgeBC"), f =>
            {
                Ui.Click(f, "Add");
                ucPropEdge properties = Ui.Find<ucPropEdge>(f, c => true);
                // The first load is made linear, with temperatures 10 and 20 at its two ends and a
                // convection value of 25.
                Ui.Field<ComboBox>(properties, "cbType").SelectedIndex = (int)LC.BC.Edge.EType.linear;
                Ui.Field<ComboBox>(properties, "cbLoadType").SelectedItem = LC.BC.Edge.ELoadType.convection;
                Ui.Type(Ui.Field<DoubleTextBox>(properties, "dtbT1"), "10");
                Ui.Type(Ui.Field<DoubleTextBox>(properties, "dtbT2"), "20");
                Ui.Type(Ui.Field<DoubleTextBox>(properties, "dtbA"), "25");
                Ui.Click(f, "Add");
                // the end fields and the convection box follow the load shown
                Assert.False(Ui.Field<DoubleTextBox>(properties, "dtbT2").Enabled);
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 0;
                Assert.True(Ui.Field<DoubleTextBox>(properties, "dtbT2").Enabled);
                Assert.True(Ui.Field<GroupBox>(properties, "gbConvection").Enabled);
                Assert.Equal((int)LC.BC.Edge.EType.linear, Ui.Field<ComboBox>(properties, "cbType").SelectedIndex);
                Assert.Equal("convection", Ui.Field<ComboBox>(properties, "cbLoadType").Text);
                Assert.Equal(20, Ui.Field<DoubleTextBox>(properties, "dtbT2").Value);
                Assert.Equal(25, Ui.Field<DoubleTextBox>(properties, "dtbA").Value);
                Ui.Click(f, "OK");
            }, Ui.Ok);
            LC.BC.Edge load = data.BoundCond.edge[0];
            Assert.Equal((double)LC.BC.Edge.ELoadType.convection, load.ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype]);
            // Index 1 of Parameters holds the temperature of the second end, the 20 typed into
            // dtbT2.
            Assert.Equal(20, load.Parameters[1][(int)LC.BC.EParameters.T]);
            // assignment: edges typed as text are drawn
            TextBox edges = Ui.Find<TextBox>(data, t => t.Name == "tbEdges0");
            Ui.Type(edges, "1-2;2-3");
            // Both edges refer to load 0, their end points are 2 and 3, and each one is drawn as a
            // line.
            Assert.Equal(new double[] { 0, 0 }, Model.Column(data.Edges, (int)Constants.EEdgeVector.BoundCond));
            Assert.Equal(new double[] { 2, 3 }, Model.Column(data.Edges, (int)Constants.EEdgeVector.end));
            Assert.Equal(2, Plotted(data, Constants.EDrawKind.Line).Count);
            // a lone point is no edge: the user is told and nothing changes
            Ui.Modal(() => Ui.Type(edges, "1"), message =>
            {
                Assert.Equal("Edges", message.Text);
                Ui.Ok(message);
            });
            Assert.Equal("1-2;2-3", edges.Text);
            Assert.Equal(2, data.Edges.Length);
            Ui.Modal(() => Ui.Press(data, "btnEdgeBC"), f =>
            {
                Ui.Find<ListBox>(f, l => true).SelectedIndex = 0;
                Ui.Click(f, "Delete");
                Ui.Click(f, "OK");
            }, Ui.Ok);
            // Deleting the only load leaves both edges without one.
            Assert.Equal(new double[] { -1, -1 }, Model.Column(data.Edges, (int)Constants.EEdgeVector.BoundCond));
            data.Close();
        }

        [Fact]
        public void Clear_EmptiesEveryDataSetAfterTheQuestion()
        {
            frmData data = Geometry(Model.Square(0, -1), Model.Domains(new double[] { 1, 2, 3, 4, -1, 1, 0.25 }));
            // An initial condition and an edge load are added directly, so that clearing has every
            // list to empty.
            data.InitCond.Add(new LC.IC());
            data.BoundCond.edge.Add(new LC.BC.Edge());
            // Cancel on the question leaves the data as it was, with four points still present.
            Ui.Modal(() => Ui.Press(data, "btnClear"), message => Ui.Click(message, "Cancel"));
            Assert.Equal(4, data.Points.Length);
            // OK empties every table and list, the controls in panel1 and the plot list.
            Ui.Modal(() => Ui.Press(data, "btnClear"), Ui.Ok);
            Assert.Equal(0, data.Points.Length);
            Assert.Equal(0, data.Geometry.Length);
            Assert.Empty(data.InitCond);
            Assert.Equal(0, data.BoundCond.Count);
            Assert.Empty(Ui.Field<Panel>(data, "panel1").Controls);
            Assert.Empty(Ui.Field<List<DataXY>>(data, "_plotList"));
            data.Close();
        }
    }
}

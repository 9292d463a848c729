/*
 * Runs the calculation window end to end on a small square model and checks its log, the mesh
 * report, the pictures written for each time step and the results viewer. Calculate builds every
 * input the window needs, sets three steps, shows the window and clicks Calculate. The tests then
 * read the private log label and the output folders on disk. Picture gives the path expected for
 * one step, so the tests look where GNUplot names its files. The tests share those folders, which
 * is why two of them delete files before they start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HMT.controls;
using HMT.controls.calculation;
using HMT.controls.display;
using NORRONEX.Solvitra;
using Xunit;

namespace HMT.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the working folder is set again before
        /// each one runs.
        /// </summary>
        public CalculationTests()
        {
            // The program's paths are relative to the folder it starts from; the stand-ins lie here.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        static string Picture(string folder, int step, int nOfSteps)
        {
            // Joins the resolved output folder with the file name GNUplot gives to one step out of
            // nOfSteps, for example step 2 of 3 in the heat folder.
            return Path.Combine(frmCalculation.RealPath(folder), GNUplot.GetOutputFileName(step, nOfSteps));
        }

        static frmCalculation Calculate(Data points, Constants.ETransportProblem problem)
        {
            // One boundary condition point with temperature 293 and concentration 0.5; for each of
            // the two time functions, the second entry of the first pair is set to 1.
            LC.BC bc = new LC.BC();
            bc.point.Add(new LC.BC.Point());
            bc.point[0].Parameters[(int)LC.BC.EParameters.T] = 293;
            bc.point[0].Parameters[(int)LC.BC.EParameters.c] = 0.5;
            bc.point[0].LTFdata[(int)LC.BC.EParameters.T][0][1] = 1;
            bc.point[0].LTFdata[(int)LC.BC.EParameters.c][0][1] = 1;
            // One initial condition with 283 and 0.1, and a single default material.
            List<LC.IC> initCond = new List<LC.IC> { new LC.IC() };
            initCond[0].Parameters[(int)LC.IC.EParameters.T] = 283;
            initCond[0].Parameters[(int)LC.IC.EParameters.c] = 0.1;
            List<Constituent> materials = new List<Constituent> { new Constituent() };
            Oofem oofem = Oofem.GetInitValues();
            // Three time steps, so a finished run should leave pictures for steps 1, 2 and 3.
            oofem.Parameters[(int)Oofem.EParameters.nsteps] = 3;
            oofem.Problem = problem;
            frmCalculation form = new frmCalculation(points, Model.Edges(), Model.Domains(new double[] { 1, 2, 3, 4, 0, 1, 0.25 }),
                bc, initCond, materials, oofem);
            // The form is shown before the click and returned still open; each caller closes it.
            form.Show();
            Ui.Click(form, "Calculate");
            return form;
        }

        [Fact]
        public void Calculation_MeshesSolvesAndDrawsEveryStep()
        {
            frmCalculation form = Calculate(Model.Square(0, 0), Constants.ETransportProblem.Heat);
            string log = Ui.Field<LogLabel>(form, "logLabel1").Text;
            Assert.True(log.Contains("Calculation finished."), log);
            // A 4 by 4 grid of quads has 5 by 5 = 25 nodes.
            Assert.Contains("Mesh: 25 nodes, 16 quads", log);
            for (int step = 1; step <= 3; step++)
                Assert.True(File.Exists(Picture(Constants.gnuPlotDirectoryOutputHeat, step, 3)));
            // A heat-only run must leave the moisture folder without files.
            Assert.Empty(Directory.GetFiles(frmCalculation.RealPath(Constants.gnuPlotDirectoryOutputMoist)));
            form.Close();
        }

        [Fact]
        public void Calculation_StopsAtAPointWithoutInitialConditionBeforeAnyProgramRuns()
        {
            // Deleting the mesh input first lets the last assertion prove that this run wrote
            // none.
            File.Delete(frmCalculation.RealPath(Constants.t3dFileOutput));
            frmCalculation form = Calculate(Model.Square(-1, 0), Constants.ETransportProblem.Heat);
            string log = Ui.Field<LogLabel>(form, "logLabel1").Text;
            Assert.Contains("undefined initial condition for nodes", log);
            Assert.Contains("1; 2; 3; 4", log);
            // No Running line shows that the check stops the run before any outside program
            // starts.
            Assert.DoesNotContain("Running", log);
            Assert.False(File.Exists(frmCalculation.RealPath(Constants.t3dFileOutput)));
            form.Close();
        }

        [Fact]
        public void Calculation_SettingsLimitTheStorageTypeAndAreKeptAfterOkAndSave()
        {
            frmHMT main = new frmHMT();
            main.Show();
            Ui.Modal(() => Ui.Click(main, "Calculation"), f =>
            {
                Ui.Find<RadioButton>(f, r => r.Name == "rbHeatAndMoisture").Checked = true;
                Ui.Type(Ui.Find<TextBox>(f, t => t.Name == "nsteps"), "7");
                Ui.Find<ComboBox>(f, c => c.Name == "lstype").SelectedItem = Oofem.ELStype.SpoolesDirectSolver;
                // Once the Spooles direct solver is picked, the storage type list offers only its
                // matching matrix type.
                Assert.Equal(new[] { "SMT_SpoolesMtrx" }, Ui.Find<ComboBox>(f, c => c.Name == "smtype").Items.Cast<string>());
                Ui.Click(f, "OK");
            }, Ui.Ok);
            Oofem oofem = Ui.Field<Oofem>(main, "_oofem");
            Assert.Equal(Constants.ETransportProblem.HeatAndMoisture, oofem.Problem);
            Assert.Equal(7, oofem.Parameters[(int)Oofem.EParameters.nsteps]);
            // The enum value is kept in the double parameter array, hence the cast.
            Assert.Equal((double)Oofem.ESMtype.SMT_SpoolesMtrx, oofem.Parameters[(int)Oofem.EParameters.smtype]);
            main.Close();
        }

        [Fact]
        public void DisplayResults_ShowsTheStepsOfHeatAndMoisture()
        {
            // Emptying the heat folder first makes the viewer report that there are no results.
            Directory.CreateDirectory(frmCalculation.RealPath(Constants.gnuPlotDirectoryOutputHeat));
            foreach (string file in Directory.GetFiles(frmCalculation.RealPath(Constants.gnuPlotDirectoryOutputHeat)))
                File.Delete(file);
            frmDisplay display = new frmDisplay();
            display.Show();
            Assert.Contains("no results yet", Ui.Field<Label>(display, "lMessage").Text);
            display.Close();

            // A heat and moisture run writes both folders, so the viewer offers both fields.
            Calculate(Model.Square(0, 0), Constants.ETransportProblem.HeatAndMoisture).Close();
            display = new frmDisplay();
            display.Show();
            ComboBox field = Ui.Field<ComboBox>(display, "cbField");
            PictureBox picture = Ui.Field<PictureBox>(display, "pbPicture");
            Assert.Equal(new[] { "heat", "moisture" }, field.Items.Cast<string>());
            Assert.Equal("step 1 of 3", Ui.Field<Label>(display, "lMessage").Text);
            Assert.Equal(640, picture.Image.Width);
            // Changing the step and then the field updates the message to the new step.
            Ui.Field<NumericUpDown>(display, "nudStep").Value = 3;
            field.SelectedIndex = 1;
            Assert.Equal("step 3 of 3", Ui.Field<Label>(display, "lMessage").Text);
            Assert.NotNull(picture.Image);
            // the picture shown does not lock its file
            File.Delete(Picture(Constants.gnuPlotDirectoryOutputMoist, 3, 3));
            display.Close();
        }
    }
}

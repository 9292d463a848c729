using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HMT.controls.calculation;
using HMT.controls.display;
using NORRONEX.Solvitra;
using Xunit;

namespace HMT.Tests
{
    public class CalculationTests
    {
        public CalculationTests()
        {
            // The program's paths are relative to the folder it starts from; the stand-ins lie here.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        static string Picture(string folder, int step, int nOfSteps)
        {
            return Path.Combine(frmCalculation.RealPath(folder), GNUplot.GetOutputFileName(step, nOfSteps));
        }

        static frmCalculation Calculate(Data points, Constants.ETransportProblem problem)
        {
            LC.BC bc = new LC.BC();
            bc.point.Add(new LC.BC.Point());
            bc.point[0].Parameters[(int)LC.BC.EParameters.T] = 293;
            bc.point[0].Parameters[(int)LC.BC.EParameters.c] = 0.5;
            bc.point[0].LTFdata[(int)LC.BC.EParameters.T][0][1] = 1;
            bc.point[0].LTFdata[(int)LC.BC.EParameters.c][0][1] = 1;
            List<LC.IC> initCond = new List<LC.IC> { new LC.IC() };
            initCond[0].Parameters[(int)LC.IC.EParameters.T] = 283;
            initCond[0].Parameters[(int)LC.IC.EParameters.c] = 0.1;
            List<Constituent> materials = new List<Constituent> { new Constituent() };
            Oofem oofem = Oofem.GetInitValues();
            oofem.Parameters[(int)Oofem.EParameters.nsteps] = 3;
            oofem.Problem = problem;
            frmCalculation form = new frmCalculation(points, Model.Edges(), Model.Domains(new double[] { 1, 2, 3, 4, 0, 1, 0.25 }),
                bc, initCond, materials, oofem);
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
            Assert.Contains("Mesh: 25 nodes, 16 quads", log);
            for (int step = 1; step <= 3; step++)
                Assert.True(File.Exists(Picture(Constants.gnuPlotDirectoryOutputHeat, step, 3)));
            Assert.Empty(Directory.GetFiles(frmCalculation.RealPath(Constants.gnuPlotDirectoryOutputMoist)));
            form.Close();
        }
    }
}

/*
 * Checks the rules for reading typed point and edge lists, writing the mesh input and the
 * heat-and-moisture solver input, and reading the solver's output back per time step. Models come
 * from the Model helpers. Each writer test writes into a fresh temporary file and then asserts on
 * its lines. The output test writes its own output file, reads it, then overwrites it with a short
 * row that must be refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NORRONEX.Solvitra;
using Xunit;

namespace HMT.Tests
{
    /// <summary>
    /// The rules that the dialogs and the calculation rest on: reading typed text, writing the
    /// mesh and solver input, reading the solver's output.
    /// </summary>
    public class RulesTests
    {
        static FileInfo TempFile()
        {
            // Path.GetTempFileName creates an empty file with a unique name, so no two tests share
            // a file.
            return new FileInfo(Path.GetTempFileName());
        }

        [Fact]
        public void TypedText_IsReadIntoSortedPointsAndRepeatedEdges()
        {
            string text;
            List<int> points;
            // Spaces go and repeated commas become one semicolon, yet the range 3-1 still gives 1,
            // 2, 3; 9 exceeds the count 8, so it stays in the text but not in the points.
            Functions.ReadTextInputOfPoints("7; 3-1,,2;9", 8, out text, out points);
            Assert.Equal("7;3-1;2;9", text);
            Assert.Equal(new[] { 1, 2, 3, 7 }, points);
            List<int[]> edges;
            // "---" shrinks to "--", and the repeat from 1-2 steps by one up to the count 4,
            // giving three edges.
            Functions.ReadTextInputOfEdges("1-2---5", 4, out text, out edges);
            Assert.Equal("1-2--5", text);
            Assert.Equal(new[] { "1-2", "2-3", "3-4" }, edges.Select(e => e[0] + "-" + e[1]));
            // A semicolon is not accepted in an edge list.
            Assert.Throws<Exception>(() => Functions.ReadTextInputOfEdges("1-2;3", 4, out text, out edges));
            // a repeat must rise, else it would never end
            Assert.Throws<Exception>(() => Functions.ReadTextInputOfEdges("2-1--4", 4, out text, out edges));
        }

        [Fact]
        public void MeshInput_MergesEqualPointsAndWritesASharedSideOnce()
        {
            // point 5 lies on point 2; the domains share the side 2-3
            Data points = Model.Points(new double[] { 0, 0, 0, -1 }, new double[] { 1, 0, 0, -1 }, new double[] { 1, 1, 0, -1 },
                new double[] { 0, 1, 0, -1 }, new double[] { 1, 0, 0, -1 }, new double[] { 2, 0, 0, -1 }, new double[] { 2, 1, 0, -1 });
            Data domains = Model.Domains(new double[] { 1, 2, 3, 4, 0, 1, 0.5 }, new double[] { 5, 6, 7, 3, 0, 1, 0.25 });
            FileInfo file = TempFile();
            SourceFiles.T3d.Input(file, points, Model.Edges(), domains, 1, 0, 0);
            // Point 5 merges into point 2, so 7 points give 6 vertices, and the shared side makes
            // 4 + 4 - 1 = 7 curves.
            string[] lines = File.ReadAllLines(file.FullName);
            Assert.Equal(6, lines.Count(l => l.StartsWith("vertex")));
            Assert.Equal(7, lines.Count(l => l.StartsWith("curve")));
            // Indices 13 and 14 follow the 6 vertex and 7 curve lines; the domain's last value is
            // written as size.
            Assert.Equal("surface 1 curve 1 2 3 4 size 0.5 quad map yes", lines[13]);
            Assert.Equal("surface 2 curve 5 6 7 2 size 0.25 quad map yes", lines[14]);
        }

        [Fact]
        public void SolverInput_HeatAndMoistureGivesEachParameterItsOwnTimeFunction()
        {
            LC.BC bc = new LC.BC();
            bc.point.Add(new LC.BC.Point());
            bc.point[0].LTFtype[(int)LC.BC.EParameters.c] = (double)LC.BC.ELTF.PiecewiseLinFunction;
            // One point (10, 1) comes out below as two points, with (0, 0) put first.
            bc.point[0].LTFdata[(int)LC.BC.EParameters.c].Add(new double[] { 10, 1 });
            Oofem oofem = Oofem.GetInitValues();
            oofem.Problem = Constants.ETransportProblem.HeatAndMoisture;
            FileInfo file = TempFile();
            SourceFiles.T3dToOofem.Input(file, Model.Square(0, 0), Model.Edges(), Model.Domains(new double[] { 1, 2, 3, 4, 0, 1, 0.25 }),
                bc, new List<LC.IC> { new LC.IC() }, new List<Constituent> { new Constituent() }, oofem);
            string[] lines = File.ReadAllLines(file.FullName);
            // Parameters without data keep a constant function of 0.
            Assert.Contains("ConstantFunction 1 f(t) 0", lines);
            Assert.Contains("PiecewiseLinFunction 2 nPoints 2 t 0 10  f(t) 0 1 ", lines);
            Assert.Contains("nodeprop ic 2 1 2 bc 2 1 2", lines);
            Assert.Contains(lines, l => l.StartsWith("HeMoTK 1 d "));
        }

        [Fact]
        public void SolverOutput_IsReadPerStepAndARowWithTooFewValuesIsRefused()
        {
            FileInfo file = TempFile();
            // Times and values in exponent form are parsed, so 1.0e+001 becomes 10.
            File.WriteAllLines(file.FullName, new[] { "Domain type: HeMa1", "Output for time 1.0e+001", "Node 1", "1 2.83e+002 5.0e-001",
                "Node 2", "2 2.93e+002 1.0e-001", "Output for time 2.0e+001", "Node 1", "1 2.84e+002 4.0e-001", "Node 2", "2 293 -0.2" });
            List<List<double[]>> data = null;
            List<double> time = null;
            GNUplot.GetNodesValues(file, 2, ref data, ref time);
            Assert.Equal(new[] { 10.0, 20 }, time);
            // data[step][node] holds the values that follow the node number.
            Assert.Equal(new[] { 284, 0.4 }, data[1][0]);
            Assert.Equal(new[] { 293, -0.2 }, data[1][1]);
            // Item 0 is the range of the first value over all steps and nodes: 283 to 293.
            Assert.Equal(new[] { 283, 293.0 }, GNUplot.GetRangeOfNodesValues(data)[0]);
            // Unlike the rows above, this row holds one value after the node number.
            File.WriteAllLines(file.FullName, new[] { "Domain type: HeMa1", "Output for time 10", "Node 1", "1 283" });
            Assert.Throws<Exception>(() => GNUplot.GetNodesValues(file, 1, ref data, ref time));
        }
    }
}

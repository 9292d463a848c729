/*
 * Writes a gnuplot script that renders one PNG colour map per time step from a shared data file,
 * for either a heat problem or a coupled heat and moisture problem. The caller passes the step
 * count, the domain's two side lengths and one [min, max] range per solved field, and the number
 * of ranges selects the problem type. The script sets the map style, palette, PNG terminal and
 * interpolation grid once. Then, for each step, it sets the z and colour ranges, the output image
 * path and an splot command that reads that step's column or columns from the data file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace NORRONEX.Solvitra
{
    public partial class SourceFiles
    {
        public class GNUplot
        {
            /// <summary>
            /// areaSize must hold exactly two entries, and zRange one [min, max] pair per field;
            /// the script file behind fileInfo is created or overwritten by CreateText.
            /// </summary>
            public static void CreateGNUplotFile(FileInfo fileInfo, int nOfSteps, double[] areaSize, System.Collections.Generic.List<double[]> zRange)
            {
                // nx is the base grid resolution. gridMax is the floor of the first grid count,
                // and max = 100 * 100 / 4 = 2500 caps the second.
                int nx = 100;
                int gridMax = 4;
                var max = nx * nx / gridMax;

                if (areaSize.Length != 2)
                    throw new Exception("SourceFile: GNUplot: CreateGNUplotFile: wrong input data!!!");

                var problemType = Constants.ETransportProblem.Empty;

                // The problem type comes from comparing the number of ranges with the enum's
                // integer values. Any other count leaves Empty, which the per-step switch rejects
                // by throwing; with nOfSteps of zero the loop never runs, so only the header is
                // written and nothing is thrown.
                if (zRange.Count == (int)Constants.ETransportProblem.Heat)
                {
                    problemType = Constants.ETransportProblem.Heat;
                    if (zRange[0].Length != 2)
                        throw new Exception("SourceFile: GNUplot: CreateGNUplotFile: wrong input data!!!");
                }
                else if (zRange.Count == (int)Constants.ETransportProblem.HeatAndMoisture)
                {
                    problemType = Constants.ETransportProblem.HeatAndMoisture;
                    if (zRange[0].Length != 2 && zRange[1].Length != 2)
                        throw new Exception("SourceFile: GNUplot: CreateGNUplotFile: wrong input data!!!");
                }

                // The header lines are written before the step loop, so an unsupported type throws
                // only after they have reached the file.
                using (StreamWriter writer = fileInfo.CreateText())
                {
                    writer.WriteLine("#******************************************************************************#");
                    writer.WriteLine("#************************ ISO-SURFACE POST-PROCESSING *************************#");
                    writer.WriteLine("#******************************************************************************#");
                    writer.WriteLine("#");
                    writer.WriteLine("# general setting");
                    writer.WriteLine("set pm3d map");
                    writer.WriteLine("set palette rgbformulae 22,13,-31");
                    writer.WriteLine("set terminal png");
                    // Example: areaSize {2, 1} gives max(4, (int)(2 * 100)) = 200 and min(2500,
                    // (int)(0.5 * 100)) = 50, so the line reads "set dgrid3d 200,50".
                    writer.WriteLine("set dgrid3d " + Math.Max(gridMax, (int)((areaSize[0] / areaSize[1]) * nx)) + "," + Math.Min(max, (int)((areaSize[1] / areaSize[0]) * nx)));
                    for (int problemSteps = 0; problemSteps < nOfSteps; problemSteps++)
                    {
                        writer.WriteLine("#");
                        writer.WriteLine("# step " + (problemSteps + 1));
                        switch (problemType)
                        {
                            case Constants.ETransportProblem.Heat:
                                // The bounds are widened to whole numbers, so a range of 0.3 to
                                // 9.2 is written as [0:10]; the same pair also fixes the colour
                                // bar scale.
                                writer.WriteLine("set zrange [" + Convert.ToString(Math.Floor(zRange[0][0]), Constants.FormatProvider) + ":" +
                                Convert.ToString(Math.Ceiling(zRange[0][1]), Constants.FormatProvider) + "]");
                                writer.WriteLine("set cbrange [" + Convert.ToString(Math.Floor(zRange[0][0]), Constants.FormatProvider) + ":" +
                                    Convert.ToString(Math.Ceiling(zRange[0][1]), Constants.FormatProvider) + "]");
                                // The regex turns each backslash into two, so a double-quoted
                                // gnuplot string gives back the path's backslashes.
                                var outputDataString = Directory.GetCurrentDirectory() + "\\\\GNUplot\\graphs\\heat";
                                outputDataString = Regex.Replace(outputDataString, @"\\", @"\\");
                                writer.WriteLine("set output \"" + outputDataString + "\\\\" + NORRONEX.Solvitra.GNUplot.GetOutputFileName(problemSteps + 1, nOfSteps) + "\"");
                                // Columns 2 and 3 hold x and y; step k (counted from 0) reads
                                // column k + 4, so step 0 uses column 4 and step 1 uses column 5.
                                writer.WriteLine("splot \"" + Directory.GetCurrentDirectory() + "\\\\GNUplot\\data.in\" using 2:3:" + (problemSteps + 1 + 3) + " with pm3d");
                                break;
                            case Constants.ETransportProblem.HeatAndMoisture:
                                writer.WriteLine("set zrange [" + Convert.ToString(Math.Floor(zRange[0][0]), Constants.FormatProvider) + ":" +
                                Convert.ToString(Math.Ceiling(zRange[0][1]), Constants.FormatProvider) + "]");
                                writer.WriteLine("set cbrange [" + Convert.ToString(Math.Floor(zRange[0][0]), Constants.FormatProvider) + ":" +
                                    Convert.ToString(Math.Ceiling(zRange[0][1]), Constants.FormatProvider) + "]");
                                outputDataString = Directory.GetCurrentDirectory() + "\\\\GNUplot\\graphs\\heat";
                                outputDataString = Regex.Replace(outputDataString, @"\\", @"\\");
                                writer.WriteLine("set output \"" + outputDataString + "\\\\" + NORRONEX.Solvitra.GNUplot.GetOutputFileName(problemSteps + 1, nOfSteps) + "\"");
                                // In the coupled case each step takes two adjacent columns: heat
                                // from 2k + 4 and moisture from 2k + 5, so step 0 reads 4 and 5,
                                // and step 1 reads 6 and 7.
                                writer.WriteLine("splot \"" + Directory.GetCurrentDirectory() + "\\\\GNUplot\\data.in\" using 2:3:" + (2 * problemSteps + 1 + 3) + " with pm3d");
                                // The second range pair, zRange[1], scales the moisture plot of
                                // the same step.
                                writer.WriteLine("set zrange [" + Convert.ToString(Math.Floor(zRange[1][0]), Constants.FormatProvider) + ":" +
                                    Convert.ToString(Math.Ceiling(zRange[1][1]), Constants.FormatProvider) + "]");
                                writer.WriteLine("set cbrange [" + Convert.ToString(Math.Floor(zRange[1][0]), Constants.FormatProvider) + ":" +
                                    Convert.ToString(Math.Ceiling(zRange[1][1]), Constants.FormatProvider) + "]");
                                // Both images of one step get the same file name from
                                // GetOutputFileName and differ only in their folder, heat or
                                // moisture.
                                outputDataString = Directory.GetCurrentDirectory() + "\\\\GNUplot\\graphs\\moisture";
                                outputDataString = Regex.Replace(outputDataString, @"\\", @"\\");
                                writer.WriteLine("set output \"" + outputDataString + "\\\\" + NORRONEX.Solvitra.GNUplot.GetOutputFileName(problemSteps + 1, nOfSteps) + "\"");
                                writer.WriteLine("splot \"" + Directory.GetCurrentDirectory() + "\\\\GNUplot\\data.in\" using 2:3:" + (2 * problemSteps + 2 + 3) + " with pm3d");
                                break;
                            default:
                                throw new Exception("SourceFile: GNUplot: CreateGNUplotFile: wrong problem type!!!");
                        }
                    }
                }
            }
        }
    }
}

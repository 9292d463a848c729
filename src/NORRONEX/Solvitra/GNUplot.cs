/*
 * Reads nodal results from a solver's text output into a list of time steps, each holding one
 * value array per node, and writes them back out as a tab-separated table with node coordinates.
 * GetNodesValues fills the data and time lists through a two-state reader and then checks their
 * shape. InputDataFile and GetValuesForNode turn those same lists into one row per node, and
 * GetRangeOfNodesValues scans them for per-variable bounds. GetOutputFileName builds zero-padded
 * image names for numbered steps.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NORRONEX.Welvirel.Controls;

namespace NORRONEX.Solvitra
{
    class GNUplot
    {
        /// <summary>
        /// Both ref lists are replaced with fresh ones only when the file exists; otherwise they
        /// keep what the caller passed and nothing is thrown. One reader makes two passes: the
        /// first fixes how many variables each node carries, and the second collects the steps.
        /// </summary>
        public static void GetNodesValues(FileInfo oofemFileOutput, int nNodes, ref List<List<double[]>> data, ref List<double> time)
        {
            if (oofemFileOutput.Exists)
            {
                using (StreamReader oofemFileReader = new StreamReader(new FileStream(oofemFileOutput.FullName, FileMode.Open)))
                {
                    string lineRead;
                    int nVariables = 0;
                    data = new List<List<double[]>>();
                    time = new List<double>();

                    bool readNodes = false;

                    // Lines before the first "Domain type:" line are skipped; Heat gives one
                    // variable per node and HeatAndMoisture gives two. If no such line exists, the
                    // reader ends here, so the second loop reads nothing and both lists stay
                    // empty.
                    while ((lineRead = oofemFileReader.ReadLine()) != null)
                    {
                        if (lineRead.Contains("Domain type:"))
                        {
                            if (lineRead.Contains(Functions.GetEnumDescription(Constants.ETransportProblem.Heat)))
                                nVariables = 1;
                            else if (lineRead.Contains(Functions.GetEnumDescription(Constants.ETransportProblem.HeatAndMoisture)))
                                nVariables = 2;
                            else
                                throw new Exception("GNUplot: GetNodesValues: wrong domain type!!!");
                            break;
                        }
                    }
                    // While readNodes is false, the loop waits for an "Output for time" line that
                    // opens a step; while it is true, each line containing "Node" makes the next
                    // line be read as that node's values.
                    while ((lineRead = oofemFileReader.ReadLine()) != null)
                    {   
                        // Matches signed numbers, so a value below zero keeps its sign;
                        // "-1.5E-03" matches as one number, "12" matches as well.
                        string strDouble = @"-?\d+\.?\d*([Ee][\+\-]\d*)?";
                        if (lineRead.Contains("Output for time") && !readNodes)
                        {
                            data.Add(new List<double[]>());
                            // The time is the first number in the line; for "Output for time
                            // 3.6e+03" the text "3.6e+03" goes to Common.StringToDouble.
                            if (Regex.Match(lineRead, strDouble).Success)
                                time.Add(Common.StringToDouble(Regex.Match(lineRead, strDouble).ToString(), "SourceFiles: GNUplot: GetNodesValues: wrong time!!!"));
                            else
                                throw new Exception("SourceFiles: GNUplot: GetNodesValues: wrong time expresion!!!");
                            readNodes = true;
                        }

                        else if (lineRead.Contains("Node") && readNodes)
                        {
                            // This inner loop reads exactly one line: it either stores values and
                            // breaks or throws. That line must hold nVariables + 1 numbers and the
                            // first is skipped; with two variables, "4 21.3 0.85" stores {21.3,
                            // 0.85}.
                            while ((lineRead = oofemFileReader.ReadLine()) != null)
                            {
                                if (Regex.Match(lineRead, strDouble).Success)
                                {
                                    MatchCollection matches = Regex.Matches(lineRead, strDouble);
                                    if (matches.Count != nVariables + 1)
                                        throw new Exception("SourceFiles: GNUplot: GetNodesValues: wrong node value!!!");

                                    double[] tempMatches = new double[nVariables];
                                    for(int i = 0; i < nVariables; i++)
                                        tempMatches[i] = Common.StringToDouble( matches[i + 1].ToString(), "SourceFiles: GNUplot: GetNodesValues: wrong node value!!!");
                                    data[data.Count - 1].Add(tempMatches);

                                    // Once nNodes arrays are in the current step, later "Node"
                                    // lines are ignored until the next "Output for time" line;
                                    // while readNodes is set, further "Output for time" lines are
                                    // ignored.
                                    if(data[data.Count - 1].Count == nNodes)
                                        readNodes = false;
                                    break;
                                }
                                else
                                    throw new Exception("SourceFiles: GNUplot: GetNodesValues: wrong node value(s)!!!");
                            }
                        }
                    }
                }
                // After reading, there must be one time per step and every step must have as many
                // nodes as the first.
                if (data.Count != time.Count)
                    throw new Exception("SourceFiles: GNUplot: GetNodesValues: wrong input data!!!");
                for (int n = 0; n < data.Count; n++)
                {
                    if (data[0].Count != data[n].Count)
                        throw new Exception("SourceFiles: GNUplot: GetNodesValues: wrong input data!!!");
                    for (int i = 1; i < data[0].Count; i++)
                        if (data[0][0].Length != data[n][i].Length)
                            throw new Exception("SourceFiles: GNUplot: GetNodesValues: wrong input data!!!");
                }
            }
        }

        /// <summary>
        /// Writes a banner and then, when at least one step exists, a header and one row per node;
        /// with no steps only the banner is written. The node count comes from the first step, so
        /// nodes must hold at least that many coordinates.
        /// </summary>
        public static void InputDataFile(FileInfo file, DataXY nodes, List<List<double[]>> data, List<double> time)
        {
            // file
            using (StreamWriter writer = file.CreateText())
            {
                // File head
                writer.WriteLine("#******************************************************************************#");
                writer.WriteLine("#**************************** NODAL SOLUTION FILE *****************************#");
                writer.WriteLine("#******************************************************************************#");
                writer.WriteLine("##");

                // Column head
                int nNodes;
                if (data.Count != 0)
                {
                    nNodes = data[0].Count;
                    //Hlavicka
                    writer.Write("# node\tcoord_x\tcoord_y\t");
                    // Columns are step-major, matching GetValuesForNode: two steps with two
                    // variables give Var_1_step1, Var_2_step1, Var_1_step2, Var_2_step2.
                    for (int s = 0; s < data.Count; s++)
                    {
                        for (int v = 0; v < data[s][0].Length; v++)
                        {
                            writer.Write("\tVar_" + (v + 1).ToString() + "_step" + (s + 1).ToString());
                        }
                    }
                    writer.Write("#\n");

                    for (int nd = 0; nd < nNodes; nd++)
                        writer.WriteLine(GetValuesForNode(nodes, data, nd + 1));
                }
                
            }
        }

        /// <summary>
        /// nNode is 1-based and becomes the 0-based index into the coordinates and into each step.
        /// Numbers use the en-US provider, so the decimal point is '.'.
        /// </summary>
        public static string GetValuesForNode(DataXY nodes, List<List<double[]>> data, int nNode)
        {
            System.IO.StringWriter text = new System.IO.StringWriter();
            text.Write(nNode.ToString() + "\t" + Convert.ToString(nodes.x[nNode - 1], Constants.FormatProvider) + "\t" + Convert.ToString(nodes.y[nNode - 1], Constants.FormatProvider));
            for (int s = 0; s < data.Count; s++)
            {
                for (int v = 0; v < data[s][nNode - 1].Length; v++)
                    text.Write("\t" + Convert.ToString(data[s][nNode - 1][v], Constants.FormatProvider));
            }
            return text.ToString();
        }

        /// <summary>
        /// Returns one {min, max} pair per variable index over all steps and nodes, and the first
        /// value met seeds both ends. For example, values 5, 2 and 9 for variable 0 give {2, 9},
        /// and empty data gives an empty list.
        /// </summary>
        public static List<double[]> GetRangeOfNodesValues(List<List<double[]>> data)
        {
            List<double[]> outList = new List<double[]>();

            if (data.Count != 0)
            {
                // save min and max value for every variable
                for (int s = 0; s < data.Count; s++)
                {
                    for (int n = 0; n < data[s].Count; n++)
                    {
                        for (int v = 0; v < data[s][n].Length; v++)
                            if (outList.Count <= v)
                                outList.Add(new double[] { data[s][n][v], data[s][n][v] });
                            else
                            {
                                if (data[s][n][v] < outList[v][0])
                                    outList[v][0] = data[s][n][v];
                                if (data[s][n][v] > outList[v][1])
                                    outList[v][1] = data[s][n][v];
                            }
                    }
                }
            }
            return outList;
        }

        /// <summary>
        /// Pads step with zeros to as many digits as nOfSteps has: step 7 of 120 builds "{0:000}"
        /// and gives "step_007.png".
        /// </summary>
        public static string GetOutputFileName(int step, int nOfSteps)
        {
            string formatStep = "{0:";
            for (int i = 0; i < nOfSteps.ToString().Length; i++)
                formatStep += "0";
            formatStep += "}";

            return "step_" + string.Format(formatStep, step) + ".png";
        }
        
    }
}

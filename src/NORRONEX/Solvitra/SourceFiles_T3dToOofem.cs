/*
 * Writes an oofem input file for a nonstationary heat or coupled heat and moisture problem from
 * the same drawn geometry used for the T3d input. After DataControl passes, GetDataForMesh
 * supplies merged nodes, curves and surfaces numbered exactly as T3d.Input writes them, so the
 * vertex, surface and curve records here attach properties to those mesh entities by number.
 * Sections follow a fixed order: solver record, counts, cross-sections, materials, boundary
 * conditions, initial conditions, load time functions, then node, element and edge-load
 * properties. In the coupled mode every point condition and initial condition takes two
 * consecutive numbers, the first for temperature (T) and the second for moisture (c). Edge loads
 * and their time functions are numbered after all point conditions.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NORRONEX.Solvitra
{
    public partial class SourceFiles
    {
        /// <summary>
        /// Builds one load-time-function record whose keyword is the enum member's name, followed
        /// by the function number nOfTf. Each LTFdata row is a (t, f(t)) pair. Constant and
        /// Heaviside records use only the first row; the piecewise record uses all rows, and any
        /// other type throws.
        /// </summary>
        static string GetTimeFunctionString(LC.BC.ELTF tf, int nOfTf, List<double[]> LTFdata)
        {
            StringWriter value = new StringWriter();
            switch (tf)
            {
                case LC.BC.ELTF.ConstantFunction:
                    value.Write(LC.BC.ELTF.ConstantFunction + " " + nOfTf + " f(t) " + Convert.ToString(LTFdata[0][1], Constants.FormatProvider));
                    break;
                case LC.BC.ELTF.PeakFunction:
                    value.Write(LC.BC.ELTF.PeakFunction + " " + nOfTf + " t " + Convert.ToString(LTFdata[0][0], Constants.FormatProvider) +
                        " f(t) " + Convert.ToString(LTFdata[0][1], Constants.FormatProvider));
                    break;
                case LC.BC.ELTF.PiecewiseLinFunction:
                    // Example: rows (0, 10) and (5, 20) with number 3 give "PiecewiseLinFunction 3
                    // nPoints 2 t 0 5  f(t) 10 20 ".
                    value.Write(LC.BC.ELTF.PiecewiseLinFunction + " " + nOfTf + " nPoints " + LTFdata.Count);
                    value.Write(" t ");
                    for (int i = 0; i < LTFdata.Count; i++)
                        value.Write(Convert.ToString(LTFdata[i][0], Constants.FormatProvider) + " ");
                    value.Write(" f(t) ");
                    for (int i = 0; i < LTFdata.Count; i++)
                        value.Write(Convert.ToString(LTFdata[i][1], Constants.FormatProvider) + " ");
                    break;
                case LC.BC.ELTF.HeavisideLTF:
                    value.Write(LC.BC.ELTF.HeavisideLTF + " " + nOfTf + " origin " + Convert.ToString(LTFdata[0][0], Constants.FormatProvider) +
                        " value " + Convert.ToString(LTFdata[0][1], Constants.FormatProvider));
                    break;
                default:
                    throw new Exception("SourceFile: T3dTooofem: GetTimeFunctionString: unsupported transport problem!!!");
            }
            return value.ToString();
        }

        public class T3dToOofem
        {
            /// <summary>
            /// Throws with DataControl's text when any vertex lacks an initial condition or any
            /// area a material; nothing is written in that case. It also throws on any problem type
            /// other than Heat and HeatAndMoisture, and on an edge type other than constant and
            /// linear.
            /// </summary>
            public static void Input(FileInfo file, Data vertex, Data edges, Data area, LC.BC bc, List<LC.IC> initCond, List<Constituent> materials, Oofem oofem)
            {
                string dataControlString = DataControl(vertex, area);
                if (dataControlString != "")
                {
                    throw new Exception(dataControlString);
                }
                int i, ii, iii, numberOfFind;
                Data nodes = new Data(vertex.Width);
                List<int[]> lines = new List<int[]>();
                Data edgeCond = new Data(edges.Width);
                Data surfaces = new Data(area.Width);

                SourceFiles.GetDataForMesh(vertex, edges, area, ref nodes, ref lines, ref edgeCond, ref surfaces);
                // The writer is disposed in the finally block, so a throw from an unsupported type
                // still closes the file, which then keeps whatever was written up to that point.
                StreamWriter fileWriter = file.CreateText();

                try
                {
                    fileWriter.WriteLine("# Oofem file");
                    fileWriter.WriteLine("oofem\\hm.out"); //file with solution
                    fileWriter.WriteLine("nonstationary heat (and moisture) transfer"); //description of problem
                    fileWriter.Write("nltransienttransportproblem ");
                    // lumpedcapa is written as a bare keyword with no value; every other
                    // parameter is written as a name followed by its value.
                    for (i = 0; i < (int)Oofem.EParameters.Count; i++)
                        if (i == (int)Oofem.EParameters.lumpedcapa)
                            fileWriter.Write((Oofem.EParameters)i + " ");
                        else
                            fileWriter.Write((Oofem.EParameters)i + " " +
                                Convert.ToString(oofem.Parameters[i], Constants.FormatProvider) + " ");
                    // When the VTK parameter is 1, the solver record is completed with one module
                    // and a VTK export line follows; otherwise the record just ends.
                    if (oofem.Parameters[(int)Oofem.EParameters.VTK] == 1)
                    {
                        fileWriter.Write(" nmodules 1\n");
                        fileWriter.WriteLine("vtk tstep_all domain_all primvars 1 6");
                    }
                    else fileWriter.Write("\n");
                    fileWriter.WriteLine("domain " + Functions.GetEnumDescription(oofem.Problem));

                    fileWriter.WriteLine("OutputManager tstep_all dofman_all element_all");

                    // Counts record, in order: cross-sections, materials, boundary conditions,
                    // initial conditions and time functions. Example: 2 point and 1 edge condition
                    // with 3 initial conditions give "3 3 3" in heat mode and "5 6 5" in coupled
                    // mode.
                    fileWriter.Write(area.Length + " " + materials.Count + " ");
                    switch (oofem.Problem)
                    {
                        case Constants.ETransportProblem.Heat:
                            fileWriter.Write((bc.point.Count + bc.edge.Count) + " " + initCond.Count + " " + (bc.point.Count + bc.edge.Count) + "\n");
                            break;
                        case Constants.ETransportProblem.HeatAndMoisture:
                            fileWriter.Write((2 * bc.point.Count + bc.edge.Count) + " " + (2 * initCond.Count) + " " + (2 * bc.point.Count + bc.edge.Count) + "\n");
                            break;
                        default:
                            throw new Exception("SourceFile: T3dTooofem: Input: unsupported transport problem!!!");
                    }
                    fileWriter.WriteLine("# cross-sections");
                    // One cross-section per area, numbered in area order, so surface i + 1 below
                    // uses cross-section i + 1.
                    for (i = 0; i < area.Length; i++)
                        fileWriter.WriteLine("SimpleCS " + (i + 1) + " thick " + Convert.ToString(area.Values[i][(int)Constants.EAreaVector.Thick], Constants.FormatProvider) +
                            " width " + Convert.ToString(area.Values[i][(int)Constants.EAreaVector.Thick], Constants.FormatProvider));
                    fileWriter.WriteLine("# materials");
                    switch (oofem.Problem)
                    {
                        case Constants.ETransportProblem.Heat:
                            // Material numbers follow list order from 1; an area's 0-based
                            // Material value becomes mat value + 1 in the element records.
                            for (i = 0; i < materials.Count; i++)
                                fileWriter.WriteLine("IsoHeat " + (i + 1) + " d " +
                                    Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.rho], Constants.FormatProvider) + " k " +
                                    Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.chi_eff], Constants.FormatProvider) + " c " +
                                    Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.c], Constants.FormatProvider));
                            break;
                        case Constants.ETransportProblem.HeatAndMoisture:
                            // The coupled heat and moisture material of the solver.
                            for (i = 0; i < materials.Count; i++)
                                fileWriter.WriteLine("HeMoTK " + (i + 1) +
                                    " d " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.rho], Constants.FormatProvider) +
                                    " a_0 " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.a_0], Constants.FormatProvider) +
                                    " nn " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.nn], Constants.FormatProvider) +
                                    " phi_c " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.phi_c], Constants.FormatProvider) +
                                    " delta_wet " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.delta_wet], Constants.FormatProvider) +
                                    " w_h " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.w_h], Constants.FormatProvider) +
                                    " n " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.n], Constants.FormatProvider) +
                                    " a " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.a], Constants.FormatProvider) +
                                    " latent " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.latent], Constants.FormatProvider) +
                                    " c " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.c], Constants.FormatProvider) +
                                    " chi_eff " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.chi_eff], Constants.FormatProvider) +
                                    " por " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.por], Constants.FormatProvider) +
                                    " rho_gws " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.rho_gws], Constants.FormatProvider) +
                                    " rho " + Convert.ToString(materials[i].Parameters[(int)Constituent.EParameters.rho], Constants.FormatProvider));
                            break;
                        default:
                            throw new Exception("SourceFile: T3dTooofem: Input: unsupported transport problem!!!");
                    }

                    fileWriter.WriteLine("# boundary conditions");
                    switch (oofem.Problem)
                    {
                        case Constants.ETransportProblem.Heat:
                            // Point condition i becomes BoundaryCondition i + 1 with time function
                            // i + 1; edge loads continue from P + 1, where P is the number of
                            // point conditions.
                            for (i = 0; i < bc.point.Count; i++)
                                fileWriter.WriteLine("BoundaryCondition " + (i + 1) +
                                    " loadTimeFunction " + (i + 1) + " prescribedvalue " + Convert.ToString(bc.point[i].Parameters[(int)LC.BC.EParameters.T], Constants.FormatProvider));
                            for (i = 0; i < bc.edge.Count; i++)
                            {
                                // A constant edge load has one component taken from Parameters[0];
                                // a linear one has two, from Parameters[0] and Parameters[1].
                                if (bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.type] == (int)LC.BC.Edge.EType.constant)
                                {
                                    fileWriter.Write("ConstantEdgeLoad " + (bc.point.Count + i + 1) +
                                        " loadTimeFunction " + (bc.point.Count + i + 1) +
                                        " ndofs 1 components 1 " + Convert.ToString(bc.edge[i].Parameters[0][(int)LC.BC.EParameters.T], Constants.FormatProvider) +
                                        " loadtype " + bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype]);
                                }
                                else if (bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.type] == (int)LC.BC.Edge.EType.linear)
                                {
                                    fileWriter.Write("LinearEdgeLoad " + (bc.point.Count + i + 1) +
                                        " loadTimeFunction " + (bc.point.Count + i + 1) +
                                        " ndofs 1 components 2 " + Convert.ToString(bc.edge[i].Parameters[0][(int)LC.BC.EParameters.T], Constants.FormatProvider) +
                                        " " + Convert.ToString(bc.edge[i].Parameters[1][(int)LC.BC.EParameters.T], Constants.FormatProvider) +
                                        " loadtype " + bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype]);
                                }
                                else throw new Exception("SourceFile: T3dTooofem: Input: unsupported type!!!");
                                // A convection load type adds its coefficient a as a property
                                // after the load record on the same line.
                                if (bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype] == (int)LC.BC.Edge.ELoadType.convection)
                                {
                                    fileWriter.Write(" properties 1 a " + Convert.ToString(bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.a], Constants.FormatProvider) + " ");
                                }
                                fileWriter.Write("\n");
                            }
                            break;

                        case Constants.ETransportProblem.HeatAndMoisture:
                            // Example: the second point (i = 1) gets BoundaryCondition 3 for T and
                            // 4 for c, and the edge loads start at 2P + 1.
                            for (i = 0; i < bc.point.Count; i++)
                            {
                                fileWriter.WriteLine("BoundaryCondition " + (2 * i + 1) +
                                    " loadTimeFunction " + (2 * i + 1) + " prescribedvalue " + Convert.ToString(bc.point[i].Parameters[(int)LC.BC.EParameters.T], Constants.FormatProvider));
                                fileWriter.WriteLine("BoundaryCondition " + (2 * i + 2) +
                                    " loadTimeFunction " + (2 * i + 2) + " prescribedvalue " + Convert.ToString(bc.point[i].Parameters[(int)LC.BC.EParameters.c], Constants.FormatProvider));
                            }
                            for (i = 0; i < bc.edge.Count; i++)
                            {
                                if (bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.type] == (int)LC.BC.Edge.EType.constant)
                                {
                                    fileWriter.Write("ConstantEdgeLoad " + (2 * bc.point.Count + i + 1) +
                                        " loadTimeFunction " + (2 * bc.point.Count + i + 1) +
                                        " ndofs 2 components 2 " + Convert.ToString(bc.edge[i].Parameters[0][(int)LC.BC.EParameters.T], Constants.FormatProvider) +
                                        " " + Convert.ToString(bc.edge[i].Parameters[0][(int)LC.BC.EParameters.c], Constants.FormatProvider) +
                                        " loadtype " + bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype]);
                                }
                                else if (bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.type] == (int)LC.BC.Edge.EType.linear)
                                {
                                    // The four components run T and c of the first row, then T and
                                    // c of the second row.
                                    fileWriter.Write("LinearEdgeLoad " + (2 * bc.point.Count + i + 1) +
                               " loadTimeFunction " + (2 * bc.point.Count + i + 1) +
                               " ndofs 2 components 4 " + Convert.ToString(bc.edge[i].Parameters[0][(int)LC.BC.EParameters.T], Constants.FormatProvider) +
                               " " + Convert.ToString(bc.edge[i].Parameters[0][(int)LC.BC.EParameters.c], Constants.FormatProvider) +
                               " " + Convert.ToString(bc.edge[i].Parameters[1][(int)LC.BC.EParameters.T], Constants.FormatProvider) +
                               " " + Convert.ToString(bc.edge[i].Parameters[1][(int)LC.BC.EParameters.c], Constants.FormatProvider) +
                               " loadtype " + bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype]);
                                }
                                else throw new Exception("SourceFile: T3dTooofem: Input: unsupported type!!!");
                                if (bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.loadtype] == (int)LC.BC.Edge.ELoadType.convection)
                                {
                                    fileWriter.Write(" properties 1 a " + Convert.ToString(bc.edge[i].ParamEdge[(int)LC.BC.Edge.EParamEdge.a], Constants.FormatProvider) + " ");
                                }
                                fileWriter.Write("\n");
                            }
                            break;
                        default:
                            throw new Exception("SourceFile: T3dTooofem: Input: unsupported transport problem!!!");
                    }
                    //Initial conditions
                    fileWriter.WriteLine("# initial conditions");
                    switch (oofem.Problem)
                    {
                        case Constants.ETransportProblem.Heat:
                            // Initial condition i becomes number i + 1 and carries T only.
                            for (i = 0; i < initCond.Count; i++)
                                fileWriter.WriteLine("InitialCondition " + (i + 1) + " Conditions 1 u " +
                                    Convert.ToString(initCond[i].Parameters[(int)LC.IC.EParameters.T], Constants.FormatProvider));
                            break;
                        case Constants.ETransportProblem.HeatAndMoisture:
                            for (i = 0; i < initCond.Count; i++)
                            {
                                // Coupled numbering: initial condition i gives 2i + 1 for T and 2i
                                // + 2 for c, matching the ic pairs written in the node records.
                                fileWriter.WriteLine("InitialCondition " + (2 * i + 1) + " Conditions 1 u " +
                                    Convert.ToString(initCond[i].Parameters[(int)LC.IC.EParameters.T], Constants.FormatProvider));
                                fileWriter.WriteLine("InitialCondition " + (2 * i + 2) + " Conditions 1 u " +
                                    Convert.ToString(initCond[i].Parameters[(int)LC.IC.EParameters.c], Constants.FormatProvider));
                            }
                            break;
                        default:
                            throw new Exception("SourceFile: T3dTooofem: Input: unsupported transport problem!!!");
                    }
                    fileWriter.WriteLine("# load time functions");
                    switch (oofem.Problem)
                    {
                        case Constants.ETransportProblem.Heat:
                            // ii records how many time functions point conditions take up, so edge
                            // functions continue numbering after them. In heat-and-moisture mode
                            // each point writes its LTFtype.how_many_lines functions, each with its
                            // own function type, so ii = 2·count holds only when that is 2.
                            for (i = 0, ii = bc.point.Count; i < bc.point.Count; i++)
                                fileWriter.WriteLine(SourceFiles.GetTimeFunctionString((LC.BC.ELTF)Convert.ToInt32(bc.point[i].LTFtype[(int)LC.BC.EParameters.T]), i + 1, bc.point[i].LTFdata[(int)LC.BC.EParameters.T]));
                            break;
                        case Constants.ETransportProblem.HeatAndMoisture:
                            // Point i's functions take numbers 2i + 1 onward, one per row of its
                            // LTFtype.
                            for (i = 0, ii = 2 * bc.point.Count; i < bc.point.Count; i++)
                                for (iii = 0; iii < bc.point[i].LTFtype.how_many_lines; iii++)
                                    fileWriter.WriteLine(SourceFiles.GetTimeFunctionString((LC.BC.ELTF)Convert.ToInt32(bc.point[i].LTFtype[iii]), 2 * i + iii + 1, bc.point[i].LTFdata[iii]));
                            break;
                        default:
                            throw new Exception("SourceFile: T3dTooofem: Input: unsupported transport problem!!!");
                    }
                    // Edge time functions continue after the point ones through ii. Example: heat
                    // mode with P = 2 numbers edge 0's function 3, the same number as its edge
                    // load.
                    for (i = 0; i < bc.edge.Count; i++)
                        fileWriter.WriteLine(SourceFiles.GetTimeFunctionString((LC.BC.ELTF)bc.edge[i].LTFtype, ii + i + 1, bc.edge[i].LTFdata));
                    fileWriter.WriteLine("");

                    //nodes
                    fileWriter.WriteLine("# nodes");
                    switch (oofem.Problem)
                    {
                        case Constants.ETransportProblem.Heat:
                            // The node InitCond and BoundCond columns hold 0-based indexes,
                            // written here as 1-based numbers; a BoundCond of -1 or lower means no
                            // point condition.
                            for (i = 0; i < nodes.Length; i++)
                            {
                                fileWriter.WriteLine("vertex " + (i + 1));
                                fileWriter.Write("nodeprop ic 1 " + (nodes.Values[i][(int)Constants.EPointVector.InitCond] + 1));
                                if (nodes.Values[i][(int)Constants.EPointVector.BoundCond] > -1)
                                    fileWriter.Write(" bc 1 " + (nodes.Values[i][(int)Constants.EPointVector.BoundCond] + 1));
                                fileWriter.Write("\n");
                            }
                            break;
                        case Constants.ETransportProblem.HeatAndMoisture:
                            for (i = 0; i < nodes.Length; i++)
                            {
                                fileWriter.WriteLine("vertex " + (i + 1));
                                // Example: InitCond 1 gives "nodeprop ic 2 3 4", the T and c
                                // initial conditions of the second entry.
                                fileWriter.Write("nodeprop ic 2 " + (2 * nodes.Values[i][(int)Constants.EPointVector.InitCond] + 1) + " " + (2 * nodes.Values[i][(int)Constants.EPointVector.InitCond] + 2));
                                if (nodes.Values[i][(int)Constants.EPointVector.BoundCond] > -1)
                                    fileWriter.Write(" bc 2 " + (2 * nodes.Values[i][(int)Constants.EPointVector.BoundCond] + 1) + " " + (2 * nodes.Values[i][(int)Constants.EPointVector.BoundCond] + 2));
                                fileWriter.Write("\n");
                            }
                            break;
                        default:
                            throw new Exception("SourceFile: T3dTooofem: Input: unsupported transport problem!!!");
                    }
                    fileWriter.WriteLine("");
                    //elements
                    fileWriter.WriteLine("# elements");
                    // Surface numbers follow the area order, so each surface takes its own
                    // cross-section and its area's material.
                    for (i = 0; i < surfaces.Length; i++)
                    {
                        fileWriter.WriteLine("surface " + (i + 1));
                        switch (oofem.Problem)
                        {
                            case Constants.ETransportProblem.Heat:
                                fileWriter.WriteLine("quadtype Quad1ht");
                                break;
                            case Constants.ETransportProblem.HeatAndMoisture:
                                fileWriter.WriteLine("quadtype Quad1hmt");
                                break;
                            default:
                                throw new Exception("SourceFile: T3dTooofem: Input: unsupported type!!!");
                        }
                        // The Material column survives GetDataForMesh unchanged, because only the
                        // columns before it were turned into curve numbers.
                        fileWriter.WriteLine("elemprop crosssect " + (i + 1) + " mat " +
                            (surfaces.Values[i][(int)Constants.EAreaVector.Material] + 1));
                    }
                    fileWriter.WriteLine("");

                    //edges
                    fileWriter.WriteLine("# edge load");
                    // Curves without an edge condition get no record.
                    for (i = 0; i < lines.Count; i++)
                    {
                        numberOfFind = -1;
                        bool reverse = false;
                        if (SourceFiles.IsEdgeBoundaryCondition(edgeCond, lines[i][0], lines[i][1], ref numberOfFind, ref reverse))
                        {
                            // GetDataForMesh oriented every curve that carries a condition along
                            // that condition, so a reversed match means the two lists disagree.
                            if (reverse)
                                throw new Exception("SourceFiles: T3dToOofem: Input: wrong definition in GetDataForMesh!!!");
                            fileWriter.WriteLine("curve " + (i + 1));
                            switch (oofem.Problem)
                            {
                                case Constants.ETransportProblem.Heat:
                                    // numberOfFind is the edge's BoundCond value. Example: P = 2
                                    // with condition 0 gives boundaryload 3 in heat mode and 5 in
                                    // coupled mode.
                                    fileWriter.WriteLine("boundaryload " + (bc.point.Count + numberOfFind + 1));
                                    break;
                                case Constants.ETransportProblem.HeatAndMoisture:
                                    fileWriter.WriteLine("boundaryload " + (2 * bc.point.Count + numberOfFind + 1));
                                    break;
                                default:
                                    throw new Exception("SourceFile: T3dTooofem: Input: unsupported type!!!");
                            }
                        }
                    }
                    fileWriter.WriteLine("");
                }
                finally
                {
                    if (fileWriter != null)
                        fileWriter.Dispose();
                }
            }
        }
    }
}

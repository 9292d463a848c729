/*
 * Turns drawn 2D geometry into an input file for the T3d mesher and reads the generated mesh back.
 * DataControl first checks that every vertex has an initial condition and every area a material.
 * GetDataForMesh merges vertices that share coordinates, renumbers edge conditions and areas onto
 * the merged nodes, and replaces each area's corner list with the numbers of curves it builds
 * between consecutive corners. T3d.Input writes those vertices, curves and surfaces. GetMeshData
 * parses the mesher's output into node coordinates and element connectivity grouped by element
 * type, using StringClearing to turn space-separated lines into semicolon-separated ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace NORRONEX.Solvitra
{
    public partial class SourceFiles
    {
        /// <summary>
        /// Scans the edges in order and reports the first one whose two end nodes match the pair in
        /// either direction. reverse is true when the edge is stored as (secPoint, firstPoint); for
        /// example, an edge stored as (5, 3) queried with (3, 5) gives reverse true. When nothing
        /// matches it returns false and leaves both ref values as they were.
        /// </summary>
        private static bool IsEdgeBoundaryCondition(Data edges, int firstPoint, int secPoint, ref int numberOfBC, ref bool reverse)
        {
            for (int i = 0; i < edges.Length; i++)
            {
                if (firstPoint == edges.Values[i][(int)Constants.EEdgeVector.beg]
                    && secPoint == edges.Values[i][(int)Constants.EEdgeVector.end])
                {
                    numberOfBC = Convert.ToInt32(edges.Values[i][(int)Constants.EEdgeVector.BoundCond]);
                    reverse = false;
                    return true;
                }
                if (secPoint == edges.Values[i][(int)Constants.EEdgeVector.beg]
                    && firstPoint == edges.Values[i][(int)Constants.EEdgeVector.end])
                {
                    numberOfBC = Convert.ToInt32(edges.Values[i][(int)Constants.EEdgeVector.BoundCond]);
                    reverse = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills the four ref outputs and leaves vertex itself unread for changes. nodes gets the
        /// distinct points, edgeCond and surfaces get node numbers remapped onto them, and lines
        /// gets one curve per distinct area side. Afterwards the first Material columns of each
        /// surface row hold 1-based curve numbers, not vertex numbers.
        /// </summary>
        private static void GetDataForMesh(Data vertex, Data edges, Data area, ref Data nodes, ref List<int[]> lines, ref Data edgeCond, ref Data surfaces)
        {
            List<int[]> oldNewNumberOfNodes = new List<int[]>();

            nodes = new Data(vertex.Width);
            lines = new List<int[]>();
            edgeCond = new Data(edges);
            surfaces = new Data(area);
            int numberOfFind, i, ii;
            // Vertices are merged only when x and y are exactly equal; a later duplicate maps to
            // the first node with those coordinates. Example: with four vertices where the fourth
            // repeats the first's coordinates, nodes has three entries and the mapping holds (4 ->
            // 1).
            for (i = 0; i < vertex.Length; i++)
            {
                numberOfFind = -1;
                for (ii = 0; ii < nodes.Length; ii++)
                {
                    if (vertex.Values[i][(int)Constants.EPointVector.x] == nodes.Values[ii][(int)Constants.EPointVector.x]
                        && vertex.Values[i][(int)Constants.EPointVector.y] == nodes.Values[ii][(int)Constants.EPointVector.y])
                    {
                        // Node numbers are kept 1-based, matching the vertex numbers stored in the
                        // edge and area rows.
                        numberOfFind = ii + 1;
                        break;
                    }
                }
                if (numberOfFind < 0)
                {
                    nodes.Add(vertex.Values[i], vertex.color[i]);
                    oldNewNumberOfNodes.Add(new int[2] { i + 1, nodes.Length });
                }
                else
                {
                    oldNewNumberOfNodes.Add(new int[2] { i + 1, numberOfFind });
                }
            }
            // ------------- oprava cislovani uzlu.
            i = 0;
            // Each mapping pair rewrites every edge endpoint that holds the old vertex number to
            // the merged node number.
            while (i < oldNewNumberOfNodes.Count)
            {
                for (ii = 0; ii < edgeCond.Length; ii++)
                {
                    if ((int)edgeCond.Values[ii][(int)Constants.EEdgeVector.beg] == oldNewNumberOfNodes[i][0])
                        edgeCond.Values[ii][(int)Constants.EEdgeVector.beg] = oldNewNumberOfNodes[i][1];
                    if ((int)edgeCond.Values[ii][(int)Constants.EEdgeVector.end] == oldNewNumberOfNodes[i][0])
                        edgeCond.Values[ii][(int)Constants.EEdgeVector.end] = oldNewNumberOfNodes[i][1];
                }
                i++;
            }
            i = 0;
            while (i < oldNewNumberOfNodes.Count)
            {
                for (ii = 0; ii < surfaces.Length; ii++)
                {
                    // The columns before the Material index hold an area's corner vertex numbers,
                    // so that index also gives the number of corners.
                    for (var m = 0; m < (int)Constants.EAreaVector.Material; m++)
                    {
                        if ((int)surfaces.Values[ii][m] == oldNewNumberOfNodes[i][0])
                            surfaces.Values[ii][m] = oldNewNumberOfNodes[i][1];
                    }
                }
                i++;
            }
            // ------------- doplneni vektoru
            int numberOfEdge = -1;
            bool reverseEdgeNodes = false;
            int oldFirstNode;
            int newSecondNode;
            for (i = 0; i < surfaces.Length; i++)
            {
                // The first corner is saved before column 0 is overwritten with a curve number at
                // ii = 0, so the closing side from the last corner back to the first still uses a
                // vertex number.
                oldFirstNode = (int)surfaces.Values[i][0];
                for (ii = 0; ii < (int)Constants.EAreaVector.Material; ii++)
                {
                    if (ii == (int)Constants.EAreaVector.Material - 1)
                        newSecondNode = oldFirstNode;
                    else
                        newSecondNode = (int)surfaces.Values[i][ii + 1];

                    numberOfFind = -1;
                    // The search matches both directions, so a side shared by two areas becomes a
                    // single curve.
                    for (int iii = 0; iii < lines.Count; iii++)
                    {
                        if (((int)surfaces.Values[i][ii] == lines[iii][0]
                            && newSecondNode == lines[iii][1])
                            || ((int)surfaces.Values[i][ii] == lines[iii][1]
                            && newSecondNode == lines[iii][0]))
                        {
                            numberOfFind = iii + 1;
                            break;
                        }
                    }
                    if (numberOfFind < 0)
                    {
                        // A side that carries an edge condition takes that condition's direction,
                        // so later lookups find it without reverse set.
                        if (IsEdgeBoundaryCondition(edgeCond, (int)surfaces.Values[i][ii], newSecondNode, ref numberOfEdge, ref reverseEdgeNodes))
                        {

                            if (reverseEdgeNodes)
                                lines.Add(new[] { newSecondNode, (int)surfaces.Values[i][ii] });
                            else
                                lines.Add(new int[2] { (int)surfaces.Values[i][ii], newSecondNode });
                        }
                        else
                        {
                            lines.Add(new int[2] { (int)surfaces.Values[i][ii], newSecondNode });
                        }
                        // Example: a square with corners 1, 2, 3, 4 creates curves (1,2), (2,3),
                        // (3,4), (4,1) and its row becomes 1, 2, 3, 4 as curve numbers; a
                        // neighbour with the side (3, 2) reuses curve 2.
                        surfaces.Values[i][ii] = lines.Count;
                    }
                    else
                    {
                        surfaces.Values[i][ii] = numberOfFind;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when every vertex has an initial condition and every area a
        /// material; a negative value marks an undefined entry. Example: vertices 2 and 5 without
        /// one give "...nodes:\n2; 5".
        /// </summary>
        private static string DataControl(Data vertex, Data area)
        {
            var control = new StringWriter();
            bool first = true;
            int i;
            for (i = 0; i < vertex.Length; i++)
            {
                if (vertex.Values[i][(int)Constants.EPointVector.InitCond] < 0)
                    if (first)
                    {
                        control.Write("InputOutputFile: T3d: DataControl: undefined initial condition for nodes:\n" + (i + 1));
                        first = false;
                    }
                    else
                        control.Write("; " + (i + 1));
            }
            first = true;
            for (i = 0; i < area.Length; i++)
            {
                if (area.Values[i][(int)Constants.EAreaVector.Material] < 0)
                    if (first)
                    {
                        // The leading newline keeps the domain message on its own line after any
                        // node message.
                        control.Write("\nInputOutputFile: T3d: DataControl: undefined material for domains:\n" + (i + 1));
                        first = false;
                    }
                    else
                        control.Write("; " + (i + 1));
            }
            return control.ToString();
        }

        public class T3d
        {
            /// <summary>
            /// Throws with DataControl's text if any vertex or area is undefined. Otherwise it
            /// writes vertices, then curves, then surfaces, each numbered from 1 in list order, so
            /// the numbers inside curve and surface records refer to the entities written before
            /// them.
            /// </summary>
            public static void Input(FileInfo file, Data vertex, Data edges, Data area, int maxIc, int maxPointBc,
                int maxEdgeBC)
            {
                string dataControlString = DataControl(vertex, area);
                if (dataControlString != "")
                {
                    throw new Exception(dataControlString);
                }
                Data nodes = new Data(vertex.Width);
                List<int[]> lines = new List<int[]>();
                Data edgeCond = new Data(edges.Width);
                Data surfaces = new Data(area.Width);
                // The preallocated objects are replaced inside GetDataForMesh; they only give the
                // ref arguments a value.
                SourceFiles.GetDataForMesh(vertex, edges, area, ref nodes, ref lines, ref edgeCond, ref surfaces);
                using (StreamWriter writer = file.CreateText())
                {
                    // Body  ---------------------------------------------
                    // vertex  cislo x y z
                    int i;
                    for (i = 0; i < nodes.Length; i++)
                    {
                        // The geometry is planar, so every vertex gets z = 0.0.
                        writer.WriteLine("vertex " + (i + 1) + " xyz " + Convert.ToString(nodes.Values[i][(int)Constants.EPointVector.x], Constants.FormatProvider) + " "
                            + Convert.ToString(nodes.Values[i][(int)Constants.EPointVector.y], Constants.FormatProvider) + " 0.0 ");
                    }
                    // Cary  ---------------------------------------------
                    // curve
                    for (i = 0; i < lines.Count; i++)
                    {
                        writer.WriteLine("curve " + (i + 1) + " vertex " + lines[i][0] + " " + lines[i][1]);
                    }
                    // Plocha  ---------------------------------------------
                    // surface cislo cary size hodnota quad map yes
                    int j;
                    for (i = 0; i < surfaces.Length; i++)
                    {
                        // Example record: "surface 1 curve 1 2 3 4 size 0.5 quad map yes", where
                        // the curve numbers come from GetDataForMesh and size from the area's
                        // ElemSize column.
                        writer.Write("surface " + (i + 1) + " curve ");
                        for (j = 0; j < (int)Constants.EAreaVector.Material; j++)
                        {
                            writer.Write(surfaces.Values[i][j] + " ");
                        }
                        writer.Write("size " + Convert.ToString(surfaces.Values[i][(int)Constants.EAreaVector.ElemSize], Constants.FormatProvider) + " quad map yes\n");
                    }
                }
            }

            enum EGeomTypes
            {
                edges = 2, trias = 3, quads = 4
            }

            /// <summary>
            /// Does nothing when the file is missing, leaving both ref arguments unchanged.
            /// Otherwise it replaces them with fresh collections: node x, y pairs, and three
            /// element lists indexed by group, where the edges, triangles and quadrilaterals groups
            /// hold 2, 3 and 4 node numbers per element.
            /// </summary>
            public static void GetMeshData(FileInfo fileT3dMesh, ref DataXY nodes,
                ref List<List<int[]>> elementGeometry)
            {
                if (fileT3dMesh.Exists)
                {
                    nodes = new DataXY();
                    elementGeometry = new List<List<int[]>>();
                    string text;
                    string[] values;
                    int agrs, probType, nNodes;
                    int[] elementDef = new int[8];
                    // Holds one expected element count per EGeomTypes member: edges, trias and
                    // quads.
                    int[] elemNumberByType = new int[Enum.GetValues(typeof(EGeomTypes)).Length];
                    // The reader is closed also when an exception stops the parsing.
                    using (StreamReader reader = new StreamReader(new FileStream(fileT3dMesh.FullName, FileMode.Open)))
                    {
                        for (int i = 0; i < elemNumberByType.Length; i++)
                            elementGeometry.Add(new List<int[]>());

                        text = reader.ReadLine();
                        text = StringClearing(text);
                        values = text.Split(';');
                        agrs = Common.StringToInt32(values[0]);
                        probType = Common.StringToInt32(values[3]);
                        // The first header line must carry 7 in its first field and 8 in its
                        // fourth; any other file is rejected.
                        if (agrs != 7 || probType != 8)
                            throw new Exception("SourceFile: T3d: GetMeshData: Unsupported output file with mesh!!!");
                        text = reader.ReadLine();
                        text = StringClearing(text);
                        values = text.Split(';');
                        if (values.Length != 8)
                            throw new Exception("SourceFile: T3d: GetMeshData: Unsupported output file with mesh!!!");

                        for (int i = 0; i < 8; i++)
                            elementDef[i] = Common.StringToInt32(values[i]);
                        // The second line must hold exactly eight counts. Field 0 is the node
                        // count and fields 1 to 3 the edge, triangle and quad counts; any non-zero
                        // value in fields 4 to 7 rejects the mesh as 3D.
                        if (elementDef[4] != 0 || elementDef[5] != 0 || elementDef[6] != 0 || elementDef[7] != 0)
                            throw new Exception("SourceFile: T3d: GetMeshData: Unsupported mesh type (3D)!!!");
                        nNodes = elementDef[0];
                        elemNumberByType[0] = elementDef[1];
                        elemNumberByType[1] = elementDef[2];
                        elemNumberByType[2] = elementDef[3];
                        int partNo = 0;
                        while ((text = reader.ReadLine()) != null)
                        {
                            // Stops once partNo has moved past the quads group.
                            if (!Enum.IsDefined(typeof(EGeomTypes), partNo + (int)EGeomTypes.edges))
                                break;
                            // Blank lines are skipped and do not count as nodes or elements.
                            if (text != null && text != "")
                            {
                                text = StringClearing(text);
                                values = text.Split(';');
                                // The first nNodes data lines are nodes; field 0 is skipped, and
                                // fields 1 and 2 are read as x and y.
                                if (nodes.Count < nNodes)
                                {
                                    nodes.Add(Common.StringToDouble(values[1]), Common.StringToDouble(values[2]));
                                }
                                else
                                {
                                    // Moves partNo past every group that is already full,
                                    // including empty ones. Example: counts 3, 0, 5 take partNo
                                    // from 0 to 2 after the third edge, skipping the empty
                                    // triangle group.
                                    for (int i = partNo; i < elemNumberByType.Length; i++)
                                    {
                                        if (elementGeometry[partNo].Count == elemNumberByType[partNo])
                                            partNo++;
                                        else
                                            break;
                                    }
                                    if (partNo == elemNumberByType.Length)
                                        break;
                                    // An element of group partNo has partNo + 2 node numbers, read
                                    // from field 1 onward.
                                    int[] element = new int[partNo + (int)EGeomTypes.edges];
                                    for (int i = 0; i < element.Length; i++)
                                        element[i] = Common.StringToInt32(values[i + 1]);
                                    elementGeometry[partNo].Add(element);
                                }
                            }
                        }
                    }
                }
            }

            static string StringClearing(string text)
            {
                // The pattern matches a run of one or more spaces, so "  12   3.5 " becomes
                // "12;3.5" after trimming; tabs are left as they are.
                text = Regex.Replace(text, @" * ", ";");
                text = text.TrimEnd(';');
                text = text.TrimStart(';');
                return text;
            }
        }
    }
}

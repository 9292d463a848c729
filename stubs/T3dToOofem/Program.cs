// Stand-in for T3dToOofem, the converter that turns a T3d mesh into an OOFEM
// input file, which HMT starts as an outside program. It does only what the
// HMT program needs: it copies the head of the control file, writes one node
// line per mesh node (with the ic/bc of the vertex it lies on) and one element
// line per quad (with the type and properties of its surface, and a
// boundaryloads pair for each side that lies on a curve with an edge load).
// It is not the real T3dToOofem.
//
// Usage: T3dToOofem.exe <t3d.out> <tto.in> <hm.in>

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace T3dToOofemStub
{
    static class Program
    {
        class SurfaceProp { public string QuadType; public string ElemProp = ""; }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly char[] Blanks = { ' ', '\t' };

        static int Main(string[] args)
        {
            try
            {
                if (args.Length != 3)
                    throw new Exception("usage: T3dToOofem.exe <t3d.out> <tto.in> <hm.in>");
                Run(FixPath(args[0]), FixPath(args[1]), FixPath(args[2]));
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("T3dToOofem: " + e.Message);
                return 1;
            }
        }

        static string FixPath(string p)
        {
            return p.Replace('\\', Path.DirectorySeparatorChar);
        }

        static string[] Words(string line)
        {
            return line.Split(Blanks, StringSplitOptions.RemoveEmptyEntries);
        }

        static int Int(string s)
        {
            int i;
            if (!int.TryParse(s, NumberStyles.Integer, Inv, out i)) throw new FormatException("not an integer: " + s);
            return i;
        }

        static double Num(string s)
        {
            double d;
            if (!double.TryParse(s, NumberStyles.Float, Inv, out d)) throw new FormatException("not a number: " + s);
            return d;
        }

        // Rest of the line after its first word ("" if none), with one leading blank.
        static string Rest(string line)
        {
            string[] w = Words(line);
            return w.Length > 1 ? " " + string.Join(" ", w, 1, w.Length - 1) : "";
        }

        // Key of the edge between two nodes, whichever way it runs.
        static string EdgeKey(int a, int b)
        {
            return Math.Min(a, b).ToString(Inv) + " " + Math.Max(a, b).ToString(Inv);
        }

        static void Run(string meshFile, string ttoFile, string outFile)
        {
            // --- control file ---
            string[] tto = File.ReadAllLines(ttoFile);
            int nodesAt = -1;
            for (int i = 0; i < tto.Length; i++)
                if (tto[i].Trim() == "# nodes") { nodesAt = i; break; }
            if (nodesAt < 0) throw new Exception(ttoFile + ": line '# nodes' not found");

            var vertexProp = new Dictionary<int, string>();
            var surfaceProp = new Dictionary<int, SurfaceProp>();
            var curveLoad = new Dictionary<int, int>();
            string block = null;
            int blockId = 0;
            for (int i = nodesAt + 1; i < tto.Length; i++)
            {
                string line = tto[i].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] w = Words(line);
                try
                {
                    if (w[0] == "vertex" || w[0] == "surface" || w[0] == "curve")
                    {
                        if (w.Length < 2) throw new FormatException("id expected");
                        block = w[0];
                        blockId = Int(w[1]);
                        if (block == "vertex") vertexProp[blockId] = "";
                        if (block == "surface") surfaceProp[blockId] = new SurfaceProp();
                    }
                    else if (block == "vertex" && w[0] == "nodeprop")
                        vertexProp[blockId] = Rest(line);
                    else if (block == "surface" && w[0] == "quadtype")
                    {
                        if (w.Length != 2) throw new FormatException("one element type expected");
                        surfaceProp[blockId].QuadType = w[1];
                    }
                    else if (block == "surface" && w[0] == "elemprop")
                        surfaceProp[blockId].ElemProp = Rest(line);
                    else if (block == "curve" && w[0] == "boundaryload")
                    {
                        if (w.Length != 2) throw new FormatException("one load number expected");
                        curveLoad[blockId] = Int(w[1]);
                    }
                    else throw new FormatException("unexpected record");
                }
                catch (Exception e)
                {
                    throw new Exception(ttoFile + " line " + (i + 1) + ": " + e.Message + ": " + tto[i]);
                }
            }

            // --- mesh file ---
            var meshLines = new List<string>();
            foreach (string l in File.ReadAllLines(meshFile))
                if (l.Trim().Length > 0) meshLines.Add(l.Trim());
            if (meshLines.Count < 2) throw new Exception(meshFile + ": header missing");
            string[] counts = Words(meshLines[1]);
            if (counts.Length < 4) throw new Exception(meshFile + ": bad count line: " + meshLines[1]);
            int nNodes = Int(counts[0]), nEdges = Int(counts[1]), nTriangles = Int(counts[2]), nQuads = Int(counts[3]);
            if (nTriangles != 0) throw new Exception(meshFile + ": triangles are not supported by this stand-in");
            if (meshLines.Count < 2 + nNodes + nEdges + nQuads) throw new Exception(meshFile + ": file is too short");

            using (var w = new StreamWriter(outFile))
            {
                for (int i = 0; i < nodesAt; i++) w.WriteLine(tto[i]);
                w.WriteLine("# nodes");
                int at = 2;
                for (int k = 0; k < nNodes; k++, at++)
                {
                    string[] f = Words(meshLines[at]);
                    if (f.Length < 6) throw new Exception(meshFile + ": bad node line: " + meshLines[at]);
                    int id = Int(f[0]);
                    double x = Num(f[1]), y = Num(f[2]);
                    int kind = Int(f[4]), number = Int(f[5]);
                    string prop = "";
                    if (kind == 1 && vertexProp.ContainsKey(number)) prop = vertexProp[number];
                    w.WriteLine("node " + id.ToString(Inv) + " coords 2 " + x.ToString("R", Inv) + " " + y.ToString("R", Inv) + prop);
                }
                // edge elements: the load of the curve each lies on, by its two nodes
                var edgeLoad = new Dictionary<string, int>();
                for (int k = 0; k < nEdges; k++, at++)
                {
                    string[] f = Words(meshLines[at]);
                    if (f.Length < 5) throw new Exception(meshFile + ": bad edge line: " + meshLines[at]);
                    int load;
                    if (curveLoad.TryGetValue(Int(f[4]), out load))
                        edgeLoad[EdgeKey(Int(f[1]), Int(f[2]))] = load;
                }
                w.WriteLine("# elements");
                for (int k = 0; k < nQuads; k++, at++)
                {
                    string[] f = Words(meshLines[at]);
                    if (f.Length < 7) throw new Exception(meshFile + ": bad quad line: " + meshLines[at]);
                    int surface = Int(f[6]);
                    SurfaceProp sp;
                    if (!surfaceProp.TryGetValue(surface, out sp) || sp.QuadType == null)
                        throw new Exception(ttoFile + ": no quadtype given for surface " + surface);
                    var loads = new List<string>();
                    for (int side = 1; side <= 4; side++)
                    {
                        int load;
                        if (edgeLoad.TryGetValue(EdgeKey(Int(f[side]), Int(f[side % 4 + 1])), out load))
                            loads.Add(load.ToString(Inv) + " " + side.ToString(Inv));
                    }
                    w.WriteLine(sp.QuadType + " " + Int(f[0]).ToString(Inv) + " nodes 4 " + Int(f[1]).ToString(Inv) + " "
                        + Int(f[2]).ToString(Inv) + " " + Int(f[3]).ToString(Inv) + " " + Int(f[4]).ToString(Inv) + sp.ElemProp
                        + (loads.Count > 0 ? " boundaryloads " + (2 * loads.Count).ToString(Inv) + " " + string.Join(" ", loads) : ""));
                }
            }
        }
    }
}

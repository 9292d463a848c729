// Stand-in for T3d, the mesh generator that HMT starts as an outside program.
// It does only what the HMT program needs: it reads vertices, straight curves
// and four-sided surfaces, meshes each surface into a mapped grid of quads and
// writes the mesh in the layout HMT reads back. It is not the real T3d.
//
// Usage: T3d.exe -i <input> -o <output>

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace T3dStub
{
    static class Program
    {
        class Vertex { public int Id; public double X, Y, Z; public int Node; }
        class Curve { public int Id; public int A, B; public int N; public int[] Nodes; }
        class Surface { public int Id; public int[] Curves; public double Size; }
        class Node { public double X, Y, Z; public int Kind, Number; }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static int Main(string[] args)
        {
            try
            {
                string input = null, output = null;
                for (int i = 0; i < args.Length; i++)
                {
                    // Only the words -i and -o, each followed by a path, are accepted here, and
                    // any other word is an error, whereas T3d itself takes further command-line
                    // options.
                    if (args[i] == "-i" && i + 1 < args.Length) input = args[++i];
                    else if (args[i] == "-o" && i + 1 < args.Length) output = args[++i];
                    else throw new Exception("bad argument '" + args[i] + "'; usage: T3d.exe -i <input> -o <output>");
                }
                if (input == null || output == null)
                    throw new Exception("usage: T3d.exe -i <input> -o <output>");
                Run(FixPath(input), FixPath(output));
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("T3d: " + e.Message);
                return 1;
            }
        }

        static string FixPath(string p)
        {
            return p.Replace('\\', Path.DirectorySeparatorChar);
        }

        static double Num(string s)
        {
            double d;
            if (!double.TryParse(s, NumberStyles.Float, Inv, out d)) throw new FormatException("not a number: " + s);
            return d;
        }

        static int Int(string s)
        {
            int i;
            if (!int.TryParse(s, NumberStyles.Integer, Inv, out i)) throw new FormatException("not an integer: " + s);
            return i;
        }

        static void Run(string input, string output)
        {
            var vertices = new Dictionary<int, Vertex>();
            var curves = new Dictionary<int, Curve>();
            var surfaces = new Dictionary<int, Surface>();

            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(input))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (w.Length < 2) throw new FormatException("id expected");
                    int id = Int(w[1]);
                    // Only vertex, curve and surface records, found through the xyz, vertex, curve
                    // and size keywords, are read here, and any other record is an error, whereas
                    // T3d's input language has many more record kinds and keywords.
                    if (w[0] == "vertex")
                    {
                        int k = Array.IndexOf(w, "xyz");
                        if (k < 0 || k + 3 >= w.Length) throw new FormatException("xyz with 3 numbers expected");
                        if (vertices.ContainsKey(id)) throw new FormatException("vertex defined twice");
                        vertices[id] = new Vertex { Id = id, X = Num(w[k + 1]), Y = Num(w[k + 2]), Z = Num(w[k + 3]) };
                    }
                    else if (w[0] == "curve")
                    {
                        int k = Array.IndexOf(w, "vertex");
                        if (k < 0 || k + 2 >= w.Length) throw new FormatException("vertex with 2 ids expected");
                        if (curves.ContainsKey(id)) throw new FormatException("curve defined twice");
                        curves[id] = new Curve { Id = id, A = Int(w[k + 1]), B = Int(w[k + 2]) };
                    }
                    else if (w[0] == "surface")
                    {
                        int k = Array.IndexOf(w, "curve");
                        if (k < 0 || k + 4 >= w.Length) throw new FormatException("curve with 4 ids expected");
                        int s = Array.IndexOf(w, "size");
                        if (s < 0 || s + 1 >= w.Length) throw new FormatException("size expected");
                        double size = Num(w[s + 1]);
                        if (!(size > 0)) throw new FormatException("size must be positive");
                        if (surfaces.ContainsKey(id)) throw new FormatException("surface defined twice");
                        surfaces[id] = new Surface
                        {
                            Id = id,
                            Curves = new[] { Int(w[k + 1]), Int(w[k + 2]), Int(w[k + 3]), Int(w[k + 4]) },
                            Size = size
                        };
                    }
                    else throw new FormatException("unknown record");
                }
                catch (Exception e)
                {
                    throw new Exception(input + " line " + lineNo + ": " + e.Message + ": " + raw);
                }
            }

            var vList = vertices.Values.OrderBy(v => v.Id).ToList();
            var cList = curves.Values.OrderBy(c => c.Id).ToList();
            var sList = surfaces.Values.OrderBy(s => s.Id).ToList();

            foreach (var c in cList)
                if (!vertices.ContainsKey(c.A) || !vertices.ContainsKey(c.B) || c.A == c.B)
                    throw new Exception("curve " + c.Id + " needs two different existing vertices");
            foreach (var s in sList)
                foreach (int c in s.Curves)
                    if (!curves.ContainsKey(c)) throw new Exception("surface " + s.Id + " uses missing curve " + c);

            // Division counts: union-find over curves that are opposite in some surface.
            var parent = new Dictionary<int, int>();
            foreach (var c in cList) parent[c.Id] = c.Id;
            Func<int, int> find = null;
            find = x => parent[x] == x ? x : (parent[x] = find(parent[x]));
            foreach (var s in sList)
            {
                for (int k = 0; k < 2; k++)
                {
                    int a = find(s.Curves[k]), b = find(s.Curves[k + 2]);
                    if (a != b) parent[a] = b;
                }
            }
            var groupCount = new Dictionary<int, int>();
            foreach (var c in cList) groupCount[find(c.Id)] = 1;
            foreach (var s in sList)
            {
                foreach (int cid in s.Curves)
                {
                    Curve c = curves[cid];
                    Vertex a = vertices[c.A], b = vertices[c.B];
                    double len = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y) + (b.Z - a.Z) * (b.Z - a.Z));
                    // small tolerance so that e.g. 0.7 / 0.1 = 7.000000000000001 gives 7
                    int n = Math.Max(1, (int)Math.Ceiling(len / s.Size - 1e-9));
                    int g = find(cid);
                    if (n > groupCount[g]) groupCount[g] = n;
                }
            }
            foreach (var c in cList) c.N = groupCount[find(c.Id)];

            // Nodes: vertices, then curve interiors, then surface interiors.
            var nodes = new List<Node>();
            foreach (var v in vList)
            {
                nodes.Add(new Node { X = v.X, Y = v.Y, Z = v.Z, Kind = 1, Number = v.Id });
                v.Node = nodes.Count;
            }
            foreach (var c in cList)
            {
                Vertex a = vertices[c.A], b = vertices[c.B];
                c.Nodes = new int[c.N + 1];
                c.Nodes[0] = a.Node;
                c.Nodes[c.N] = b.Node;
                for (int k = 1; k < c.N; k++)
                {
                    double t = (double)k / c.N;
                    nodes.Add(new Node
                    {
                        X = a.X + (b.X - a.X) * t,
                        Y = a.Y + (b.Y - a.Y) * t,
                        Z = a.Z + (b.Z - a.Z) * t,
                        Kind = 2,
                        Number = c.Id
                    });
                    c.Nodes[k] = nodes.Count;
                }
            }

            var quads = new List<int[]>();
            var quadSurface = new List<int>();
            foreach (var s in sList)
            {
                // corner[k] = vertex shared by curve k and curve k+1 of the loop
                var corner = new int[4];
                for (int k = 0; k < 4; k++)
                {
                    Curve c1 = curves[s.Curves[k]], c2 = curves[s.Curves[(k + 1) % 4]];
                    if (c1.A == c2.A || c1.A == c2.B) corner[k] = c1.A;
                    else if (c1.B == c2.A || c1.B == c2.B) corner[k] = c1.B;
                    else throw new Exception("surface " + s.Id + ": curves " + c1.Id + " and " + c2.Id + " do not meet");
                }
                // loop-direction node lists: curve k runs from corner[k-1] to corner[k]
                var L = new int[4][];
                for (int k = 0; k < 4; k++)
                {
                    Curve c = curves[s.Curves[k]];
                    int from = corner[(k + 3) % 4], to = corner[k];
                    if (c.A == from && c.B == to) L[k] = (int[])c.Nodes.Clone();
                    else if (c.B == from && c.A == to) L[k] = c.Nodes.Reverse().ToArray();
                    else throw new Exception("surface " + s.Id + ": curves do not form a closed loop");
                }
                int n1 = L[0].Length - 1, n2 = L[1].Length - 1;
                if (L[2].Length - 1 != n1 || L[3].Length - 1 != n2)
                    throw new Exception("surface " + s.Id + ": opposite curves have different divisions");

                var g = new int[n1 + 1, n2 + 1];
                for (int i = 0; i <= n1; i++) { g[i, 0] = L[0][i]; g[i, n2] = L[2][n1 - i]; }
                for (int j = 0; j <= n2; j++) { g[n1, j] = L[1][j]; g[0, j] = L[3][n2 - j]; }

                Vertex p0 = vertices[corner[3]], p1 = vertices[corner[0]], p2 = vertices[corner[1]], p3 = vertices[corner[2]];
                for (int j = 1; j < n2; j++)
                {
                    for (int i = 1; i < n1; i++)
                    {
                        double u = (double)i / n1, v = (double)j / n2;
                        double w0 = (1 - u) * (1 - v), w1 = u * (1 - v), w2 = u * v, w3 = (1 - u) * v;
                        nodes.Add(new Node
                        {
                            X = w0 * p0.X + w1 * p1.X + w2 * p2.X + w3 * p3.X,
                            Y = w0 * p0.Y + w1 * p1.Y + w2 * p2.Y + w3 * p3.Y,
                            Z = w0 * p0.Z + w1 * p1.Z + w2 * p2.Z + w3 * p3.Z,
                            Kind = 3,
                            Number = s.Id
                        });
                        g[i, j] = nodes.Count;
                    }
                }
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < n2; j++)
                    {
                        quads.Add(new[] { g[i, j], g[i + 1, j], g[i + 1, j + 1], g[i, j + 1] });
                        quadSurface.Add(s.Id);
                    }
            }

            int nEdges = cList.Sum(c => c.N);
            using (var w = new StreamWriter(output))
            {
                w.WriteLine("7 0 0 8");
                w.WriteLine(string.Format(Inv, "{0} {1} 0 {2} 0 0 0 0", nodes.Count, nEdges, quads.Count));
                w.WriteLine();
                for (int i = 0; i < nodes.Count; i++)
                {
                    Node n = nodes[i];
                    w.WriteLine((i + 1).ToString(Inv) + " " + n.X.ToString("R", Inv) + " " + n.Y.ToString("R", Inv) + " "
                        + n.Z.ToString("R", Inv) + " " + n.Kind.ToString(Inv) + " " + n.Number.ToString(Inv));
                }
                w.WriteLine();
                int e = 0;
                foreach (var c in cList)
                    for (int k = 0; k < c.N; k++)
                        w.WriteLine(string.Format(Inv, "{0} {1} {2} 2 {3}", ++e, c.Nodes[k], c.Nodes[k + 1], c.Id));
                w.WriteLine();
                for (int q = 0; q < quads.Count; q++)
                    w.WriteLine(string.Format(Inv, "{0} {1} {2} {3} {4} 3 {5}", q + 1,
                        quads[q][0], quads[q][1], quads[q][2], quads[q][3], quadSurface[q]));
            }
        }
    }
}

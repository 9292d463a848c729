// Stand-in for OOFEM, the finite element solver that HMT starts as an outside
// program. It is NOT a finite element program: it does only what the HMT
// program needs, i.e. it reads the OOFEM input file HMT produces and writes an
// output file of the same shape with plausible node values. A node with a
// boundary condition takes the prescribed value times its load time function;
// every other node takes the mean of its neighbours' values of the step before,
// starting from its initial condition.
//
// Usage: oofem-1.9.exe -f <input>

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace OofemStub
{
    static class Program
    {
        class Ltf
        {
            public string Kind;
            public double A, B;            // Constant: f=A; Peak: t0=A, f=B; Heaviside: origin=A, value=B
            public double[] T, F;          // piecewise linear
        }
        class Bc { public int Ltf; public double Value; }
        class Node { public int Id; public int[] Ic = new int[0]; public int[] Bc = new int[0]; public HashSet<int> Neighbours = new HashSet<int>(); }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static int Main(string[] args)
        {
            try
            {
                // Only the exact form -f followed by one input path is accepted, whereas OOFEM
                // itself also takes further command-line options.
                if (args.Length != 2 || args[0] != "-f")
                    throw new Exception("usage: oofem-1.9.exe -f <input>");
                Run(FixPath(args[1]));
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("oofem stand-in: " + e.Message);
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

        // Index of the word after keyword (case-insensitive); error if missing.
        static int After(string[] w, string key)
        {
            for (int i = 0; i + 1 < w.Length; i++)
                if (string.Equals(w[i], key, StringComparison.OrdinalIgnoreCase)) return i + 1;
            throw new FormatException("'" + key + "' with a value expected");
        }

        static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // Reads "<key> <k> <v1..vk>" if present.
        static int[] IntList(string[] w, string key)
        {
            for (int i = 0; i < w.Length; i++)
            {
                if (!Is(w[i], key)) continue;
                if (i + 1 >= w.Length) throw new FormatException("count after '" + key + "' expected");
                int k = Int(w[i + 1]);
                if (k < 0 || i + 1 + k >= w.Length) throw new FormatException("too few values after '" + key + "'");
                var r = new int[k];
                for (int j = 0; j < k; j++) r[j] = Int(w[i + 2 + j]);
                return r;
            }
            return new int[0];
        }

        static double[] NumList(string[] w, string key, int k)
        {
            int at = After(w, key);
            if (at + k > w.Length) throw new FormatException("too few values after '" + key + "'");
            var r = new double[k];
            for (int j = 0; j < k; j++) r[j] = Num(w[at + j]);
            return r;
        }

        static double Eval(Ltf f, double t)
        {
            switch (f.Kind)
            {
                case "constant": return f.A;
                case "peak": return Math.Abs(t - f.A) <= 1e-9 * Math.Max(1.0, Math.Abs(f.A)) ? f.B : 0.0;
                case "heaviside": return t < f.A ? 0.0 : f.B;
                default:
                    int n = f.T.Length;
                    if (t <= f.T[0]) return f.F[0];
                    if (t >= f.T[n - 1]) return f.F[n - 1];
                    for (int i = 1; i < n; i++)
                    {
                        if (t > f.T[i]) continue;
                        double dt = f.T[i] - f.T[i - 1];
                        if (dt <= 0) return f.F[i];
                        return f.F[i - 1] + (f.F[i] - f.F[i - 1]) * (t - f.T[i - 1]) / dt;
                    }
                    return f.F[n - 1];
            }
        }

        static void Run(string input)
        {
            string outFile = null, domain = null;
            int nsteps = -1;
            double deltat = double.NaN;
            var bcs = new Dictionary<int, Bc>();
            var ics = new Dictionary<int, double>();
            var ltfs = new Dictionary<int, Ltf>();
            var nodes = new SortedDictionary<int, Node>();
            var quads = new List<int[]>();

            string[] lines = File.ReadAllLines(input);
            for (int li = 0; li < lines.Length; li++)
            {
                string line = lines[li].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (outFile == null) { outFile = FixPath(line); continue; }
                    // Records are matched on their first word, except the analysis record, which
                    // is any line containing an nsteps word; records matching no branch below,
                    // such as materials, cross sections or elements whose name does not start with
                    // Quad1, are skipped without error, whereas OOFEM reads and builds each of
                    // them.
                    if (w.Any(x => Is(x, "nsteps")))
                    {
                        nsteps = Int(w[After(w, "nsteps")]);
                        deltat = Num(w[After(w, "deltat")]);
                    }
                    else if (Is(w[0], "domain"))
                    {
                        if (w.Length < 2) throw new FormatException("domain type expected");
                        domain = w[1];
                        if (!Is(domain, "heattransfer") && !Is(domain, "HeMa1"))
                            throw new FormatException("domain type not supported by this stand-in: " + domain);
                    }
                    else if (Is(w[0], "BoundaryCondition"))
                        bcs[Int(w[1])] = new Bc { Ltf = Int(w[After(w, "loadTimeFunction")]), Value = Num(w[After(w, "prescribedvalue")]) };
                    else if (Is(w[0], "InitialCondition"))
                        ics[Int(w[1])] = Num(w[After(w, "u")]);
                    else if (Is(w[0], "ConstantFunction"))
                        ltfs[Int(w[1])] = new Ltf { Kind = "constant", A = Num(w[After(w, "f(t)")]) };
                    else if (Is(w[0], "PeakFunction"))
                        ltfs[Int(w[1])] = new Ltf { Kind = "peak", A = Num(w[After(w, "t")]), B = Num(w[After(w, "f(t)")]) };
                    else if (Is(w[0], "HeavisideLTF"))
                        ltfs[Int(w[1])] = new Ltf { Kind = "heaviside", A = Num(w[After(w, "origin")]), B = Num(w[After(w, "value")]) };
                    else if (Is(w[0], "PiecewiseLinFunction"))
                    {
                        int k = Int(w[After(w, "nPoints")]);
                        if (k < 1) throw new FormatException("nPoints must be at least 1");
                        ltfs[Int(w[1])] = new Ltf { Kind = "piecewise", T = NumList(w, "t", k), F = NumList(w, "f(t)", k) };
                    }
                    else if (Is(w[0], "node"))
                    {
                        var n = new Node { Id = Int(w[1]), Ic = IntList(w, "ic"), Bc = IntList(w, "bc") };
                        NumList(w, "coords", 3); // "2 x y": checked, not used
                        if (nodes.ContainsKey(n.Id)) throw new FormatException("node defined twice");
                        nodes[n.Id] = n;
                    }
                    else if (w[0].StartsWith("Quad1", StringComparison.OrdinalIgnoreCase))
                    {
                        int at = After(w, "nodes");
                        if (Int(w[at]) != 4 || at + 4 >= w.Length) throw new FormatException("nodes 4 <a> <b> <c> <d> expected");
                        quads.Add(new[] { Int(w[at + 1]), Int(w[at + 2]), Int(w[at + 3]), Int(w[at + 4]) });
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(input + " line " + (li + 1) + ": " + e.Message + ": " + lines[li]);
                }
            }
            if (outFile == null) throw new Exception(input + ": output file name missing");
            if (nsteps < 0 || double.IsNaN(deltat)) throw new Exception(input + ": nsteps/deltat missing");
            if (domain == null) throw new Exception(input + ": domain record missing");
            int ndofs = Is(domain, "HeMa1") ? 2 : 1;

            foreach (var q in quads)
                for (int k = 0; k < 4; k++)
                {
                    int a = q[k], b = q[(k + 1) % 4];
                    if (!nodes.ContainsKey(a) || !nodes.ContainsKey(b))
                        throw new Exception("element refers to missing node " + (nodes.ContainsKey(a) ? b : a));
                    if (a == b) continue;
                    nodes[a].Neighbours.Add(b);
                    nodes[b].Neighbours.Add(a);
                }

            // check references and set step-0 values
            var value = new Dictionary<int, double[]>();
            foreach (var n in nodes.Values)
            {
                var v = new double[ndofs];
                for (int d = 0; d < ndofs; d++)
                {
                    if (d < n.Ic.Length && n.Ic[d] != 0)
                    {
                        if (!ics.ContainsKey(n.Ic[d])) throw new Exception("node " + n.Id + " refers to missing InitialCondition " + n.Ic[d]);
                        v[d] = ics[n.Ic[d]];
                    }
                    if (d < n.Bc.Length && n.Bc[d] != 0)
                    {
                        if (!bcs.ContainsKey(n.Bc[d])) throw new Exception("node " + n.Id + " refers to missing BoundaryCondition " + n.Bc[d]);
                        if (!ltfs.ContainsKey(bcs[n.Bc[d]].Ltf))
                            throw new Exception("BoundaryCondition " + n.Bc[d] + " refers to missing load time function " + bcs[n.Bc[d]].Ltf);
                    }
                }
                value[n.Id] = v;
            }
            // A node with no initial condition (on a curve or inside a surface) starts from the
            // mean initial value of the nodes that have one.
            for (int d = 0; d < ndofs; d++)
            {
                var given = nodes.Values.Where(n => d < n.Ic.Length && n.Ic[d] != 0).Select(n => value[n.Id][d]).ToList();
                foreach (var n in nodes.Values)
                    if (given.Count > 0 && !(d < n.Ic.Length && n.Ic[d] != 0)) value[n.Id][d] = given.Average();
            }

            string dir = Path.GetDirectoryName(outFile);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var w = new StreamWriter(outFile))
            {
                w.WriteLine("Stand-in solver output (not OOFEM)");
                w.WriteLine("Domain type: " + domain);
                for (int step = 1; step <= nsteps; step++)
                {
                    double t = step * deltat;
                    var next = new Dictionary<int, double[]>();
                    foreach (var n in nodes.Values)
                    {
                        var v = new double[ndofs];
                        for (int d = 0; d < ndofs; d++)
                        {
                            if (d < n.Bc.Length && n.Bc[d] != 0)
                            {
                                Bc bc = bcs[n.Bc[d]];
                                v[d] = bc.Value * Eval(ltfs[bc.Ltf], t);
                            }
                            else if (n.Neighbours.Count > 0)
                                v[d] = n.Neighbours.Average(m => value[m][d]);
                            else
                                v[d] = value[n.Id][d];
                        }
                        next[n.Id] = v;
                    }
                    value = next;

                    w.WriteLine();
                    w.WriteLine("Output for time " + t.ToString("e8", Inv));
                    foreach (var n in nodes.Values)
                    {
                        w.WriteLine("Node " + n.Id.ToString(Inv));
                        w.WriteLine(n.Id.ToString(Inv) + " " + string.Join(" ", value[n.Id].Select(x => x.ToString("e8", Inv))));
                    }
                }
            }
        }
    }
}

// Stand-in for pgnuplot, the pipe front end of gnuplot for Windows, which HMT
// starts as an outside program. It does only what the HMT program needs: it
// reads a gnuplot script, turns every run of backslashes into "/" (so Windows
// style paths work) and pipes the script into the system's gnuplot.
//
// Usage: pgnuplot.exe <script>

using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace PgnuplotStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                if (args.Length != 1)
                    throw new Exception("usage: pgnuplot.exe <script>");
                string script = File.ReadAllText(args[0].Replace('\\', Path.DirectorySeparatorChar));
                script = Regex.Replace(script, @"\\+", "/");

                var info = new ProcessStartInfo("gnuplot")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true
                };
                Process p;
                try
                {
                    p = Process.Start(info);
                }
                catch (Exception e)
                {
                    throw new Exception("gnuplot cannot be started: " + e.Message);
                }
                if (p == null) throw new Exception("gnuplot cannot be started");
                using (p)
                {
                    p.StandardInput.Write(script);
                    p.StandardInput.Close();
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("pgnuplot: " + e.Message);
                return 1;
            }
        }
    }
}

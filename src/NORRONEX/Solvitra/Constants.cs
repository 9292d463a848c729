/*
 * Holds program-wide constants: enums for problem dimension, drawing kinds, transport problem
 * kinds and material kinds, the slot layout of point, edge and area arrays, a zero tolerance,
 * relative paths of external tools and their files, and number-format settings. The static
 * constructor derives the decimal separators from FormatProvider once, when the type is first
 * used.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace NORRONEX.Solvitra
{
    public class Constants
    {
        public const String errorFile = "error.out";

        public enum EProblem: int
        {
            D1 = 0,
            D2 = 1,
            D3 = 2,
        }

        /// <summary>
        /// Chooses how GraphPanel draws a series; Empty has no drawing case there and makes it
        /// throw.
        /// </summary>
        public enum EDrawKind: int
        {
            PointCross = 0,  // point: cross
            PointCircle = 1, // point: circle
            Line = 2,        // line
            PolygonArea = 3, // polygon area
            Empty = 4         // nothing
        }

        public enum ETransportProblem
        {
            [Description("heattransfer")]
            Heat = 1,
            [Description("HeMa1")]
            HeatAndMoisture = 2,
            Empty = 3
        }

        #region Points
        /// <summary>
        /// Slots of a point's array: the coordinates, then the InitCond and BoundCond slots; Count
        /// is the array length, 4.
        /// </summary>
        public enum EPointVector : int
        {
            x = 0,
            y = 1,
            InitCond = 2,
            BoundCond = 3,
            Count = 4          // Count of elements
        }
        #endregion
        #region Edges
        /// <summary>
        /// beg and end are the endpoint slots of an edge array, followed by its BoundCond slot;
        /// Count gives length 3.
        /// </summary>
        public enum EEdgeVector : int
        {
            beg = 0,
            end = 1,
            BoundCond = 2,
            Count = 3
        }
        #endregion
        #region Areas
        public enum EAreaVector : int
        {
            Point1 = 0,
            Point2 = 1,
            Point3 = 2,
            Point4 = 3,
            /// <summary>
            /// Npoints and Material share 4: the point slots fill 0 to 3, so Npoints is their count
            /// and also the first slot after them, where Material lives.
            /// </summary>
            Npoints = 4,
            Material = 4,
            Thick = 5,
            ElemSize = 6,
            Count = 7
        }
        #endregion

        #region Material

        public enum EMaterialKind : int
        {
            Isotropic = 0,       // Isotropic material (1 direction) (input: k)
            Orthotropic = 1,     // Orthotrppic material (2 directions) (input: kx, ky)
            Anisotropic = 2,     // Anisotropic material (4 directions) (input: kxx, kyy, kxy, kyx)
            FullyAnisotropic = 3 // Fully anisotropic material (input: kxx, kyy, kxy, kyx) 
        }
        #endregion

        /// <summary>
        /// Tolerance for treating a double as zero.
        /// </summary>
        public const double ZERO = 1e-10;
        public const double INFINITY = Double.PositiveInfinity;

        // OOFem solver
        public const string oofemFileSolver = "oofem\\oofem-1.9.exe";
        /// <summary>
        /// These paths are relative, so they resolve against the process's current directory, and
        /// they use Windows backslashes.
        /// </summary>
        public const string oofemFileInput = "oofem\\hm.in";
        public const string oofemFileOutput = "oofem\\hm.out";
        public const string oofemFileError = "oofem\\hm.err";
        // T3d
        public const string t3dSolver = "T3d\\T3d.exe";
        public const string t3dFileInput = "T3d\\t3d.in";
        public const string t3dFileOutput = "T3d\\t3d.out";
        // t3dToOofem converter
        public const string t3dToOofemFileSolver = "t3dToOofem\\T3dToOofem.exe";
        public const string t3dToOofemFileInput = "t3dToOofem\\tto.in";
        public const string t3dToOofemFileOutput = "t3dToOofem\\tto.out";

        // GNUplot graphic postprocessing
        public const string gnuPlotFileInputData = "GNUplot\\data.in";
        public const string gnuPlotFileInput = "GNUplot\\gnuPlot.in";
        public const string gnuPlotDirectoryOutputHeat = "GNUplot\\graphs\\heat";
        public const string gnuPlotDirectoryOutputMoist = "GNUplot\\graphs\\moisture";
        public const string gnuPlotFileOutputName = "step_";
        public const string gnuPlotFileSolver = "pgnuplot.exe";

        /// <summary>
        /// Fixed culture for formatting and parsing numbers; en-US uses a point as its decimal
        /// separator.
        /// </summary>
        public static CultureInfo FormatProvider = new CultureInfo("en-US");
        public static string DecimalSeparator;
        public static string BadDecimalSeparator;

        /// <summary>
        /// Runs once before first use; the separators are not recomputed if FormatProvider is later
        /// replaced.
        /// </summary>
        static Constants()
        {
            DecimalSeparator = FormatProvider.NumberFormat.NumberDecimalSeparator;
             // BadDecimalSeparator is whichever of comma and point is not the decimal separator,
             // e.g. a comma for the en-US default.
             if (DecimalSeparator=="," ) BadDecimalSeparator="."; else BadDecimalSeparator=",";
        }
    }
}

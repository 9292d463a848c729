/*
 * Holds one series of paired x and y values as two parallel lists, with a name, axis labels, a
 * drawing colour and a draw kind. Constructors and readers fill the lists from lists, arrays,
 * another series or text files. The constructors taking lists, arrays or a file then check that
 * both lists have the same count. Count, the NaN and infinity checks, ranges and spacing index y
 * with positions counted on x, so they rely on x and y staying the same length. Static readers and
 * writers handle two-column files, and three-column files that map onto two series sharing the
 * third column as y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace NORRONEX.Solvitra
{
    public class DataXY
    {
        #region Properties

        /// <summary>
        /// Parallel to y: point i is (x[i], y[i]). Both lists are public, so a caller can grow one
        /// without the other; CheckDataLength and ControlListDataXY are the only guards.
        /// </summary>
        public List<double> x;
        public List<double> y;
        /// <summary>
        /// Set to Gray by the parameterless constructor and to DarkBlue by the private file reader.
        /// </summary>
        public Color color;
        public string xLabel = "";
        public string yLabel = "";
        public string name = "";
        public Constants.EDrawKind type = Constants.EDrawKind.PointCross;
        #endregion

        #region Constructors
        public DataXY()
        {
            x = new List<double>();
            y = new List<double>();
            color = Color.Gray;
        }
        /// <summary>
        /// The given lists are stored as they are, not copied, so later changes to them show in
        /// this series and the reverse.
        /// </summary>
        public DataXY(List<double> x, List<double> y)
            : this()
        {
            this.x = x;
            this.y = y;
            CheckDataLength();
        }
        /// <summary>
        /// Unlike the list constructor, the array values are copied into the new lists made by
        /// this().
        /// </summary>
        public DataXY(double[] x, double[] y)
            : this()
        {
            foreach (double a in x) this.x.Add(a);
            foreach (double a in y) this.y.Add(a);
            CheckDataLength();
        }
        /// <summary>
        /// The values, the texts, the colour and the type are copied.
        /// </summary>
        public DataXY(DataXY xy)
        {
            x = xy.x.ToList();
            y = xy.y.ToList();
            name = xy.name;
            xLabel = xy.xLabel;
            yLabel = xy.yLabel;
            color = xy.color;
            type = xy.type;
        }

        public DataXY(FileInfo fileInfo)
            : this()
        {
            ReadFromFile(fileInfo);
            CheckDataLength();
        }
        /// <summary>
        /// Called at the end of the list, array and file constructors. It throws when the counts
        /// differ, so a half-built series is never handed back from them.
        /// </summary>
        private void CheckDataLength()
        {
            if (x.Count != y.Count) throw new Exception("Different data counts in DataXY");
        }
        #endregion

        #region Tools

        /// <summary>
        /// Delete all data; x.Clear() + y.Clear()
        /// </summary>
        public void Clear()
        {
            x.Clear();
            y.Clear();
        }

        /// <summary>
        /// Number of points in XY
        /// </summary>
        public int Count
        {
            get { return x.Count; }
        }

        /// <summary>
        /// Numeric values only?
        /// </summary>
        public bool OnlyNumbers()
        {
            for (int i = 0; i < Count; i++)
            {
                if (double.IsNaN(x[i]) || double.IsNaN(y[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Data don't have NaN or infinite values
        /// </summary>
        /// <returns></returns>
        public bool OnlyRealNumbers()
        {
            // Math.Abs folds negative infinity into positive infinity, so one test catches both
            // signs.
            for (int i = 0; i < Count; i++)
            {
                if (double.IsNaN(x[i]) || double.IsNaN(y[i])
                    || double.IsPositiveInfinity(Math.Abs(x[i])) || double.IsPositiveInfinity(Math.Abs(y[i])))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Example: with 10 points, index 8 and count 2 read points 8 and 9, while count 3 throws
        /// because 8 + 3 &gt; 10. The name and labels are copied, but colour and draw kind keep the
        /// defaults of a new series.
        /// </summary>
        public DataXY GetRange(int index, int count)
        {
            if (index < 0 || index + count > x.Count)
            {
                throw new Exception("Data: GetRange: index out of bounds!!!");
            }
            DataXY range = new DataXY();
            range.name = name;
            range.xLabel = xLabel;
            range.yLabel = yLabel;
            for (int i = index; i < index + count; i++)
            {
                range.Add(x[i], y[i]);
            }
            return range;
        }

        /// <summary>
        /// Checks that all data XY in the list have equal x and y counts and the same length
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private static bool ControlListDataXY(List<DataXY> dataList)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].x.Count != dataList[i].y.Count) return false;

                if (dataList[0].Count != dataList[i].Count) return false;
            }
            return true;
        }

        #endregion

        #region Variables
        public double Xmax
        {
            get { return Common.Max(x); }
        }
        public double Xmin
        {
            get { return Common.Min(x); }
        }
        public double Ymax
        {
            get { return Common.Max(y); }
        }
        public double Ymin
        {
            get { return Common.Min(y); }
        }
        public double DeltaX
        {
            get
            {
                // Fewer than two points are not equidistant, so they give NaN.
                if (IsEquidistant) return x[1] - x[0];
                // Returned also when the spacing is uneven, not only for fewer than two points.
                return double.NaN;
            }
        }

        #endregion

        #region File operations
        public void Add(double x, double y)
        {
            this.x.Add(x);
            this.y.Add(y);
        }
        /// <summary>
        /// Loading data from file +opening and closing file
        /// </summary>
        /// <param name="fileInfo">file info</param>
        private void ReadFromFile(FileInfo fileInfo)
        {
            // Comma-separated lines are parsed with the fixed format provider, whose decimal
            // separator is a dot, whatever the current culture.
            using (FileStream fs = new FileStream(fileInfo.FullName, FileMode.Open))
            using (StreamReader sr = new StreamReader(fs))
            {
                string[] dataString = new string[2];
                // Replaces the defaults set by this(): the series is named by the full path of the
                // file.
                name = fileInfo.FullName;
                color = Color.DarkBlue;
                x.Clear();
                y.Clear();
                string s;
                // A line with no comma makes dataString[1] throw. An empty line makes Double.Parse
                // throw; the file is closed either way.
                while ((s = sr.ReadLine()) != null)
                {
                    if (s != null)
                    {
                        dataString = s.Split(',');
                        x.Add(Double.Parse(dataString[0], NumberStyles.Float, Constants.FormatProvider));
                        y.Add(Double.Parse(dataString[1], NumberStyles.Float, Constants.FormatProvider));
                    }
                }
            }
        }

        /// <summary>
        /// Load file
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadFromFile(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            using (StreamReader sr = new StreamReader(fs))
            {
                string[] dataString = new string[2];
                Clear();
                string s;
                while ((s = sr.ReadLine()) != null)
                {
                    if (s != null)
                    {
                        // Separators are tried in order semicolon, tab, space. The first that
                        // yields at least two fields wins, and any fields after the second are
                        // ignored.
                        dataString = s.Split(';');
                        if (dataString.GetLength(0) < 2)
                        {
                            dataString = s.Split('\t');
                        }
                        if (dataString.GetLength(0) < 2)
                        {
                            // With several spaces in a row, Split gives empty fields. An empty
                            // second field fails TryParse below, so the line is skipped.
                            dataString = s.Split(' ');
                        }
                        if (dataString.GetLength(0) < 2)
                        {
                            // Reached for an empty line too, since it splits into a single empty
                            // field.
                            throw new Exception("DataXY: ReadFromFile: there is only one number in line or wrong separator");
                        }
                        double num, numY;
                        // A line whose x or y fails to parse is skipped as a whole, so x and y keep
                        // the same length.
                        if (double.TryParse(dataString[0].Replace(Constants.BadDecimalSeparator,Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num)
                            && double.TryParse(dataString[1].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out numY))
                        {
                            x.Add(num);
                            y.Add(numY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load file into more data XY
        /// </summary>
        /// <param name="fileName">file's name</param>
        /// <param name="nItems">count of data XY</param>
        /// <returns></returns>
        public static List<DataXY> ReadFromFile(string fileName, int nItems)
        {
            // Three columns give two series, since the loop below creates nItems - 1 of them. Any
            // value other than 2 or 3 throws from the switch once a line has been read.
            if (nItems < 1)
            {
                throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): nItems<1!!!");
            }
            List<DataXY> dataList;
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            using (StreamReader sr = new StreamReader(fs))
            {
                string s;
                double num;
                string[] dataString = new string[nItems];
                dataList = new List<DataXY>();
                for (int i = 0; i < nItems - 1; i++)
                {
                    dataList.Add(new DataXY());
                }
                while ((s = sr.ReadLine()) != null)
                {
                    if (s != null)
                    {
                        // Throws when the line has fewer than nItems fields with each separator
                        // tried.
                        dataString = SplittingLine(s, nItems);
                        switch (nItems)
                        {
                            case 2:
                                // x and y are parsed separately here, so a failed parse on one
                                // side leaves the counts unequal. The check after the loop then
                                // throws.
                                if (double.TryParse(dataString[0].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num))
                                    dataList[0].x.Add(num);
                                if (double.TryParse(dataString[1].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num))
                                    dataList[0].y.Add(num);
                                break;
                            case 3:
                                if (double.TryParse(dataString[0].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num))
                                    dataList[0].x.Add(num);
                                if (double.TryParse(dataString[2].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num))
                                    dataList[0].y.Add(num);
                                // Column 1 is the x of the second series, and column 2 is the y of
                                // both series.
                                if (double.TryParse(dataString[1].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num))
                                {
                                    dataList[1].x.Add(num);
                                    // The second series shares this line's y.
                                    if (double.TryParse(dataString[2].Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), NumberStyles.Float, Constants.FormatProvider, out num))
                                        dataList[1].y.Add(num);
                                }
                                break;
                            default:
                                throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): wrong case!!!");
                        }
                    }
                }
            }
            // Runs after the file is closed. Every series must have equal x and y counts and the
            // same count as the first series.
            if (!ControlListDataXY(dataList))
                throw new Exception("DataXY: ReadFromFile(string fileName, int nItems): wrong data count!!!");

            return dataList;
        }

        /// <summary>
        /// Split row from text file
        /// </summary>
        /// <param name="line"></param>
        /// <param name="nItems"></param>
        /// <returns></returns>
        private static string[] SplittingLine(string line, int nItems)
        {
            string[] dataString = new string[nItems];
            dataString = line.Split(';');
            if (dataString.GetLength(0) < nItems)
            {
                dataString = line.Split('\t');
            }
            if (dataString.GetLength(0) < nItems)
            {
                dataString = line.Split(' ');
            }
            if (dataString.GetLength(0) < nItems)
            {
                throw new Exception("DataXY: ReadFromFile: there is only one number in line or wrong separator");
            }
            return dataString;
        }

        /// <summary>
        /// Write data to file
        /// </summary>
        /// <param name="fileName">file's name</param>
        public void WriteToFile(string fileName)
        {
            // Values go through Convert.ToString, which formats with the current culture. Each
            // point is written as x, a tab, y and a newline, and the text is written in one call.
            string data = "";
            using (StreamWriter sr = File.CreateText(fileName))
            {
                for (int i = 0; i < Count; i++)
                    data += Convert.ToString(x[i]) + "\t" + Convert.ToString(y[i]) + "\n";
                sr.Write(data);
            }

        }

        /// <summary>
        /// Write all data to file
        /// </summary>
        /// <param name="fileName">file's name</param>
        /// <param name="dataList">data</param>
        /// <param name="nItems">number of columns</param>
        public static void WriteToFile(string fileName, List<DataXY> dataList, int nItems)
        {
            // The check comes first, but File.CreateText below has already created or truncated
            // the file before an unsupported nItems throws.
            if (!ControlListDataXY(dataList))
                throw new Exception("DataXY: WriteToFile(string fileName, List<DataXY> dataList, Constants.ETestKind type): wrong data count!!!");

            string data = "";
            using (StreamWriter sr = File.CreateText(fileName))
            {
                switch (nItems)
                {
                    case 2:
                        for (int i = 0; i < dataList[0].Count; i++)
                            data += Convert.ToString(dataList[0].x[i]) + "\t" + Convert.ToString(dataList[0].y[i]) + "\n";
                        break;
                    case 3:
                        for (int i = 0; i < dataList[0].Count; i++)
                            data += Convert.ToString(dataList[0].x[i]) + "\t" + Convert.ToString(dataList[1].x[i]) + "\t" + Convert.ToString(dataList[0].y[i]) + "\n";
                        break;
                    default:
                        throw new Exception("DataXY: WriteToFile: wrong case!!!");
                }

                sr.Write(data);
            }
        }
        #endregion

        public bool IsEquidistant
        {
            get
            {
                // Spacing is compared within a relative tolerance, so floating-point rounding in
                // the x values is allowed. Fewer than two points are not equidistant.
                if (x.Count < 2) return false;
                double exp = x[1] - x[0];
                for (int i = 1; i < x.Count; i++)
                {
                    // Example: x = 0, 0.1, 0.2 gives exp = 0.1 and a tolerance of 1e-10, so both
                    // steps pass. If the first step is 0, the tolerance is 0 and every later step
                    // must also be exactly 0. The loop starts at i = 1, so the first step is
                    // tested against itself.
                    if (Math.Abs(x[i] - x[i - 1] - exp) > 1e-9 * Math.Abs(exp))
                    {
                        return false;
                    }
                }
                return true;
            }
        }



        public void Log(ILog log)
        {
            // Each point goes through Write, not WriteLine, so any break between points is left to
            // the ILog implementation.
            for (int i = 0; i < Count; i++) log.Write(x[i].ToString() + "\t" + y[i].ToString());
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The text is the name, an empty line, then one tab-separated line per point in the
            // current culture.
            sb.AppendLine(name);
            sb.AppendLine();
            for (int i = 0; i < Count; i++) sb.AppendLine(x[i].ToString() + "\t" + y[i].ToString());
            return sb.ToString();
        }

        public bool PointsAreEqual(int a, int b)
        {
            // Uses exact equality, so a point holding NaN is never equal to any point, including
            // itself. An index outside the lists throws.
            if (x[a] == x[b] && y[a] == y[b])
            {
                return true;
            }
            else
            {
                return false;
            }

        }

    }
}

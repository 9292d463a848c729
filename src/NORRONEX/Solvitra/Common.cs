/*
 * Static helpers for numeric parsing, formatting and rounding, plus splitting text lines into
 * numeric values. The string-to-number methods replace Constants.BadDecimalSeparator with
 * Constants.DecimalSeparator and parse with Constants.FormatProvider. When parsing fails, they
 * throw an Exception with a fixed or caller-supplied message. SplittingLine and
 * StringArrayToTensor together turn one line of text into a Tensor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NORRONEX.Solvitra
{
    public static class Common
    {
        // compute minimum from double list
        public static double Min(List<double> list)
        {
            // An empty list returns positive infinity, and Max likewise returns negative infinity.
            double min = double.PositiveInfinity;
            foreach (double item in list)
                if (item < min)
                    min = item;
            return min;
        }
        // compute maximum from double list
        public static double Max(List<double> list)
        {
            double max = double.NegativeInfinity;
            foreach (double item in list)
                if (item > max)
                    max = item;
            return max;
        }
        // convert double to string
        public static string DoubleToString(double value)
        {
            // Fewer decimals are kept as the magnitude grows, giving about four significant
            // digits: 123.456 gives 123.5, 1234.5 gives 1234 (Math.Round rounds halves to even),
            // 12345 gives 1.23e+4 and 0.05 gives 5e-2. The sign is ignored when choosing the
            // branch.
            if (value == 0)
                return value.ToString("0", Constants.FormatProvider);
            else if (Math.Abs(value) >= 1e4)
                return value.ToString("0.##e+0", Constants.FormatProvider);
            else if (Math.Abs(value) >= 1e3)
                return Convert.ToString(Math.Round(value, 0), Constants.FormatProvider);
            else if (Math.Abs(value) >= 1e2)
                return Convert.ToString(Math.Round(value, 1), Constants.FormatProvider);
            else if (Math.Abs(value) >= 1e1)
                return Convert.ToString(Math.Round(value, 2), Constants.FormatProvider);
            else if (Math.Abs(value) >= 1e0)
                return Convert.ToString(Math.Round(value, 3), Constants.FormatProvider);
            else if (Math.Abs(value) >= 1e-1)
                return Convert.ToString(Math.Round(value, 4), Constants.FormatProvider);
            else
                return value.ToString("0.##e+0", Constants.FormatProvider);
        }
        // convert string to double
        public static double StringToDouble(string num)
        {
            double ret = 0;
            // TryParse with NumberStyles.Float accepts a sign, a decimal point and an exponent,
            // but no thousands separators.
            if (double.TryParse(num.Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), System.Globalization.NumberStyles.Float, Constants.FormatProvider, out ret))
                return ret;
            else
                throw new Exception("Common: StringToDouble: wrong number format!!!");
        }
        // convert string to double
        public static double StringToDouble(string number, string ErrorMessage)
        {
            double ret = 0;
            if (!double.TryParse(number.Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), System.Globalization.NumberStyles.Float, Constants.FormatProvider, out ret))
            {
                throw new Exception(ErrorMessage);
            }
            return ret;
        }
        // convert string to int
        public static int StringToInt32(string num)
        {
            double ret = 0;
            // The text is parsed as a double and then rounded, so "2.5" gives 2 and "3.5" gives 4
            // (halves go to even). Convert.ToInt32 throws OverflowException when the rounded value
            // lies outside the Int32 range.
            if (double.TryParse(num.Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator), System.Globalization.NumberStyles.Float, Constants.FormatProvider, out ret))
                return Convert.ToInt32(Math.Round(ret));
            else
                throw new Exception("Common: StringToInt32: wrong number format!!!");
        }
        // round to needed number of digits
        public static double RoundToDigits(double value, int digits)
        {
            // Scales the magnitude into [1, 10) by its power of ten, rounds to digits - 1
            // decimals, then scales back. Example: 0.012345 with digits 2 has floor(log10) = -2,
            // giving 1.2345, which rounds to 1.2, and 1.2 times 0.01 is 0.012.
            return Math.Round(value / Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value)))), digits - 1) * Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value))));
        }
        // splits the line by a semicolon, a tab or a space
        public static string[] SplittingLine(string line, int nItems)
        {
            string[] items_in_line = new string[nItems];
            // Separators are tried in the order semicolon, tab, space. The first one that yields
            // at least nItems pieces wins, and the result may hold more than nItems. String.Split
            // keeps empty pieces, so repeated separators add empty entries that count toward
            // nItems.
            items_in_line = line.Split(new char[] { ';' });
            if (items_in_line.GetLength(0) < nItems)
            {
                items_in_line = line.Split(new char[] { '\t' });
                if (items_in_line.GetLength(0) < nItems)
                {
                    items_in_line = line.Split(new char[] { ' ' });
                    if (items_in_line.GetLength(0) < nItems)
                        throw new Exception("SplittingLine: There is only one number in line or wrong separator!!!");
                }
            }
            return items_in_line;
        }
        // creates tensor from string array
        public static Tensor StringArrayToTensor(string[] items_in_line, int nItems)
        {
            Tensor temp = new Tensor(nItems);
            // Only the first nItems entries are read, and any extra entries are ignored.
            for (int i = 0; i < nItems; i++)
            {
                // Infinity words are compared case-insensitively and rewritten in the caller's
                // array to the format provider's text for infinity, so the parse below can read
                // them.
                if (items_in_line[i].ToLower() == "infinity")
                    items_in_line[i] = Convert.ToString(double.PositiveInfinity, Constants.FormatProvider);
                else if (items_in_line[i].ToLower() == "-infinity")
                    items_in_line[i] = Convert.ToString(double.NegativeInfinity, Constants.FormatProvider);
                temp[i] = StringToDouble(items_in_line[i], "StringArrayToTensor: It is not a number!!!");
            }
            return temp;
        }
        // number of unkwnows for elasticity tensor based on material
        public static int GetNumberOfIndependentForElasticity(Constants.EMaterialKind MatKind)
        {
            // The counts are the independent stiffness constants of a 6x6 elasticity matrix: 21 is
            // its symmetric half (6*7/2) and 36 is the full matrix.
            switch (MatKind)
            {
                case Constants.EMaterialKind.Isotropic:
                    return 2;
                case Constants.EMaterialKind.Orthotropic:
                    return 9;
                case Constants.EMaterialKind.Anisotropic:
                    return 21;
                case Constants.EMaterialKind.FullyAnisotropic:
                    return 36;
                default:
                    throw new Exception("Constants: GetNumberOfIndependentForElasticity: wrong material!!!");
            }
        }
    }
}

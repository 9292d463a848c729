/*
 * Static helpers for numbers, swapping, and parsing typed lists of point numbers and edges into
 * integers. There are also enum descriptions read through reflection, point-count checks on a
 * DataXY, and regular-expression tests of string content. The two text parsers first normalise the
 * input text, hand the tidied text back to the caller, then turn it into numbers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;

namespace NORRONEX.Solvitra

{
    internal class Functions
    {
        public static bool IsMuchMore(double a, double b)
        {
            // Example: a = 101 and b = 1 gives true, while a = 100 gives false because the test is
            // strict.
            if (a > 100 * b) return true;
            return false;
        }

        public static double ACosh(double v)
        {
            // Computes ln(v + sqrt(v² − 1)); v = 1 gives 0, and v below 1 takes the root of a
            // negative number and gives NaN.
            return Math.Log(v + Math.Sqrt(v * v - 1.0));
        }

        public static void Swap(ref double a, ref double b)
        {
            double h = a;
            a = b;
            b = h;
        }
        public static void Swap(ref string a, ref string b)
        {
            string h = a;
            a = b;
            b = h;
        }
        public static void Swap(ref int a, ref int b)
        {
            int h = a;
            a = b;
            b = h;
        }


        /// <summary>
        /// Example: "5-9, 3;;7" loses its whitespace, turns ',' and '.' into ';' and collapses
        /// repeated ';'. That gives "5-9;3;7", which parses to 5..9, 3 and 7, then sorts and
        /// de-duplicates to 3,5,6,7,8,9. Numbers above maxPointNumber are dropped, but there is no
        /// lower bound.
        /// </summary>
        public static void ReadTextInputOfPoints(string dataOld, int maxPointNumber, out string dataNew, out List<int> ListOfNumbers)
        {
            ListOfNumbers = new List<int>();
            if (dataOld == null)
            {
                dataNew = "";
            }
            else
            {
                string data = Regex.Replace(dataOld, "[\n\r\t ]", "");
                data = Regex.Replace(data, "[,.;]", ";");
                data = Regex.Replace(data, ";*;", ";");
                data = Regex.Replace(data, "-*-", "-");
                // Trimming leading dashes means no part can start with a minus, so every number
                // parsed below is non-negative.
                data = data.TrimEnd(new char[] { '-', ';' }).TrimStart(new char[] { '-', ';' });
                dataNew = data;
                if (data != null && data != "")
                {
                    string[] parts = data.Split(';');
                    //parse
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (parts[i].Contains("-"))
                        {
                            // For a part such as "1-2-3", only the first two numbers are used.
                            // Reversed ranges are swapped, so "9-5" gives the same points as
                            // "5-9".
                            string[] intPart = parts[i].Split('-');
                            int first = Convert.ToInt32(intPart[0]);
                            int last = Convert.ToInt32(intPart[1]);
                            if (first > last) Swap(ref first, ref last);
                            for (int part = first; part <= last; part++)
                            {
                                if (part <= maxPointNumber)
                                {
                                    ListOfNumbers.Add(part);
                                }
                            }
                        }
                        else
                        {
                            // Convert.ToInt32 throws a FormatException for any part that is not a
                            // plain integer, such as a letter.
                            if (Convert.ToInt32(parts[i]) <= maxPointNumber)
                            {
                                ListOfNumbers.Add(Convert.ToInt32(parts[i]));
                            }
                        }
                    }
                }
                //sort
                ListOfNumbers.Sort();
                //remove same
                for (int i = 1; i < ListOfNumbers.Count; i++)
                {
                    if (ListOfNumbers[i] == ListOfNumbers[i - 1])
                    {
                        ListOfNumbers.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// 5-9;10;12-17;17-13;15-13~55-59;62-68~72-78<br>
        /// 0-50
        /// </summary>
        /// <param name="dataOld"></param>
        /// <param name="maxPointNumber"></param>
        /// <param name="dataNew"></param>
        /// <param name="ListOfNumbers"></param>
        public static void ReadTextInputOfEdges(string dataOld, int maxPointNumber, out string dataNew, out List<int[]> ListOfNumbers)
        {
            ListOfNumbers = new List<int[]>();
            if (dataOld == null)
            {
                dataNew = "";
                return;
            }
            try
            {
                string data = Regex.Replace(dataOld, "[\n\r\t ]", "");
                data = Regex.Replace(data, "[,.;]", ";");
                data = Regex.Replace(data, ";*;", ";");
                // Two or more dashes become '~', which marks a repeated edge such as "5-9--50".
                // dataNew turns '~' back into "--" for display.
                data = Regex.Replace(data, "--*-", "~");
                data = data.TrimEnd(new char[] { '-', ';', '~' }).TrimStart(new char[] { '-', ';', '~' });
                dataNew = data;
                dataNew = Regex.Replace(data, "~", "--");
                if (data != null && data != "")
                {
                    string[] parts = data.Split(';');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (parts[i].Contains("-"))
                        {
                            if (parts[i].Contains("~"))
                            {
                                // The part with a dash is the edge and the other is the repeat
                                // limit; the swap lets either order be typed.
                                string[] strParts = parts[i].Split('~');
                                if (strParts.Length != 2)
                                {
                                    throw new Exception("Functions: ReadTextInputOfEdges: wrong data order!!!");
                                }
                                if (strParts[1].Contains("-")) Swap(ref strParts[0], ref strParts[1]);
                                string[] edgeNumber = strParts[0].Split('-');
                                if (edgeNumber.Length != 2 || strParts[1].Contains("-"))
                                {
                                    throw new Exception("Functions: ReadTextInputOfEdges: wrong data order!!!");
                                }
                                int start1 = Convert.ToInt32(edgeNumber[0]);
                                int start2 = Convert.ToInt32(edgeNumber[1]);
                                // The pair is skipped when both of its ends lie above
                                // maxPointNumber and they differ.
                                if (maxPointNumber < start1 && maxPointNumber < start2 && start1 != start2) continue;//if wrong litera i go next
                                // A repeat needs a rising edge, so the step is positive and the loop
                                // below ends.
                                if (start2 <= start1)
                                    throw new Exception("Functions: ReadTextInputOfEdges: wrong data order!!!");
                                // Example: "5-9--55" with maxPointNumber 50 gives a step of 4 and
                                // nRepeats = 50 − 4 = 46. The loop adds 5-9, 9-13 … 45-49, then
                                // stops at j = 49, so no edge ends past the limit.
                                int nRepeats = Math.Min(maxPointNumber, Convert.ToInt32(strParts[1])) - (start2 - start1);
                                for (int j = start1; j <= nRepeats; j += start2 - start1)
                                {
                                    ListOfNumbers.Add(new int[] { j, j + (start2 - start1) });
                                }
                            }
                            else
                            {
                                string[] strParts = parts[i].Split('-');
                                if (strParts.Length != 2)
                                {
                                    throw new Exception("Functions: ReadTextInputOfEdges: wrong data order!!!");
                                }
                                int start1 = Convert.ToInt32(strParts[0]);
                                int start2 = Convert.ToInt32(strParts[1]);
                                // A single edge is kept only when both ends are within
                                // maxPointNumber and differ; otherwise it is dropped without
                                // error.
                                if (maxPointNumber >= start1 && maxPointNumber >= start2 && start1 != start2)
                                {
                                    ListOfNumbers.Add(new int[] { start1, start2 });
                                }
                            }
                        }
                        else
                        {
                            // A part without any dash, such as a lone number, is not a valid edge
                            // here.
                            throw new Exception("Functions: ReadTextInputOfEdges: wrong data order!!!");
                        }
                    }
                }
            }
            catch
            {
                // Every failure inside the try, including FormatException from Convert.ToInt32,
                // comes out as this one exception with the same message.
                throw new Exception("Functions: ReadTextInputOfEdges: wrong data order!!!");
            }
        }




        /// <summary>
        /// Get description string defined enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum value)
        {
            // Looks up the enum member by its name through reflection and returns the first
            // DescriptionAttribute text. If the member has none, the name itself is returned.
            FieldInfo fieldinfo = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            return value.ToString();
        }

        /// <summary>
        /// Test, if geometry is minimally 3-gon
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static bool IsArea(DataXY a)
        {
            // A point equal to a later one lowers the count once, so distinct counts the distinct
            // points.
            int required = 3;
            int distinct = a.Count;
            for (int i = 0; i < a.Count; i++)
            {
                for (int j = i + 1; j < a.Count; j++)
                {
                    // Example: points (0,0),(1,0),(0,0),(0,0) lower the count at i = 0 and i = 2,
                    // leaving 2 distinct points, so the result is false. Only distinctness is
                    // tested, so three distinct points on one line return true.
                    if (a.PointsAreEqual(i, j)) { distinct--; break; }
                }
            }
            if (distinct >= required) return true;
            else return false;
        }
        public static bool IsLine(DataXY a)
        {
            // Same counting as IsArea, but two distinct points are enough.
            int required = 2;
            int distinct = a.Count;
            for (int i = 0; i < a.Count; i++)
            {
                for (int j = i + 1; j < a.Count; j++)
                {
                    if (a.PointsAreEqual(i, j)) { distinct--; break; }
                }
            }
            if (distinct >= required) return true;
            else return false;
        }


        public static bool IsNaturalNumber(String strNumber)
        {
            // Requires digits only and at least one non-zero digit: "007" gives true, while "0"
            // and the empty string give false.
            Regex objNotNaturalPattern = new Regex("[^0-9]");
            Regex objNaturalPattern = new Regex("0*[1-9][0-9]*");
            return !objNotNaturalPattern.IsMatch(strNumber) &&
            objNaturalPattern.IsMatch(strNumber);
        }

        public static bool IsWholeNumber(String strNumber)
        {
            // Only rejects non-digit characters, so "0" and the empty string both return true.
            Regex objNotWholePattern = new Regex("[^0-9]");
            return !objNotWholePattern.IsMatch(strNumber);
        }

        public static bool IsInteger(String strNumber)
        {
            Regex objNotIntPattern = new Regex("[^0-9-]");
            // Accepts digits with at most one leading minus: "-0" and "12" give true, "--1" and
            // "1-2" give false.
            Regex objIntPattern = new Regex("^-[0-9]+$|^[0-9]+$");
            return !objNotIntPattern.IsMatch(strNumber) &&
            objIntPattern.IsMatch(strNumber);
        }

        public static bool IsPositiveNumber(String strNumber)
        {
            // Accepts digits with at most one dot and a digit at the end: ".5" and "0" give true,
            // "5." and "1..2" give false.
            Regex objNotPositivePattern = new Regex("[^0-9.]");
            Regex objPositivePattern = new Regex("^[.][0-9]+$|[0-9]*[.]*[0-9]+$");
            Regex objTwoDotPattern = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            return !objNotPositivePattern.IsMatch(strNumber) &&
            objPositivePattern.IsMatch(strNumber) &&
            !objTwoDotPattern.IsMatch(strNumber);
        }

        public static bool IsNumber(String strNumber)
        {
            Regex objNotPositivePattern = new Regex("[^0-9.-]");
            Regex objTwoLetterPattern = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            Regex objTwoMinusPattern = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
            // Combined with the two-dot and two-minus tests, this accepts forms such as "12",
            // "-3", "4.5" and "-.5". It rejects a minus after the first character, as in "5-3".
            String validNumber = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            String validInteger = @"^([-]|[0-9])[0-9]*$";
            String validExpression = "(" + validNumber + ")" + "|" + "(" + validInteger + ")";
            Regex objNumberPattern = new Regex(validExpression);
            return !objNotPositivePattern.IsMatch(strNumber) &&
            !objTwoLetterPattern.IsMatch(strNumber) &&
            !objTwoMinusPattern.IsMatch(strNumber) &&
            objNumberPattern.IsMatch(strNumber);
        }

        public static bool IsAlpha(string strToCheck)
        {
            // Only ASCII letters pass, and an empty string returns true.
            Regex objAlphaPattern = new Regex("[^a-zA-Z]");
            return !objAlphaPattern.IsMatch(strToCheck);
        }
        public static bool IsAlphaNumeric(string strToCheck)
        {
            // Only ASCII letters and digits pass, and an empty string returns true.
            Regex objAlphaNumericPattern = new Regex("[^a-zA-Z0-9]");
            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }
    }
}

/*
 * Static helpers that turn point, edge, area and mesh data into DataXY drawing items and append
 * them to a caller's plot list, tagging each item with a draw kind and a color. Edge, area and
 * mesh tables refer to points or nodes by one-based indices, which are reduced by one before
 * lookup. Each method does nothing when there are no points or nodes. The list is only appended
 * to, so several calls can be chained to build one plot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using NORRONEX.Solvitra;


namespace NORRONEX.Solvitra
{
    /*****************************************************************************/
    /*****************************************************************************/
    /// <summary>
    /// radky jsou xy body;
    /// sloupce jsou jednotlive body
    /// </summary>
    public class Plot
    {

        /// <summary>
        /// creates PointCross
        /// </summary>
        /// <param name="points"></param>
        /// <param name="plotList"></param>
        public static void PlotPoints(Data points, ref List<DataXY> plotList)
        {
            // Empty input adds nothing. Otherwise every point goes into one new DataXY appended at
            // the end of the list, which the following lines fill and tag through index Count - 1.
            if (points.Length != 0)
            {
                plotList.Add(new DataXY());
                for (int i = 0; i < points.Length; i++)
                {
                    plotList[plotList.Count - 1].Add(points.Values[i][(int)(Constants.EPointVector.x)],
                                                     points.Values[i][(int)(Constants.EPointVector.y)]);

                }
                plotList[plotList.Count - 1].type = Constants.EDrawKind.PointCross;

                // The last point's color decides the color of the whole cross group, and an unset
                // (Empty) color falls back to red.
                if (points.color[points.Length - 1] == System.Drawing.Color.Empty)
                    plotList[plotList.Count - 1].color = System.Drawing.Color.Red;
                else
                    plotList[plotList.Count - 1].color = points.color[points.Length - 1];


            }
        }

        /// <summary>
        ///  creates lines BC
        /// </summary>
        /// <param name="points"></param>
        /// <param name="edges"></param>
        /// <param name="plotList"></param>
        public static void PlotEdgeBC(Data points, Data edges, ref List<DataXY> plotList)
        {
            if (points.Length > 0)
            {
                // Every edge is checked before anything is drawn, so a reference past the point
                // count throws with the list unchanged. For 10 points, index 11 throws while index
                // 10 maps to row 9.
                for (int i = 0; i < edges.Length; i++)
                    if (edges.Values[i][(int)(Constants.EEdgeVector.beg)] > points.Length ||
                        edges.Values[i][(int)(Constants.EEdgeVector.end)] > points.Length)
                        throw new Exception("Plot: PlotEdgeBC: undefined point(s) in 'Data edges'!!!");

                DataXY tmp;

                for (int i = 0; i < edges.Length; i++)
                {
                    
                    tmp = new DataXY();
                    
                    // Edge indices are converted to int and reduced by one, so an edge from 3 to 7
                    // reads rows 2 and 6 of points.
                    tmp.Add(points.Values[Convert.ToInt32(edges.Values[i][(int)(Constants.EEdgeVector.beg)]) - 1][(int)(Constants.EPointVector.x)],
                            points.Values[Convert.ToInt32(edges.Values[i][(int)(Constants.EEdgeVector.beg)]) - 1][(int)(Constants.EPointVector.y)]);
                    tmp.Add(points.Values[Convert.ToInt32(edges.Values[i][(int)(Constants.EEdgeVector.end)]) - 1][(int)(Constants.EPointVector.x)],
                            points.Values[Convert.ToInt32(edges.Values[i][(int)(Constants.EEdgeVector.end)]) - 1][(int)(Constants.EPointVector.y)]);
                    

                    // Only segments that Functions.IsLine accepts are added, each with its own
                    // edge's color; other edges are skipped without error.
                    if (Functions.IsLine(tmp))
                    {
                        plotList.Add(tmp);
                        plotList[plotList.Count - 1].type = Constants.EDrawKind.Line;
                        plotList[plotList.Count - 1].color = edges.color[i];

                    }
                }
            }
        }

        /// <summary>
        /// draws domains
        /// </summary>
        /// <param name="points"></param>
        /// <param name="areaGeometry"></param>
        /// <param name="plotList"></param>
        public static void PlotDomains(Data points, Data areaGeometry, ref List<DataXY> plotList)
        {
            if (points.Length > 0)
            {
                // This is the same pre-check as for edges, applied to all four corner references
                // of each area row.
                for (int i = 0; i < areaGeometry.Length; i++)
                    if (areaGeometry.Values[i][(int)(Constants.EAreaVector.Point1)] > points.Length ||
                        areaGeometry.Values[i][(int)(Constants.EAreaVector.Point2)] > points.Length ||
                        areaGeometry.Values[i][(int)(Constants.EAreaVector.Point3)] > points.Length ||
                        areaGeometry.Values[i][(int)(Constants.EAreaVector.Point4)] > points.Length)
                        throw new Exception("Plot: PlotDomains: undefined point(s) in 'Data AreaGeometry'!!!");

                DataXY tmp;
                for (int i = 0; i < areaGeometry.Length; i++)
                {
                    
                    tmp = new DataXY();
                    // Reads up to Npoints corner indices, and a value below 1 ends the list early.
                    // For example, a row whose third index is 0 yields only two corners.
                    for (int j = 0; j < (int)Constants.EAreaVector.Npoints; j++)
                    {
                        if (areaGeometry.Values[i][j] < 1)
                            break;
                        tmp.Add(points.Values[Convert.ToInt32(areaGeometry.Values[i][j])-1][(int)(Constants.EPointVector.x)],
                                points.Values[Convert.ToInt32(areaGeometry.Values[i][j])-1][(int)(Constants.EPointVector.y)]);

                    }
                    // Functions.IsArea decides whether the collected corners form a polygon to
                    // draw; rows it rejects are dropped.
                    if (Functions.IsArea(tmp))
                    {
                        plotList.Add(tmp);
                        plotList[plotList.Count - 1].type = Constants.EDrawKind.PolygonArea;
                        plotList[plotList.Count - 1].color = areaGeometry.color[i];
                    }
                }
            }
        }

        /// <summary>
        /// funkce pro zobrazeni elementu v siti
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="elementGeometry"></param>
        /// <param name="color"></param>
        /// <param name="plotList"></param>
        public static void PlotMesh(DataXY nodes, List <List<int[]>> elementGeometry, Color color,
                                     ref List<DataXY> plotList)
        {
            // elementGeometry is nested two levels deep, and each innermost int array lists the
            // one-based node indices of one element outline.
            if (nodes.Count > 0)
            {
                if (color == System.Drawing.Color.Empty)
                    color = System.Drawing.Color.Black;

                DataXY tmpVector2;
                for (int i = 0; i < elementGeometry.Count; i++)
                {
                    for (int j = 0; j < elementGeometry[i].Count; j++)
                    {
                        tmpVector2 = new DataXY();
                        for (int k = 0; k < elementGeometry[i][j].Length; k++)
                            tmpVector2.Add(nodes.x[elementGeometry[i][j][k] - 1], nodes.y[elementGeometry[i][j][k] - 1]);
                        // Repeats the first node at the end so the line closes the outline; a
                        // triangle 1, 2, 3 becomes the path 1, 2, 3, 1.
                        tmpVector2.Add(nodes.x[elementGeometry[i][j][0] - 1],
                                       nodes.y[elementGeometry[i][j][0] - 1]);

                        // Each element becomes its own Line item, so 50 elements add 50 entries,
                        // all in the same color.
                        plotList.Add(tmpVector2);
                        plotList[plotList.Count - 1].type = Constants.EDrawKind.Line;
                        plotList[plotList.Count - 1].color = color;
                    }
                }
            }
        }

        /// <summary>
        /// draws nodes 
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="color"></param>
        /// <param name="plotList"></param>
        public static void PlotNodes(DataXY nodes, Color color,
                                     ref List<DataXY> plotList)
        {
            if (nodes.Count > 0)
            {
                // All nodes share one PointCircle item. Type and color are set on every loop pass
                // but end the same, black when Empty is passed.
                plotList.Add(new DataXY());

                if (color == System.Drawing.Color.Empty)
                    color = System.Drawing.Color.Black;

                for (int i = 0; i < nodes.Count; i++)
                {
                    plotList[plotList.Count - 1].Add(nodes.x[i],
                                                     nodes.y[i]);
                    plotList[plotList.Count - 1].type = Constants.EDrawKind.PointCircle;
                    plotList[plotList.Count - 1].color = color;
                }
            }
        }
    }
}

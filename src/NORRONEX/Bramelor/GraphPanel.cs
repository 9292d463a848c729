/*
 * Plots one or more DataXY series in a white panel as crosses, circles, connected lines or filled
 * polygons. DrawGraph stores the series, computes axis bounds shared by all of them in SetMaxMin,
 * and invalidates. The Paint handler then lays out the plot rectangle from the current client size
 * in InitGraphics and draws captions and data in DrawData. GetPoint maps data coordinates to
 * pixels using both the bounds and that rectangle, so it gives sensible results only after both
 * steps. Resizing repaints but does not recompute bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace NORRONEX.Bramelor
{
    public class GraphPanel : UserControl
    {
        /// <summary>
        /// DrawGraph(List) keeps the caller's list itself, so later changes to it appear on the
        /// next paint without new bounds.
        /// </summary>
        private List<DataXY> dataXY;
        private String nameX;
        private String nameY;
        /// <summary>
        /// Axis bounds shared by all series and widened by SetMaxMin; GetPoint divides by their
        /// differences.
        /// </summary>
        private Double xMax;
        private Double xMin;
        private Double yMax;
        private Double yMin;
        /// <summary>
        /// Panel border and plot area in client pixels, recomputed on each paint from the current
        /// size.
        /// </summary>
        private Rectangle rPanel;
        private Rectangle rPlot;

        #region Names
        public String titleX
        {
            get { return nameX; }
            set { nameX = value; }
        }

        public String titleY
        {
            get { return nameY; }
            set { nameY = value; }
        }
        #endregion


        #region Constructor
        public GraphPanel()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphPanel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphPanel_Paint);
            this.ResumeLayout(false);

            // Redraw on resizing
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
        #endregion
        #region DrawGraph
        public void DrawGraph(List<DataXY> data)
        {
            dataXY = data;
            // Bounds must exist before painting because GetPoint uses them; Invalidate only
            // schedules the paint.
            SetMaxMin();
            this.Invalidate();
        }
        #endregion
        #region DrawGraph
        public void DrawGraph(DataXY data)
        {
            // A single series is wrapped in a new list so both overloads share the list-based
            // drawing.
            dataXY = new List<DataXY>();
            dataXY.Add(data);
            SetMaxMin();
            this.Invalidate();
        }
        #endregion

        #region GraphPanel_Paint
        private void GraphPanel_Paint(object sender, PaintEventArgs e)
        {
            // Drawing goes to the event's Graphics, with its clip region and buffer.
            Graphics g = e.Graphics;
            // InitGraphics runs before DrawData so rPlot matches the current size; with no data
            // only the blank panel and border are drawn.
            this.InitGraphics(g);
            if (this.dataXY != null)
            {
                this.DrawData(g);
            }
		}
        #endregion

        #region InitGraphics
        private void InitGraphics(Graphics g)
        {
            // Fill background
            g.Clear(Color.White);

            // Drawing graphs characteristics
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Draw panel borders
            rPanel = new Rectangle(0, 0, this.ClientRectangle.Width-1, this.ClientRectangle.Height-1);
            // The rectangle is one pixel smaller than the client area so its right and bottom
            // edges stay visible.
            g.DrawRectangle(Pens.DarkGray, rPanel);

            // Define plot size
            Padding plots = new Padding(40, 20, 25, 30);
            // Margins leave room for y captions on the left and x captions below; a 300 by 200
            // client gives a 299 by 199 panel and a plot at (40, 20) sized 234 by 149.
            rPlot = new Rectangle(plots.Left, plots.Top, rPanel.Width - plots.Left - plots.Right, rPanel.Height - plots.Top - plots.Bottom);
        }
        #endregion
        #region DrawData
        private void DrawData(Graphics g)
        {
            // Draw plot borders
            g.DrawRectangle(Pens.DarkGray,rPlot);

            // Set printing attributes
            Font font = new Font("Ariel", 8, FontStyle.Regular);
            SolidBrush drawBrush = new SolidBrush(Color.Black);

            // Draw x-line captions
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            // The minimum and maximum sit centred under the plot's left and right edges, with the
            // x title between them.
            g.DrawString(Common.DoubleToString(xMin), font, drawBrush, rPlot.Left, rPlot.Bottom + 2, format);
            g.DrawString(titleX, font, drawBrush, (rPlot.Left + rPlot.Right) / 2, rPlot.Bottom + 2, format);
            g.DrawString(Common.DoubleToString(xMax), font, drawBrush, rPlot.Right, rPlot.Bottom + 2, format);
    
            // Draw y-line captions
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            // Y limits are right-aligned 2 pixels left of the plot, centred on its bottom and top
            // edges.
            g.DrawString(Common.DoubleToString(yMin), font, drawBrush, rPlot.Left - 2, rPlot.Bottom, format);
            g.DrawString(Common.DoubleToString(yMax), font, drawBrush, rPlot.Left - 2, rPlot.Top, format);
            format.FormatFlags = StringFormatFlags.DirectionVertical;
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            // Vertical text runs top to bottom, so the title is drawn rotated by 180 degrees to
            // read upward; the rotation is about the origin, hence the negated coordinates, and it
            // is undone right after.
            g.RotateTransform(180);
            g.DrawString(titleY, font, drawBrush, -rPlot.Left, -((rPlot.Bottom + rPlot.Top) / 2 - 2), format);
            g.RotateTransform(-180);
            // Replaces the vertical flag for the point numbers drawn below; alignment stays
            // centred.
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;

            // Draw all of data
            for (int i = 0; i < dataXY.Count; i++)
            {
                Pen pen;
                // The brush is replaced for every series so labels and fills take the series
                // color.
                drawBrush.Dispose();
                // A series without a color is drawn in red.
                if (dataXY[i].color != Color.Empty)
                {
                    pen = new Pen(dataXY[i].color);
                    drawBrush = new SolidBrush(dataXY[i].color);
                }
                else
                {
                    pen = Pens.Red;
                    drawBrush = new SolidBrush(Color.Red);
                }

                switch (dataXY[i].type)
                {
                    case Constants.EDrawKind.PointCross:
                        for (int j = 0; j < dataXY[i].Count; j++)
                        {
                            this.DrawPointCross(g, pen, GetPoint(dataXY[i].x[j],dataXY[i].y[j]));
                            // Each point is labelled with its 1-based index, 6 pixels up and left
                            // of the cross.
                            g.DrawString((j + 1).ToString(), font, drawBrush, GetPoint(dataXY[i].x[j], dataXY[i].y[j]).X - 6, GetPoint(dataXY[i].x[j], dataXY[i].y[j]).Y - 6, format);
                        }
                        break;
                    case Constants.EDrawKind.PointCircle:
                        for (int j = 0; j < dataXY[i].Count; j++)
                        {
                            this.DrawPointCircle(g, pen, this.GetPoint(dataXY[i].x[j], dataXY[i].y[j]));
                        }
                        break;
                    case Constants.EDrawKind.Line:
                        // Joins consecutive points, so a series with one point draws nothing.
                        for (int j = 1; j < dataXY[i].Count; j++)
                        {
                            g.DrawLine(pen, this.GetPoint(dataXY[i].x[j - 1], dataXY[i].y[j - 1]), this.GetPoint(dataXY[i].x[j], dataXY[i].y[j]));
                        }
                        break;
                    case Constants.EDrawKind.PolygonArea:
                        // Filling needs at least three points; fewer throws and aborts the paint.
                        if (dataXY[i].Count < 3)
                            throw new Exception("Graph Panel: Draw data: Area plotting is imposible, too few points!!!");
                        g.FillPolygon(drawBrush, this.GetPointArray(dataXY[i]));
                        break;
                    // Any other kind, including EDrawKind.Empty, throws.
                    default:
                        throw new Exception("GrapPanel: DrawData: Unsupported type!!!");
                }
                // Pens.Red is a shared system pen and must not be disposed; only pens made here
                // are.
                if (pen != Pens.Red)
                    pen.Dispose();
            }
            drawBrush.Dispose();
            format.Dispose();
            font.Dispose();
        }
        #endregion

        #region SetMaxMin
        /// <summary>
        /// Takes the overall extremes across every series, so all series share one scale.
        /// </summary>
        private void SetMaxMin()
        {
            List<Double> xMaxsOfData = new List<Double>();
            List<Double> xMinsOfData = new List<Double>();
            List<Double> yMaxsOfData = new List<Double>();
            List<Double> yMinsOfData = new List<Double>();
            foreach (DataXY data in dataXY)
            {
                xMaxsOfData.Add(data.Xmax);
                xMinsOfData.Add(data.Xmin);
                yMaxsOfData.Add(data.Ymax);
                yMinsOfData.Add(data.Ymin);
            }
            xMax = Common.Max(xMaxsOfData);
            xMin = Common.Min(xMinsOfData);
            yMax = Common.Max(yMaxsOfData);
            yMin = Common.Min(yMinsOfData);
            // Add border for better visibility of points
            Double rec = 0.05*Math.Abs(xMax - xMin);
            xMax += rec;
            xMin -= rec;
            rec = 0.05*Math.Abs(yMax - yMin);
            yMax += rec;
            yMin -= rec;
            // When all values are equal the margin is zero, so the range is widened by 1 each way,
            // e.g. all x = 3 gives 2 to 4; this keeps GetPoint from dividing by zero.
            if (xMax == xMin)
            {
                xMax++;
                xMin--;
            }
            if (yMax == yMin)
            {
                yMax++;
                yMin--;
            }
        }
        #endregion

        #region DrawPointCross
        private void DrawPointCross(Graphics g, Pen pen, PointF point)
        {
            // A plus sign 4 pixels across, centred on the point.
            g.DrawLine(pen, point.X - 2, point.Y, point.X + 2, point.Y);
            g.DrawLine(pen, point.X, point.Y - 2, point.X, point.Y + 2);
        }
        #endregion

        #region DrawPointCircle
        private void DrawPointCircle(Graphics g, Pen pen, PointF point)
        {
            // A 4 by 4 circle centred on the point.
            RectangleF eliRec=new RectangleF();
            eliRec.Width=4;
            eliRec.Height=4;
            eliRec.Location=new PointF(point.X-2,point.Y-2);
            g.DrawEllipse(pen,eliRec);
        }
        #endregion
        #region GetPoint
        private PointF GetPoint(Double x, Double y)
        {
            // Linear map from the bounds to rPlot; y is measured down from yMax because screen y
            // grows downward, so (xMin, yMax) lands on the plot's top-left corner.
            return new PointF((float)((x - xMin) / (xMax - xMin) * rPlot.Width + rPlot.X),
                (float)((yMax - y) / (yMax - yMin) * rPlot.Height + rPlot.Y));
        }
        #endregion

        #region GetPointArray
        private PointF[] GetPointArray(DataXY data)
        {
            // Maps every point in order for FillPolygon.
            PointF[] points = new PointF[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                points[i] = this.GetPoint(data.x[i], data.y[i]);
            }
            return points;
        }
        #endregion
    }
}

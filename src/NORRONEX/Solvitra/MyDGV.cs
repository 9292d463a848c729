/*
 * A DataGridView subclass that, after each row is painted, draws that row's one-based number in
 * its row header, zero-padded to the digit count of the row total, and widens the header to fit.
 */
using System.Windows.Forms;


/*****************************************************************************/
/*****************************************************************************/
namespace NORRONEX.Solvitra 
{
    /*****************************************************************************/
    /*****************************************************************************/
    class MyDGV : DataGridView
    {
        public MyDGV()
            : base() { }


        /*********************************************************************/
        /********************      INHERITANCE       *************************/
        //ADD NUMERATION IN DATAGRID
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            string RowIdx = (e.RowIndex + 1).ToString();

            // Pads with leading zeros so all numbers have the same width; with 120 rows, row index
            // 4 becomes "005".
            while (RowIdx.Length < this.RowCount.ToString().Length)
                RowIdx = "0" + RowIdx;

            System.Drawing.SizeF sz = e.Graphics.MeasureString(RowIdx, this.Font);
            // The header width only grows, to the text width plus a 20-pixel margin, and is never
            // reduced here.
            if (this.RowHeadersWidth < (int)(sz.Width + 20))
                this.RowHeadersWidth = (int)(sz.Width + 20);

            System.Drawing.Brush b = System.Drawing.SystemBrushes.ControlText;
            e.Graphics.DrawString(RowIdx, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - sz.Height) / 2));

            base.OnRowPostPaint(e);
        }
    }
}

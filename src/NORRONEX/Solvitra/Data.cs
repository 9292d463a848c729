using System.Collections.Generic;
using System.Drawing;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Table of rows of equal width (points, edges or domains), each row a Tensor with a colour.
    /// </summary>
    public class Data
    {
        private int _width;
        private List<Tensor> _values = new List<Tensor>();
        /// <summary>
        /// colour of each row, by row index
        /// </summary>
        public List<Color> color = new List<Color>();

        /// <summary>
        /// empty table, rows of width entries
        /// </summary>
        public Data(int width)
        {
            _width = width;
        }

        /// <summary>
        /// copy constructor; the rows are copied, so the copy can be changed on its own
        /// </summary>
        public Data(Data instance)
            : this(instance._width)
        {
            for (int i = 0; i < instance.Length; i++) Add(instance._values[i], instance.color[i]);
        }

        public int Width
        {
            get { return _width; }
        }

        /// <summary>
        /// number of rows
        /// </summary>
        public int Length
        {
            get { return _values.Count; }
        }

        public List<Tensor> Values
        {
            get { return _values; }
        }

        /// <summary>
        /// appends a copy of row
        /// </summary>
        public void Add(Tensor row, Color color)
        {
            _values.Add(new Tensor(row));
            this.color.Add(color);
        }

        /// <summary>
        /// new table with copies of count rows from index
        /// </summary>
        public Data GetRange(int index, int count)
        {
            Data range = new Data(_width);
            for (int i = index; i < index + count; i++) range.Add(_values[i], color[i]);
            return range;
        }
    }
}

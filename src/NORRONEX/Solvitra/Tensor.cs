using System;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Vector of doubles; models keep their parameters in it, indexed by their enums.
    /// </summary>
    public class Tensor
    {
        private double[] _values;

        /// <summary>
        /// n zeros
        /// </summary>
        public Tensor(int n)
        {
            _values = new double[n];
        }

        /// <summary>
        /// copy constructor; the copy shares no storage with instance
        /// </summary>
        public Tensor(Tensor instance)
        {
            _values = (double[])instance._values.Clone();
        }

        public double this[int i]
        {
            get { return _values[i]; }
            set { _values[i] = value; }
        }

        /// <summary>
        /// number of entries
        /// </summary>
        public int how_many_lines
        {
            get { return _values.Length; }
        }

        /// <summary>
        /// sets every entry back to 0
        /// </summary>
        public void Clear()
        {
            Array.Clear(_values, 0, _values.Length);
        }
    }
}

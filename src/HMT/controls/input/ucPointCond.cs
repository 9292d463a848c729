using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace HMT.controls.input
{
    /// <summary>
    /// Assigns initial and point boundary conditions to points: one row per condition with its
    /// name and the numbers of its points typed as text, such as 1-4;7.
    /// </summary>
    public class ucPointCond : UserControl
    {
        Data _points = new Data((int)Constants.EPointVector.Count);
        /// <summary>
        /// Text box of each row; its Tag holds the point column it sets and the condition index.
        /// </summary>
        List<TextBox> _tbPoints = new List<TextBox>();

        public event EventHandler PropChanged;

        public ucPointCond()
        {
            AutoScroll = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Data Points
        {
            get { return _points; }
            set
            {
                _points = new Data(value);
                LoadText();
            }
        }

        /// <summary>
        /// Builds one row per condition; each box shows the points that hold its index.
        /// </summary>
        public void Actualization(List<LC.IC> initCond, List<LC.BC.Point> bc, Data points)
        {
            _points = new Data(points);
            Controls.Clear();
            _tbPoints.Clear();
            int y = AddRows("Initial conditions", initCond, (int)Constants.EPointVector.InitCond, 3);
            AddRows("Boundary conditions", bc, (int)Constants.EPointVector.BoundCond, y);
            LoadText();
        }

        int AddRows(string title, IList conditions, int column, int y)
        {
            Label header = new Label();
            header.AutoSize = true;
            header.Location = new Point(3, y);
            header.Text = title;
            Controls.Add(header);
            for (int i = 0; i < conditions.Count; i++)
            {
                y += 26;
                Label name = new Label();
                name.Location = new Point(13, y + 3);
                name.Size = new Size(110, 20);
                name.Text = conditions[i].ToString();
                TextBox tbPoints = new TextBox();
                tbPoints.Location = new Point(125, y);
                tbPoints.Name = "tbPoints" + column + "_" + i;
                tbPoints.Size = new Size(130, 20);
                tbPoints.Tag = new int[] { column, i };
                tbPoints.Leave += new EventHandler(tbPoints_Leave);
                _tbPoints.Add(tbPoints);
                Controls.Add(name);
                Controls.Add(tbPoints);
            }
            return y + 36;
        }

        void LoadText()
        {
            foreach (TextBox tbPoints in _tbPoints)
            {
                int[] tag = (int[])tbPoints.Tag;
                List<int> numbers = new List<int>();
                for (int i = 0; i < _points.Length; i++)
                    if (_points.Values[i][tag[0]] == tag[1]) numbers.Add(i + 1);
                tbPoints.Text = NumbersToText(numbers);
            }
        }

        /// <summary>
        /// Writes sorted point numbers as ranges: 1, 2, 3, 4, 7 gives "1-4;7".
        /// </summary>
        static string NumbersToText(List<int> numbers)
        {
            string text = "";
            for (int i = 0; i < numbers.Count; i++)
            {
                int first = numbers[i];
                while (i + 1 < numbers.Count && numbers[i + 1] == numbers[i] + 1) i++;
                text += (text == "" ? "" : ";") + (numbers[i] == first ? first.ToString() : first + "-" + numbers[i]);
            }
            return text;
        }

        /// <summary>
        /// The listed points get the row's condition; points that held it and are no longer listed
        /// get -1.
        /// </summary>
        void tbPoints_Leave(object sender, EventArgs e)
        {
            TextBox tbPoints = (TextBox)sender;
            int[] tag = (int[])tbPoints.Tag;
            string text;
            List<int> numbers;
            try
            {
                Functions.ReadTextInputOfPoints(tbPoints.Text, _points.Length, out text, out numbers);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Points", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadText();
                return;
            }
            tbPoints.Text = text;
            for (int i = 0; i < _points.Length; i++)
            {
                if (numbers.Contains(i + 1))
                    _points.Values[i][tag[0]] = tag[1];
                else if (_points.Values[i][tag[0]] == tag[1])
                    _points.Values[i][tag[0]] = -1;
            }
            if (PropChanged != null)
                PropChanged(this, EventArgs.Empty);
        }
    }
}

/*
 * Shows Color values as owner-drawn swatches with their names, in a drop-down that takes no typed
 * text. LoadColors fills the items from one of two sources, and OnDrawItem paints each row.
 * SelectedColor maps a colour to an index by its ARGB value and appends the colour when no item
 * matches. The _setting flag brackets every selection made in code, so OnSelectedIndexChanged
 * raises ColorChanged only when the user picks an item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Combo box of colour swatches. Extended offers all named colours, otherwise a short list of
    /// plain ones; a colour that the list lacks is added when it is set.
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        static readonly Color[] _plainColors = { Color.Black, Color.White, Color.Gray, Color.Red, Color.Orange,
            Color.Yellow, Color.Green, Color.Cyan, Color.Blue, Color.Magenta, Color.Brown };
        bool _extended = true;
        /// <summary>
        /// true while the colour is set in code, so ColorChanged tells only of the user's choice
        /// </summary>
        bool _setting = false;

        public event ColorChangedHandler ColorChanged;

        public ColorComboBox()
        {
            // Owner drawing sends every row through OnDrawItem, and the drop-down list refuses
            // typed text, so every item stays a Color, as the casts below expect.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            LoadColors();
        }

        [DefaultValue(true)]
        public bool Extended
        {
            get { return _extended; }
            set
            {
                // Read before LoadColors empties the list, because emptying it drops the
                // selection. Writing it back reselects it or appends it, so Navy chosen from the
                // full list becomes a twelfth item of the plain one.
                Color selected = SelectedColor;
                _extended = value;
                LoadColors();
                SelectedColor = selected;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SelectedColor
        {
            get { return SelectedIndex > -1 ? (Color)SelectedItem : Color.Empty; }
            set
            {
                _setting = true;
                int index = -1;
                // The loop has no break, so the last match wins: Aqua and Cyan share an ARGB
                // value, and setting Aqua in the full list selects Cyan. Color.Empty skips both
                // the search and the add, leaving index at -1, which clears the selection.
                for (int i = 0; i < Items.Count && value != Color.Empty; i++)
                    if (((Color)Items[i]).ToArgb() == value.ToArgb()) index = i;
                if (index < 0 && value != Color.Empty) index = Items.Add(value);
                SelectedIndex = index;
                _setting = false;
            }
        }

        void LoadColors()
        {
            Items.Clear();
            if (_extended)
            {
                // KnownColor also names system colours such as Control, whose values come from the
                // system settings; those are skipped.
                foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
                    if (!Color.FromKnownColor(known).IsSystemColor) Items.Add(Color.FromKnownColor(known));
            }
            else
                foreach (Color color in _plainColors) Items.Add(color);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index > -1)
            {
                Color color = (Color)Items[e.Index];
                // Worked size: a row 15 px high gives a swatch 30 by 10 px, starting 2 px in from
                // the row's corner.
                Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 2 * e.Bounds.Height, e.Bounds.Height - 5);
                using (SolidBrush brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(color.Name, e.Font, brush, swatch.Right + 3, e.Bounds.Top);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_setting && ColorChanged != null)
                ColorChanged(this, new ColorChangeArgs(SelectedColor));
        }
    }
}

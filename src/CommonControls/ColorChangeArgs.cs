/*
 * Carries one Color as an event payload, stored in a public field set by the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace CommonControls
{
    public class ColorChangeArgs : EventArgs
    {
        public Color color;

        public ColorChangeArgs(Color color)
        {
            this.color = color;
        }
    }
}

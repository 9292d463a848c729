/*
 * Declares the handler signature for colour change events, which receive the sender and a
 * ColorChangeArgs.
 */
using System.Windows.Forms;

namespace CommonControls
{
    public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);
}

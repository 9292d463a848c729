using System.Drawing;
using System.Windows.Forms;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Class for logging text (inheriting from TextBox with easy methods for appending Log).
    /// </summary>
    public class LogLabel : TextBox, ILog
    {
        /// <summary>
        /// Constructor of the log label.
        /// </summary>
        public LogLabel()
        {
            ReadOnly = true;
            BackColor = Color.White;
            Text = "";
            Multiline = true;
            // Wrapping is off so long lines scroll sideways through the horizontal bar set below,
            // not breaking across rows.
            WordWrap = false;
            BorderStyle = BorderStyle.FixedSingle;
            ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Write text to forms.
        /// </summary>
        /// <param name="text"></param>
        public void Write(string text)
        {
            AppendText(text);
            // Moving the caret to the end before scrolling keeps the newest text in view; without
            // it the view stays wherever the user last left it.
            SelectionStart = Text.Length;
            ScrollToCaret();
        }

        /// <summary>
        /// Writes text to form and add the end of line end line sign.
        /// </summary>
        /// <param name="line"></param>
        public void WriteLine(string line)
        {
            // A multiline TextBox needs "\r\n" to start a new row; a bare "\n" does not break the
            // line.
            AppendText(line + "\r\n");
            SelectionStart = Text.Length;
            ScrollToCaret();
        }

        /// <summary>
        /// Writes end line sign.
        /// </summary>
        public void WriteLine()
        {
            AppendText("\r\n");
            SelectionStart = Text.Length;
            ScrollToCaret();
        }
    }
}

using System.ComponentModel;
using System.Windows.Forms;


namespace NORRONEX.Welvirel.Controls
{
	/// <summary>
	/// Text box that can turn Enter into a Tab press to move focus to the next control.
	/// </summary>
	public class WelvirelTextBox : TextBox
	{

        [System.ComponentModel.DefaultValue( true )]
        public new bool SelectNextControlOnEnter
        {
            // The base text box keeps its own flag, so it is set as well.
            get { return _sncoe; } set { _sncoe = base.SelectNextControlOnEnter = value; }
        }
        bool _sncoe = true;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Marking Enter as handled keeps it from reaching the base handler; the Tab is sent as
            // a keystroke instead.
            if ( _sncoe && e.KeyChar == '\r' )
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            else
                base.OnKeyPress(e);
        }
	}
}

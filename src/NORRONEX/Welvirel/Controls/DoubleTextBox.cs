/*
 * Keeps a double beside the text of a Windows Forms text box. Constants fixes en-US number
 * formatting once, and every parse first swaps a comma for its decimal point. Typed text is
 * checked only when focus leaves: the number is then clamped to Minimum and Maximum, shown in
 * Format, and ValueChanged is raised. Setting Text or Value stores a number without clamping or
 * raising the event.
 */
using System;               
using System.ComponentModel;
using System.Windows.Forms; 

namespace NORRONEX.Welvirel.Controls
{
    public static class Constants
    {
        public static string DecimalSeparator;
        public static string BadDecimalSeparator;
        public static System.Globalization.CultureInfo FormatProvider;

        /// <summary>
        /// With en-US fixed, DecimalSeparator is "." and BadDecimalSeparator is ",", so typed "3,5"
        /// parses as 3.5.
        /// </summary>
        static Constants()
        {
            FormatProvider = new System.Globalization.CultureInfo("en-US");
            DecimalSeparator = FormatProvider.NumberFormat.NumberDecimalSeparator;
            if (DecimalSeparator == ",")
                BadDecimalSeparator = ".";
            else
                BadDecimalSeparator = ",";
        }
    }

    [DefaultEvent("ValueChanged")]
    public class DoubleTextBox : WelvirelTextBox
    {
        /// <summary>
        /// _x holds NaN when the text holds no number.
        /// </summary>
        double _x = 0;
        double _min = Double.NegativeInfinity;
        double _max = Double.PositiveInfinity;
        string _format = "";

        #region ValueChangedEvent
        /// <summary>
        /// A handler that will dispatch the ValueChanged event
        /// </summary>
        EventHandler valueChanged;
        /// <summary>
        /// An event that occurs when the Value property changes (by
        /// keyboard but not by other method)
        /// </summary>
        public event EventHandler ValueChanged
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls do
            // not lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { valueChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { valueChanged -= value; }
        }
        #endregion

        #region "Nazaci" vlastnosti
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Text set in code is parsed into _x at once, unclamped and without ValueChanged;
                // unparsable text gives NaN, and null leaves _x unchanged.
                base.Text = value;
                if (value != null)
                {
                    if (!double.TryParse(value.Replace(NORRONEX.Welvirel.Controls.Constants.BadDecimalSeparator, NORRONEX.Welvirel.Controls.Constants.DecimalSeparator),
                          System.Globalization.NumberStyles.Float,
                          NORRONEX.Welvirel.Controls.Constants.FormatProvider, 
                          out _x))
                        _x = Double.NaN;
                }
            }
        }

        #endregion

        #region Nove vlastnosti
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Value
        {
            get
            {
                return _x;
            }
            set
            {
                // Setting NaN clears the text only if it still shows a number, so text that
                // already fails to parse stays as typed.
                if (Double.IsNaN(value))
                {
                    double tmp;
                    if (Double.TryParse(base.Text.Replace(NORRONEX.Welvirel.Controls.Constants.BadDecimalSeparator, NORRONEX.Welvirel.Controls.Constants.DecimalSeparator),
                          System.Globalization.NumberStyles.Float,
                          NORRONEX.Welvirel.Controls.Constants.FormatProvider,
                          out tmp))
                        base.Text = "";
                    _x = value;
                }
                else
                {
                    // Minimum and Maximum are not applied here, and OnLeave clamps only when the
                    // parsed text differs from _x.
                    _x = value;
                    // Shows the value in Format, as leaving the box does.
                    base.Text = value.ToString(_format, NORRONEX.Welvirel.Controls.Constants.FormatProvider);
                }
            }
        }

        [DefaultValue(Double.NegativeInfinity)]
        public double Minimum
        {
            get
            {
              return _min;
            }
            set
            {
                // This keeps _min at or below _max: with Maximum 10, setting Minimum to 20 raises
                // Maximum to 20.
                _min = value ;
                _max = Math.Max(_max, _min);
            }
        }

        [DefaultValue(Double.PositiveInfinity)]
        public double Maximum
        {
            get { return _max; }
            set 
            {
                // Likewise, with Minimum 5, setting Maximum to 2 lowers Minimum to 2.
                _max = value;
                _min = Math.Min(_max, _min);
            }
        }

        [DefaultValue("")]
        public string Format
        { 
            get { return _format; }
            set
            {
                _format = value;
                // The current value is reformatted at once; a NaN value shows as "NaN".
                base.Text = _x.ToString(_format, NORRONEX.Welvirel.Controls.Constants.FormatProvider);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEmpty
        {
            // Only an empty string counts, so unparsed typed text makes this false until focus
            // leaves.
            get { return this.Text == ""; }
        }
        #endregion

        /// <summary>
        /// Unparsable text becomes empty with NaN and no event. A number that differs from _x is
        /// clamped, stored, reformatted and announced: with a range of 0 to 100, typing "150" shows
        /// 100. A number equal to _x leaves the text as typed, and base.OnLeave runs last, so Leave
        /// handlers see the updated value.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            double x;
            if (!double.TryParse(base.Text.Replace(NORRONEX.Welvirel.Controls.Constants.BadDecimalSeparator, NORRONEX.Welvirel.Controls.Constants.DecimalSeparator),
                                     System.Globalization.NumberStyles.Float,
                                     NORRONEX.Welvirel.Controls.Constants.FormatProvider,
                                     out x))
            {
                _x = Double.NaN;
                base.Text = "";
            }
            else if (_x != x)
            {
                x = Math.Max(Math.Min(x, _max), _min);
                _x = x;
                base.Text = _x.ToString(_format, NORRONEX.Welvirel.Controls.Constants.FormatProvider);
                if (valueChanged != null) valueChanged(this, EventArgs.Empty);
            }
            base.OnLeave(e);
        }
    }
}

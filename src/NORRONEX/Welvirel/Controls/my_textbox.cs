/*
 * Provides two text boxes for input forms. The base TextBox turns Enter into a Tab key press so
 * focus moves on, and IntegerTextBox keeps an integer value in step with its text. The Text setter
 * parses integers, the Value and Format setters write formatted text, and Minimum and Maximum keep
 * the range ordered and pull the stored value inside it. Typed input is checked only when focus
 * leaves the box: the text is read as a decimal number, rounded, clamped, written back and
 * reported through ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORRONEX.Solvitra;
using System.Globalization;

namespace NORRONEX.Welvirel.Controls
{
    // TEXTBOX
    /// <summary>
    /// TextBox that can move the focus to the next control on Enter
    /// </summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        [DefaultValue(true)]
        public bool SelectNextControlOnEnter
        {
            get
            {
                return _sncoe;
            }
            set
            {
                _sncoe = value;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // '\r' is the character Enter produces. Marking it handled keeps it out of the text,
            // and the queued Tab moves focus to the next control in tab order.
            if (_sncoe && e.KeyChar == '\r')
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            else
                base.OnKeyPress(e);
        }

        /// <summary>
        /// Starts true to match the DefaultValue attribute, so the designer writes the property
        /// only when it is switched off.
        /// </summary>
        private bool _sncoe = true;

    }


    // INTEGERTEXTBOX
    /// <summary>
    /// TextBox that gets only int type
    /// <item name="min" using="Minimum"/>
    /// <item name="value" using="Value"/>
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class IntegerTextBox :
                            TextBox
    {

        #region Private
        /// <summary>
        /// Current integer value, which the setters and OnLeave update together with the text.
        /// </summary>
        private int _x;
        private int _default;
        private int _min;
        private int _max;
        #endregion

        private string _format = "";

        #region Constructors

        /// <summary>
        /// Creates instance of IntegerTextBox class
        /// </summary>
        public IntegerTextBox()
            : base()
        {
            _default = 0;
            _max = int.MaxValue;
            _min = int.MinValue;
            _x = _default;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Value was changed
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion Events

        #region Private Methods

        private static bool TryParse(string text, out int val)
        {
                return int.TryParse(text, out val);
        }

        #endregion Private Methods

        #region Public Properties

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Text that is not a plain integer, such as "2.5" or "", sets the value to 0 but
                // keeps the text. No range check and no ValueChanged happen here.
                if (!TryParse(value, out _x))
                    _x = 0;
            }
        }
        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public virtual int Value
        {
            get
            {
                return _x;
            }
            set
            {
                // Does not clamp to the range and does not raise ValueChanged.
                _x = value;
                base.Text = value.ToString(_format);
            }
        }

        /// <summary>
        /// Gets or sets the minimum
        /// </summary>
        [DefaultValue(int.MinValue)]
        public int Minimum
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
                // Raising the minimum past the maximum drags the maximum along. With the range <0,
                // 10> and value 5, setting Minimum to 20 gives <20, 20> and value 20.
                _max = Math.Max(_max, _min);
                if (_x < _min)
                {
                    Value = _min;
                }
            }
        }


        /// <summary>
        /// Gets or sets the maximum
        /// </summary>
        [DefaultValue(int.MaxValue)]
        public int Maximum
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
                // The same rule works the other way: with <0, 10>, setting Maximum to -5 gives
                // <-5, -5>, and any value above it becomes -5.
                _min = Math.Min(_max, _min);
                if (_x > _max)
                {
                    Value = _max;
                }
            }
        }
        /// <summary>
        /// Gets or sets the string format
        /// </summary>
        [DefaultValue("")]
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
                // Reformats the current value at once, so the format "D3" shows 7 as "007".
                base.Text = _x.ToString(_format);
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public bool IsEmpty
        {
            get
            {
                return (Text == "");
            }
        }

        public string ToolTipString
        {
            get
            {
                // With the range <0, 5> this reads "Insert value <0, 5>".
                return "Insert value <" + Minimum + ", " + Maximum + ">";
            }
        }

        #endregion Public Properties

        #region Protected Methods

        protected override void OnLeave(EventArgs e)
        {
            double number;
            // Every Constants.BadDecimalSeparator is turned into Constants.DecimalSeparator before
            // parsing with Constants.FormatProvider. NumberStyles.Float also accepts exponent
            // forms.
            if (!double.TryParse(Text.Replace(Constants.BadDecimalSeparator, Constants.DecimalSeparator),
                                NumberStyles.Float,
                                Constants.FormatProvider,  out number))
            {
                // Unparsable text, including an empty box, resets the value to 0 and clears the
                // text without raising ValueChanged.
                _x = _default;
                base.Text = "";
            }
            else
            {
                // Decimal input is accepted, rounded half to even, then clamped before it is
                // converted, so a number beyond the int range ends at the limit: "7.6" gives 8,
                // "2.5" gives 2, and with the range <0, 5> "7.6" ends as 5.
                number = Math.Max(Math.Min(Math.Round(number), _max), _min);
                _x = Convert.ToInt32(number);
                base.Text = _x.ToString(_format, Constants.FormatProvider);
                // Raised on every leave with a number, even when the value did not change.
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
            // Runs after the value is settled, so Leave handlers see the corrected text and value.
            base.OnLeave(e);
        }

        #endregion Protected Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IntegerTextBox
            // 
            this.ResumeLayout(false);

        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    public static class ControlsHelper
    {
        /// <summary>
        /// The result is truncated toward zero, not rounded: 10 scaled by 1.55 gives 15.
        /// </summary>
        public static Int32 Scale(this Int32 i, float factor)
        {
            return (int)(i * factor);
        }

        public static void InvalidateAndUpdate(this Control c)
        {
            c.Invalidate();
            c.Update();
        }

        public static void AddAndDockFill(this Control c, Control inner)
        {
            inner.Dock = System.Windows.Forms.DockStyle.Fill;
            c.Controls.Add(inner);
        }

        public static Control Position(this Control c, Int32 left, Int32 top, Int32 width, Int32 height)
        {
            c.Left = left;
            c.Top = top;
            c.Width = width;
            c.Height = height;
            return c;
        }

        public static Control Position(this Control c, Rectangle rect)
        {
            return Position(c, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        public static Control AnchorAll(this Control c)
        {
            c.Anchor =   AnchorStyles.Bottom
                       | AnchorStyles.Left
                       | AnchorStyles.Right
                       | AnchorStyles.Top;
            return c;
        }

        public static Control AddTo(this Control c, Control.ControlCollection collection)
        {
            collection.Add(c);
            return c;
        }
		
		public static Control AnchorLeftTopRight(this Control c)
		{
			c.Anchor = 				 AnchorStyles.Left
									| AnchorStyles.Right
									| AnchorStyles.Top;
			return c;
		}

        /// <summary>
        /// Walks up the parent chain and returns null when no ancestor is a Form. The control
        /// itself is never checked.
        /// </summary>
        public static Form FindForm(this Control c)
        {
            Control parent = c.Parent;
            while (parent != null && !(parent is Form))
            {
                parent = parent.Parent;
            }

            return parent as Form;
        }

        /// <summary>
        /// Parses a string into decimal according to the 
        /// CurrentCulture.NumberFormat.
        /// Returns null if unsuccessful.
        /// </summary>
        public static Decimal? DecimalCultureParse(string s)
        {
            var decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            //If the parameter contains both decimal separators, something is strange, and we throw an exception
            if (s.Contains('.') && s.Contains(','))
                throw new Exception(string.Format(
                    "Cannot determine the number format of {0}", s)
                    );

            //When in doubt, we assume that the user input decimals with a '.'
            //This is very often the case anyway, since it is more used in the world of programming.
            //Also, after an artificial mapping of '.' to decimalSeparator, Decimal.TryParse will work
            if (decimalSeparator == ".")
                s = s.Replace(',', '.');
            else if (decimalSeparator == ",")
                s = s.Replace('.', ',');

            return Util.TryParseToDecimal(s);

        }

        /// <summary>
        /// Validates the format of the string with respect of the CurrentCulture.NumberFormat
        /// Returns true if all characters are either numbers or the decimal separator,
        /// and the decimal separator is only used once
        /// </summary>
        public static bool IsValidDecimal(string s)
        {
            var decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            
            //Disallow a decimal string to start with a decimal seperator
            //Any string starting with a separator is invalid    
            if (s.StartsWith(".") || s.StartsWith(","))
                return false;

            //The use of both of the decimal separators in the same string is not allowed
            if (s.Contains('.') && s.Contains(','))
                return false;

            //When in doubt, we assume that the user input decimals with a '.'
            //This is very often the case anyway, since it is more used in the world of programming.
            //Also, after an artificial mapping of '.' to decimalSeparator, Decimal.TryParse will work
            if (decimalSeparator == ".")
                s = s.Replace(',', '.');
            else if (decimalSeparator == ",")
                s = s.Replace('.', ',');

            //Once again, decimal point was assumed to be the default, but if it's not, another decimal separator will be used
            var checkValidDecimal = s.ToCharArray().All(c => (Char.IsNumber(c) || c.ToString() == decimalSeparator));

            if (checkValidDecimal)
                return true;
            else
                return false;

        }
    }
}

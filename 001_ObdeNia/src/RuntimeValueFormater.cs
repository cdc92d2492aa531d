/*
 * Turns a variable's runtime string into display text. Numeric types are parsed with the en-US
 * format, checked against the type's valid range and formatted. Datetime values are read as
 * seconds and shown as dates. Other types pass through unchanged.
 */
namespace ObdeNia
{
    public class RuntimeValueFormater
    {
        /// <summary>
        /// Returned for numbers outside ValidMin to ValidMax; IsValidValue tests for exactly this
        /// string.
        /// </summary>
        public const string ELEGAL_VALUE = "--.-";
        public const string DATETIME_FORMAT = "dddd d. MMMM yyyy  HH:mm";
        public const string NUMBER_FORMAT = "0.0";

        /// <summary>
        /// Creates instance
        /// </summary>
        public RuntimeValueFormater(Solution.CydevioVariable cydevioVariable)
        {
            Variable = cydevioVariable;
        }

        /// <summary>
        /// Variable to be formated
        /// </summary>
        public Solution.CydevioVariable Variable { get; set; }

        /// <summary>
        /// Format string to use
        /// </summary>
        public string Format { get; set; }


        public string GetValue(string format)
        {
            if (Solution.BravoRix.IsNumeric(Variable.ValueType))
            {
                double value;
                // A null or unparsable value gives an empty string, which IsValidValue still
                // counts as valid.
                if (Variable.RuntimeValue != null && double.TryParse(Variable.RuntimeValue, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out value))
                {
                    // Datetime values are converted before the range check, so ValidMin and
                    // ValidMax never apply to them.
                    if (Variable.ValueType.Name == Keywords.DateTime)
                    {
                        System.DateTime date = ToolFunc.SecondsToDateTime((long) value);
                        if(string.IsNullOrEmpty(format))
                            format = DATETIME_FORMAT;

                        return date.ToString(format, Glob.NumberFormat);
                    }
                    else if (value > Variable.ValueType.ValidMax || value < Variable.ValueType.ValidMin)
                        return ELEGAL_VALUE;
                    else
                    {
                        if(string.IsNullOrEmpty(format))
                            format = NUMBER_FORMAT;
                        // With the default "0.0" format, a runtime value of 23.46 becomes 23.5.
                        return value.ToString(format, Glob.NumberFormat);
                    }
                }
                else
                    return string.Empty;
            }
            else
            {
                return Variable.RuntimeValue ?? string.Empty;
            }
        }

        public string GetValue()
        {
            return GetValue(Format);
        }

        public bool IsValidValue()
        {
            return GetValue(Format) != ELEGAL_VALUE;
        }
    }
}

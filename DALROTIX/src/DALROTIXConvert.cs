using System;
using System.Globalization;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Converts text into numbers, dates and safe strings; text that cannot be read gives 0, or
    /// today for a date.
    /// </summary>
    public class DALROTIXConvert
    {
        /// <summary>Null, empty or only white space</summary>
        public static bool IsBlank(string input)
        {
            return input == null || input.Trim().Length == 0;
        }

        /// <summary>Null gives an empty string</summary>
        public static string NotEmpty(string input)
        {
            return input ?? "";
        }

        /// <summary>The text reads as a number</summary>
        public static bool IsNumeric(string input)
        {
            double result;
            return !IsBlank(input) && double.TryParse(input, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
        }

        public static double Double(string input)
        {
            double result;
            if (IsBlank(input) || !double.TryParse(input, NumberStyles.Any, CultureInfo.CurrentCulture, out result))
            {
                return 0.0;
            }
            return result;
        }

        /// <summary>The whole number of the text, rounded when it has decimals</summary>
        public static int Int(string input)
        {
            return (int)Math.Round(Double(input), MidpointRounding.AwayFromZero);
        }

        public static DateTime ToDateTime(string input)
        {
            DateTime result;
            if (IsBlank(input) || !DateTime.TryParse(input, out result))
            {
                return DateTime.Today;
            }
            return result;
        }

        /// <summary>The input cut to at most max characters; null stays null</summary>
        public static string maxString(string input, int max)
        {
            if (input == null || input.Length <= max)
            {
                return input;
            }
            return input.Substring(0, max);
        }

        /// <summary>A value to put between single quotes in a DataTable.Select filter</summary>
        public static string SearchString(string input)
        {
            return NotEmpty(input).Replace("'", "''");
        }

        /// <summary>The name with the characters a file name cannot hold replaced by '_'</summary>
        public static string ValidFileName(string input)
        {
            string name = NotEmpty(input);
            foreach (char c in "\\/:*?\"<>|")
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>The value rounded to the number of decimals the way the type says</summary>
        public static double Rounding(enRoundingType type, int decimals, double value)
        {
            double factor = Math.Pow(10, decimals);
            switch (type)
            {
                case enRoundingType.Nearest:
                    return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
                case enRoundingType.Up:
                    return Math.Ceiling(value * factor) / factor;
                case enRoundingType.Down:
                    return Math.Floor(value * factor) / factor;
                default:
                    return value;
            }
        }
    }
}

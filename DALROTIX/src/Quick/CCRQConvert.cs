using System;
using System.Collections.Generic;
using System.Globalization;

namespace DALROTIX.Quick
{
    /// <summary>
    /// A class to converr XML strings into numbers or data types useful to users.
    /// Also a class to format numbers for QuickBooks
    /// </summary>
    public class CCRQConvert
        : DALROTIXConvert
    {
        /// <summary>Static Constructor</summary>
        static CCRQConvert() { }

        /// <summary>
        /// Return a string for a value = guaranteed at least scale of 0
        /// </summary>
        /// <param name="inValue">A double, default is 0.0 if no document is presesnt, also converts blank data, including nulls, to 0.0</param>
        /// <returns>Returns a string for a value = guaranteed at least scale of 0</returns>
        public static string Amount(double inValue)
        {
            try //just to be safe
            {
                // Always two decimal places. Example: 3.456 gives "3.46", and -0.5 gives "-0.50".
                return inValue.ToString("#######0.00", CultureInfo.InvariantCulture);
            }
            catch
            {
                return "0.00";
            }
        }

        /// <summary>
        /// Return a string for a value = up to 5 decimal places
        /// </summary>
        /// <param name="inValue">A double, default is 0.0 if no document is presesnt, also converts blank data, including nulls, to 0.0</param>
        /// <returns>Returns a string for a value = up to scale of 5</returns>
        public static string Quantity(double inValue)
        {
            try //just to be safe
            {
                // Up to five decimal places, with trailing zeros dropped. Example: 2.5 gives
                // "2.5", 1.234567 gives "1.23457", and 4 gives "4". The fallback "0.00" has a
                // different form.
                return inValue.ToString("######0.#####", CultureInfo.InvariantCulture);
            }
            catch
            {
                return "0.00";
            }
        }

        /// <summary>
        /// Return a double for a value rounded to 5 decimal places
        /// </summary>
        /// <param name="inValue">A double, default is 0.0 if no document is presesnt, also converts blank data, including nulls, to 0.0</param>
        public static double QuantityRound(double inValue)
        {
            // Rounds to 5 decimal places, which is the same precision Quantity prints.
            return DALROTIXConvert.Rounding(enRoundingType.Nearest, 5, inValue);
        }

        /// <summary>
        /// Return a string for a value that is a price/rate
        /// </summary>
        /// <remarks>
        /// <para>Price is defined in QuaickBooks as an amount with more precision than a currency amount.  </para>
        /// </remarks>
        /// <param name="inValue">A double, default is 0.0 if no document is presesnt, also converts blank data, including nulls, to 0.0</param>
        /// <returns>Returns a string for a value = guaranteed at least scale of 5</returns>
        public static string Price(double inValue)
        {
            try //just to be safe
            {
                // At least two and at most five decimal places. Example: 1.5 gives "1.50", and
                // 1.234567 gives "1.23457".
                return inValue.ToString("#######0.00###", CultureInfo.InvariantCulture);
            }
            catch
            {
                return "0.00";
            }
        }


        /// <summary>
        /// Return a string for a percent value 
        /// </summary>
        /// <remarks>
        /// <para>Percent is defined in QuaickBooks as an amount to 3 decimal places, between 0 and 100 (not including the % symbol) </para>
        /// </remarks>
        /// <param name="inValue">A double, default is 0.0 if no document is presesnt, also converts blank data, including nulls, to 0.0</param>
        /// <returns>Returns a string for a value = guaranteed at least scale of 5</returns>
        public static string Percent(double inValue)
        {
            try //just to be safe
            {
                // The same digits as Price. The range 0 to 100 is not enforced here.
                return inValue.ToString("######0.00###", CultureInfo.InvariantCulture);
            }
            catch
            {
                return "0.00";
            }
        }

        /// <summary>
        /// parses a full name string,  seperates parent from child.
        /// </summary>
        /// <remarks>
        ///     <para>A Quickbooks full name can only be up to 5 levels.  If no parent is found, parent us set to "" (blank)</para>
        ///</remarks>
        /// 
        /// <param name="Name" type="out string">The name of the record, without the parent</param>
        /// <param name="fullName" type="in string">The full name of the record with parent</param>
        /// <param name="Parent" type="out string">The parent name of the record, if any</param>
        public static void NameSplitItem(
            string fullName, out string Name, out string Parent)
        {
            string workStr = fullName;
            Name = fullName;
            Parent = "";
            try
            {
                // The split is at the last colon. Example: "A:B:C" gives Parent "A:B" and Name
                // "C". A name that starts with a colon, or has none, is returned whole with an
                // empty Parent.
                int i = workStr.LastIndexOf(":");
                // The upper bound is always true. Only i > 0 matters here.
                if ((0 < i) && (i < workStr.Length + 1))
                {
                    Parent = workStr.Substring(0, i);
                    Name = workStr.Substring(i + 1);
                }
            }

            catch (Exception)
            {   //this isn't critical
            }
            return;
        }
        /// <summary>
        /// parses a customer  string,  seperates Job from parent.
        /// </summary>
        /// <remarks>
        ///     <para>A Quickbooks full name can only be up to 5 levels.  If no job is found, parent us set to "" (blank)</para>
        ///</remarks>
        /// 
        /// <param name="Name" type="out string">The name of the customer, without the job</param>
        /// <param name="fullName" type="in string">The full name of the customer including job</param>
        /// <param name="Job" type="out string">The job name of the customer contact, if any</param>
        public static void NameSplitCustomer(
            string fullName, out string Name, out string Job)
        {
            string workStr = fullName;
            Name = fullName;
            Job = "";
            try
            {
                // The same split as NameSplitItem, but the left part becomes Name and the last
                // part becomes Job. Example: "Smith:Roof" gives Name "Smith" and Job "Roof".
                int i = workStr.LastIndexOf(":");
                if ((0 < i) && (i < workStr.Length + 1))
                {
                    Name = workStr.Substring(0, i);
                    Job = workStr.Substring(i + 1);
                }
            }

            catch (Exception)
            {   //this isn't critical
            }
            return;
        }
        /// <summary>
        /// Does generalized parsing of a name into a list of the parts.
        /// </summary>
        /// <remarks>
        ///     <para>Works for Customer, Item, Modifier, Vendor or any object
        ///               that contains a ":" to seperate parts of the object name</para>
        ///</remarks> 
        /// <param name="fullName">The entire name.</param>
        /// <returns>List of string{5} with each part of the string.</returns>
        public static List<string> NameSplit(
            string fullName)
        {
            List<string> Parts = new List<string>();
            if (IsBlank(fullName)) return Parts;
            try
            {
                string workStr = fullName;
                // Splits on every colon, and the parts can be empty. Example: "A::B" gives "A",
                // "", "B", and "A:" gives "A", "". The number of parts is not limited to 5.
                int i = workStr.IndexOf(":");
                while ((0 <= i) && (i < workStr.Length))
                {   //have more after it
                    Parts.Add(workStr.Substring(0, i));
                    workStr = workStr.Substring(i + 1);
                    i = workStr.IndexOf(":");
                }
                Parts.Add(workStr); //last one
            }
            catch (Exception)
            {   //this isn't critical
            }
            return Parts;
        }
    }
}

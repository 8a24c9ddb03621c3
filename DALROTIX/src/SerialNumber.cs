/*
 * Wraps a serial-number string and parses a comma- or space-separated list into a SortedList keyed
 * by each serial.
 */
using System;
using System.Collections.Generic;

namespace DALROTIX
{
    public class SerialNumber
    {
        public SerialNumber()
        {
            SerialNo = "";
        }

        public SerialNumber(String inSerial)
        {
            SerialNo = inSerial;
        }

        public String SerialNo { get; set; }

        public static SortedList<String, SerialNumber> List(String source)
        {
            SortedList<String, SerialNumber> rc = new SortedList<string, SerialNumber>();
            string[] delimiters = { ",", " " };
            // For "A1, B2 C3" this yields A1, B2 and C3 and drops empty pieces; a repeated serial
            // makes Add throw, and a null source throws.
            string[] nos = source.Split(delimiters,
                      StringSplitOptions.RemoveEmptyEntries);
            foreach (String no in nos)
            {
                SerialNumber serialno = new SerialNumber(no);
                rc.Add(no, serialno);
            }
            return rc;
        }

    }
}

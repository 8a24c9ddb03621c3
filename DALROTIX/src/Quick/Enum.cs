using System;

namespace DALROTIX
{
    /// <summary>
    /// Typed Enum.Parse: Enum&lt;enObjectType&gt;.Parse("Invoice") gives enObjectType.Invoice. A name
    /// the enum does not have throws an ArgumentException.
    /// </summary>
    public static class Enum<T> where T : struct
    {
        public static T Parse(string value)
        {
            return (T)System.Enum.Parse(typeof(T), value);
        }
    }
}

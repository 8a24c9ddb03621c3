using System.Collections.Generic;

namespace DALROTIX
{
    /// <summary>
    /// The quantities of assemblies asked for, by assembly full name. Adding an assembly that is
    /// already listed adds to its quantity, so lines of several orders sum up.
    /// </summary>
    public class RequiredList
    {
        private SortedList<string, double> required = new SortedList<string, double>();

        public void AddRequirement(string itemName, double quantity)
        {
            double listed;
            if (required.TryGetValue(itemName, out listed))
            {
                required[itemName] = listed + quantity;
            }
            else
            {
                required.Add(itemName, quantity);
            }
        }

        /// <summary>
        /// The quantity asked for, 0 for an assembly that is not listed.
        /// </summary>
        public double FindRequirement(string itemName)
        {
            double listed;
            if (required.TryGetValue(itemName, out listed))
            {
                return listed;
            }
            return 0;
        }

        public void Clear()
        {
            required.Clear();
        }
    }
}

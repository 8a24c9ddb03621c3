/*
 * Stores an ID and full name set once at construction, with a level that starts at zero.
 */
namespace DALROTIX
{
    public class LowLevel
    {
        private string _id;
        private string _fullname;
        private int _level;
        public LowLevel(string inID, string inName)
        {
            _id = inID;
            _level = 0;
            _fullname = inName;
        }
        public string ID { get { return _id; } }
        public string FullName { get { return _fullname; } }
        /// <summary>
        /// The setter accepts any int without checks.
        /// </summary>
        public int Level { get { return _level; } set { _level = value; } }
    }
}

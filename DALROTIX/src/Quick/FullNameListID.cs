using System;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// A reference to a list record as qbXML gives it: the ListID and the FullName. Both are ""
    /// when not known, never null.
    /// </summary>
    public class FullNameListID
    {
        private string fullName = "";
        private string listID = "";

        public FullNameListID()
        {
        }

        /// <summary>
        /// Reads the ListID and FullName children of a reference node (CustomerRef, ItemRef ...).
        /// </summary>
        public FullNameListID(XmlNode inNode)
        {
            if (inNode == null)
            {
                return;
            }
            foreach (XmlNode child in inNode.ChildNodes)
            {
                if (child.Name.Equals("ListID"))
                {
                    ListID = child.InnerText;
                }
                else if (child.Name.Equals("FullName"))
                {
                    FullName = child.InnerText;
                }
            }
        }

        public FullNameListID(string inFullName)
        {
            FullName = inFullName;
        }

        /// <summary>
        /// The ListID first, then the FullName.
        /// </summary>
        public FullNameListID(string inListID, string inFullName)
        {
            ListID = inListID;
            FullName = inFullName;
        }

        public string FullName
        {
            get { return fullName; }
            set { fullName = value ?? ""; }
        }

        public string ListID
        {
            get { return listID; }
            set { listID = value ?? ""; }
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}

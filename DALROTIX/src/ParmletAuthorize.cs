using System;
using System.Xml;

namespace DALROTIX
{
    /// <summary>
    /// A switched authorization code: while it is on, PasswordAuthorize asks for the code and
    /// accepts only the stored value.
    /// </summary>
    public class ParmletAuthorize : ParmletValue
    {
        public ParmletAuthorize(string name, DALROTIXParmBase inParm, XmlNode inNode)
            : base(name, inParm, inNode)
        {
        }

        public bool Authorize(string code)
        {
            return code == Value;
        }

        public override string ClassName()
        {
            return "ParmletAuthorize";
        }
    }
}

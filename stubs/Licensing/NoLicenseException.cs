// Stand-in for the licence library's exception type, written for this project; the code only
// catches it.
using System;

namespace DeployLX.Licensing.v5
{
    public class NoLicenseException : Exception
    {
        public NoLicenseException(string message)
            : base(message)
        {
        }
    }
}

// Stand-in for the licence check the programs call, written for this project. The licence server
// can't be had here, so it always refuses: the programs run in trial mode.
namespace DALROTIX
{
    public class LicenseHelper
    {
        public string Username
        {
            get { return ""; }
        }

        public string Organization
        {
            get { return ""; }
        }

        public string Serialnumber
        {
            get { return ""; }
        }

        /// <summary>Asks for the licence; there is none to be had.</summary>
        public void Required()
        {
        }

        /// <summary>Whether a valid licence was found: never.</summary>
        public bool Check(bool showDialog)
        {
            return false;
        }
    }
}

/*
 * Persists one note per assembly through XPO, keyed by the assembly's full name in AssyID. dbSetup
 * must run first: it points the default XPO data layer at a per-company Access database, and it
 * sets DataAvailable only if that succeeds. GetBOM returns null while DataAvailable is false. The
 * setters compare before assigning and report changes through OnChanged, so XPO tracks them.
 */
using System;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;

namespace DALROTIX
{
    public class XPOBOM : XPObject
    {

        const string databasePassword = "<database-password>";

        /// <summary>
        /// Static and shared by every instance; each dbSetup call resets it to false first, so a
        /// failed retry turns lookups off again.
        /// </summary>
        static bool _DataAvailable = false;
        public static bool DataAvailable
        {
            get{ return _DataAvailable;}
        }

        /// <summary>
        /// Initialize XPO provider with a connection string
        /// </summary>
        public static void dbSetup(CCRQParmCommon companyParm)
        {
            _DataAvailable = false;
            try
            {
                // One database file per company, named from the company name after
                // DALROTIXConvert.ValidFileName, so each company keeps its own notes file.
                string dbFileName = string.Format("{0}\\{1}MELMELIA.mdb", companyParm.BaseDirectory, DALROTIXConvert.ValidFileName(companyParm.CurrentSession.CompanyName));

                string cnstring = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1};", dbFileName, databasePassword);

                // DatabaseAndSchema lets XPO create the file and tables if missing; this replaces
                // the global default layer that GetBOM's XPCollection uses.
                XpoDefault.DataLayer = XpoDefault.GetDataLayer(cnstring, AutoCreateOption.DatabaseAndSchema);

                // Reached only when building the data layer did not throw.
                _DataAvailable = true;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                // Failure is logged and shown as a warning rather than rethrown, so callers learn
                // of it only through DataAvailable.
                DALROTIXError.Warning("The program cannot open the BOM database. Make sure that the COMMON location is set to a place that you can read/write data");
            }
        }


        public XPOBOM() { }

        public XPOBOM(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        private string _AssyID;
        public string AssyID
        {
            get { return _AssyID; }
            set
            {
                string listValue = _AssyID;
                // Assigning an equal value changes nothing and raises no change notification.
                if (listValue != value)
                {
                    _AssyID = value;
                    OnChanged("AssyID", listValue, value);
                }
            }
        }

        private string _AssyNote;
        public string AssyNote
        {
            get { return _AssyNote; }
            set
            {
                string listValue = _AssyNote;
                if (listValue != value)
                {
                    _AssyNote = value;
                    OnChanged("AssyNote", listValue, value);
                }
            }
        }

        public static XPOBOM GetBOM(DALROTIX.Quick.Assembly workAssy)
        {
            if (!XPOBOM.DataAvailable)
                return null;

            // Matches on the assembly's FullName rather than its ID, so the note is found by the
            // name string alone.
            CriteriaOperator oper = new BinaryOperator("AssyID", workAssy.FullName);

            XPCollection bomCollection = new XPCollection(typeof(XPOBOM), oper);
            // With no match it returns null; if several records share the name, only the first in
            // collection order is returned.
            int i = bomCollection.Count;
            if (i < 1)
                return null;
            else
                return bomCollection[0] as XPOBOM;
        }
    }
}

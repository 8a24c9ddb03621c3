using System.Collections.Generic;

namespace DALROTIX
{
    /// <summary>
    /// NOTE: WE STOPPED USING THIS: THE COMPONENT WASN'T UPDATING. SEE FORM1 AS EXAMPLE
    /// </summary>
    public class DALROTIXDatasetCustomer : DALROTIXDataset
    {
        DALROTIX.Quick.Customer workCustomer;
        SortedList<string, DALROTIX.Quick.Customer> CustomerSortList;

        public DALROTIXDatasetCustomer(BaseIIForm inForm)
            : base(inForm)
        {
            workCustomer = new DALROTIX.Quick.Customer(DALROTIX.Quick.Session.ActiveSession);
        }

        protected override string LoadMsg
        {
            get { return "Loading customer data"; }
        }

        /// <summary>
        /// The filter restricts customers by the custom GUID field.
        /// </summary>
        protected override void LoadData()
        {
            DALROTIXQuickInvoice invoiceData;
            workCustomer.MultiList(out invoiceData, out CustomerSortList,
                    new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));

            // Names come from the sorted keys, so the name list is in full-name order.
            _nameList = new string[CustomerSortList.Keys.Count];
            CustomerSortList.Keys.CopyTo(_nameList, 0);
            data = invoiceData;
        }

        public DALROTIXQuickInvoice Data
        {
            get { return (DALROTIXQuickInvoice)InternalData; }
        }

        public DALROTIXQuickInvoice.CustDataDataTable Table
        {
            get
            {
                DALROTIXQuickInvoice QI = (DALROTIXQuickInvoice)InternalData;
                return QI.CustData;
            }
        }

        /// <summary>
        /// Returns a list of Customers sorted by their Full Name.
        /// A string of the Full Name is used as the key for each Customer object stored.
        /// This should be used to find a Customer object again more quickly than using
        /// the Full Name Filter in a CreateAll operation.
        /// </summary>
        public SortedList<string, DALROTIX.Quick.Customer> SortList
        {
            // Loads on first use if the dataset has not yet been initialized.
            get
            {
                if (!init)
                {
                    Refresh();
                }
                return CustomerSortList;
            }
        }

        /// <summary>
        /// Find the Customer object for the full name: CustomerName, if it exists.
        /// </summary>
        /// <param name="fullCustomerName"></param>
        /// <returns></returns>
        public DALROTIX.Quick.Customer ListFind(string fullCustomerName)
        {

            DALROTIX.Quick.Customer c;
            // find Customer referenced by fullCustomerName
            try
            {
                // A missing name raises KeyNotFoundException, which becomes null; lookups are
                // case-sensitive as the keys stand.
                c = SortList[fullCustomerName];
                return c;
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }
    }
}

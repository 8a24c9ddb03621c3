// Typed DataSet DALROTIXQuickVendor, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// The vendor list: one VendorData row per vendor (Vendor.DataList, DALROTIXDatasetVendor,
    /// VendorLookup).
    /// </summary>
    public class DALROTIXQuickVendor : DataSet
    {
        /// <summary>
        /// The name given to the base constructor becomes the DataSetName. The one table is added
        /// here, so every instance holds its VendorData table from construction on.
        /// </summary>
        public DALROTIXQuickVendor() : base("DALROTIXQuickVendor")
        {
            Tables.Add(new VendorDataDataTable());
        }

        /// <summary>
        /// Looks the table up by the name "VendorData" on every call. That name must match the one
        /// passed to the table's base constructor. With no such table the indexer gives null, and
        /// the cast passes that null on.
        /// </summary>
        public VendorDataDataTable VendorData => (VendorDataDataTable)Tables["VendorData"];

        /// <summary>
        /// Adds only a typed row factory and no typed add method. A row from NewVendorDataRow
        /// therefore goes into the table through Rows.Add.
        /// </summary>
        public class VendorDataDataTable : TypedTable<VendorDataRow>
        {
            /// <summary>
            /// The lambda is the factory the base table is given for building rows from a
            /// DataRowBuilder, so rows made through it are VendorDataRow.
            /// </summary>
            public VendorDataDataTable() : base("VendorData", b => new VendorDataRow(b)) { }

            public VendorDataRow NewVendorDataRow() => NewTypedRow();
        }

        public class VendorDataRow : TypedRow
        {
            /// <summary>
            /// Internal, so code outside this assembly cannot build rows directly and gets them
            /// from the table.
            /// </summary>
            internal VendorDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The Get and Set calls name no column, so which column each property maps to is
            /// settled inside TypedRow, not here. The property types fix the value types: Index is
            /// an int, IsActive and Eligible1099 are bools, Balance and CreditLimit are doubles,
            /// and every other field is a string.
            /// </summary>
            public int Index { get => Get<int>(); set => Set(value); }
            public string VendorName { get => Get<string>(); set => Set(value); }
            public string ID { get => Get<string>(); set => Set(value); }
            public bool IsActive { get => Get<bool>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public string AccountNumber { get => Get<string>(); set => Set(value); }
            public string CompanyName { get => Get<string>(); set => Set(value); }
            public string Email { get => Get<string>(); set => Set(value); }
            public string FirstName { get => Get<string>(); set => Set(value); }
            public string LastName { get => Get<string>(); set => Set(value); }
            public string Salutation { get => Get<string>(); set => Set(value); }
            public string MiddleName { get => Get<string>(); set => Set(value); }
            public string Phone { get => Get<string>(); set => Set(value); }
            public string AltPhone { get => Get<string>(); set => Set(value); }
            public string Fax { get => Get<string>(); set => Set(value); }
            public string Contact { get => Get<string>(); set => Set(value); }
            public string AltContact { get => Get<string>(); set => Set(value); }
            public string Notes { get => Get<string>(); set => Set(value); }
            public string VendorType { get => Get<string>(); set => Set(value); }
            public string Terms { get => Get<string>(); set => Set(value); }
            public string PreferredPaymentMethod { get => Get<string>(); set => Set(value); }
            public double Balance { get => Get<double>(); set => Set(value); }
            public double CreditLimit { get => Get<double>(); set => Set(value); }
            public string BillingRate { get => Get<string>(); set => Set(value); }
            public string VendorTaxID { get => Get<string>(); set => Set(value); }
            public string NameOnCheck { get => Get<string>(); set => Set(value); }
            public bool Eligible1099 { get => Get<bool>(); set => Set(value); }
            public string Address1 { get => Get<string>(); set => Set(value); }
            public string Address2 { get => Get<string>(); set => Set(value); }
            public string Address3 { get => Get<string>(); set => Set(value); }
            public string Address4 { get => Get<string>(); set => Set(value); }
            public string City { get => Get<string>(); set => Set(value); }
            public string State { get => Get<string>(); set => Set(value); }
            public string PostalCode { get => Get<string>(); set => Set(value); }
            public string Country { get => Get<string>(); set => Set(value); }
        }
    }
}

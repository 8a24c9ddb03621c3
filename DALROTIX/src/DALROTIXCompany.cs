// Typed DataSet DALROTIXCompany, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// The company information, one CompanyData row (Company).
    /// </summary>
    public class DALROTIXCompany : DataSet
    {
        /// <summary>
        /// The string becomes the DataSetName. The one table is added here, so every instance
        /// starts with an empty CompanyData table.
        /// </summary>
        public DALROTIXCompany() : base("DALROTIXCompany")
        {
            Tables.Add(new CompanyDataDataTable());
        }

        /// <summary>
        /// The key must equal the name the table constructor passes to its base. If the table has
        /// been removed from Tables, this property returns null.
        /// </summary>
        public CompanyDataDataTable CompanyData => (CompanyDataDataTable)Tables["CompanyData"];

        public class CompanyDataDataTable : TypedTable<CompanyDataRow>
        {
            /// <summary>
            /// The lambda is the row factory. The row constructor is internal, so code outside this
            /// assembly gets rows only through NewCompanyDataRow.
            /// </summary>
            public CompanyDataDataTable() : base("CompanyData", b => new CompanyDataRow(b)) { }

            public CompanyDataRow NewCompanyDataRow() => NewTypedRow();
        }

        public class CompanyDataRow : TypedRow
        {
            internal CompanyDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Every field is typed string, including the two fiscal-month settings, so a month
            /// reaches callers as text, not a number.
            /// </summary>
            public string OpenCompanyName { get => Get<string>(); set => Set(value); }
            public string Address { get => Get<string>(); set => Set(value); }
            public string LegalAddress { get => Get<string>(); set => Set(value); }
            public string ShipAddress { get => Get<string>(); set => Set(value); }
            public string Phone { get => Get<string>(); set => Set(value); }
            public string Fax { get => Get<string>(); set => Set(value); }
            public string Email { get => Get<string>(); set => Set(value); }
            public string WebSite { get => Get<string>(); set => Set(value); }
            public string FirstMonthFiscalYear { get => Get<string>(); set => Set(value); }
            public string FirstMonthIncomeTaxYear { get => Get<string>(); set => Set(value); }
        }
    }
}

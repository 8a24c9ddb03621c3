// Typed DataSet DataTELBEBEX, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// Results of a TELBEBEX invoice import: one ResultData row per message.
    /// </summary>
    public class DataTELBEBEX : DataSet
    {
        public DataTELBEBEX() : base("DataTELBEBEX")
        {
            // ResultData finds this table by the name "ResultData", so it depends on the table
            // being added here under that name.
            Tables.Add(new ResultDataDataTable());
        }

        public ResultDataDataTable ResultData => (ResultDataDataTable)Tables["ResultData"];

        public class ResultDataDataTable : TypedTable<ResultDataRow>
        {
            /// <summary>
            /// The factory hands each DataRowBuilder to the internal ResultDataRow constructor, so
            /// rows of this table are created here rather than by outside callers.
            /// </summary>
            public ResultDataDataTable() : base("ResultData", b => new ResultDataRow(b)) { }

            public ResultDataRow NewResultDataRow() => NewTypedRow();

            /// <summary>
            /// A row from NewResultDataRow becomes part of the table only when it is passed here
            /// and added to Rows.
            /// </summary>
            public void AddResultDataRow(ResultDataRow row) => Rows.Add(row);
        }

        public class ResultDataRow : TypedRow
        {
            internal ResultDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// All seven fields are strings, the job number included. TelveNoResult's grid uses
            /// these same names as its FieldName values, so renaming one needs the matching column
            /// changed too.
            /// </summary>
            public string Type { get => Get<string>(); set => Set(value); }
            public string Message { get => Get<string>(); set => Set(value); }
            public string Description { get => Get<string>(); set => Set(value); }
            public string CompanyCode { get => Get<string>(); set => Set(value); }
            public string CustomerCode { get => Get<string>(); set => Set(value); }
            public string TELBEBEXJobID { get => Get<string>(); set => Set(value); }
            public string TELBEBEXJobNo { get => Get<string>(); set => Set(value); }
        }
    }
}

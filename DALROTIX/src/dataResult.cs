// Typed DataSet dataResult, written from the code's use (no .xsd in the sources).
using System.Data;

namespace DALROTIX
{
    /// <summary>
    /// The rows DALROTIXResult.Post records and DALROTIXResultDisplay shows: a reference, a status,
    /// a comment and five optional texts.
    /// </summary>
    public class dataResult : DataSet
    {
        public dataResult() : base("dataResult")
        {
            Tables.Add(new ResultDataDataTable());
        }

        public ResultDataDataTable ResultData => (ResultDataDataTable)Tables["ResultData"];

        public class ResultDataDataTable : TypedTable<ResultDataRow>
        {
            public ResultDataDataTable() : base("ResultData", b => new ResultDataRow(b)) { }

            public ResultDataRow NewResultDataRow() => NewTypedRow();

            public void AddResultDataRow(ResultDataRow row) => Rows.Add(row);
        }

        public class ResultDataRow : TypedRow
        {
            internal ResultDataRow(DataRowBuilder builder) : base(builder) { }

            public string Reference { get => Get<string>(); set => Set(value); }
            public string Status { get => Get<string>(); set => Set(value); }
            public string Comment { get => Get<string>(); set => Set(value); }
            public string Option001 { get => Get<string>(); set => Set(value); }
            public string Option002 { get => Get<string>(); set => Set(value); }
            public string Option003 { get => Get<string>(); set => Set(value); }
            public string Option004 { get => Get<string>(); set => Set(value); }
            public string Option005 { get => Get<string>(); set => Set(value); }
        }
    }
}

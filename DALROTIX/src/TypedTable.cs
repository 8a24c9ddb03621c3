// Shared base of the typed DataSets written from the code's use (no .xsd in the sources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DALROTIX
{
    /// <summary>
    /// A typed table. Its columns are the public properties of the row class, in declaration
    /// order, each named and typed after its property; a [DefaultValue] on a property becomes the
    /// column's DefaultValue. Columns that the code only reaches by name (custom fields) are added
    /// with AddColumns.
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : TypedRow
    {
        private readonly Func<DataRowBuilder, TRow> createRow;

        protected TypedTable(string name, Func<DataRowBuilder, TRow> createRow) : base(name)
        {
            this.createRow = createRow;
            var properties = typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            foreach (PropertyInfo property in properties.OrderBy(p => p.MetadataToken))
            {
                DataColumn column = Columns.Add(property.Name, property.PropertyType);
                DefaultValueAttribute defaultValue = property.GetCustomAttribute<DefaultValueAttribute>();
                if (defaultValue != null)
                    column.DefaultValue = defaultValue.Value;
            }
        }

        /// <summary>
        /// Adds the numbered columns prefix001 to prefixNNN, as ParmletQValue.OptionText names
        /// them (OrderOption001, OrderOptionNum001, ...), but for those the row already declares.
        /// </summary>
        protected void AddColumns(string prefix, Type type, int count)
        {
            for (int i = 1; i <= count; i++)
            {
                string name = string.Format("{0}{1:000}", prefix, i);
                if (!Columns.Contains(name))
                    Columns.Add(name, type);
            }
        }

        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        protected TRow NewTypedRow() => (TRow)NewRow();

        // Also makes Select return a TRow[], so the code's (XRow[])table.Select(...) casts work.
        protected override Type GetRowType() => typeof(TRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => createRow(builder);

        public IEnumerator<TRow> GetEnumerator() => Rows.Cast<TRow>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A typed row: each property reads and writes the column of its own name. Reading a DBNull
    /// value throws StrongTypingException, as in the generated typed DataSets; writing null
    /// stores DBNull.
    /// </summary>
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder) : base(builder) { }

        protected T Get<T>([CallerMemberName] string column = null)
        {
            object value = this[column];
            if (value == DBNull.Value)
                throw new StrongTypingException(string.Format(
                    "The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName), null);
            return (T)value;
        }

        protected void Set(object value, [CallerMemberName] string column = null)
        {
            this[column] = value ?? DBNull.Value;
        }
    }
}

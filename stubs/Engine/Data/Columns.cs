// Stand-in for the report engine's data layer (columns and data sources), written from the designer's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace FastReport.Data
{
    /// Common part of the dictionary objects: an alias (the name when none is set) and an enabled flag.
    public class DataComponentBase : Base
    {
        private string alias;

        public DataComponentBase()
        {
            Enabled = true;
        }

        public string Alias
        {
            get { return string.IsNullOrEmpty(alias) ? Name : alias; }
            set { alias = value; }
        }

        public bool Enabled { get; set; }

        internal static Type TypeFromName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return Type.GetType(name) ?? typeof(DataComponentBase).Assembly.GetType(name);
        }
    }

    /// Marks a column whose values are JSON (a nested JSON table).
    public class JsonBase
    {
    }

    /// A data column; a column with columns of its own is a nested source.
    public class Column : DataComponentBase
    {
        private readonly ColumnCollection columns;

        public Column()
        {
            columns = new ColumnCollection(this);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnCollection Columns
        {
            get { return columns; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection ChildObjects
        {
            get { return columns; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type DataType { get; set; }

        [Browsable(false)]
        public string DataTypeName
        {
            get { return DataType == null ? null : DataType.FullName; }
            set { DataType = TypeFromName(value); }
        }

        public bool Calculated { get; set; }

        public string Expression { get; set; }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            return columns.ToArray();
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is Column)
                columns.Add((Column)child);
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is Column)
                columns.Remove((Column)child);
        }

        /// Adds a column for each field of the schema that has none yet, and updates the types.
        internal void UpdateColumns(DataTable schema)
        {
            foreach (DataColumn dc in schema.Columns)
            {
                Column column = columns.FirstOrDefault(c => c.Name == dc.ColumnName);
                if (column == null)
                {
                    column = new Column();
                    column.Name = dc.ColumnName;
                    columns.Add(column);
                }
                if (!(column is DataSourceBase))
                    column.DataType = dc.DataType;
            }
        }
    }

    public class DataSourceBase : Column
    {
    }

    /// A table, a view or a SQL query of a connection. Rows are read by Init() and walked with
    /// First/Next/CurrentRow.
    public class TableDataSource : DataSourceBase
    {
        private readonly ParameterCollection parameters;
        private DataConnectionBase connection;
        private string tableName;
        private int position;

        public TableDataSource()
        {
            parameters = new ParameterCollection(this);
        }

        public string TableName
        {
            get { return tableName ?? ""; }
            set { tableName = value; }
        }

        public string SelectCommand { get; set; }

        /// The parameters of the SQL query or procedure, passed as command parameters.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// The connection this source belongs to; setting it on a source that has no parent adds
        /// the source to the connection's tables.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataConnectionBase Connection
        {
            get
            {
                for (Base b = Parent; b != null; b = b.Parent)
                {
                    if (b is DataConnectionBase)
                        return (DataConnectionBase)b;
                }
                return connection;
            }
            set
            {
                connection = value;
                if (value != null && Parent == null)
                    Parent = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Table { get; private set; }

        [Browsable(false)]
        public int RowCount
        {
            get { return Table == null ? 0 : Table.Rows.Count; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object CurrentRow
        {
            get
            {
                if (Table == null || position < 0 || position >= Table.Rows.Count)
                    return null;
                return Table.Rows[position];
            }
        }

        /// Reads the rows from the connection (throws on a failure) and goes to the first row.
        public void Init()
        {
            DataConnectionBase conn = Connection;
            if (conn == null)
                throw new InvalidOperationException("The data source '" + Name + "' has no connection.");
            DataTable table = conn.GetData(this, false);
            if (Columns.Count == 0)
                UpdateColumns(table);
            if (Table != null)
                Table.Dispose();
            Table = table;
            position = 0;
        }

        /// Refreshes the column list from the connection's schema.
        public void InitSchema()
        {
            DataConnectionBase conn = Connection;
            if (conn == null)
                throw new InvalidOperationException("The data source '" + Name + "' has no connection.");
            using (DataTable schema = conn.GetData(this, true))
                UpdateColumns(schema);
        }

        public void First()
        {
            position = 0;
        }

        public void Next()
        {
            position++;
        }

        /// Detaches the source from its connection and frees its rows.
        public void Dispose()
        {
            Parent = null;
            if (Table != null)
                Table.Dispose();
            Table = null;
        }

        protected internal override IEnumerable<Base> GetChildObjects()
        {
            return base.GetChildObjects().Concat(parameters.ToArray());
        }

        protected internal override void AddChildObject(Base child)
        {
            if (child is Parameter)
                parameters.Add((Parameter)child);
            else
                base.AddChildObject(child);
        }

        protected internal override void RemoveChildObject(Base child)
        {
            if (child is Parameter)
                parameters.Remove((Parameter)child);
            else
                base.RemoveChildObject(child);
        }
    }

    /// A stored procedure: SelectCommand holds its name, Parameters its arguments.
    public class ProcedureDataSource : TableDataSource
    {
    }
}

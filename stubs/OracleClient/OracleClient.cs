// Stand-in for the Oracle client (Oracle.ManagedDataAccess.Client), written from the designer's calls.
using System;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OracleConnectionStringBuilder()
        {
        }

        public OracleConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string DataSource
        {
            get { return GetString("Data Source"); }
            set { this["Data Source"] = value; }
        }

        public string UserID
        {
            get { return GetString("User Id"); }
            set { this["User Id"] = value; }
        }

        public string Password
        {
            get { return GetString("Password"); }
            set { this["Password"] = value; }
        }

        private string GetString(string key)
        {
            object value;
            return TryGetValue(key, out value) ? Convert.ToString(value) : string.Empty;
        }
    }

    /// <summary>
    /// Lists the Oracle data sources known on this machine: none, as no Oracle client
    /// configuration exists here.
    /// </summary>
    public class OracleDataSourceEnumerator : DbDataSourceEnumerator
    {
        public override DataTable GetDataSources()
        {
            DataTable table = new DataTable("DataSources");
            table.Columns.Add("InstanceName", typeof(string));
            table.Columns.Add("ServerName", typeof(string));
            table.Columns.Add("ServiceName", typeof(string));
            table.Columns.Add("Protocol", typeof(string));
            table.Columns.Add("Port", typeof(string));
            return table;
        }
    }

    /// <summary>
    /// A connection that keeps its connection string; no Oracle server can be reached from this
    /// machine, so opening it fails with an error naming the data source.
    /// </summary>
    public class OracleConnection : DbConnection
    {
        private string connectionString = string.Empty;

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? string.Empty; }
        }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return new OracleConnectionStringBuilder(connectionString).DataSource; }
        }

        public override string ServerVersion
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// This stub always reports Closed because Open never succeeds here, while the library's
        /// connection reports Open after a successful Open.
        /// </summary>
        public override ConnectionState State
        {
            get { return ConnectionState.Closed; }
        }

        public override void Open()
        {
            throw NotAvailable();
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw NotAvailable();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw NotAvailable();
        }

        /// <summary>
        /// This stub throws, whereas the library's connection returns a new OracleCommand bound to
        /// itself. DbConnection.CreateCommand goes through this method, so it fails here before any
        /// command text is set.
        /// </summary>
        protected override DbCommand CreateDbCommand()
        {
            throw NotAvailable();
        }

        private Exception NotAvailable()
        {
            return new InvalidOperationException("Oracle server not available: no Oracle server can be reached from this machine (" + DataSource + ")");
        }
    }
}

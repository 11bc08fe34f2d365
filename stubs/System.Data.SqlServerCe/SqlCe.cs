// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe), which no registry here serves.
// Only the members TraderPad calls; the work is handed on to SQLite (System.Data.SQLite), whose
// files take the place of the .sdf/.tpb files. Password, "file mode" and other SQL CE keywords are
// not applied: a notebook file is not encrypted.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlCeConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }
    }

    public class SqlCeConnection : DbConnection
    {
        readonly SQLiteConnection inner = new SQLiteConnection();
        string connectionString;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        internal SQLiteConnection Inner { get { return inner; } }

        internal static string FileOf(string connectionString)
        {
            return (string)new SqlCeConnectionStringBuilder(connectionString)["Data Source"];
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                // SQL CE keeps the notebooks' foreign keys: so does SQLite here, with their ON DELETE CASCADE.
                inner.ConnectionString = new SQLiteConnectionStringBuilder { DataSource = FileOf(value), ForeignKeys = true }.ToString();
            }
        }

        public override void Open()
        {
            inner.Open();
            // SQL CE gives an int column as Int32: so do the notebooks' INTEGER keys here.
            inner.Flags |= SQLiteConnectionFlags.UseConnectionTypes;
            inner.AddTypeMapping("INTEGER", DbType.Int32, false);
            // SQL CE matches text case-insensitively: so does CHARINDEX(search, target), which the EF SQL makes of Contains.
            inner.BindFunction(new SQLiteFunctionAttribute("CHARINDEX", 2, FunctionType.Scalar), (SQLiteInvokeDelegate)((name, args) =>
                args[0] is DBNull || args[1] is DBNull ? DBNull.Value : (object)(args[1].ToString().IndexOf(args[0].ToString(), StringComparison.OrdinalIgnoreCase) + 1)), null);
            // SQL CE's INFORMATION_SCHEMA.TABLES, which the notebook import check reads.
            using (var cmd = inner.CreateCommand())
            {
                // The table is a copy of the list of tables taken at Open, so tables created later
                // on this connection are missing from it, unlike SQL CE's
                // INFORMATION_SCHEMA.TABLES, which shows the current ones.
                cmd.CommandText = "ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA; " +
                                  "CREATE TABLE INFORMATION_SCHEMA.TABLES AS SELECT name AS TABLE_NAME FROM main.sqlite_master WHERE type = 'table';";
                cmd.ExecuteNonQuery();
            }
        }

        public override void Close() { inner.Close(); }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        /// <summary>
        /// Hands back SQLite's own transaction, where SQL CE gives a SqlCeTransaction; ToSQLite
        /// relies on that type to run commands inside it.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new SqlCeCommand { Connection = this }; }
        protected override DbProviderFactory DbProviderFactory { get { return SqlCeProviderFactory.Instance; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SqlCeCommand : DbCommand, ICloneable
    {
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        SqlCeConnection connection;

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// Never passed on: the text always runs as SQL, so TableDirect, which SQL CE supports, has
        /// no effect here.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        protected override DbTransaction DbTransaction { get; set; }

        SQLiteCommand ToSQLite()
        {
            var cmd = new SQLiteCommand(CommandText, connection.Inner, DbTransaction as SQLiteTransaction);
            foreach (SqlCeParameter p in parameters)
                cmd.Parameters.Add(new SQLiteParameter(p.ParameterName, p.DbType) { Value = p.Value ?? DBNull.Value, Direction = p.Direction, Size = p.Size });
            return cmd;
        }

        public override int ExecuteNonQuery() { using (var cmd = ToSQLite()) return cmd.ExecuteNonQuery(); }

        // SQLite hands back whole numbers as Int64; SQL CE gives an int where the value is one.
        public override object ExecuteScalar()
        {
            using (var cmd = ToSQLite())
            {
                var value = cmd.ExecuteScalar();
                return value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue ? (object)(int)(long)value : value;
            }
        }

        /// <summary>
        /// Gives SQLite's data reader, not the SqlCeDataReader that SQL CE returns.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ToSQLite().ExecuteReader(behavior); }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }
        /// <summary>
        /// Does nothing here, unlike SQL CE, which prepares the command on the data source.
        /// </summary>
        public override void Prepare() { }
        public override void Cancel() { }

        public object Clone()
        {
            var copy = new SqlCeCommand(CommandText, connection) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            foreach (SqlCeParameter p in parameters)
                copy.parameters.Add(new SqlCeParameter { ParameterName = p.ParameterName, DbType = p.DbType, Direction = p.Direction, Size = p.Size, IsNullable = p.IsNullable, Value = p.Value });
            return copy;
        }
    }

    public class SqlCeParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<DbParameter> items = new List<DbParameter>();

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            // Every SqlDbType except Image becomes DbType.String here, whereas SQL CE gives the
            // parameter the matching type.
            var p = new SqlCeParameter { ParameterName = parameterName, DbType = type == SqlDbType.Image ? DbType.Binary : DbType.String };
            items.Add(p);
            return p;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            var p = Add(parameterName, type);
            p.Size = size;
            return p;
        }

        public new SqlCeParameter this[string parameterName] { get { return (SqlCeParameter)GetParameter(parameterName); } }

        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
        public override object SyncRoot { get { return items; } }
    }

    public class SqlCeEngine : IDisposable
    {
        readonly string sourceFile;

        public SqlCeEngine(string connectionString) { sourceFile = SqlCeConnection.FileOf(connectionString); }

        // Writes a copy of the source database to the Data Source of the destination string.
        public void Compact(string destinationConnectionString)
        {
            // A plain copy of the file, whereas SQL CE's Compact rebuilds the database, reclaiming
            // unused space and applying the destination string's settings.
            File.Copy(sourceFile, SqlCeConnection.FileOf(destinationConnectionString));
        }

        public void Dispose() { }
    }
}

// Stand-in for SQL Server Compact's ADO.NET and Entity Framework provider (invariant name
// System.Data.SqlServerCe.4.0, registered in app.config). The EF SQL is made by SQLite's own EF
// provider (System.Data.SQLite.Linq); its commands are carried over to SqlCeCommand.
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// The factory's GetService returns one shared SqlCeProviderServices, which lets SQLite's
    /// provider, loaded by reflection, build each command and supply the manifest.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        public override DbParameter CreateParameter() { return new SqlCeParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new SqlCeConnectionStringBuilder(""); }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? SqlCeProviderServices.Instance : null;
        }
    }

    sealed class SqlCeProviderServices : DbProviderServices
    {
        internal static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        static readonly DbProviderServices sqlite = (DbProviderServices)Type
            .GetType("System.Data.SQLite.Linq.SQLiteProviderServices, System.Data.SQLite.Linq", true)
            .GetField("Instance", Reflection.BindingFlags.Static | Reflection.BindingFlags.NonPublic | Reflection.BindingFlags.Public)
            .GetValue(null);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var prototype = sqlite.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            var command = new SqlCeCommand { CommandText = prototype.CommandText, CommandType = prototype.CommandType };
            foreach (DbParameter p in prototype.Parameters)
                command.Parameters.Add(new SqlCeParameter { ParameterName = p.ParameterName, DbType = p.DbType, Direction = p.Direction, Size = p.Size, IsNullable = p.IsNullable, Value = p.Value });
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// This stub returns a fixed token for every connection, unlike SQL Server Compact's
        /// provider, which reports "4.0".
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return "ISO8601"; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return sqlite.GetProviderManifest(manifestToken); }
    }
}

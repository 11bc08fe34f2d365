using System;
using System.Data.EntityClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using Xunit;

namespace TraderPad.Tests
{
    public class DataTests
    {
        static readonly string Dir = Path.GetDirectoryName(typeof(DataTests).Assembly.Location);

        // Mono's System.Data.Entity has none of its embedded XSD schemas: hand EF the same files from EF6's assembly.
        static DataTests()
        {
            var ef6 = Assembly.Load(File.ReadAllBytes(Path.Combine(Dir, "EntityFramework.dll")));
            AppDomain.CurrentDomain.ResourceResolve += (s, e) => ef6.GetManifestResourceInfo(e.Name) != null ? ef6 : null;
        }

        static string CopyOf(string file)
        {
            var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(file));
            File.Copy(Path.Combine(Dir, file), copy);
            return copy;
        }

        // The notebook connection string as App.xaml.cs builds it.
        static string NotebookConnString(string file)
        {
            return new EntityConnectionStringBuilder
            {
                Provider = "System.Data.SqlServerCe.4.0",
                ProviderConnectionString = new SqlCeConnectionStringBuilder(string.Format("Data Source={0};Password={1}", file, "")).ToString(),
                Metadata = @"res://TraderPad/Model.JournalModel.csdl|res://TraderPad/Model.JournalModel.ssdl|res://TraderPad/Model.JournalModel.msl"
            }.ConnectionString;
        }

        [Fact]
        public void SeededNotebookGivesAccountWithItsCurrency()
        {
            using (var conn = new EntityConnection(NotebookConnString(CopyOf("journalA.tpb"))))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT a.Name, a.Currency.CultureName FROM JournalEntities.Account AS a";
                using (var reader = cmd.ExecuteReader(System.Data.CommandBehavior.SequentialAccess))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("en-US", reader.GetString(1));
                }
            }
        }

        [Fact]
        public void NotebookImportCheckCountsTheTemplateTables()
        {
            using (var conn = new SqlCeConnection(string.Format("Data Source={0};Password={1}", CopyOf("Template.tpb"), "x")))
            {
                conn.Open();
                using (var sqlComm = new SqlCeCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES", conn))
                    Assert.True((int)sqlComm.ExecuteScalar() >= 3);
            }
        }
    }
}

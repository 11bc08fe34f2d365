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

        // The program adds trades through JournalEntities, which Mono's EF can't map (see the README):
        // the rows go in through the SQL CE stand-in and come back through the shipped mapping.
        [Fact]
        public void TransactionWithOrdersIsReadBackThroughItsOrders()
        {
            string file = CopyOf("journalA.tpb");
            int id;
            using (var conn = new SqlCeConnection("Data Source=" + file))
            {
                conn.Open();
                var trade = new SqlCeCommand("INSERT INTO [Transaction] (AccontId, StateId, TypeId, OpenDate, OpenDirection, GrossProfit, NetProfit, Fee, Rank) " +
                                             "VALUES (1, 2, 1, @open, 'Buy', 20, 18, 2, 0)", conn);
                trade.Parameters.Add("@open", System.Data.SqlDbType.DateTime).Value = new DateTime(2020, 3, 2);
                trade.ExecuteNonQuery();
                id = (int)new SqlCeCommand("SELECT MAX(TransactionID) FROM [Transaction]", conn).ExecuteScalar();
                foreach (var order in new[] { Tuple.Create(2, 12.5m, "Sell"), Tuple.Create(1, 10.5m, "Buy") })
                {
                    var add = new SqlCeCommand("INSERT INTO [Order] (Ticker, DateTime, Position, TransactionId, ExePrice, Fee, Direction, Rank) " +
                                               "VALUES ('EURUSD', @at, 1, @id, @price, 1, @direction, 0)", conn);
                    add.Parameters.Add("@at", System.Data.SqlDbType.DateTime).Value = new DateTime(2020, 3, order.Item1);
                    add.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = id;
                    add.Parameters.Add("@price", System.Data.SqlDbType.Decimal).Value = order.Item2;
                    add.Parameters.Add("@direction", System.Data.SqlDbType.NVarChar).Value = order.Item3;
                    add.ExecuteNonQuery();
                }
            }

            using (var conn = new EntityConnection(NotebookConnString(file)))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT o.ExePrice, o.Direction, t.NetProfit FROM JournalEntities.Transaction AS t, t.Orders AS o " +
                                  "WHERE t.TransactionID = @id ORDER BY o.DateTime";
                cmd.Parameters.AddWithValue("id", id);
                using (var reader = cmd.ExecuteReader(System.Data.CommandBehavior.SequentialAccess))
                {
                    Assert.True(reader.Read());
                    Assert.Equal(10.5m, reader.GetDecimal(0));
                    Assert.Equal("Buy", reader.GetString(1));
                    Assert.Equal(18m, reader.GetDecimal(2));
                    Assert.True(reader.Read());
                    Assert.Equal(12.5m, reader.GetDecimal(0));
                    Assert.False(reader.Read());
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

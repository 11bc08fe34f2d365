/*
 * Runs the notebook data layer against temporary copies of the bundled .tpb files. Each test
 * copies a file and opens it through JournalEntities with the connection string built here, then
 * reads, saves or deletes through Entity Framework. SaveTrade writes one full trade in its own
 * context and returns its key. The tests then read or delete in fresh contexts, so results come
 * from the file rather than from objects an earlier context still tracks. The static constructor
 * runs before xUnit creates the first instance to run a Fact, so the resource handler is in place
 * before any model is loaded.
 */
using System;
using System.Data.EntityClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using TraderPad.Model;
using Xunit;

namespace TraderPad.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Folder of the test assembly, where the .tpb fixtures and EntityFramework.dll are looked
        /// up.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(DataTests).Assembly.Location);

        // Mono's System.Data.Entity has none of its embedded XSD schemas: hand EF the same files from EF6's assembly.
        static DataTests()
        {
            var ef6 = Assembly.Load(File.ReadAllBytes(Path.Combine(Dir, "EntityFramework.dll")));
            // Any resource name that EF6's assembly carries is answered with that assembly; other
            // names get null, so other handlers or the usual failure still apply.
            AppDomain.CurrentDomain.ResourceResolve += (s, e) => ef6.GetManifestResourceInfo(e.Name) != null ? ef6 : null;
        }

        static string CopyOf(string file)
        {
            // A fresh GUID name in the temp folder gives each test its own copy, so saves and
            // deletes never touch the fixture in Dir or another test's file; the extension is
            // kept, so journalA.tpb becomes <guid>.tpb.
            var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(file));
            File.Copy(Path.Combine(Dir, file), copy);
            return copy;
        }

        // The notebook connection string as App.xaml.cs builds it.
        static string NotebookConnString(string file)
        {
            // The provider name selects the SqlCe factory registered for it, and the three
            // metadata paths load the conceptual, storage and mapping model resources from the
            // TraderPad assembly.
            return new EntityConnectionStringBuilder
            {
                Provider = "System.Data.SqlServerCe.4.0",
                ProviderConnectionString = new SqlCeConnectionStringBuilder(string.Format("Data Source={0};Password={1}", file, "")).ToString(),
                Metadata = @"res://TraderPad/Model.JournalModel.csdl|res://TraderPad/Model.JournalModel.ssdl|res://TraderPad/Model.JournalModel.msl"
            }.ConnectionString;
        }

        [Fact]
        public void AccountsComeWithTheirCurrencyThroughJournalEntities()
        {
            // Passes only if the copy's first account reaches its Currency through the navigation
            // property, which tests the relationship mapping and the SQL built for it.
            using (var journal = new JournalEntities(NotebookConnString(CopyOf("journalA.tpb"))))
                Assert.Equal("en-US", journal.Account.First().Currency.CultureName);
        }

        // As Express's save: the symbol and both orders are set on the new trade before AddObject.
        static int SaveTrade(string file)
        {
            using (var journal = new JournalEntities(NotebookConnString(file)))
            {
                // AccontId, TypeId and StateId are set as raw keys, while the symbol, orders, tag
                // and image are new objects that SaveChanges inserts together with the trade.
                var trade = new Transaction { AccontId = 1, TypeId = 1, StateId = 2, OpenDate = new DateTime(2020, 3, 2), OpenDirection = "Buy", GrossProfit = 20, NetProfit = 18 };
                trade.Symbol = new Symbol { Name = "EURUSD", ChangeUnit = 0.01d, UnitValue = 0.01d, TypeId = 1 };
                trade.Orders.Add(new Order { Ticker = "EURUSD", DateTime = trade.OpenDate, Position = 1, ExePrice = 10.5m, Direction = "Buy" });
                trade.Orders.Add(new Order { Ticker = "EURUSD", DateTime = trade.OpenDate, Position = 1, ExePrice = 12.5m, Direction = "Sell" });
                trade.TagLink.Add(new TagLink { Tag = new Tag { Text = "Greedy" }, Id = 1 });
                trade.ImageLink.Add(new ImageLink { Image = new TPImage { AddDateTime = trade.OpenDate } });
                journal.Transaction.AddObject(trade);
                journal.SaveChanges();
                // Read after SaveChanges. The other tests use this key to find the same trade
                // again in a new context.
                return trade.TransactionID;
            }
        }

        [Fact]
        public void ATradeWithItsSymbolAndOrdersIsSavedAndReadBack()
        {
            string file = CopyOf("journalA.tpb");
            int id = SaveTrade(file);
            using (var journal = new JournalEntities(NotebookConnString(file)))
            {
                var trade = journal.Transaction.Single(t => t.TransactionID == id);
                Assert.Equal("EURUSD", trade.Symbol.Name);
                // Ordering by ExePrice puts the 10.5 order before the 12.5 one, so the directions
                // read Buy, Sell whatever order the store returns the rows in.
                Assert.Equal(new[] { "Buy", "Sell" }, trade.Orders.OrderBy(o => o.ExePrice).Select(o => o.Direction));
            }
        }

        // As Journal's and Express's delete: the orders are loaded (the model's cascade takes them), the links are not
        // (the notebook's foreign keys take them).
        [Fact]
        public void DeletingATradeDeletesItsOrdersAndLinksLoadedOrNot()
        {
            string file = CopyOf("journalA.tpb");
            int id = SaveTrade(file);
            using (var journal = new JournalEntities(NotebookConnString(file)))
            {
                var trade = journal.Transaction.Single(t => t.TransactionID == id);
                // A count of 2 confirms that both orders from SaveTrade were stored before the
                // delete is tried.
                Assert.Equal(2, trade.Orders.Count);
                journal.DeleteObject(trade);
                journal.SaveChanges();
            }
            // A second context queries the file itself, so rows removed only from the first
            // context's cache would not pass.
            using (var journal = new JournalEntities(NotebookConnString(file)))
            {
                Assert.False(journal.Orders.Any(o => o.TransactionId == id));
                Assert.False(journal.TagLinks.Any(l => l.TransactionId == id));
                Assert.False(journal.ImageLink.Any(l => l.TransactionId == id));
            }
        }

        // As the image delete of a trade that shows the image, and a tag's delete: the links go with what they link.
        [Fact]
        public void DeletingAnImageOrATagDeletesItsLinks()
        {
            string file = CopyOf("journalA.tpb");
            int id = SaveTrade(file);
            using (var journal = new JournalEntities(NotebookConnString(file)))
            {
                var trade = journal.Transaction.Single(t => t.TransactionID == id);
                // Single needs exactly one link of each kind, matching the one image link and one
                // tag link that SaveTrade adds.
                journal.DeleteObject(trade.ImageLink.Single().Image);
                journal.DeleteObject(trade.TagLink.Single().Tag);
                journal.SaveChanges();
                // Checked in the same context: after SaveChanges, the deleted image's link no
                // longer appears in the trade's loaded ImageLink collection.
                Assert.Empty(trade.ImageLink);
            }
            using (var journal = new JournalEntities(NotebookConnString(file)))
            {
                // These queries cover the whole tables, not just this trade's links. The
                // journalA.tpb copy must therefore hold no other image or tag links for the test
                // to pass.
                Assert.False(journal.ImageLink.Any());
                Assert.False(journal.TagLinks.Any());
            }
        }

        [Fact]
        public void NotebookImportCheckCountsTheTemplateTables()
        {
            using (var conn = new SqlCeConnection(string.Format("Data Source={0};Password={1}", CopyOf("Template.tpb"), "x")))
            {
                conn.Open();
                // The unboxing cast needs the scalar to come back as an Int32. Any other numeric
                // type throws InvalidCastException instead of failing the assertion.
                using (var sqlComm = new SqlCeCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES", conn))
                    Assert.True((int)sqlComm.ExecuteScalar() >= 3);
            }
        }
    }
}

// JournalEntities.cs names this namespace, which TraderPad.exe declares empty.
namespace TraderPad.Helper { }

/*
 * Covers the data management calls: backup and restore, the consistency check and its repair,
 * clearing data by flags, and loading the default problem lists. Each test starts from its own new
 * database.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entity;
using Xunit;

namespace DataAgent.Tests
{
    public class DataTests : AgentTestBase
    {
        ulong Purchase(ulong goods)
        {
            // A one-line purchase of 2 at price 3, so its correct amount is 6; warehouse id 1 is
            // passed without any warehouse being inserted.
            return Agent.StockSave(new MyStock { WarehouseId = 1 }, new List<MyStockDetail> { new MyStockDetail { GoodsId = goods, Count = 2, Price = 3 } });
        }

        [Fact]
        public void DataBackupAndRestoreReportFailures()
        {
            var backup = Path.Combine(Folder, "backup.db");
            var foreign = Path.Combine(Folder, "foreign.db");
            // A database with another password: restoring from it returns false and leaves both
            // customers in place.
            Assert.Null(LocalDataAgent.DatabaseCreate(foreign, "other"));
            Agent.CustomerInsert(new MyCustomer { Name = "Kept" });

            Assert.True(Agent.DataBackup(backup));
            // A backup into a folder that does not exist reports false instead of throwing.
            Assert.False(Agent.DataBackup(Path.Combine(Folder, "missing", "backup.db")));
            Agent.CustomerInsert(new MyCustomer { Name = "Lost" });
            Assert.False(Agent.DataRestore(foreign));
            Assert.Equal(2, Agent.CustomerGetCount(null));
            Assert.True(Agent.DataRestore(backup));
            Assert.Equal("Kept", Agent.CustomerGetList(null).Single().Name);
        }

        [Fact]
        public void DataCheckFindsOrphansAndWrongAmountsAndRepairMendsThem()
        {
            var goods = Agent.GoodsInsert(new MyGoods { Name = "Phone", Unit = "pcs" }, null);
            var gone = Purchase(goods);
            var wrong = Purchase(goods + 1);
            // One stock document is deleted by SQL alone and the other's amount is overwritten
            // with 1, that one also having a line for goods id goods + 1, which was never
            // inserted; the check must then report three problem kinds with one each.
            Sql("DELETE FROM MyStock WHERE Id = " + gone + "; UPDATE MyStock SET Amount = '1' WHERE Id = " + wrong);

            var found = Agent.DataCheck().ToDictionary(r => r.Name, r => r.Count);
            Assert.Equal(new[] { 1, 1, 1 }, found.Values);
            Assert.Equal(found, Agent.DataRepair().ToDictionary(r => r.Name, r => r.Count));
            Assert.Empty(Agent.DataCheck());
            // After repair the goods' inventory is 0, its only purchase having been the deleted
            // document, and the overwritten amount is back at 2 × 3 = 6.
            Assert.Equal((0m, 6m), (Agent.GoodsGetOne(new MyGoodsFilter { Id = goods }).Inventory, Agent.StockGetOne(new MyStockFilter { Id = wrong }).Amount));
        }

        [Fact]
        public void DataClearKeepsWhatItsFlagsSay()
        {
            var goods = Agent.GoodsInsert(new MyGoods { Name = "Phone" }, new List<MyGoodsUnit> { new MyGoodsUnit { Name = "box", Amount = 10 } });
            Purchase(goods);
            Agent.SupplierInsert(new MySupplier { Name = "Parts Co" });
            Agent.ProblemInsert(new MyProblem { Name = "No power" });
            Agent.ModelInsert(new MyModel { Name = "iPhone" });
            Agent.ExpendProjectInsert(new MyExpendProject { Name = "Rent" });
            Agent.UserInsert(new MyUser { Name = "boss" });
            Assert.Equal((1, 1, 1), (Agent.DataCount().Goods, Agent.DataCount().Stock, Agent.DataCount().Supplier));

            // With these flags goods stay, with inventory reset to 0 and units kept; stock,
            // suppliers, problems and expense projects go; models and users stay. The second call
            // with the other flags removes the goods.
            Assert.True(Agent.DataClear(true, false, true, false));

            var count = Agent.DataCount();
            Assert.Equal((1, 0, 0), (count.Goods, count.Stock, count.Supplier));
            Assert.Equal(0m, Agent.GoodsGetOne(new MyGoodsFilter { Id = goods }).Inventory);
            Assert.Single(Agent.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = goods }));
            Assert.Equal((0, 1, 0), (Agent.ProblemGetList(null).Count, Agent.ModelGetList(null).Count, Agent.ExpendProjectGetList(null).Count));
            Assert.Single(Agent.UserGetList(null));
            Assert.True(Agent.DataClear(false, true, false, true));
            Assert.Equal(0, Agent.DataCount().Goods);
        }

        [Fact]
        public void InitProblemsReplaceTheLibraryByEachDefaultList()
        {
            Agent.ProblemInsert(new MyProblem { Name = "Own problem" });
            var lists = new List<List<string>>();
            // Each default list replaces the whole problem table: the own problem never survives
            // and the three lists all differ.
            foreach (var init in new System.Action[] { Agent.DataInitProblems_SJ, Agent.DataInitProblems_DN, Agent.DataInitProblems_QC })
            {
                init();
                lists.Add(Agent.ProblemGetList(null).Select(p => p.Category + "/" + p.Name).ToList());
            }

            Assert.All(lists, list => Assert.NotEmpty(list));
            Assert.DoesNotContain(lists.SelectMany(l => l), p => p.EndsWith("Own problem"));
            Assert.Equal(3, lists.Select(l => string.Join(",", l)).Distinct().Count());
            Assert.NotEmpty(Agent.ProblemGetCategorys());
        }
    }
}

/*
 * Runs the data agent's master-data operations against the store set up by AgentTestBase. Each
 * test inserts records through Agent and reads them back through get-one, list, count, total or
 * category calls, checking stored values, paging, merges, category paths and unit conversion.
 * Local supplies totals through out parameters. Sql writes raw rows straight into a table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity;
using Xunit;

namespace DataAgent.Tests
{
    public class MasterDataTests : AgentTestBase
    {
        /// <summary>
        /// Inserts goods whose main unit is "pcs" and whose price is 5, adds one extra unit row per
        /// (name, amount) pair, and returns the new id; the amount is how many pcs one extra unit
        /// holds, as the screw test shows.
        /// </summary>
        ulong Goods(string name, params (string name, decimal amount)[] units)
        {
            return Agent.GoodsInsert(new MyGoods { Name = name, Unit = "pcs", Price = 5 }, units.Select(u => new MyGoodsUnit { Name = u.name, Amount = u.amount }).ToList());
        }

        [Fact]
        public void UsersLogInOnlyWithTheirPassword()
        {
            var id = Agent.UserInsert(new MyUser { Name = "boss", Password = "pw" });
            // The update replaces the password, so the login checks below expect only "new" to
            // work.
            Assert.True(Agent.UserUpdate(new MyUser { Id = id, Name = "boss", Password = "new" }));
            string message, wrongPassword, unknownUser;

            Assert.Equal(id, Agent.UserLogin("", "boss", "new", out message).Id);
            // A wrong password returns null and writes a non-null message, checked further down.
            Assert.Null(Agent.UserLogin("", "boss", "pw", out wrongPassword));
            Assert.Null(Agent.UserLogin("", "nobody", "new", out unknownUser));
            // This call reuses message, so the assertion below shows that an empty user name gets
            // the same message as an unknown user.
            Assert.Null(Agent.UserLogin("", "", "new", out message));
            Assert.NotNull(wrongPassword);
            // A wrong password and an unknown user produce different messages.
            Assert.NotEqual(wrongPassword, unknownUser);
            Assert.Equal(unknownUser, message);

            int count;
            Local.UserGetTotal(new MyUser { Name = "boss" }, out count);
            Assert.Equal(1, count);
            Assert.True(Agent.UserDelete(id));
            Assert.Null(Agent.UserGetOne(new MyUser { Id = id }));
        }

        [Fact]
        public void PartiesPlacesAndPayTypesAreStoredAndPaged()
        {
            var supplier = Agent.SupplierInsert(new MySupplier { Name = "Parts Co", Phone = "555-1" });
            Assert.True(Agent.SupplierUpdate(new MySupplier { Id = supplier, Name = "Parts Ltd", Phone = "555-1" }));
            // The keyword "555" matches only the phone, so the keyword search covers phone
            // numbers, and the supplier comes back with its updated name.
            Assert.Equal("Parts Ltd", Agent.SupplierGetOne(new MySupplierFilter { Keyword = "555" }).Name);
            // Updating an id that does not exist returns false.
            Assert.False(Agent.WarehouseUpdate(new MyWarehouse { Id = 99, Name = "none" }));
            Assert.Equal("Main", Agent.WarehouseGetOne(new MyWarehouseFilter { Id = Agent.WarehouseInsert(new MyWarehouse { Name = "Main" }) }).Name);
            Assert.Equal("North", Agent.StoreGetOne(new MyStoreFilter { Id = Agent.StoreInsert(new MyStore { Name = "North" }) }).Name);
            Assert.Equal("Cash", Agent.PayTypeGetOne(new MyPayTypeFilter { Id = Agent.PayTypeInsert(new MyPayType { Name = "Cash" }) }).Name);
            Assert.True(Agent.ProcessDelete(Agent.ProcessInsert(new MyProcess { Name = "Waiting" })));
            // A null filter lists every process, so the delete left none.
            Assert.Empty(Agent.ProcessGetList(null));

            foreach (var (name, category) in new[] { ("Ann", "VIP"), ("Bob", "Walk-in"), ("Cy", "VIP") })
            {
                Agent.CustomerInsert(new MyCustomer { Name = name, Category = category });
            }
            // Two of the three customers share "VIP", yet it is listed once.
            Assert.Equal(new[] { "VIP", "Walk-in" }, Agent.CustomerGetCategorys());
            Assert.Equal(3, Agent.CustomerGetCount(null));
            // Pages are numbered from 1. With 3 customers and a page size of 2, page 2 holds only
            // the third customer, Cy, and page 1 holds Ann and Bob.
            Assert.Equal(new[] { "Cy" }, Agent.CustomerGetList(null, 2, 2).Select(c => c.Name));
            Assert.Equal(new[] { "Ann", "Bob" }, Agent.CustomerGetList(null, 1, 2).Select(c => c.Name));
        }

        [Fact]
        public void ModelMergeRepointsRecordsAndCategoriesAreListed()
        {
            var oldModel = Agent.ModelInsert(new MyModel { Name = "iPhone 12", Category = "Apple" });
            var newModel = Agent.ModelInsert(new MyModel { Name = "iPhone12", Category = "Apple" });
            Agent.ProblemInsert(new MyProblem { Name = "Broken screen", Category = "Display" });
            Agent.ExpendProjectInsert(new MyExpendProject { Name = "Rent", Category = "Fixed" });
            var service = Agent.ServiceSave(new MyService { ModelId = oldModel }, null, null);
            var recycle = Agent.RecycleSave(new MyRecycle(), new List<MyRecycleDetail> { new MyRecycleDetail { ModelId = oldModel } });

            // The merge points the service and the buy-back line at newModel and removes oldModel,
            // as the next three assertions check.
            Assert.True(Agent.ModelMerge(oldModel, newModel));

            Assert.Equal(newModel, Agent.ServiceGetOne(new MyServiceFilter { Id = service }).ModelId);
            Assert.Equal(newModel, Agent.RecycleDetailGetOne(new MyRecycleDetailFilter { ParentId = recycle }).ModelId);
            Assert.Null(Agent.ModelGetOne(new MyModelFilter { Id = oldModel }));
            // Both models are in "Apple", yet the category appears once.
            Assert.Equal(new[] { "Apple" }, Agent.ModelGetCategorys());
            Assert.Equal(new[] { "Display" }, Agent.ProblemGetCategorys());
            Assert.Equal(new[] { "Fixed" }, Agent.ExpendProjectGetCategorys());
        }

        [Fact]
        public void ExpendTotalFollowsTimeAndStore()
        {
            var day = new DateTime(2026, 12, 1);
            var project = Agent.ExpendProjectInsert(new MyExpendProject { Name = "Rent" });
            // Only this expense lies inside the window of one day either side of day and belongs
            // to store 1. The 20 is five days earlier, and the 7 belongs to store 2. So the total
            // is count 1 and amount 100.5.
            Agent.ExpendInsert(new MyExpend { ProjectId = project, Amount = 100.5m, Time = day, StoreId = 1 });
            Agent.ExpendInsert(new MyExpend { ProjectId = project, Amount = 20m, Time = day.AddDays(-5), StoreId = 1 });
            Agent.ExpendInsert(new MyExpend { ProjectId = project, Amount = 7m, Time = day, StoreId = 2 });

            int count;
            decimal amount;
            Local.ExpendGetTotal(new MyExpendFilter { TimeStart = day.AddDays(-1), TimeEnd = day.AddDays(1), StoreId = 1 }, out count, out amount);
            Assert.Equal((1, 100.5m), (count, amount));
        }

        [Fact]
        public void TagLinesBecomeTheGivenList()
        {
            var tag = Agent.TagInsert(new MyTag { Name = "Shelf A" }, new List<MyTagDetail> { new MyTagDetail { Id = 11, GoodsId = 1, Count = 2 }, new MyTagDetail { Id = 12, GoodsId = 2, Count = 1 } });
            Assert.True(Agent.TagUpdate(new MyTag { Id = tag, Name = "Shelf B" }, new List<MyTagDetail> { new MyTagDetail { Id = 13, GoodsId = 3, Count = 5 } }));

            Assert.Equal(new ulong[] { 13 }, Agent.TagDetailGetList(new MyTagDetailFilter { ParentId = tag }).Select(d => d.Id));
            Assert.Equal("Shelf B", Agent.TagGetOne(new MyTagFilter { Id = tag }).Name);
            Assert.Equal(1, Agent.TagGetCount(null));
            Assert.True(Agent.TagDelete(tag));
            // Deleting the tag also removes its lines.
            Assert.Null(Agent.TagDetailGetOne(new MyTagDetailFilter { ParentId = tag }));
        }

        [Fact]
        public void CategoryPathsFollowTheTree()
        {
            var phones = Agent.GoodsCateInsert(new MyGoodsCate { Name = "Phones" });
            var apple = Agent.GoodsCateInsert(new MyGoodsCate { Name = "Apple", ParentId = phones });
            // FullPath joins the names from the root down with "/".
            Assert.Equal("Phones/Apple", Agent.GoodsCateGetOne(new MyGoodsCateFilter { Id = apple }).FullPath);

            Assert.True(Agent.GoodsCateUpdate(new MyGoodsCate { Id = phones, Name = "Mobiles" }));
            // GoodsCateGetFullPath builds the path from the current names. The stored FullPath on
            // the next line still holds the old parent name.
            Assert.Equal("Mobiles/Apple", Agent.GoodsCateGetFullPath(apple));
            Assert.Equal("Phones/Apple", Agent.GoodsCateGetOne(new MyGoodsCateFilter { Id = apple }).FullPath);
            // GoodsCateUpdatePath rewrites the stored paths, and only after it does
            // GoodsCateGetOne return "Mobiles/Apple".
            Assert.True(Agent.GoodsCateUpdatePath());
            Assert.Equal("Mobiles/Apple", Agent.GoodsCateGetOne(new MyGoodsCateFilter { Id = apple }).FullPath);
            Assert.True(Agent.GoodsCateDelete(apple));
            Assert.Single(Agent.GoodsCateGetList(null));
        }

        [Fact]
        public void GoodsKeepUnitsImageAndNumbers()
        {
            var cate = Agent.GoodsCateInsert(new MyGoodsCate { Name = "Cables" });
            var id = Agent.GoodsInsert(new MyGoods { Name = "Cable", Unit = "pcs", Price = 5, Remark = "old", Image = new byte[] { 1, 2 } }, new List<MyGoodsUnit> { new MyGoodsUnit { Name = "box", Amount = 10 } });
            var goods = Agent.GoodsGetOne(new MyGoodsFilter { Id = id });
            // The first goods gets number "000001", and the next number kept in config moves on to
            // "000002".
            Assert.Equal(("000001", "000002"), (goods.No, Agent.ConfigNextNo_Goods));
            // The image is stored apart from the goods and read through its own filter.
            Assert.Equal(new byte[] { 1, 2 }, Agent.GoodsImageGetOne(new MyGoodsImageFilter { GoodsId = id }).Image);
            Assert.Equal(10m, Agent.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = id }).Single().Amount);

            goods.Name = "USB Cable";
            // Updating with an empty unit list removes the goods' existing units.
            Assert.True(Agent.GoodsUpdate(goods, new List<MyGoodsUnit>()));
            Assert.Empty(Agent.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = id }));
            // The non-numeric third argument "many" makes the batch update return false.
            Assert.False(Agent.GoodsBatchUpdate(new List<ulong> { id }, null, "many", "new", null));
            Assert.True(Agent.GoodsBatchUpdate(new List<ulong> { id }, new MyGoodsCate { Id = cate }, "3", "", null));
            goods = Agent.GoodsGetOne(new MyGoodsFilter { Keyword = "USB" });
            // After both batch calls, the category and the alarm value 3 come from the successful
            // call, while Remark and Unit keep their values from the insert.
            Assert.Equal((cate, 3m, "old", "pcs"), (goods.CateId, goods.InventoryAlarm, goods.Remark, goods.Unit));

            Assert.True(Agent.GoodsDelete(id));
            Assert.Equal(0, Agent.GoodsGetCount(null));
            // Deleting the goods also removes its image rows.
            Assert.Empty(Agent.GoodsImageGetList(new MyGoodsImageFilter { GoodsId = id }));
        }

        [Fact]
        public void GoodsMergeMovesLinesAndUnitsUnlessUnitsConflict()
        {
            var old = Goods("Case", ("box", 10), ("pack", 5));
            var conflicting = Goods("Case B", ("box", 12));
            var target = Goods("Case C", ("box", 10));
            // Puts 2 pcs of old into stock, so old starts with an inventory of 2.
            Agent.StockSave(new MyStock { WarehouseId = 1 }, new List<MyStockDetail> { new MyStockDetail { GoodsId = old, Unit = "pcs", Count = 2, Price = 1 } });

            // Both goods have a "box" unit, but old's holds 10 and conflicting's holds 12. The
            // merge returns false and old keeps its inventory of 2.
            Assert.False(Agent.GoodsMerge(old, conflicting));
            Assert.Equal(2m, Agent.GoodsGetOne(new MyGoodsFilter { Id = old }).Inventory);

            // Here "box" holds 10 on both sides, so the merge succeeds and old's stock moves to
            // target.
            Assert.True(Agent.GoodsMerge(old, target));
            Assert.Null(Agent.GoodsGetOne(new MyGoodsFilter { Id = old }));
            Assert.Equal(2m, Agent.GoodsGetOne(new MyGoodsFilter { Id = target }).Inventory);
            // The target ends up with one "box" and gains old's "pack".
            Assert.Equal(new[] { "box", "pack" }, Agent.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = target }).Select(u => u.Name).OrderBy(n => n));
        }

        [Fact]
        public void LinesInOtherUnitsAreStoredInTheMainUnit()
        {
            var screw = Goods("Screw", ("box", 100));
            // The box line is stored as 2 × 100 = 200 pcs at 50 / 100 = 0.5 each, and the pcs line
            // is kept as it is.
            var id = Agent.StockSave(new MyStock { WarehouseId = 1 }, new List<MyStockDetail>
            {
                new MyStockDetail { GoodsId = screw, Unit = "box", Count = 2, Price = 50 },
                new MyStockDetail { GoodsId = screw, Unit = "pcs", Count = 3, Price = 1 }
            });

            var stored = Agent.StockDetailGetList(new MyStockDetailFilter { ParentId = id }).OrderBy(l => l.Id).ToList();
            Assert.Equal(("pcs", 200m, 0.5m), (stored[0].Unit, stored[0].Count, stored[0].Price));
            Assert.Equal(("pcs", 3m, 1m), (stored[1].Unit, stored[1].Count, stored[1].Price));
            // The stock amount is 200 × 0.5 + 3 × 1 = 103, and the inventory is 200 + 3 = 203.
            Assert.Equal((103m, 203m), (Agent.StockGetOne(new MyStockFilter { Id = id }).Amount, Agent.GoodsGetOne(new MyGoodsFilter { Id = screw }).Inventory));

            // A buy-back line for a model has no goods, so its unit is not looked up.
            var recycle = Agent.RecycleSave(new MyRecycle(), new List<MyRecycleDetail> { new MyRecycleDetail { Unit = "box", Count = 1, Price = 80 } });
            // The count stays 1 and is not multiplied by any box amount.
            Assert.Equal(1m, Agent.RecycleDetailGetOne(new MyRecycleDetailFilter { ParentId = recycle }).Count);
        }

        [Fact]
        public void CommissionsAreRead()
        {
            // Writes commission rows directly with Sql. Rates are given as text, and the next
            // lines read them back as decimals.
            Sql("INSERT INTO MyCommission (Id, UserId, Kind, Rate) VALUES (1, 7, 'Service', '0.1'), (2, 7, 'Sales', '0.05')");

            Assert.Equal(2, Agent.CommissionGetCount(null));
            Assert.Equal(0.05m, Agent.CommissionGetOne(new MyCommissionFilter { Id = 2 }).Rate);
            // The list returns Service before Sales, the order in which the rows were inserted.
            Assert.Equal(new[] { "Service", "Sales" }, Agent.CommissionGetList(null).Select(c => c.Kind));
        }
    }
}

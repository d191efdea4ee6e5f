/*
 * Checks how each kind of document changes stock: saving numbers it, totals its lines and writes
 * inventory movements, cancelling takes the movements back and deleting removes the document and
 * its lines. Inventory is read as the sum of relation counts for one goods and warehouse, so each
 * movement's sign shows. The last tests cover shared line ids, single-line edits, batch updates
 * and the flow and relation charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity;
using Xunit;

namespace DataAgent.Tests
{
    public class DocumentTests : AgentTestBase
    {
        readonly ulong main, shop, phone, cable;
        int count;
        /// <summary>
        /// Out targets for the GetTotal calls, reused across asserts.
        /// </summary>
        decimal amount, freeAmount, payAmount;

        public DocumentTests()
        {
            main = Agent.WarehouseInsert(new MyWarehouse { Name = "Main" });
            shop = Agent.WarehouseInsert(new MyWarehouse { Name = "Shop" });
            phone = Agent.GoodsInsert(new MyGoods { Name = "Phone", Unit = "pcs", Price = 300 }, null);
            cable = Agent.GoodsInsert(new MyGoods { Name = "Cable", Unit = "pcs", Price = 5 }, null);
        }

        List<T> Lines<T>(ulong goods, decimal count, decimal price) where T : MyDetail, new()
        {
            return new List<T> { new T { GoodsId = goods, Unit = "pcs", Count = count, Price = price } };
        }

        /// <summary>
        /// Movements into a warehouse are positive and out of it negative, so the sum is the stock
        /// on hand; a sale of 2 phones writes -2.
        /// </summary>
        decimal Inventory(ulong goods, ulong warehouse)
        {
            return Agent.InventoryRelationGetList(new MyInventoryRelationFilter { GoodsId = goods, WarehouseId = warehouse }).Sum(r => r.Count);
        }

        ulong Purchase(ulong goods, decimal count)
        {
            // Every purchase goes into Main at price 2; only the count matters to the tests using
            // it.
            return Agent.StockSave(new MyStock { WarehouseId = main }, Lines<MyStockDetail>(goods, count, 2));
        }

        [Fact]
        public void StockIsNumberedTotalledAndStockedUntilCancelled()
        {
            // Amount is 2 × 200 + 10 × 1.5 = 415; the first stock document gets JH000001 and the
            // stored next number moves on to 000002.
            var lines = Lines<MyStockDetail>(phone, 2, 200).Concat(Lines<MyStockDetail>(cable, 10, 1.5m)).ToList();
            var id = Agent.StockSave(new MyStock { WarehouseId = main, PayAmount = 400 }, lines);
            var stock = Agent.StockGetOne(new MyStockFilter { Id = id });
            Assert.Equal(("JH000001", 415m, "000002", 2m), (stock.No, stock.Amount, Agent.ConfigNextNo_JH, Inventory(phone, main)));

            // Saving with null lines keeps the old lines; saving with a new list replaces them, so
            // phone stock becomes 3, cable stock 0, and the number stays the same.
            Agent.StockSave(stock, null);
            Assert.Equal(2, Agent.StockDetailGetList(new MyStockDetailFilter { ParentId = id }).Count);
            Agent.StockSave(stock, Lines<MyStockDetail>(phone, 3, 200));
            Assert.Equal((3m, 0m, "JH000001"), (Inventory(phone, main), Inventory(cable, main), Agent.StockGetOne(new MyStockFilter { Id = id }).No));
            // Totals after the replacement: one document, amount 3 × 200 = 600, and the paid 400
            // from the first save.
            Local.StockGetTotal(new MyStockFilter(), out count, out amount, out freeAmount, out payAmount);
            Assert.Equal((1, 600m, 400m), (count, amount, payAmount));

            // A cancelled document drops out of the totals and the stock but is still counted by
            // StockGetCount until StockDelete removes it together with its lines.
            Assert.True(Agent.StockCancel(id));
            Local.StockGetTotal(new MyStockFilter(), out count, out amount, out freeAmount, out payAmount);
            Assert.Equal((0, 0m, 0m, 1), (count, amount, Inventory(phone, main), Agent.StockGetCount(null)));
            Assert.True(Agent.StockDelete(id));
            Assert.Equal(0, Agent.StockGetCount(null));
            Assert.Empty(Agent.StockDetailGetList(new MyStockDetailFilter { ParentId = id }));
        }

        [Fact]
        public void StockRejectTakesGoodsOutUntilCancelled()
        {
            Purchase(phone, 5);
            // A reject of 2 × 200 = 400 takes 5 down to 3, and the cancel brings it back to 5.
            var id = Agent.StockRejectSave(new MyStockReject { WarehouseId = main }, Lines<MyStockRejectDetail>(phone, 2, 200));
            var reject = Agent.StockRejectGetOne(new MyStockRejectFilter { Id = id });
            Assert.Equal(("JT000001", 400m, 3m), (reject.No, reject.Amount, Inventory(phone, main)));
            Assert.Single(Agent.StockRejectDetailGetList(new MyStockRejectDetailFilter { ParentId = id }));
            Assert.True(Agent.StockRejectCancel(id));
            Assert.Equal(5m, Inventory(phone, main));
        }

        [Fact]
        public void SalesTakeGoodsOutAndTotalUntilCancelled()
        {
            Purchase(phone, 5);
            // Amount is 2 × 300 = 600 with the free and paid amounts kept as given; after the
            // cancel the count is 0 and stock is back to 5.
            var id = Agent.SalesSave(new MySales { WarehouseId = main, FreeAmount = 10, PayAmount = 590 }, Lines<MySalesDetail>(phone, 2, 300));
            var sales = Agent.SalesGetOne(new MySalesFilter { Id = id });
            Assert.Equal(("XS000001", 600m, 3m), (sales.No, sales.Amount, Inventory(phone, main)));
            Local.SalesGetTotal(null, out count, out amount, out freeAmount, out payAmount);
            Assert.Equal((1, 600m, 10m, 590m), (count, amount, freeAmount, payAmount));

            Assert.True(Agent.SalesCancel(id));
            Local.SalesGetTotal(null, out count, out amount, out freeAmount, out payAmount);
            Assert.Equal((0, 5m), (count, Inventory(phone, main)));
        }

        [Fact]
        public void SalesRejectBringsGoodsBackUntilCancelled()
        {
            // No purchase is needed: the return puts one phone into an empty warehouse, and the
            // cancel leaves 0.
            var id = Agent.SalesRejectSave(new MySalesReject { WarehouseId = main }, Lines<MySalesRejectDetail>(phone, 1, 300));
            var reject = Agent.SalesRejectGetOne(new MySalesRejectFilter { Id = id });
            Assert.Equal(("XT000001", 300m, 1m), (reject.No, reject.Amount, Inventory(phone, main)));
            Assert.Single(Agent.SalesRejectDetailGetList(new MySalesRejectDetailFilter { ParentId = id }));
            Assert.True(Agent.SalesRejectCancel(id));
            Assert.Equal(0m, Inventory(phone, main));
        }

        [Fact]
        public void RecycleStocksTheDeviceAndCountsWhileWorking()
        {
            var id = Agent.RecycleSave(new MyRecycle { WarehouseId = main, StoreId = 3 }, Lines<MyRecycleDetail>(phone, 1, 120));
            var recycle = Agent.RecycleGetOne(new MyRecycleFilter { Id = id });
            Assert.Equal(("HS000001", 120m, 1m), (recycle.No, recycle.Amount, Inventory(phone, main)));
            // RecycleGetWorkingCount counts by store: 1 for store 3, 0 for store 4. Saving with a
            // FinishedTime and null lines takes the document out of that count.
            Assert.Equal((1, 0), (Agent.RecycleGetWorkingCount(3), Agent.RecycleGetWorkingCount(4)));

            recycle.FinishedTime = new DateTime(2026, 12, 1);
            Agent.RecycleSave(recycle, null);
            Assert.Equal(0, Agent.RecycleGetWorkingCount(3));
            Assert.True(Agent.RecycleCancel(id));
            Assert.Equal(0m, Inventory(phone, main));
        }

        [Fact]
        public void ServiceAddsProblemsAndPartsAndTracksItsWork()
        {
            Purchase(cable, 10);
            var waiting = Agent.ProcessInsert(new MyProcess { Name = "Waiting" });
            var done = Agent.ProcessInsert(new MyProcess { Name = "Done" });
            // Problems are priced 80 and parts 2 × 5 = 10, so the total is 90, and the parts take
            // cable stock from 10 to 8; the problem line has no ProblemId.
            var id = Agent.ServiceSave(new MyService { WarehouseId = main, StoreId = 3, ProcessId = waiting },
                new List<MyServiceDetailProblem> { new MyServiceDetailProblem { Count = 1, Price = 80 } }, Lines<MyServiceDetailParts>(cable, 2, 5));
            var service = Agent.ServiceGetOne(new MyServiceFilter { Id = id });
            Assert.Equal(("WX000001", 80m, 10m, 90m, 8m), (service.No, service.ProblemAmount, service.PartsAmount, service.Amount, Inventory(cable, main)));
            // While the service is open, store 3 counts one working service and the working
            // process list names its process, Waiting.
            Assert.Equal((1, "Waiting"), (Agent.ServiceGetWorkingCount(3), Agent.ServiceGetWorkingProcess().Single()));
            Assert.Single(Agent.ServiceDetailProblemGetList(new MyServiceDetailProblemFilter { ParentId = id }));

            // Each call raises PrintCount by one, so two calls give 2.
            Assert.True(Agent.ServiceUpdatePrintCount(id));
            Assert.True(Agent.ServiceUpdatePrintCount(id));
            // Process and pay type ids are passed as strings; afterwards the service is in Done,
            // no longer counts as working and lists no working process.
            Assert.True(Agent.ServiceUpdateInfo(id, "Black", done.ToString(), new DateTime(2026, 12, 1), "7"));
            service = Agent.ServiceGetOne(new MyServiceFilter { Id = id });
            Assert.Equal((2, "Black", done, 7UL), (service.PrintCount, service.Color, service.ProcessId, service.PayTypeId));
            Assert.Equal(0, Agent.ServiceGetWorkingCount(3));
            Assert.Empty(Agent.ServiceGetWorkingProcess());
            decimal problemAmount, partsAmount;
            // ServiceGetTotal splits the amount into problems 80 and parts 10.
            Local.ServiceGetTotal(null, out count, out problemAmount, out partsAmount, out freeAmount, out payAmount);
            Assert.Equal((1, 80m, 10m), (count, problemAmount, partsAmount));

            Assert.True(Agent.ServiceCancel(id));
            Assert.Equal(10m, Inventory(cable, main));
        }

        [Fact]
        public void MakeUsesUpFromLinesAndMakesToLines()
        {
            Purchase(cable, 10);
            // From lines use up stock and to lines add it: cable 10 - 4 = 6 and one phone made;
            // the amount 350 is the to line's 1 × 350. Cancelling reverses both.
            var id = Agent.MakeSave(new MyMake { WarehouseId = main }, Lines<MyMakeDetailFrom>(cable, 4, 5), Lines<MyMakeDetailTo>(phone, 1, 350));
            var make = Agent.MakeGetOne(new MyMakeFilter { Id = id });
            Assert.Equal(("ZZ000001", 350m, 6m, 1m), (make.No, make.Amount, Inventory(cable, main), Inventory(phone, main)));
            Assert.Single(Agent.MakeDetailFromGetList(new MyMakeDetailFromFilter { ParentId = id }));
            Assert.Single(Agent.MakeDetailToGetList(new MyMakeDetailToFilter { ParentId = id }));
            Assert.True(Agent.MakeCancel(id));
            Assert.Equal((10m, 0m), (Inventory(cable, main), Inventory(phone, main)));
        }

        [Fact]
        public void AllotMovesGoodsBetweenWarehouses()
        {
            Purchase(phone, 5);
            var lines = Lines<MyAllotDetail>(phone, 2, 0);
            var id = Agent.AllotSave(new MyAllot { WarehouseId = main, ToWarehouseId = shop }, lines);
            // AllotSave writes the new document id into the passed lines' ParentId. Goods
            // inventory stays 5 because 2 only move from Main to Shop.
            Assert.Equal(("DB000001", id), (Agent.AllotGetOne(new MyAllotFilter { Id = id }).No, lines.Single().ParentId));
            Assert.Equal((3m, 2m, 5m), (Inventory(phone, main), Inventory(phone, shop), Agent.GoodsGetOne(new MyGoodsFilter { Id = phone }).Inventory));
            Assert.True(Agent.AllotCancel(id));
            Assert.Equal((5m, 0m), (Inventory(phone, main), Inventory(phone, shop)));
        }

        [Fact]
        public void CheckKeepsTheBookInventoryAndMovesByTheDifference()
        {
            Purchase(phone, 5);
            var id = Agent.CheckSave(new MyCheck { WarehouseId = main }, Lines<MyCheckDetail>(phone, 3, 0));
            var check = Agent.CheckGetOne(new MyCheckFilter { Id = id });
            // The cache keeps the book count 5 from the first save, and stock moves by the
            // difference to the counted 3; saving again with 4 moves stock to 4 while the cache
            // still says 5.
            Assert.Equal(("PD000001", 5m, 3m), (check.No, Agent.CheckDetailCacheGetOne(new MyCheckDetailFilter { ParentId = id }).Count, Inventory(phone, main)));

            Agent.CheckSave(check, Lines<MyCheckDetail>(phone, 4, 0));
            Assert.Equal((5m, 4m), (Agent.CheckDetailCacheGetList(new MyCheckDetailFilter { ParentId = id }).Single().Count, Inventory(phone, main)));
            // Cancelling restores the book count 5, and deleting also removes the cache lines.
            Assert.True(Agent.CheckCancel(id));
            Assert.Equal(5m, Inventory(phone, main));
            Assert.True(Agent.CheckDelete(id));
            Assert.Empty(Agent.CheckDetailCacheGetList(new MyCheckDetailFilter { ParentId = id }));
        }

        [Fact]
        public void DocumentsWhoseLinesUseTheSameIdsKeepTheirOwnLines()
        {
            List<MyStockDetail> Numbered(decimal count) => new List<MyStockDetail>
            {
                new MyStockDetail { Id = 1, GoodsId = phone, Unit = "pcs", Count = count, Price = 200 },
                new MyStockDetail { Id = 2, GoodsId = cable, Unit = "pcs", Count = 10 * count, Price = 1 },
            };
            // Both documents send line ids 1 and 2 and the second gets one more line with id 1;
            // re-saving the first with its own lines must leave it with ids 1 and 2 and the second
            // with three lines.
            var first = Agent.StockSave(new MyStock { WarehouseId = main }, Numbered(1));
            var second = Agent.StockSave(new MyStock { WarehouseId = main }, Numbered(2));
            Agent.StockDetailAdd(second, new MyStockDetail { Id = 1, GoodsId = phone, Unit = "pcs", Count = 1, Price = 200 });
            Agent.StockSave(Agent.StockGetOne(new MyStockFilter { Id = first }), Agent.StockDetailGetList(new MyStockDetailFilter { ParentId = first }));

            Assert.Equal(new ulong[] { 1, 2 }, Agent.StockDetailGetList(new MyStockDetailFilter { ParentId = first }).Select(l => l.Id));
            Assert.Equal(3, Agent.StockDetailGetList(new MyStockDetailFilter { ParentId = second }).Count);
            // First 200 + 10 × 1 = 210, second 2 × 200 + 20 + 200 = 620; phone stock 1 + 2 + 1 = 4
            // and cable 10 + 20 = 30.
            Assert.Equal((210m, 620m), (Agent.StockGetOne(new MyStockFilter { Id = first }).Amount, Agent.StockGetOne(new MyStockFilter { Id = second }).Amount));
            Assert.Equal((4m, 30m), (Inventory(phone, main), Inventory(cable, main)));
        }

        [Fact]
        public void DetailLinesNeedTheirDocumentAndKeepItsAmount()
        {
            var id = Agent.StockSave(new MyStock { WarehouseId = main }, Lines<MyStockDetail>(phone, 1, 200));
            // Adding a line to a document that does not exist returns 0; adding 10 × 2 to the real
            // one raises its amount from 200 to 220.
            Assert.Equal(0UL, Agent.StockDetailAdd(999, Lines<MyStockDetail>(phone, 1, 200)[0]));
            var added = Agent.StockDetailAdd(id, Lines<MyStockDetail>(cable, 10, 2)[0]);
            Assert.Equal(220m, Agent.StockGetOne(new MyStockFilter { Id = id }).Amount);

            var line = Agent.StockDetailGetOne(new MyStockDetailFilter { Id = added });
            line.Count = 4;
            Assert.True(Agent.StockDetailUpdate(line));
            // Updating the line to 4 gives 200 + 4 × 2 = 208 and stock 4; deleting it returns the
            // amount to 200 and the stock to 0.
            Assert.Equal((208m, 4m), (Agent.StockGetOne(new MyStockFilter { Id = id }).Amount, Inventory(cable, main)));
            Assert.True(Agent.StockDetailDelete(added));
            Assert.Equal((200m, 0m), (Agent.StockGetOne(new MyStockFilter { Id = id }).Amount, Inventory(cable, main)));
        }

        [Fact]
        public void BatchUpdateRefusesAPaidAmountThatIsNotANumber()
        {
            var ids = new List<ulong> { Agent.SalesSave(new MySales { Remark = "a" }, null), Agent.SalesSave(new MySales { Remark = "b" }, null) };
            // A paid amount that does not parse as a number refuses the whole batch: customer and
            // remark stay unchanged.
            Assert.False(Agent.SalesBatchUpdate(ids, new MyCustomer { Id = 5 }, null, "lots", null, "x"));
            Assert.Equal((0UL, "a"), (Agent.SalesGetOne(new MySalesFilter { Id = ids[0] }).CustomerId, Agent.SalesGetOne(new MySalesFilter { Id = ids[0] }).Remark));

            // With 12.5 every listed sale gets customer 5 and pay type 2, and the empty last
            // argument leaves remark b as it was.
            Assert.True(Agent.SalesBatchUpdate(ids, new MyCustomer { Id = 5 }, new MyPayType { Id = 2 }, "12.5", null, ""));
            var sales = Agent.SalesGetOne(new MySalesFilter { Id = ids[1] });
            Assert.Equal((5UL, 2UL, 12.5m, "b"), (sales.CustomerId, sales.PayTypeId, sales.PayAmount, sales.Remark));
        }

        [Fact]
        public void InventoryFlowAndRelationsReadTheMovements()
        {
            var stock = Purchase(phone, 5);
            Purchase(cable, 3);
            var sales = Agent.SalesSave(new MySales { WarehouseId = main }, Lines<MySalesDetail>(phone, 2, 300).Concat(Lines<MySalesDetail>(cable, 3, 5)).ToList());

            var relation = Agent.InventoryRelationGetOne(new MyInventoryRelationFilter { Type = "XS", ParentId = sales });
            Assert.Equal((phone, main, -2m), (relation.GoodsId, relation.WarehouseId, relation.Count));
            // Flow for Main filtered by the text Pho returns the purchase, then the sale of Phone,
            // with goods and warehouse names filled; filtered by XS alone it lists both sold
            // goods.
            var flow = Agent.ChartInventoryFlow("", 0, main, true, "Pho");
            Assert.Equal(new[] { "JH", "XS" }, flow.Select(f => f.Type));
            Assert.Equal(("Phone", "Main"), (flow[0].GoodsName, flow[0].WarehouseName));
            Assert.Equal(new[] { "Phone", "Cable" }, Agent.ChartInventoryFlow("XS", 0, 0, false, null).Select(f => f.GoodsName));
            // Relations are looked up by goods and kind, by document, or by warehouse; Shop has
            // none since nothing moved there.
            Assert.Equal(stock, Agent.ChartInventoryRelation("Goods", "JH", phone).Single().ParentId);
            Assert.Equal(new[] { -2m, -3m }, Agent.ChartInventoryRelation("XS", "", sales).Select(f => f.Count));
            Assert.Empty(Agent.ChartInventoryRelation("Warehouse", "", shop));
        }
    }
}

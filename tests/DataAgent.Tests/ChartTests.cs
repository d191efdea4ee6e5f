/*
 * Checks the chart and overview queries against one fixed set of data. The constructor inserts the
 * master records, a two-level goods category and two goods, then saves the same business four
 * times through Business. The tests query the day of Day for store "1" and compare names, counts
 * and amounts with figures worked out from the lines written in Business.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity;
using Xunit;

namespace DataAgent.Tests
{
    /// <summary>
    /// The same day of business is saved four times: once counted, once cancelled, once outside the
    /// time range and once in another store; every chart must show exactly the counted one.
    /// </summary>
    public class ChartTests : AgentTestBase
    {
        /// <summary>
        /// The time of day matters: queries run from Day.Date to the next midnight, so this 10:00
        /// document falls inside, and the stock detail chart returns this exact time.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 12, 1, 10, 0, 0);
        readonly ulong warehouse, supplier, customer, user, payType, model, problem, project, phones, apple, phone, cable;

        public ChartTests()
        {
            warehouse = Agent.WarehouseInsert(new MyWarehouse { Name = "Main" });
            supplier = Agent.SupplierInsert(new MySupplier { Name = "Parts Co" });
            customer = Agent.CustomerInsert(new MyCustomer { Name = "Ann" });
            user = Agent.UserInsert(new MyUser { Name = "Bob" });
            payType = Agent.PayTypeInsert(new MyPayType { Name = "Cash" });
            model = Agent.ModelInsert(new MyModel { Name = "iPhone" });
            problem = Agent.ProblemInsert(new MyProblem { Name = "Screen" });
            project = Agent.ExpendProjectInsert(new MyExpendProject { Name = "Rent" });
            phones = Agent.GoodsCateInsert(new MyGoodsCate { Name = "Phones" });
            // Apple is a child of Phones and Phone belongs to Apple, while Cable sits under its
            // own top-level category; the sales chart test relies on this shape.
            apple = Agent.GoodsCateInsert(new MyGoodsCate { Name = "Apple", ParentId = phones });
            phone = Agent.GoodsInsert(new MyGoods { Name = "Phone", CateId = apple }, null);
            cable = Agent.GoodsInsert(new MyGoods { Name = "Cable", CateId = Agent.GoodsCateInsert(new MyGoodsCate { Name = "Cables" }) }, null);
            // Only the first call should show in store 1's charts: the second is cancelled, the
            // third lies ten days before Day and the fourth is in store 2.
            Business(Day, 1, false);
            Business(Day, 1, true);
            Business(Day.AddDays(-10), 1, false);
            Business(Day, 2, false);
        }

        List<T> Lines<T>(params (ulong goods, decimal count, decimal price)[] lines) where T : MyDetail, new()
        {
            return lines.Select(l => new T { GoodsId = l.goods, Count = l.count, Price = l.price }).ToList();
        }

        void Business(DateTime time, ulong store, bool cancel)
        {
            // Amounts per copy: stock 2×200 + 10×1 = 410, stock reject 1, sales 300 + 2×5 = 310,
            // sales reject 5, recycle 100 and service 80, which are the figures the overview test
            // expects.
            var stock = Agent.StockSave(new MyStock { Time = time, StoreId = store, WarehouseId = warehouse, SupplierId = supplier, UserId = user }, Lines<MyStockDetail>((phone, 2, 200), (cable, 10, 1)));
            var stockReject = Agent.StockRejectSave(new MyStockReject { Time = time, StoreId = store, WarehouseId = warehouse }, Lines<MyStockRejectDetail>((cable, 1, 1)));
            var sales = Agent.SalesSave(new MySales { Time = time, StoreId = store, WarehouseId = warehouse, CustomerId = customer, UserId = user, PayTypeId = payType, PayAmount = 300 }, Lines<MySalesDetail>((phone, 1, 300), (cable, 2, 5)));
            var salesReject = Agent.SalesRejectSave(new MySalesReject { Time = time, StoreId = store, WarehouseId = warehouse }, Lines<MySalesRejectDetail>((cable, 1, 5)));
            var recycleLines = Lines<MyRecycleDetail>((phone, 1, 100));
            // The model is set only on the recycle line, the one place this recycle carries a
            // model.
            recycleLines[0].ModelId = model;
            var recycle = Agent.RecycleSave(new MyRecycle { Time = time, StoreId = store, WarehouseId = warehouse }, recycleLines);
            var service = Agent.ServiceSave(new MyService { Time = time, StoreId = store, ModelId = model, CustomerId = customer, UserId = user, PayTypeId = payType, PayAmount = 80 },
                new List<MyServiceDetailProblem> { new MyServiceDetailProblem { ProblemId = problem, Count = 1, Price = 80 } }, null);
            // A cancelled copy cancels all six documents and returns before ExpendInsert, so it
            // leaves no expense; the Assert fails the setup if any cancel reports false.
            if (cancel)
            {
                Assert.True(Agent.StockCancel(stock) && Agent.StockRejectCancel(stockReject) && Agent.SalesCancel(sales)
                    && Agent.SalesRejectCancel(salesReject) && Agent.RecycleCancel(recycle) && Agent.ServiceCancel(service));
                return;
            }
            Agent.ExpendInsert(new MyExpend { ProjectId = project, Amount = 50, Time = time, StoreId = store });
        }

        /// <summary>
        /// Flattens chart rows to value tuples so Assert.Equal compares name, count and amount in
        /// order rather than object references.
        /// </summary>
        static (string, decimal, decimal)[] Items(IEnumerable<ChartItem> items)
        {
            return items.Select(i => (i.Name, i.Count, i.Amount)).ToArray();
        }

        [Fact]
        public void OverviewSumsThePeriodOfTheStore()
        {
            var o = Agent.ChartOverview(Day.Date, Day.Date.AddDays(1), "1");
            Assert.Equal((310m, 5m, 410m, 1m, 80m, 100m, 50m), (o.SalesAmount, o.SalesRejectAmount, o.StockAmount, o.StockRejectAmount, o.ServiceAmount, o.RecycleAmount, o.ExpendAmount));
            // An empty store string takes every store: 620 is 310 from store 1 plus 310 from store
            // 2, without the cancelled and earlier copies.
            Assert.Equal(620m, Agent.ChartOverview(Day.Date, Day.Date.AddDays(1), "").SalesAmount);
        }

        [Fact]
        public void SalesFollowTheCategoryAndItsChildren()
        {
            // Category 0 applies no category filter. Phones alone finds nothing because Phone is
            // filed under Apple; passing true takes in child categories, and asking for Apple
            // directly finds Phone.
            Assert.Equal(new[] { ("Phone", 1m, 300m), ("Cable", 2m, 10m) }, Items(Agent.ChartSales(Day.Date, Day.Date.AddDays(1), "1", 0, false)));
            Assert.Empty(Agent.ChartSales(Day.Date, Day.Date.AddDays(1), "1", phones, false));
            Assert.Equal(new[] { ("Phone", 1m, 300m) }, Items(Agent.ChartSales(Day.Date, Day.Date.AddDays(1), "1", phones, true)));
            Assert.Equal(new[] { ("Phone", 1m, 300m) }, Items(Agent.ChartSales(Day.Date, Day.Date.AddDays(1), "1", apple, false)));
        }

        [Fact]
        public void PerNameChartsCountTheirRecords()
        {
            DateTime start = Day.Date, end = Day.Date.AddDays(1);
            Assert.Equal(new[] { ("iPhone", 1m, 100m) }, Items(Agent.ChartRecycle(start, end, "1")));
            Assert.Equal(new[] { ("iPhone", 1m, 80m) }, Items(Agent.ChartModel(start, end, "1")));
            Assert.Equal(new[] { ("Screen", 1m, 80m) }, Items(Agent.ChartProblem(start, end, "1")));
            // Supplier 410 is the stock document only; Ann and Bob each count 2 records, sales 310
            // plus service 80 = 390; Cash sums the paid amounts 300 + 80 = 380 instead of the
            // totals.
            Assert.Equal(new[] { ("Parts Co", 1m, 410m) }, Items(Agent.ChartSupplier(start, end, "1")));
            Assert.Equal(new[] { ("Ann", 2m, 390m) }, Items(Agent.ChartCustomer(start, end, "1")));
            Assert.Equal(new[] { ("Bob", 2m, 390m) }, Items(Agent.ChartUser(start, end, "1")));
            Assert.Equal(new[] { ("Cash", 2m, 380m) }, Items(Agent.ChartPayType(start, end, "1")));
            Assert.Equal(new[] { ("Rent", 1m, 50m) }, Items(Agent.ChartExpend(start, end, "1")));
        }

        [Fact]
        public void GoodsAnalyticsReadTheNamedDocumentKind()
        {
            // The last argument picks whose lines are summed: XS gives the sales lines, JH the
            // stock lines.
            Assert.Equal(new[] { ("Phone", 1m, 300m), ("Cable", 2m, 10m) }, Items(Agent.ChartGoodsAnalytics(Day.Date, Day.Date.AddDays(1), "1", "XS")));
            Assert.Equal(new[] { ("Phone", 2m, 400m), ("Cable", 10m, 10m) }, Items(Agent.ChartGoodsAnalytics(Day.Date, Day.Date.AddDays(1), "1", "JH")));
        }

        [Fact]
        public void StockChartsArePaged()
        {
            DateTime start = Day.Date, end = Day.Date.AddDays(1);
            // The last two arguments page the rows: page 2 of size 1 holds the second stock line,
            // Cable, while the unpaged call returns both lines; page 2 of the single warehouse row
            // is empty.
            var detail = Agent.ChartStockDetail(start, end, "1", 2, 1).Single();
            Assert.Equal(("JH000001", Day, "Cable", 10m, 1m, 10m), (detail.No, detail.Time, detail.Name, detail.Count, detail.Price, detail.Amount));
            Assert.Equal(2, Agent.ChartStockDetail(start, end, "1").Count);
            Assert.Equal(new[] { ("Phone", 2m, 400m) }, Items(Agent.ChartStockGoods(start, end, "1", 1, 1)));
            Assert.Equal(new[] { ("Parts Co", 1m, 410m) }, Items(Agent.ChartStockSupplier(start, end, "1")));
            Assert.Equal(new[] { ("Bob", 1m, 410m) }, Items(Agent.ChartStockUser(start, end, "1")));
            Assert.Equal(new[] { ("Main", 1m, 410m) }, Items(Agent.ChartStockWarehouse(start, end, "1")));
            Assert.Empty(Agent.ChartStockWarehouse(start, end, "1", 2, 1));
        }
    }
}

/*
 * Runs one purchase and one sale against a new password-protected database, then reads goods
 * inventory and the day's totals back through the IMainDataAgent interface before closing and
 * removing everything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataAgent;
using Entity;

// Creates a shop database in a temporary folder, buys and sells through LocalDataAgent, and prints
// each goods' inventory and the day's overview.
var folder = Directory.CreateTempSubdirectory("shop").FullName;
var path = Path.Combine(folder, "shop.db");
// DatabaseCreate reports failure as non-null text rather than by throwing here; the program prints
// that text and exits with code 1 before anything is opened.
var error = LocalDataAgent.DatabaseCreate(path, "shop-password");
if (error != null)
{
    Console.WriteLine(error);
    return 1;
}

var local = new LocalDataAgent(path, "shop-password");
IMainDataAgent agent = local;
// One captured time stamps both documents and also sets the overview range from midnight to the
// next midnight, so both documents fall inside it.
var now = DateTime.Now;
var warehouse = agent.WarehouseInsert(new MyWarehouse { Name = "Main" });
var supplier = agent.SupplierInsert(new MySupplier { Name = "Parts Co" });
var phone = agent.GoodsInsert(new MyGoods { Name = "Phone", Unit = "pcs", Price = 300 }, null);
var cable = agent.GoodsInsert(new MyGoods { Name = "Cable", Unit = "pcs", Price = 5 }, null);

agent.StockSave(new MyStock { SupplierId = supplier, WarehouseId = warehouse, Time = now }, new List<MyStockDetail>
{
    new MyStockDetail { GoodsId = phone, Unit = "pcs", Count = 3, Price = 200 },
    new MyStockDetail { GoodsId = cable, Unit = "pcs", Count = 20, Price = 1 }
});
agent.SalesSave(new MySales { WarehouseId = warehouse, Time = now }, new List<MySalesDetail>
{
    new MySalesDetail { GoodsId = phone, Unit = "pcs", Count = 1, Price = 300 }
});

foreach (var goods in agent.GoodsGetList(null))
{
    Console.WriteLine($"{goods.No} {goods.Name}: {goods.Inventory} {goods.Unit}");
}
var overview = agent.ChartOverview(now.Date, now.Date.AddDays(1), "");
Console.WriteLine($"Today: sales {overview.SalesAmount}, stock {overview.StockAmount}");

// The database is closed before the temporary folder, with the database file inside it, is deleted
// recursively.
local.DatabaseClose();
Directory.Delete(folder, true);
return 0;

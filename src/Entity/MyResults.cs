/*
 * Plain result and setting types that the data agent hands back and callers read. They cover a
 * database version check, counts per data problem, row counts of the main tables, chart rows of
 * name, count and amount, and period totals. They also cover inventory flow rows with display
 * names, grid column layout, and print title and footer. The empty subclasses of ChartItem and
 * MyPrintSetting add no members, so they differ from their bases only by type.
 */
using System;

namespace Entity
{
    #region 数据管理
    /// <summary>
    /// 数据库版本检查：库中版本、程序版本、是否需要升级
    /// </summary>
    public class DbVersionCheckResult
    {
        /// <summary>
        /// The version tests read true here after the stored version is set to 0.9, with DbVersion
        /// 0.9 and CodeVersion the program's version, and false once DatabaseUpdate has run.
        /// </summary>
        public bool IsNeedUpdate { get; set; }
        public string DbVersion { get; set; }
        public string CodeVersion { get; set; }
    }

    /// <summary>
    /// 一类数据问题及其数量
    /// </summary>
    public class DataCheckResult
    {
        public string Name { get; set; }
        /// <summary>
        /// DataCheck and DataRepair return one entry per problem kind; the data tests key them by
        /// Name and expect repair to report the same names and counts the check found.
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    /// 主要数据表的行数
    /// </summary>
    public class MyDataCount
    {
        public int Goods { get; set; }
        public int Customer { get; set; }
        public int Supplier { get; set; }
        public int Stock { get; set; }
        public int StockReject { get; set; }
        public int Sales { get; set; }
        public int SalesReject { get; set; }
        public int Recycle { get; set; }
        public int Service { get; set; }
        public int Make { get; set; }
        public int Allot { get; set; }
        public int Check { get; set; }
        public int Expend { get; set; }
    }
    #endregion

    #region 统计
    /// <summary>
    /// 统计项：名称、数量、金额
    /// </summary>
    public class ChartItem
    {
        public ulong Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Decimal, so it can hold summed quantities: goods charts put the summed line count here,
        /// while per-name charts put a number of records, for example 2 for a customer with one
        /// sale and one service.
        /// </summary>
        public decimal Count { get; set; }
        public decimal Amount { get; set; }
    }

    public class ChartSalesItem : ChartItem { }
    public class ChartRecycleItem : ChartItem { }
    public class ChartProblemItem : ChartItem { }
    public class ChartModelItem : ChartItem { }
    public class ChartSupplierItem : ChartItem { }
    public class ChartExpendItem : ChartItem { }
    public class ChartPayTypeItem : ChartItem { }
    public class ChartUserItem : ChartItem { }
    public class ChartCustomerItem : ChartItem { }
    public class ChartGoodsAnalytics : ChartItem { }
    public class MyChartGoods : ChartItem { }
    public class MyChartCompany : ChartItem { }

    /// <summary>
    /// 采购明细：单号、时间、商品（Name）、数量、单价、金额
    /// </summary>
    public class MyChartDetail : ChartItem
    {
        /// <summary>
        /// In the stock detail test a Cable line of 10 at price 1 shows Amount 10, and Time keeps
        /// the hour of the document, not just its date.
        /// </summary>
        public string No { get; set; }
        public DateTime Time { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>
    /// 期间概况
    /// </summary>
    public class MyOverview
    {
        public decimal SalesAmount { get; set; }
        public decimal SalesRejectAmount { get; set; }
        public decimal StockAmount { get; set; }
        public decimal StockRejectAmount { get; set; }
        public decimal ServiceAmount { get; set; }
        public decimal RecycleAmount { get; set; }
        public decimal ExpendAmount { get; set; }
    }

    /// <summary>
    /// 库存流水：出入库关系加商品和仓库名称
    /// </summary>
    public class MyInventoryFlowItem : MyInventoryRelation
    {
        /// <summary>
        /// NotMapped keeps these two names out of the database mapping; the flow query fills them,
        /// giving Phone and Main for a purchase in the document tests.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string GoodsName { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string WarehouseName { get; set; }
    }
    #endregion

    #region 界面与打印配置
    /// <summary>
    /// 表格列：宽度、是否显示、顺序
    /// </summary>
    public class MyDataGridViewColumnConfig
    {
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int Index { get; set; }
    }

    /// <summary>
    /// 打印设置：标题与页脚
    /// </summary>
    public class MyPrintSetting
    {
        public string Title { get; set; }
        public string Footer { get; set; }
    }

    public class MyPrintSettingService_QC : MyPrintSetting { }
    public class MyPrintSettingService : MyPrintSetting { }
    public class MyPrintSettingSales : MyPrintSetting { }
    public class MyPrintSettingSalesReject : MyPrintSetting { }
    public class MyPrintSettingStock : MyPrintSetting { }
    public class MyPrintSettingStockReject : MyPrintSetting { }
    public class MyPrintSettingPos : MyPrintSetting { }
    public class MyPrintSettingRecycle : MyPrintSetting { }
    public class MyPrintSettingProblem : MyPrintSetting { }
    public class MyPrintSettingGoods : MyPrintSetting { }
    #endregion
}

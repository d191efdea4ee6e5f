/*
 * Routes purchase (进货) documents and their goods lines to the database provider. Lines are
 * converted into their goods' main units before they are stored: one at a time by StockDetailAdd
 * and StockDetailUpdate, and as a list by StockSave. Totals, counts, cancel, delete and
 * supplier-based batch updates are passed on unchanged.
 */
using System;
using System.Collections.Generic;
using DataProvider;
using Entity;
using Common;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyStockDetail StockDetailGetOne(MyStockDetailFilter filter)
        {
            return databaseProvider.StockDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyStockDetail> StockDetailGetList(MyStockDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.StockDetailGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 进货详情商品追加 （检查总单是否存在）
        /// </summary>
        public UInt64 StockDetailAdd(UInt64 parentId, MyStockDetail detail)
        {
            // The single line goes into a one-item list so ConvertToMainUnit can rescale it.
            // Detail is then added under parentId.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.StockDetailAdd(parentId, detail);
        }

        /// <summary>
        /// 修改一个详情商品
        /// </summary>
        public bool StockDetailUpdate(IBaseDetail detail)
        {
            // Converted like an added line, so an edit given in another unit is stored in the main
            // unit.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.StockDetailUpdate(detail);
        }

        /// <summary>
        /// 进货详情商品删除
        /// </summary>
        public bool StockDetailDelete(UInt64 id)
        {
            // Removes one line by id through the provider.
            return databaseProvider.StockDetailDelete(id);
        }

        #endregion

        #region 

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyStock StockGetOne(MyStockFilter filter)
        {
            return databaseProvider.StockGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyStock> StockGetList(MyStockFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.StockGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// The count and three decimal sums, amount, freeAmount and payAmount, come back together
        /// through out parameters.
        /// </summary>
        public void StockGetTotal(MyStockFilter filter, out int count, out decimal amount, out decimal freeAmount, out decimal payAmount)
        {
            databaseProvider.StockGetTotal(filter, out count, out amount, out freeAmount, out payAmount);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int StockGetCount(MyStockFilter filter)
        {
            // Gives only the count, as a return value.
            return databaseProvider.StockGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 StockSave(MyStock entry, List<MyStockDetail> listDetail)
        {
            // A null list is forwarded as null without being converted.
            if (listDetail != null)
            {
                // Example: 3 of a unit whose Amount is 10, at 50 each, becomes 30 in the main unit
                // at 5 each, so the line total of 150 is kept.
                ConvertToMainUnit(ref listDetail);
            }
            return databaseProvider.StockSave(entry, listDetail);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool StockCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.StockCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool StockDelete(UInt64 id)
        {
            return databaseProvider.StockDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool StockBatchUpdate(List<UInt64> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark)
        {
            // Takes a MySupplier where the sales and buyback batch updates take a MyCustomer;
            // payAmount stays an unparsed string.
            return databaseProvider.StockBatchUpdate(listId, supplier, paytype, payAmount, user, remark);
        }

        #endregion
    }
}

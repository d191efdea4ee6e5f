/*
 * Routes purchase-return documents to the database provider: reads of return lines and documents,
 * a count, save, cancel, delete and a supplier-based batch update. StockRejectSave is the only
 * method that changes its input, converting a non-null line list into main units first.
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
        /// 获取数据列表
        /// </summary>
        public MyStockRejectDetail StockRejectDetailGetOne(MyStockRejectDetailFilter filter)
        {
            return databaseProvider.StockRejectDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyStockRejectDetail> StockRejectDetailGetList(MyStockRejectDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // The default page arguments return every matching line on one page.
            return databaseProvider.StockRejectDetailGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyStockReject StockRejectGetOne(MyStockRejectFilter filter)
        {
            // Returns the single document matched by the filter.
            return databaseProvider.StockRejectGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyStockReject> StockRejectGetList(MyStockRejectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.StockRejectGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int StockRejectGetCount(MyStockRejectFilter filter)
        {
            // Returns the number of matching documents directly.
            return databaseProvider.StockRejectGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 StockRejectSave(MyStockReject entry, List<MyStockRejectDetail> listDetail)
        {
            // Only a list that is not null is converted.
            if (listDetail != null)
            {
                // Each line whose unit is a listed unit of its goods, other than the main unit, is
                // rescaled: count times that unit's Amount, price divided by it.
                ConvertToMainUnit(ref listDetail);
            }
            return databaseProvider.StockRejectSave(entry, listDetail);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool StockRejectCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.StockRejectCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool StockRejectDelete(UInt64 id)
        {
            // Deletion is a provider call separate from StockRejectCancel.
            return databaseProvider.StockRejectDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool StockRejectBatchUpdate(List<UInt64> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark)
        {
            // The supplier, pay type, payAmount string, user and remark go with listId to the
            // provider in one call.
            return databaseProvider.StockRejectBatchUpdate(listId, supplier, paytype, payAmount, user, remark);
        }

        #endregion
    }
}

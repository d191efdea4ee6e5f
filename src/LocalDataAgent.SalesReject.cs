/*
 * Routes sales-return documents to the database provider: reads of return lines and documents, a
 * count, save, cancel, delete and a batch update. Only SalesRejectSave changes its input before
 * passing it on, by converting a non-null line list into main units. There is no per-line add or
 * update for returns.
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
        public MySalesRejectDetail SalesRejectDetailGetOne(MySalesRejectDetailFilter filter)
        {
            return databaseProvider.SalesRejectDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MySalesRejectDetail> SalesRejectDetailGetList(MySalesRejectDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // With the defaults, every matching return line comes back in a single page.
            return databaseProvider.SalesRejectDetailGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MySalesReject SalesRejectGetOne(MySalesRejectFilter filter)
        {
            // Returns the one document matched by the filter, as the provider gives it.
            return databaseProvider.SalesRejectGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MySalesReject> SalesRejectGetList(MySalesRejectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.SalesRejectGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int SalesRejectGetCount(MySalesRejectFilter filter)
        {
            // The count is returned directly, with no paging arguments.
            return databaseProvider.SalesRejectGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 SalesRejectSave(MySalesReject entry, List<MySalesRejectDetail> listDetail)
        {
            // Only a list that is not null is converted.
            if (listDetail != null)
            {
                // Each line with a GoodsId whose unit differs from the goods' main unit gets its
                // count multiplied, and its price divided, by that unit's Amount.
                ConvertToMainUnit(ref listDetail);
            }
            return databaseProvider.SalesRejectSave(entry, listDetail);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool SalesRejectCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.SalesRejectCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool SalesRejectDelete(UInt64 id)
        {
            return databaseProvider.SalesRejectDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool SalesRejectBatchUpdate(List<UInt64> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark)
        {
            // The customer, pay type, payAmount string, user and remark go to the provider with
            // listId in one call; nothing is checked first.
            return databaseProvider.SalesRejectBatchUpdate(listId, customer, paytype, payAmount, user, remark);
        }

        #endregion
    }
}

/*
 * Routes buyback (回收) documents and their goods lines to the database provider. Before lines reach
 * the database, ConvertToMainUnit rewrites them into each goods' main unit: single lines on add
 * and update, whole lists on save. Reads, counts, cancel, delete and the batch update go to the
 * provider unchanged.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;
using Common;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 回收信息

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyRecycleDetail RecycleDetailGetOne(MyRecycleDetailFilter filter)
        {
            return databaseProvider.RecycleDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyRecycleDetail> RecycleDetailGetList(MyRecycleDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.RecycleDetailGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 添加回收商品
        /// </summary>
        public UInt64 RecycleDetailAdd(UInt64 parentId, MyRecycleDetail detail)
        {
            // The single line is wrapped in a List<IBaseDetail> because ConvertToMainUnit works on
            // a list. The line is rescaled through this list entry before detail is passed on with
            // parentId.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.RecycleDetailAdd(parentId, detail);
        }

        /// <summary>
        /// 更新回收商品
        /// </summary>
        public bool RecycleDetailUpdate(IBaseDetail detail)
        {
            // Same wrapping as the add path, so an updated line is also stored in its goods' main
            // unit. A line with GoodsId 0 passes through unchanged.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.RecycleDetailUpdate(detail);
        }

        /// <summary>
        /// 删除回购商品
        /// </summary>
        public bool RecycleDetailDelete(UInt64 id)
        {
            return databaseProvider.RecycleDetailDelete(id);
        }

        #endregion

        #region 原始数据

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyRecycle RecycleGetOne(MyRecycleFilter filter)
        {
            return databaseProvider.RecycleGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyRecycle> RecycleGetList(MyRecycleFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.RecycleGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int RecycleGetCount(MyRecycleFilter filter)
        {
            return databaseProvider.RecycleGetCount(filter);
        }

        /// <summary>
        /// 获取统计待回购数量
        /// </summary>
        public int RecycleGetWorkingCount(UInt64 storeId)
        {
            // Takes the store id as a UInt64, while the chart methods take store ids as strings.
            return databaseProvider.RecycleGetWorkingCount(storeId);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 RecycleSave(MyRecycle entry, List<MyRecycleDetail> listDetail)
        {
            // A null listDetail goes to the provider as null. ConvertToMainUnit would throw on it,
            // because LINQ's OfType rejects a null source.
            if (listDetail != null)
            {
                ConvertToMainUnit(ref listDetail);
            }
            return databaseProvider.RecycleSave(entry, listDetail);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool RecycleCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.RecycleCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool RecycleDelete(UInt64 id)
        {
            return databaseProvider.RecycleDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool RecycleBatchUpdate(List<UInt64> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark)
        {
            // payAmount stays an unparsed string. Customer, paytype, user and remark are handed to
            // the provider together with listId in one call.
            return databaseProvider.RecycleBatchUpdate(listId, customer, paytype, payAmount, user, remark);
        }
        #endregion
    }
}

/*
 * Routes stocktaking (盘点) documents to the database provider. Check lines can be read in two
 * forms, the stored lines and a separate cache of raw line data, each singly or by page. CheckSave
 * converts a non-null line list into main units before saving. Count, cancel and delete are passed
 * on unchanged.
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
        #region 盘点明细
        /// <summary>
        /// 库存明细列表
        /// </summary>
        public MyCheckDetail CheckDetailGetOne(MyCheckDetailFilter filter)
        {
            return databaseProvider.CheckDetailGetOne(filter);
        }

        /// <summary>
        /// 库存明细列表
        /// </summary>
        public List<MyCheckDetail> CheckDetailGetList(MyCheckDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.CheckDetailGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 查询盘点明细原始数据
        /// </summary>
        public MyCheckDetail CheckDetailCacheGetOne(MyCheckDetailFilter filter)
        {
            // Reads the cache form of a check line, using the same filter type as
            // CheckDetailGetOne.
            return databaseProvider.CheckDetailCacheGetOne(filter);
        }

        /// <summary>
        /// 查询盘点明细原始数据
        /// </summary>
        public List<MyCheckDetail> CheckDetailCacheGetList(MyCheckDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // Same filter and paging as CheckDetailGetList, but read from the cache.
            return databaseProvider.CheckDetailCacheGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 盘点
        public MyCheck CheckGetOne(MyCheckFilter filter)
        {
            return databaseProvider.CheckGetOne(filter);
        }

        /// <summary>
        /// The defaults, page 1 and int.MaxValue, return all matches.
        /// </summary>
        public List<MyCheck> CheckGetList(MyCheckFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.CheckGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns the number of matching checks, without paging.
        /// </summary>
        public int CheckGetCount(MyCheckFilter filter)
        {
            return databaseProvider.CheckGetCount(filter);
        }

        /// <summary>
        /// 添加/更新，请求方
        /// </summary>
        public UInt64 CheckSave(MyCheck entry, List<MyCheckDetail> listDetail)
        {
            // When a line's unit is a listed unit of its goods, the counted quantity is stored in
            // the main unit: a count of 2 in a unit holding 6 is saved as 12.
            if (listDetail != null)
            {
                ConvertToMainUnit(ref listDetail);
            }
            return databaseProvider.CheckSave(entry, listDetail);
        }


        /// <summary>
        /// 作废数据
        /// </summary>
        public bool CheckCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.CheckCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool CheckDelete(UInt64 id)
        {
            return databaseProvider.CheckDelete(id);
        }
        #endregion
    }
}

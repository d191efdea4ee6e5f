/*
 * Forwards store (门店) requests to the database provider: single and paged lookup, two forms of
 * counting, insert, update and delete. Each is one call with its arguments unchanged.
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
        #region 门店增删改查

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyStore StoreGetOne(MyStoreFilter filter)
        {
            return databaseProvider.StoreGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyStore> StoreGetList(MyStoreFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // When only a filter is given, all matching stores come back on one page.
            return databaseProvider.StoreGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void StoreGetTotal(MyStoreFilter filter, out int count)
        {
            // The count comes back through an out parameter; StoreGetCount below returns it as a
            // value instead.
            databaseProvider.StoreGetTotal(filter, out count);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int StoreGetCount(MyStoreFilter filter)
        {
            // Uses the same filter type as StoreGetTotal; the provider supplies the number as a
            // return value.
            return databaseProvider.StoreGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 StoreInsert(MyStore entry)
        {
            // Returns the id the provider gives the new store, as a UInt64.
            return databaseProvider.StoreInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool StoreUpdate(MyStore entry)
        {
            return databaseProvider.StoreUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool StoreDelete(UInt64 id)
        {
            return databaseProvider.StoreDelete(id);
        }

        #endregion
    }
}

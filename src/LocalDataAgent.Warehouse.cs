/*
 * Forwards warehouse requests to the database provider: single and paged lookup, counting through
 * an out parameter or a return value, insert, update and delete. Each is a single call.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 仓库增删改查

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyWarehouse WarehouseGetOne(MyWarehouseFilter filter)
        {
            return databaseProvider.WarehouseGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyWarehouse> WarehouseGetList(MyWarehouseFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // The defaults, pageIndex 1 and pageSize int.MaxValue, return all matches at once.
            return databaseProvider.WarehouseGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void WarehouseGetTotal(MyWarehouseFilter filter, out int count)
        {
            // Writes the match count to count; WarehouseGetCount returns the number directly
            // instead.
            databaseProvider.WarehouseGetTotal(filter, out count);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int WarehouseGetCount(MyWarehouseFilter filter)
        {
            return databaseProvider.WarehouseGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 WarehouseInsert(MyWarehouse entry)
        {
            // Returns the new warehouse's id from the provider.
            return databaseProvider.WarehouseInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool WarehouseUpdate(MyWarehouse entry)
        {
            return databaseProvider.WarehouseUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool WarehouseDelete(UInt64 id)
        {
            // Deletion by id is left entirely to the provider.
            return databaseProvider.WarehouseDelete(id);
        }

        #endregion
    }
}

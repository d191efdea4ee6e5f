/*
 * Forwards supplier requests to the database provider: single and paged lookup, a count in two
 * forms, insert, update and delete. Nothing is checked or converted on the way.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 供应商管理

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MySupplier SupplierGetOne(MySupplierFilter filter)
        {
            return databaseProvider.SupplierGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MySupplier> SupplierGetList(MySupplierFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // Default paging returns every match on one page.
            return databaseProvider.SupplierGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// Reports the count through its out parameter.
        /// </summary>
        public void SupplierGetTotal(MySupplierFilter filter, out int count)
        {
            databaseProvider.SupplierGetTotal(filter, out count);
        }

        /// <summary>
        /// Returns the count directly, for the same filter type as SupplierGetTotal.
        /// </summary>
        public int SupplierGetCount(MySupplierFilter filter)
        {
            return databaseProvider.SupplierGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 SupplierInsert(MySupplier entry)
        {
            // The new supplier's id comes back from the provider as a UInt64.
            return databaseProvider.SupplierInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool SupplierUpdate(MySupplier entry)
        {
            return databaseProvider.SupplierUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool SupplierDelete(UInt64 id)
        {
            return databaseProvider.SupplierDelete(id);
        }
        #endregion
    }
}

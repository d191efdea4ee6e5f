/*
 * Forwards settlement-type requests one to one to the database provider: single and paged lookup,
 * a count, insert, update and delete. Nothing is checked or converted on the way.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 结算方式管理

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyPayType PayTypeGetOne(MyPayTypeFilter filter)
        {
            return databaseProvider.PayTypeGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyPayType> PayTypeGetList(MyPayTypeFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // When only a filter is given, pageIndex 1 and pageSize int.MaxValue ask for every
            // match on a single page.
            return databaseProvider.PayTypeGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// Unlike the int-returning count methods of other entities, the number of matches comes
        /// back through count.
        /// </summary>
        public void PayTypeGetTotal(MyPayTypeFilter filter, out int count)
        {
            databaseProvider.PayTypeGetTotal(filter, out count);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 PayTypeInsert(MyPayType entry)
        {
            return databaseProvider.PayTypeInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool PayTypeUpdate(MyPayType entry)
        {
            return databaseProvider.PayTypeUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool PayTypeDelete(UInt64 id)
        {
            return databaseProvider.PayTypeDelete(id);
        }
        #endregion
    }
}

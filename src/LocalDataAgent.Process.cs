/*
 * Forwards progress-stage requests to the database provider: single and paged lookup, a count,
 * insert, update and delete. Each is a single call, with nothing checked on the way.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 进度管理

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyProcess ProcessGetOne(MyProcessFilter filter)
        {
            return databaseProvider.ProcessGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyProcess> ProcessGetList(MyProcessFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // The default page arguments, 1 and int.MaxValue, return all matches in one page.
            return databaseProvider.ProcessGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns the number of matches through count; the filter is passed on as given.
        /// </summary>
        public void ProcessGetTotal(MyProcessFilter filter, out int count)
        {
            databaseProvider.ProcessGetTotal(filter, out count);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 ProcessInsert(MyProcess entry)
        {
            return databaseProvider.ProcessInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool ProcessUpdate(MyProcess entry)
        {
            return databaseProvider.ProcessUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool ProcessDelete(UInt64 id)
        {
            return databaseProvider.ProcessDelete(id);
        }
        #endregion
    }
}

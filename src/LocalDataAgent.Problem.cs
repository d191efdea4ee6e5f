/*
 * Forwards repair-problem requests to the database provider: the list of category names, single
 * and paged lookup, a count, insert, update and delete. Each is one call with its arguments
 * unchanged.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 问题类别

        /// <summary>
        /// 保存第一类别为维修问题分类
        /// </summary>
        public List<string> ProblemGetCategorys()
        {
            // Returns category names as plain strings; the provider decides which names are listed
            // and in what order.
            return databaseProvider.ProblemGetCategorys();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyProblem ProblemGetOne(MyProblemFilter filter)
        {
            return databaseProvider.ProblemGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyProblem> ProblemGetList(MyProblemFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ProblemGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void ProblemGetTotal(MyProblemFilter filter, out int count)
        {
            // The count is written to the out parameter, so callers pass a variable rather than
            // read a return value.
            databaseProvider.ProblemGetTotal(filter, out count);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 ProblemInsert(MyProblem entry)
        {
            return databaseProvider.ProblemInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool ProblemUpdate(MyProblem entry)
        {
            return databaseProvider.ProblemUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool ProblemDelete(UInt64 id)
        {
            return databaseProvider.ProblemDelete(id);
        }
        #endregion
    }
}

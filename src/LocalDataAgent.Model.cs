/*
 * Passes model requests straight to the shared database provider: category names, single and paged
 * lookups, a count, insert, update, delete and merging two models. No method here checks or
 * converts its arguments. What an empty filter, a missing id or a failed write returns is
 * therefore decided by the provider.
 */
using System;
using System.Collections.Generic;
using Entity;
using DataProvider;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 型号

        /// <summary>
        /// 保存第一类别为型号分类
        /// </summary>
        public List<string> ModelGetCategorys()
        {
            return databaseProvider.ModelGetCategorys();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyModel ModelGetOne(MyModelFilter filter)
        {
            return databaseProvider.ModelGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyModel> ModelGetList(MyModelFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ModelGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void ModelGetTotal(MyModelFilter filter, out int count)
        {
            // The total comes back through the out parameter count, not as a return value.
            databaseProvider.ModelGetTotal(filter, out count);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 ModelInsert(MyModel entry)
        {
            return databaseProvider.ModelInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool ModelUpdate(MyModel entry)
        {
            return databaseProvider.ModelUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool ModelDelete(UInt64 id)
        {
            return databaseProvider.ModelDelete(id);
        }

        /// <summary>
        /// 合并型号
        /// </summary>
        public bool ModelMerge(UInt64 oldId, UInt64 newId)
        {
            // The arguments keep the order oldId, newId; swapping them changes which id the
            // provider is told is the old one.
            return databaseProvider.ModelMerge(oldId, newId);
        }
        #endregion
    }
}

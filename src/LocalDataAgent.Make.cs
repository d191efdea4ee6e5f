using System;
using System.Collections.Generic;
using DataProvider;
using Entity;
using Common;

namespace DataAgent
{
    public partial class LocalDataAgent
    {
        #region 组装明细

        /// <summary>
        /// 组装明细列表
        /// </summary>
        public MyMakeDetailTo MakeDetailToGetOne(MyMakeDetailToFilter filter)
        {
            // To-lines and from-lines are stored and queried separately.
            return databaseProvider.MakeDetailToGetOne(filter);
        }

        /// <summary>
        /// 组装明细列表
        /// </summary>
        public List<MyMakeDetailTo> MakeDetailToGetList(MyMakeDetailToFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.MakeDetailToGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 组装列表
        /// </summary>
        public MyMakeDetailFrom MakeDetailFromGetOne(MyMakeDetailFromFilter filter)
        {
            return databaseProvider.MakeDetailFromGetOne(filter);
        }

        /// <summary>
        /// 组装列表
        /// </summary>
        public List<MyMakeDetailFrom> MakeDetailFromGetList(MyMakeDetailFromFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.MakeDetailFromGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 组装
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyMake MakeGetOne(MyMakeFilter filter)
        {
            return databaseProvider.MakeGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyMake> MakeGetList(MyMakeFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.MakeGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int MakeGetCount(MyMakeFilter filter)
        {
            return databaseProvider.MakeGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 MakeSave(MyMake entry, List<MyMakeDetailFrom> listMakeIn, List<MyMakeDetailTo> listMakeOut)
        {
            // The input list and the output list are converted independently. If either one is
            // null, it is passed on as null.
            if (listMakeIn != null)
            {
                ConvertToMainUnit(ref listMakeIn);
            }

            if (listMakeOut != null)
            {
                ConvertToMainUnit(ref listMakeOut);
            }
            return databaseProvider.MakeSave(entry, listMakeIn, listMakeOut);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool MakeCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.MakeCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool MakeDelete(UInt64 id)
        {
            return databaseProvider.MakeDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool MakeBatchUpdate(List<UInt64> listId, MyUser user, string remark)
        {
            // A batch edit of assembly documents only changes the user and the remark.
            return databaseProvider.MakeBatchUpdate(listId, user, remark);
        }
        #endregion
    }
}

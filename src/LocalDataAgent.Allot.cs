using System;
using System.Collections.Generic;
using DataProvider;
using Entity;
using Common;

namespace DataAgent
{
    public partial class LocalDataAgent
    {

        #region 调拨详情
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyAllotDetail AllotDetailGetOne(MyAllotDetailFilter filter)
        {
            // Queries on transfer lines are passed straight to the provider.
            return databaseProvider.AllotDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyAllotDetail> AllotDetailGetList(MyAllotDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.AllotDetailGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 调拨单据

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyAllot AllotGetOne(MyAllotFilter filter)
        {
            // Queries on transfer documents are passed straight to the provider.
            return databaseProvider.AllotGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyAllot> AllotGetList(MyAllotFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.AllotGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int AllotGetCount(MyAllotFilter filter)
        {
            return databaseProvider.AllotGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 AllotSave(MyAllot entry, List<MyAllotDetail> listDetail)
        {
            // Only a list that is not null is converted.
            if (listDetail != null)
            {
                ConvertToMainUnit(ref listDetail);
            }

            return databaseProvider.AllotSave(entry, listDetail);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool AllotCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.AllotCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool AllotDelete(UInt64 id)
        {
            return databaseProvider.AllotDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool AllotBatchUpdate(List<UInt64> listId, MyUser user, string remark)
        {
            // A batch edit of transfers only changes the user and the remark.
            return databaseProvider.AllotBatchUpdate(listId, user, remark);
        }
        #endregion
    }
}

/*
 * Routes repair (送修) orders to the database provider, together with their problem lines and their
 * parts lines. Only parts lines are converted into main units: singly on add or update, and as a
 * list in ServiceSave. Problem lines pass through unchanged. Besides reads and totals, the file
 * forwards working-order counts, the progress names in use, info and print-count updates, cancel,
 * delete and batch updates.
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

        #region 送修问题详情

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyServiceDetailProblem ServiceDetailProblemGetOne(MyServiceDetailProblemFilter filter)
        {
            return databaseProvider.ServiceDetailProblemGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyServiceDetailProblem> ServiceDetailProblemGetList(MyServiceDetailProblemFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ServiceDetailProblemGetList(filter, pageIndex, pageSize);
        }

        #endregion

        #region 送修配件详情

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyServiceDetailParts ServiceDetailPartsGetOne(MyServiceDetailPartsFilter filter)
        {
            return databaseProvider.ServiceDetailPartsGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyServiceDetailParts> ServiceDetailPartsGetList(MyServiceDetailPartsFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ServiceDetailPartsGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 添加送修配件
        /// </summary>
        public UInt64 ServiceDetailPartsAdd(UInt64 parentId, MyServiceDetailParts detail)
        {
            // The parts line is wrapped in a one-item list so ConvertToMainUnit can rescale it
            // before detail goes to the provider with parentId.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.ServiceDetailPartsAdd(parentId, detail);
        }

        /// <summary>
        /// 更新送修配件
        /// </summary>
        public bool ServiceDetailPartsUpdate(IBaseDetail detail)
        {
            // An updated parts line is converted the same way, so a stored line keeps its goods'
            // main unit.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.ServiceDetailPartsUpdate(detail);
        }

        /// <summary>
        /// 删除送修配件数据
        /// </summary>
        public bool ServiceDetailPartsDelete(UInt64 id)
        {
            return databaseProvider.ServiceDetailPartsDelete(id);
        }

        #endregion

        #region 送修单据

        /// <summary>
        /// 统计待处理的数量
        /// </summary>
        public int ServiceGetWorkingCount(UInt64 storeId)
        {
            // storeId is a UInt64 here, unlike the string store ids of the chart methods.
            return databaseProvider.ServiceGetWorkingCount(storeId);
        }

        /// <summary>
        /// 统计送修单据中的进度列表
        /// </summary>
        public List<string> ServiceGetWorkingProcess()
        {
            // Returns progress names as plain strings and takes no filter.
            return databaseProvider.ServiceGetWorkingProcess();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyService ServiceGetOne(MyServiceFilter filter)
        {
            return databaseProvider.ServiceGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyService> ServiceGetList(MyServiceFilter filter, int pageIndex, int pageSize)
        {
            // Unlike the other GetList methods in these files, pageIndex and pageSize have no
            // defaults here, so each caller must pass them.
            return databaseProvider.ServiceGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void ServiceGetTotal(MyServiceFilter filter, out int count, out Decimal problemAmount, out Decimal partsAmount, out Decimal freeAmount, out Decimal payAmount)
        {
            // One provider call returns five values through out parameters: the count and four
            // decimal sums, problemAmount, partsAmount, freeAmount and payAmount.
            databaseProvider.ServiceGetTotal(filter, out count, out problemAmount, out partsAmount, out freeAmount, out payAmount);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int ServiceGetCount(MyServiceFilter filter)
        {
            return databaseProvider.ServiceGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑开单数据
        /// </summary>
        public UInt64 ServiceSave(MyService entry, List<MyServiceDetailProblem> listProblems, List<MyServiceDetailParts> listParts)
        {
            // The parts list is converted only when it is not null.
            if (listParts != null)
            {
                // listProblems is never converted and may be null too. The provider receives both
                // lists as given.
                ConvertToMainUnit(ref listParts);
            }
            return databaseProvider.ServiceSave(entry, listProblems, listParts);
        }

        /// <summary>
        /// 作废送修数据
        /// </summary>
        public bool ServiceCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.ServiceCancel(id);
        }

        /// <summary>
        /// 删除送修数据
        /// </summary>
        public bool ServiceDelete(UInt64 id)
        {
            // Deletion goes straight to the provider as a separate call from ServiceCancel.
            return databaseProvider.ServiceDelete(id);
        }


        /// <summary>
        /// 更新送修数据信息信息
        /// </summary>
        public bool ServiceUpdateInfo(UInt64 id, string color, string processId, DateTime finishedTime, string payTypeId)
        {
            // processId and payTypeId are strings and finishedTime is a DateTime. All five values
            // go to the provider unchanged.
            return databaseProvider.ServiceUpdateInfo(id, color, processId, finishedTime, payTypeId);
        }

        /// <summary>
        /// 更新送修打印次数；
        /// </summary>
        public bool ServiceUpdatePrintCount(UInt64 id)
        {
            // Adds one to the stored print count.
            return databaseProvider.ServiceUpdatePrintCount(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool ServiceBatchUpdate(List<UInt64> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyProcess process, MyUser user, string remark)
        {
            // Unlike the other batch updates, this one also hands a MyProcess to the provider,
            // along with the customer, pay type, payAmount string, user and remark.
            return databaseProvider.ServiceBatchUpdate(listId, customer, paytype, payAmount, process, user, remark);
        }
        #endregion
    }
}

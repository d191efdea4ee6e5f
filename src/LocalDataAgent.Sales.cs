/*
 * Routes sales documents and their goods lines to the database provider. Detail add and update
 * wrap a single line and convert it into its goods' main unit. SalesSave converts the whole line
 * list when one is given. Lookups, totals, cancel, delete and batch updates are single provider
 * calls with their arguments unchanged.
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
        
        #region 销售详情

        /// <summary>
        /// 获取数据
        /// </summary>
        public MySalesDetail SalesDetailGetOne(MySalesDetailFilter filter)
        {
            return databaseProvider.SalesDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MySalesDetail> SalesDetailGetList(MySalesDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.SalesDetailGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 添加销售商品
        /// </summary>
        public UInt64 SalesDetailAdd(UInt64 parentId, MySalesDetail detail)
        {
            // A one-item List<IBaseDetail> lets the list-based ConvertToMainUnit rescale this line
            // before detail is handed to the provider with parentId.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.SalesDetailAdd(parentId, detail);
        }

        /// <summary>
        /// 更新销售商品
        /// </summary>
        public bool SalesDetailUpdate(IBaseDetail detail)
        {
            // The parameter is typed IBaseDetail, so any detail type can be passed. It is
            // converted the same way as on add.
            var lines = new List<IBaseDetail> { detail };
            ConvertToMainUnit(ref lines);
            return databaseProvider.SalesDetailUpdate(detail);
        }

        /// <summary>
        /// 删除销售商品
        /// </summary>
        public bool SalesDetailDelete(UInt64 id)
        {
            return databaseProvider.SalesDetailDelete(id);
        }

        #endregion

        #region 销售单据

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MySales SalesGetOne(MySalesFilter filter)
        {
            return databaseProvider.SalesGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MySales> SalesGetList(MySalesFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.SalesGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void SalesGetTotal(MySalesFilter filter, out int count, out decimal amount, out decimal freeAmount, out decimal payAmount)
        {
            // One provider call returns four results through out parameters: the count and three
            // decimal sums, amount, freeAmount and payAmount.
            databaseProvider.SalesGetTotal(filter, out count, out amount, out freeAmount, out payAmount);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int SalesGetCount(MySalesFilter filter)
        {
            return databaseProvider.SalesGetCount(filter);
        }

        /// <summary>
        /// 添加/编辑数据
        /// </summary>
        public UInt64 SalesSave(MySales entry, List<MySalesDetail> listDetail)
        {
            // Lines are converted before saving. A line entered as 2 of a unit holding 12 is
            // stored as 24 in the main unit, at a twelfth of the price.
            if (listDetail != null)
            {
                ConvertToMainUnit(ref listDetail);
            }
            return databaseProvider.SalesSave(entry, listDetail);
        }

        /// <summary>
        /// 作废数据
        /// </summary>
        public bool SalesCancel(UInt64 id)
        {
            // The document stays stored but leaves the inventory, the totals and the statistics.
            return databaseProvider.SalesCancel(id);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool SalesDelete(UInt64 id)
        {
            return databaseProvider.SalesDelete(id);
        }

        /// <summary>
        /// 数据列表批量修改
        /// </summary>
        /// <param name="listId">id列表</param>
        public bool SalesBatchUpdate(List<UInt64> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark)
        {
            // The batch values, including payAmount as an unparsed string, go to the provider
            // together with listId in one call.
            return databaseProvider.SalesBatchUpdate(listId, customer, paytype, payAmount, user, remark);
        }

        #endregion
    }
}

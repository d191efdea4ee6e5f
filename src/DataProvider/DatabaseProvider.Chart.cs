using System;
using System.Collections.Generic;
using System.Linq;
using Entity;

namespace DataProvider
{
    public partial class DatabaseProvider
    {
        #region 统计
        public MyOverview ChartOverview(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartSalesItem> ChartSales(DateTime timeStart, DateTime timeEnd, string storeId, ulong cateId, bool hasChild) { throw new NotImplementedException(); }
        public List<ChartRecycleItem> ChartRecycle(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartProblemItem> ChartProblem(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartModelItem> ChartModel(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartSupplierItem> ChartSupplier(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartExpendItem> ChartExpend(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartPayTypeItem> ChartPayType(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartUserItem> ChartUser(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartCustomerItem> ChartCustomer(DateTime timeStart, DateTime timeEnd, string storeId) { throw new NotImplementedException(); }
        public List<ChartGoodsAnalytics> ChartGoodsAnalytics(DateTime timeStart, DateTime timeEnd, string storeId, string type) { throw new NotImplementedException(); }
        public List<MyChartDetail> ChartStockDetail(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize) { throw new NotImplementedException(); }
        public List<MyChartGoods> ChartStockGoods(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize) { throw new NotImplementedException(); }
        public List<MyChartCompany> ChartStockSupplier(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize) { throw new NotImplementedException(); }
        public List<MyChartCompany> ChartStockUser(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize) { throw new NotImplementedException(); }
        public List<MyChartCompany> ChartStockWarehouse(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize) { throw new NotImplementedException(); }
        #endregion
    }
}

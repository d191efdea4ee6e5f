/*
 * Turns stored documents into report rows. Most reports start from Period, which picks one
 * document type within a time range and store and drops cancelled documents. They then either
 * expand those documents into their lines with LinesOf or keep them whole, and group by an id such
 * as goods, supplier or user through Group, summing a count and an amount and taking display names
 * from Names. ByGoods counts quantities and values each line at Count x Price, while ByDocument
 * counts documents and uses each document's Amount. The stock reports sort and cut their result
 * with Page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity;

namespace DataProvider
{
    public partial class DatabaseProvider
    {
        #region 统计共用
        /// <summary>
        /// 时间范围与门店（storeId 为空时为全部门店）的查询条件
        /// </summary>
        static MyDocumentFilter PeriodFilter(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // ToId gives 0 for text that isn't a ulong, so "" and null both reach the filter as
            // store 0.
            return new MyDocumentFilter { TimeStart = timeStart, TimeEnd = timeEnd, StoreId = ToId(storeId) };
        }

        /// <summary>
        /// 时间范围与门店内未作废的单据
        /// </summary>
        List<MyDocument> Period(Type type, DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // Cancelled documents are removed in memory after the query; every row of type must be
            // a MyDocument or the cast throws.
            return GetList(type, PeriodFilter(timeStart, timeEnd, storeId)).Cast<MyDocument>().Where(d => !d.IsCancel).ToList();
        }

        /// <summary>
        /// 这些单据的全部明细
        /// </summary>
        List<MyLine> LinesOf(Type type, List<MyDocument> documents)
        {
            // A set of the document ids makes each ParentId membership test constant-time.
            var ids = new HashSet<ulong>(documents.Select(d => d.Id));
            // Every row of each line table is loaded and only then matched to the documents by
            // ParentId, so the cost grows with all stored lines, not just this period's. For
            // MyService both problem and part lines come back.
            return Documents[type].lines.SelectMany(t => GetList(t, null)).Cast<MyLine>().Where(l => ids.Contains(l.ParentId)).ToList();
        }

        /// <summary>
        /// 收入单据：销售与维修
        /// </summary>
        List<MyDocument> Income(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // Sales come first, then services; the pay type, user and customer reports all read
            // this mixed list.
            return Period(typeof(MySales), timeStart, timeEnd, storeId).Concat(Period(typeof(MyService), timeStart, timeEnd, storeId)).ToList();
        }

        /// <summary>
        /// 按 key 分组，名称取自 names，数量与金额逐组相加
        /// </summary>
        static List<TItem> Group<TItem, TSource>(IEnumerable<TSource> source, Func<TSource, ulong> key, Dictionary<ulong, string> names, Func<TSource, decimal> count, Func<TSource, decimal> amount) where TItem : ChartItem, new()
        {
            // Groups are sorted by id, and an id missing from names gets a null Name. Example:
            // lines for goods 5 of 2 x 10 and 1 x 4 make one item with Id 5, Count 3 and Amount
            // 24.
            return source.GroupBy(key).OrderBy(g => g.Key).Select(g => new TItem { Id = g.Key, Name = names.GetValueOrDefault(g.Key), Count = g.Sum(count), Amount = g.Sum(amount) }).ToList();
        }

        /// <summary>
        /// 每个商品的数量与金额（数量 x 单价）
        /// </summary>
        List<TItem> ByGoods<TItem>(IEnumerable<MyDetail> lines) where TItem : ChartItem, new()
        {
            return Group<TItem, MyDetail>(lines, l => l.GoodsId, Names<MyGoods>(), l => l.Count, l => l.Count * l.Price);
        }

        /// <summary>
        /// 每个 key 的单据数与金额
        /// </summary>
        static List<TItem> ByDocument<TItem>(IEnumerable<MyDocument> documents, Func<MyDocument, ulong> key, Dictionary<ulong, string> names, Func<MyDocument, decimal> amount = null) where TItem : ChartItem, new()
        {
            // Each document counts as 1, so Count is the number of documents; amount defaults to
            // the document's Amount, and ChartPayType passes PayAmount instead.
            return Group<TItem, MyDocument>(documents, key, names, d => 1, amount ?? (d => d.Amount));
        }

        static List<T> Page<T>(List<T> list, int pageIndex, int pageSize)
        {
            // pageIndex starts at 1: page 3 of size 20 skips 40 and takes 20. The product is
            // formed as a long and capped at int.MaxValue so large values cannot overflow, and a
            // pageIndex below 1 gives a negative skip, which starts at the first item.
            return list.Skip((int)Math.Min(int.MaxValue, ((long)pageIndex - 1) * pageSize)).Take(pageSize).ToList();
        }

        static ulong CustomerOf(MyDocument document)
        {
            // Anything that isn't MySales is cast to MyService, so only those two types may reach
            // here, as they do from Income.
            return document is MySales ? ((MySales)document).CustomerId : ((MyService)document).CustomerId;
        }
        #endregion

        #region 统计
        /// <summary>
        /// 期间的销售、销售退货、采购、采购退货、维修、回收和费用金额
        /// </summary>
        public MyOverview ChartOverview(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // Each document type is queried separately. Expenses are summed from MyExpend with the
            // same period filter, and no cancelled check is applied to them.
            Func<Type, decimal> total = type => Period(type, timeStart, timeEnd, storeId).Sum(d => d.Amount);
            return new MyOverview
            {
                SalesAmount = total(typeof(MySales)), SalesRejectAmount = total(typeof(MySalesReject)),
                StockAmount = total(typeof(MyStock)), StockRejectAmount = total(typeof(MyStockReject)),
                ServiceAmount = total(typeof(MyService)), RecycleAmount = total(typeof(MyRecycle)),
                ExpendAmount = GetList<MyExpend>(PeriodFilter(timeStart, timeEnd, storeId)).Sum(e => e.Amount)
            };
        }

        /// <summary>
        /// 每个售出商品的数量与金额；cateId 为 0 时为全部类别，否则为该类别，hasChild 时含其子类别
        /// </summary>
        public List<ChartSalesItem> ChartSales(DateTime timeStart, DateTime timeEnd, string storeId, ulong cateId, bool hasChild)
        {
            // The set starts with cateId alone and grows below only when hasChild is set.
            var cates = new HashSet<ulong> { cateId };
            var all = GetList<MyGoodsCate>(null);
            // Each pass adds the categories whose parent is already in the set, and the loop stops
            // after a pass that adds nothing. Example: with 2 under 1 and 3 under 2, cateId 1 ends
            // as {1, 2, 3}.
            for (int count = 0; hasChild && count < cates.Count;)
            {
                count = cates.Count;
                cates.UnionWith(all.Where(c => cates.Contains(c.ParentId)).Select(c => c.Id));
            }
            // Maps goods id to category id for the line filter below.
            var goods = GetList<MyGoods>(null).ToDictionary(g => g.Id, g => g.CateId);
            var lines = LinesOf(typeof(MySales), Period(typeof(MySales), timeStart, timeEnd, storeId)).Cast<MyDetail>();
            // cateId 0 keeps every line; otherwise a line counts only if its goods still exists
            // and its category is in the set.
            return ByGoods<ChartSalesItem>(lines.Where(l => cateId == 0 || goods.ContainsKey(l.GoodsId) && cates.Contains(goods[l.GoodsId])));
        }

        /// <summary>
        /// 每个回收机型的数量与金额
        /// </summary>
        public List<ChartRecycleItem> ChartRecycle(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // Recycle lines are grouped by ModelId and named from MyModel, not from goods.
            var lines = LinesOf(typeof(MyRecycle), Period(typeof(MyRecycle), timeStart, timeEnd, storeId)).Cast<MyRecycleDetail>();
            return Group<ChartRecycleItem, MyRecycleDetail>(lines, l => l.ModelId, Names<MyModel>(), l => l.Count, l => l.Count * l.Price);
        }

        /// <summary>
        /// 每种维修故障的数量与金额
        /// </summary>
        public List<ChartProblemItem> ChartProblem(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // OfType keeps only problem lines, so the part lines of the same services are left
            // out.
            var lines = LinesOf(typeof(MyService), Period(typeof(MyService), timeStart, timeEnd, storeId)).OfType<MyServiceDetailProblem>();
            return Group<ChartProblemItem, MyServiceDetailProblem>(lines, l => l.ProblemId, Names<MyProblem>(), l => l.Count, l => l.Count * l.Price);
        }

        /// <summary>
        /// 每个维修机型的维修单数与金额
        /// </summary>
        public List<ChartModelItem> ChartModel(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return ByDocument<ChartModelItem>(Period(typeof(MyService), timeStart, timeEnd, storeId), d => ((MyService)d).ModelId, Names<MyModel>());
        }

        /// <summary>
        /// 每个供应商的采购单数与金额
        /// </summary>
        public List<ChartSupplierItem> ChartSupplier(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return ByDocument<ChartSupplierItem>(Period(typeof(MyStock), timeStart, timeEnd, storeId), d => ((MyStock)d).SupplierId, Names<MySupplier>());
        }

        /// <summary>
        /// 每个费用项目的笔数与金额
        /// </summary>
        public List<ChartExpendItem> ChartExpend(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // Each expense counts once with its own Amount, grouped by ProjectId.
            return Group<ChartExpendItem, MyExpend>(GetList<MyExpend>(PeriodFilter(timeStart, timeEnd, storeId)), e => e.ProjectId, Names<MyExpendProject>(), e => 1, e => e.Amount);
        }

        /// <summary>
        /// 每种结算方式在销售与维修单中的单数与实收金额
        /// </summary>
        public List<ChartPayTypeItem> ChartPayType(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return ByDocument<ChartPayTypeItem>(Income(timeStart, timeEnd, storeId), d => d.PayTypeId, Names<MyPayType>(), d => d.PayAmount);
        }

        /// <summary>
        /// 每个职员经手的销售与维修单数与金额
        /// </summary>
        public List<ChartUserItem> ChartUser(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return ByDocument<ChartUserItem>(Income(timeStart, timeEnd, storeId), d => d.UserId, Names<MyUser>());
        }

        /// <summary>
        /// 每个客户的销售与维修单数与金额
        /// </summary>
        public List<ChartCustomerItem> ChartCustomer(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return ByDocument<ChartCustomerItem>(Income(timeStart, timeEnd, storeId), CustomerOf, Names<MyCustomer>());
        }

        /// <summary>
        /// type 所指单据类型（JH、JT、XS、XT、HS、WX、ZZ、DB、PD）中每个商品的数量与金额
        /// </summary>
        public List<ChartGoodsAnalytics> ChartGoodsAnalytics(DateTime timeStart, DateTime timeEnd, string storeId, string type)
        {
            // First throws InvalidOperationException when type matches no code in Documents.
            var kind = Documents.First(d => d.Value.code == type).Key;
            // OfType keeps only lines that are MyDetail, so lines of other kinds are skipped
            // rather than failing a cast.
            return ByGoods<ChartGoodsAnalytics>(LinesOf(kind, Period(kind, timeStart, timeEnd, storeId)).OfType<MyDetail>());
        }
        #endregion

        #region 采购统计
        /// <summary>
        /// 每条采购明细：单号、时间、商品、数量、单价、金额
        /// </summary>
        public List<MyChartDetail> ChartStockDetail(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize)
        {
            // Keyed by document Id so that each line can look up its parent's No and Time; every
            // line found has its parent here, because LinesOf filtered by these same ids.
            var stocks = Period(typeof(MyStock), timeStart, timeEnd, storeId).ToDictionary(d => d.Id);
            var goods = Names<MyGoods>();
            var details = LinesOf(typeof(MyStock), stocks.Values.ToList()).Cast<MyDetail>().Select(l => new MyChartDetail
            {
                Id = l.Id, No = stocks[l.ParentId].No, Time = stocks[l.ParentId].Time, Name = goods.GetValueOrDefault(l.GoodsId), Count = l.Count, Price = l.Price, Amount = l.Count * l.Price
            });
            // Sorting by time and then by line Id gives a fixed order, so consecutive pages
            // neither overlap nor skip rows.
            return Page(details.OrderBy(d => d.Time).ThenBy(d => d.Id).ToList(), pageIndex, pageSize);
        }

        public List<MyChartGoods> ChartStockGoods(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize)
        {
            // Goods rows come out sorted by goods id before they are paged.
            return Page(ByGoods<MyChartGoods>(LinesOf(typeof(MyStock), Period(typeof(MyStock), timeStart, timeEnd, storeId)).Cast<MyDetail>()), pageIndex, pageSize);
        }

        public List<MyChartCompany> ChartStockSupplier(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize)
        {
            return Page(ByDocument<MyChartCompany>(Period(typeof(MyStock), timeStart, timeEnd, storeId), d => ((MyStock)d).SupplierId, Names<MySupplier>()), pageIndex, pageSize);
        }

        public List<MyChartCompany> ChartStockUser(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize)
        {
            // Grouped by the user on each stock document: Count is the number of documents and
            // Amount is their total.
            return Page(ByDocument<MyChartCompany>(Period(typeof(MyStock), timeStart, timeEnd, storeId), d => d.UserId, Names<MyUser>()), pageIndex, pageSize);
        }

        public List<MyChartCompany> ChartStockWarehouse(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex, int pageSize)
        {
            // Grouped by the warehouse of each stock document and named from MyWarehouse.
            return Page(ByDocument<MyChartCompany>(Period(typeof(MyStock), timeStart, timeEnd, storeId), d => d.WarehouseId, Names<MyWarehouse>()), pageIndex, pageSize);
        }
        #endregion
    }
}

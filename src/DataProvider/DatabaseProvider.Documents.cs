/*
 * Runs every document type that moves stock (MyStock, MyStockReject, MySales, MySalesReject,
 * MyRecycle, MyService, MyMake, MyAllot, MyCheck) on one shared scheme driven by the Documents
 * table. Saving, cancelling or deleting a document and adding, changing or deleting a line all end
 * in Refresh. Refresh recomputes the document's Amount from its lines and rebuilds its rows in
 * MyInventoryRelation, and stock in a warehouse is the sum of those rows for a goods. The public
 * per-type methods are thin wrappers over the generic helpers. Check documents also keep a cache
 * of book quantities taken at save time, and the flow methods read movement rows back with goods
 * and warehouse names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using Entity;

namespace DataProvider
{
    public partial class DatabaseProvider
    {
        /// <summary>
        /// 单据类型：编号前缀（也是出入库关系的单据类型）、下一个编号的配置键、明细类型，
        /// 以及每种明细对库存的方向（+1 入库，-1 出库，0 不影响库存）
        /// </summary>
        static readonly Dictionary<Type, (string code, string nextKey, Type[] lines, int[] signs)> Documents = new Dictionary<Type, (string, string, Type[], int[])>
        {
            { typeof(MyStock), ("JH", ConfigKeys.NextNo_JH, new[] { typeof(MyStockDetail) }, new[] { 1 }) },
            { typeof(MyStockReject), ("JT", ConfigKeys.NextNo_JT, new[] { typeof(MyStockRejectDetail) }, new[] { -1 }) },
            { typeof(MySales), ("XS", ConfigKeys.NextNo_XS, new[] { typeof(MySalesDetail) }, new[] { -1 }) },
            { typeof(MySalesReject), ("XT", ConfigKeys.NextNo_XT, new[] { typeof(MySalesRejectDetail) }, new[] { 1 }) },
            { typeof(MyRecycle), ("HS", ConfigKeys.NextNo_HS, new[] { typeof(MyRecycleDetail) }, new[] { 1 }) },
            { typeof(MyService), ("WX", ConfigKeys.NextNo_WX, new[] { typeof(MyServiceDetailProblem), typeof(MyServiceDetailParts) }, new[] { 0, -1 }) },
            { typeof(MyMake), ("ZZ", ConfigKeys.NextNo_ZZ, new[] { typeof(MyMakeDetailFrom), typeof(MyMakeDetailTo) }, new[] { -1, 1 }) },
            { typeof(MyAllot), ("DB", ConfigKeys.NextNo_DB, new[] { typeof(MyAllotDetail) }, new[] { -1 }) },
            { typeof(MyCheck), ("PD", ConfigKeys.NextNo_PD, new[] { typeof(MyCheckDetail) }, new[] { 1 }) },
        };

        #region 单据共用
        /// <summary>
        /// 保存单据：Id 为 0 时按前缀与下一个编号取单号；给出的明细列表替换原有明细，null 保持不变
        /// </summary>
        ulong SaveDocument(MyDocument entry, params IList[] lists)
        {
            // Looking up the entry's runtime type means only the nine types in Documents can be
            // saved; any other type throws KeyNotFoundException before the transaction starts.
            var kind = Documents[entry.GetType()];
            return InTransaction(() =>
            {
                // Only a new document (Id 0) is numbered, and an existing one keeps its No when
                // saved again. A new MyStock gets "JH" followed by whatever NextNo returns for
                // NextNo_JH.
                if (entry.Id == 0)
                {
                    entry.No = kind.code + NextNo(kind.nextKey);
                }
                Save(entry);
                // Each list replaces the lines whose ParentId is this entry's Id, so Save above
                // must already have given a new entry its Id. ServiceSave and MakeSave pass their
                // lists in the same order as the line types in Documents.
                foreach (var list in lists)
                {
                    Replace("ParentId", entry.Id, list);
                }
                // Refresh runs last so that Amount and the stock movements reflect the lines just
                // written; its result, the id, is what SaveDocument returns.
                return Refresh(entry.GetType(), entry.Id);
            });
        }

        /// <summary>
        /// 按明细重算单据金额，并重建它的出入库关系；作废或已删除的单据不留关系
        /// </summary>
        ulong Refresh(Type type, ulong id)
        {
            var kind = Documents[type];
            // Old movement rows of this document are removed first, so the rows written below
            // replace them instead of adding to them; for a deleted or cancelled document this
            // delete is all the stock change there is.
            Execute("DELETE FROM MyInventoryRelation WHERE Type = @p0 AND ParentId = @p1", kind.code, id);
            var doc = (MyDocument)Query(type, "SELECT * FROM " + type.Name + " WHERE Id = @p0", id).FirstOrDefault();
            // A missing document, such as one just removed by DeleteDocument, stops here with its
            // movements gone and nothing to recompute.
            if (doc == null)
            {
                return id;
            }
            List<MyLine>[] lines;
            // Amount also fills lines, one list per line type, and the steps below reuse those
            // lists instead of querying again.
            Execute("UPDATE " + type.Name + " SET Amount = @p1 WHERE Id = @p0", id, Amount(type, id, out lines));
            if (type == typeof(MyService))
            {
                // For MyService, lines[0] holds the problem lines and lines[1] the part lines,
                // matching the order in Documents.
                Execute("UPDATE MyService SET ProblemAmount = @p1, PartsAmount = @p2 WHERE Id = @p0", id, lines[0].Sum(x => x.Count * x.Price), lines[1].Sum(x => x.Count * x.Price));
            }
            // A cancelled document keeps a recalculated Amount but gets no movement rows, so it
            // stops affecting stock.
            if (doc.IsCancel)
            {
                return id;
            }
            // For a check, book maps each line Id to the book quantity cached at save time; for
            // every other type it is empty and subtracts 0.
            var book = type == typeof(MyCheck) ? Lines(typeof(MyCheckDetail), id, CheckCache).ToDictionary(l => l.Id, l => l.Count) : new Dictionary<ulong, decimal>();
            for (int i = 0; i < lines.Length; i++)
            {
                // Lines with sign 0, the problem lines of MyService, are skipped and never cast to
                // MyDetail. Examples: a sales line of 1 moves -1, and a check line counting 8
                // against a book of 10 moves 1 x 8 - 10 = -2.
                foreach (MyDetail line in kind.signs[i] == 0 ? new List<MyLine>() : lines[i])
                {
                    // 盘点按实盘减账面调整；调拨从 WarehouseId 调出、调入 ToWarehouseId
                    Move(kind.code, doc, line, doc.WarehouseId, kind.signs[i] * line.Count - book.GetValueOrDefault(line.Id));
                    if (doc is MyAllot)
                    {
                        // An allot line of 5 has already moved -5 out of WarehouseId above, and
                        // this adds +5 into ToWarehouseId, so the total across warehouses stays
                        // unchanged.
                        Move(kind.code, doc, line, ((MyAllot)doc).ToWarehouseId, line.Count);
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// 单据的各类明细及按明细计算的金额：维修为故障加配件，组装为组装成品，其余为全部明细
        /// </summary>
        decimal Amount(Type type, ulong id, out List<MyLine>[] lines)
        {
            // Runs one query per line type, in the order given in Documents, each sorted by line
            // Id.
            lines = Documents[type].lines.Select(t => Lines(t, id)).ToArray();
            var amounts = lines.Select(l => l.Sum(x => x.Count * x.Price)).ToArray();
            // For MyMake only the second list, MyMakeDetailTo, counts: From lines of 2 x 50 and a
            // To line of 1 x 120 give Amount 120. Every other type adds all of its lists, so a
            // service with problems of 80 and parts of 40 gives 120.
            return type == typeof(MyMake) ? amounts[1] : amounts.Sum();
        }

        void Move(string code, MyDocument doc, MyDetail line, ulong warehouseId, decimal count)
        {
            // A zero quantity writes no row, for example a check line whose count equals its book
            // quantity.
            if (count != 0)
            {
                // No and Time are copied from the document, so movement rows show a changed No or
                // Time only after the next Refresh.
                Save(new MyInventoryRelation { Type = code, ParentId = doc.Id, DetailId = line.Id, No = doc.No, Time = doc.Time, GoodsId = line.GoodsId, WarehouseId = warehouseId, Count = count });
            }
        }

        List<MyLine> Lines(Type type, ulong parentId, string table = null)
        {
            // table lets the same MyCheckDetail type be read from CheckCache instead of from its
            // own table.
            return Query(type, "SELECT * FROM " + (table ?? type.Name) + " WHERE ParentId = @p0 ORDER BY Id", parentId).Cast<MyLine>().ToList();
        }

        /// <summary>
        /// 商品在仓库中的库存，不计给定单据自己的出入库
        /// </summary>
        decimal Inventory(ulong goodsId, ulong warehouseId, string code, ulong docId)
        {
            // SQLite's TOTAL gives 0.0 when no rows match, where SUM would give NULL. Leaving out
            // this document's own rows keeps a re-saved check from counting its earlier
            // adjustment: with 10 recorded from other documents and that check's -2 also recorded,
            // the result is still 10.
            return Sum("SELECT TOTAL(Count) FROM MyInventoryRelation WHERE GoodsId = @p0 AND WarehouseId = @p1 AND NOT (Type = @p2 AND ParentId = @p3)", goodsId, warehouseId, code, docId);
        }

        bool Cancel<T>(ulong id)
        {
            // The && stops before Refresh when no row has that id. Otherwise Refresh recomputes
            // Amount and removes the movements, and because it returns the id, any nonzero id
            // makes the result true.
            return InTransaction(() => Execute("UPDATE " + typeof(T).Name + " SET IsCancel = 1 WHERE Id = @p0", id) > 0 && Refresh(typeof(T), id) > 0);
        }

        bool DeleteDocument<T>(ulong id)
        {
            return InTransaction(() =>
            {
                // Lines are deleted first, then the CheckCache rows of a check, then the document
                // itself.
                foreach (var line in Documents[typeof(T)].lines)
                {
                    Execute("DELETE FROM " + line.Name + " WHERE ParentId = @p0", id);
                }
                if (typeof(T) == typeof(MyCheck))
                {
                    Execute("DELETE FROM " + CheckCache + " WHERE ParentId = @p0", id);
                }
                var deleted = Delete<T>(id);
                // Refresh now finds no document and only deletes its movement rows; the result
                // still reports whether the document row itself was deleted.
                Refresh(typeof(T), id);
                return deleted;
            });
        }

        /// <summary>
        /// 未作废单据的数量、金额、优惠、实收付合计
        /// </summary>
        void Total<T>(object filter, out int count, out decimal amount, out decimal freeAmount, out decimal payAmount) where T : MyDocument
        {
            // Cancelled documents are dropped in memory after the filter query, so the count and
            // the three sums cover only documents still in effect.
            var list = GetList<T>(filter).Where(d => !d.IsCancel).ToList();
            count = list.Count;
            amount = list.Sum(d => d.Amount);
            freeAmount = list.Sum(d => d.FreeAmount);
            payAmount = list.Sum(d => d.PayAmount);
        }

        /// <summary>
        /// 批量修改；实收付金额不是数字时不修改并返回 false
        /// </summary>
        bool DocumentBatchUpdate<T>(List<ulong> listId, string payAmount, params (string column, object value)[] sets)
        {
            object amount;
            // An unparsable payAmount returns false before BatchUpdate runs, so no column changes;
            // otherwise the parsed amount is written to every listed id along with the other
            // columns.
            return TryAmount(payAmount, out amount) && BatchUpdate<T>(listId, sets.Append(("PayAmount", amount)).ToArray());
        }

        /// <summary>
        /// 在已有单据下追加一行，单据不存在时返回 0
        /// </summary>
        ulong DetailAdd<T>(ulong parentId, MyDetail detail)
        {
            return InTransaction(() =>
            {
                // Returning 0 signals a missing parent, and the line is not saved.
                if (!Exists(typeof(T).Name, parentId))
                {
                    return 0UL;
                }
                FreeId(detail, "ParentId", parentId);
                detail.ParentId = parentId;
                Save(detail);
                // Refresh brings the parent's Amount and its movements in line with the added
                // line.
                Refresh(typeof(T), parentId);
                return detail.Id;
            });
        }

        /// <summary>
        /// 修改一行的商品、单位、数量、单价（T 为单据，TLine 为明细）
        /// </summary>
        bool DetailUpdate<T, TLine>(IBaseDetail detail)
        {
            return InTransaction(() =>
            {
                // The parent id is read before the update. If no line has this id, the update
                // matches nothing and the && stops before the null parent reaches
                // Convert.ToUInt64.
                var parent = Scalar("SELECT ParentId FROM " + typeof(TLine).Name + " WHERE Id = @p0", detail.Id);
                return Execute("UPDATE " + typeof(TLine).Name + " SET GoodsId = @p1, Unit = @p2, Count = @p3, Price = @p4 WHERE Id = @p0", detail.Id, detail.GoodsId, detail.Unit, detail.Count, detail.Price) > 0
                    && Refresh(typeof(T), Convert.ToUInt64(parent)) > 0;
            });
        }

        bool DetailDelete<T, TLine>(ulong id)
        {
            return InTransaction(() =>
            {
                // The parent id has to be read before Delete, since the row is gone afterwards.
                var parent = Scalar("SELECT ParentId FROM " + typeof(TLine).Name + " WHERE Id = @p0", id);
                return Delete<TLine>(id) && Refresh(typeof(T), Convert.ToUInt64(parent)) > 0;
            });
        }

        /// <summary>
        /// 门店（0 为全部）未完成也未作废的单据数
        /// </summary>
        int WorkingCount<T>(ulong storeId)
        {
            // FinishedTime equal to DateTime.MinValue marks an unfinished document; storeId 0
            // makes @p1 = 0 true, so every store is counted.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + typeof(T).Name + " WHERE IsCancel = 0 AND FinishedTime = @p0 AND (@p1 = 0 OR StoreId = @p1)", DateTime.MinValue, storeId));
        }

        static ulong ToId(string text)
        {
            ulong id;
            // When parsing fails id stays 0, so null, "" and non-numeric text all give 0.
            ulong.TryParse(text, out id);
            return id;
        }
        #endregion

        #region 采购入库
        public MyStockDetail StockDetailGetOne(MyStockDetailFilter filter) { return GetOne<MyStockDetail>(filter); }
        public List<MyStockDetail> StockDetailGetList(MyStockDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyStockDetail>(filter, pageIndex, pageSize); }
        public ulong StockDetailAdd(ulong parentId, MyStockDetail detail) { return DetailAdd<MyStock>(parentId, detail); }
        /// <summary>
        /// Changes the goods, unit, count and price of one line, then refreshes the stock document
        /// it belongs to.
        /// </summary>
        public bool StockDetailUpdate(IBaseDetail detail) { return DetailUpdate<MyStock, MyStockDetail>(detail); }
        public bool StockDetailDelete(ulong id) { return DetailDelete<MyStock, MyStockDetail>(id); }
        public MyStock StockGetOne(MyStockFilter filter) { return GetOne<MyStock>(filter); }
        public List<MyStock> StockGetList(MyStockFilter filter, int pageIndex, int pageSize) { return GetList<MyStock>(filter, pageIndex, pageSize); }
        public int StockGetCount(MyStockFilter filter) { return GetCount<MyStock>(filter); }
        public void StockGetTotal(MyStockFilter filter, out int count, out decimal amount, out decimal freeAmount, out decimal payAmount) { Total<MyStock>(filter, out count, out amount, out freeAmount, out payAmount); }
        /// <summary>
        /// A null listDetail keeps the existing lines, while an empty list replaces them with none.
        /// </summary>
        public ulong StockSave(MyStock entry, List<MyStockDetail> listDetail) { return SaveDocument(entry, listDetail); }
        public bool StockCancel(ulong id) { return Cancel<MyStock>(id); }
        public bool StockDelete(ulong id) { return DeleteDocument<MyStock>(id); }
        /// <summary>
        /// supplier?.Id, paytype?.Id and user?.Id give null when the matching argument is null.
        /// </summary>
        public bool StockBatchUpdate(List<ulong> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark) { return DocumentBatchUpdate<MyStock>(listId, payAmount, ("SupplierId", supplier?.Id), ("PayTypeId", paytype?.Id), ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 采购退货
        public MyStockRejectDetail StockRejectDetailGetOne(MyStockRejectDetailFilter filter) { return GetOne<MyStockRejectDetail>(filter); }
        public List<MyStockRejectDetail> StockRejectDetailGetList(MyStockRejectDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyStockRejectDetail>(filter, pageIndex, pageSize); }
        public MyStockReject StockRejectGetOne(MyStockRejectFilter filter) { return GetOne<MyStockReject>(filter); }
        public List<MyStockReject> StockRejectGetList(MyStockRejectFilter filter, int pageIndex, int pageSize) { return GetList<MyStockReject>(filter, pageIndex, pageSize); }
        public int StockRejectGetCount(MyStockRejectFilter filter) { return GetCount<MyStockReject>(filter); }
        public ulong StockRejectSave(MyStockReject entry, List<MyStockRejectDetail> listDetail) { return SaveDocument(entry, listDetail); }
        public bool StockRejectCancel(ulong id) { return Cancel<MyStockReject>(id); }
        public bool StockRejectDelete(ulong id) { return DeleteDocument<MyStockReject>(id); }
        public bool StockRejectBatchUpdate(List<ulong> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark) { return DocumentBatchUpdate<MyStockReject>(listId, payAmount, ("SupplierId", supplier?.Id), ("PayTypeId", paytype?.Id), ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 销售出库
        public MySalesDetail SalesDetailGetOne(MySalesDetailFilter filter) { return GetOne<MySalesDetail>(filter); }
        public List<MySalesDetail> SalesDetailGetList(MySalesDetailFilter filter, int pageIndex, int pageSize) { return GetList<MySalesDetail>(filter, pageIndex, pageSize); }
        public ulong SalesDetailAdd(ulong parentId, MySalesDetail detail) { return DetailAdd<MySales>(parentId, detail); }
        public bool SalesDetailUpdate(IBaseDetail detail) { return DetailUpdate<MySales, MySalesDetail>(detail); }
        public bool SalesDetailDelete(ulong id) { return DetailDelete<MySales, MySalesDetail>(id); }
        public MySales SalesGetOne(MySalesFilter filter) { return GetOne<MySales>(filter); }
        public List<MySales> SalesGetList(MySalesFilter filter, int pageIndex, int pageSize) { return GetList<MySales>(filter, pageIndex, pageSize); }
        public int SalesGetCount(MySalesFilter filter) { return GetCount<MySales>(filter); }
        public void SalesGetTotal(MySalesFilter filter, out int count, out decimal amount, out decimal freeAmount, out decimal payAmount) { Total<MySales>(filter, out count, out amount, out freeAmount, out payAmount); }
        public ulong SalesSave(MySales entry, List<MySalesDetail> listDetail) { return SaveDocument(entry, listDetail); }
        public bool SalesCancel(ulong id) { return Cancel<MySales>(id); }
        public bool SalesDelete(ulong id) { return DeleteDocument<MySales>(id); }
        public bool SalesBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark) { return DocumentBatchUpdate<MySales>(listId, payAmount, ("CustomerId", customer?.Id), ("PayTypeId", paytype?.Id), ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 销售退货
        public MySalesRejectDetail SalesRejectDetailGetOne(MySalesRejectDetailFilter filter) { return GetOne<MySalesRejectDetail>(filter); }
        public List<MySalesRejectDetail> SalesRejectDetailGetList(MySalesRejectDetailFilter filter, int pageIndex, int pageSize) { return GetList<MySalesRejectDetail>(filter, pageIndex, pageSize); }
        public MySalesReject SalesRejectGetOne(MySalesRejectFilter filter) { return GetOne<MySalesReject>(filter); }
        public List<MySalesReject> SalesRejectGetList(MySalesRejectFilter filter, int pageIndex, int pageSize) { return GetList<MySalesReject>(filter, pageIndex, pageSize); }
        public int SalesRejectGetCount(MySalesRejectFilter filter) { return GetCount<MySalesReject>(filter); }
        public ulong SalesRejectSave(MySalesReject entry, List<MySalesRejectDetail> listDetail) { return SaveDocument(entry, listDetail); }
        public bool SalesRejectCancel(ulong id) { return Cancel<MySalesReject>(id); }
        public bool SalesRejectDelete(ulong id) { return DeleteDocument<MySalesReject>(id); }
        public bool SalesRejectBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark) { return DocumentBatchUpdate<MySalesReject>(listId, payAmount, ("CustomerId", customer?.Id), ("PayTypeId", paytype?.Id), ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 回收
        public MyRecycleDetail RecycleDetailGetOne(MyRecycleDetailFilter filter) { return GetOne<MyRecycleDetail>(filter); }
        public List<MyRecycleDetail> RecycleDetailGetList(MyRecycleDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyRecycleDetail>(filter, pageIndex, pageSize); }
        public ulong RecycleDetailAdd(ulong parentId, MyRecycleDetail detail) { return DetailAdd<MyRecycle>(parentId, detail); }
        public bool RecycleDetailUpdate(IBaseDetail detail) { return DetailUpdate<MyRecycle, MyRecycleDetail>(detail); }
        public bool RecycleDetailDelete(ulong id) { return DetailDelete<MyRecycle, MyRecycleDetail>(id); }
        public MyRecycle RecycleGetOne(MyRecycleFilter filter) { return GetOne<MyRecycle>(filter); }
        public List<MyRecycle> RecycleGetList(MyRecycleFilter filter, int pageIndex, int pageSize) { return GetList<MyRecycle>(filter, pageIndex, pageSize); }
        public int RecycleGetCount(MyRecycleFilter filter) { return GetCount<MyRecycle>(filter); }
        /// <summary>
        /// Counts recycle documents in the store that are neither finished nor cancelled.
        /// </summary>
        public int RecycleGetWorkingCount(ulong storeId) { return WorkingCount<MyRecycle>(storeId); }
        public ulong RecycleSave(MyRecycle entry, List<MyRecycleDetail> listDetail) { return SaveDocument(entry, listDetail); }
        public bool RecycleCancel(ulong id) { return Cancel<MyRecycle>(id); }
        public bool RecycleDelete(ulong id) { return DeleteDocument<MyRecycle>(id); }
        public bool RecycleBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark) { return DocumentBatchUpdate<MyRecycle>(listId, payAmount, ("CustomerId", customer?.Id), ("PayTypeId", paytype?.Id), ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 维修
        public MyServiceDetailProblem ServiceDetailProblemGetOne(MyServiceDetailProblemFilter filter) { return GetOne<MyServiceDetailProblem>(filter); }
        public List<MyServiceDetailProblem> ServiceDetailProblemGetList(MyServiceDetailProblemFilter filter, int pageIndex, int pageSize) { return GetList<MyServiceDetailProblem>(filter, pageIndex, pageSize); }
        public MyServiceDetailParts ServiceDetailPartsGetOne(MyServiceDetailPartsFilter filter) { return GetOne<MyServiceDetailParts>(filter); }
        public List<MyServiceDetailParts> ServiceDetailPartsGetList(MyServiceDetailPartsFilter filter, int pageIndex, int pageSize) { return GetList<MyServiceDetailParts>(filter, pageIndex, pageSize); }
        public ulong ServiceDetailPartsAdd(ulong parentId, MyServiceDetailParts detail) { return DetailAdd<MyService>(parentId, detail); }
        public bool ServiceDetailPartsUpdate(IBaseDetail detail) { return DetailUpdate<MyService, MyServiceDetailParts>(detail); }
        public bool ServiceDetailPartsDelete(ulong id) { return DetailDelete<MyService, MyServiceDetailParts>(id); }
        public int ServiceGetWorkingCount(ulong storeId) { return WorkingCount<MyService>(storeId); }
        public MyService ServiceGetOne(MyServiceFilter filter) { return GetOne<MyService>(filter); }
        public List<MyService> ServiceGetList(MyServiceFilter filter, int pageIndex, int pageSize) { return GetList<MyService>(filter, pageIndex, pageSize); }
        public int ServiceGetCount(MyServiceFilter filter) { return GetCount<MyService>(filter); }
        /// <summary>
        /// Problem lines come before part lines, which is the order Refresh and the MyService
        /// amount split expect.
        /// </summary>
        public ulong ServiceSave(MyService entry, List<MyServiceDetailProblem> listProblems, List<MyServiceDetailParts> listParts) { return SaveDocument(entry, listProblems, listParts); }
        public bool ServiceCancel(ulong id) { return Cancel<MyService>(id); }
        public bool ServiceDelete(ulong id) { return DeleteDocument<MyService>(id); }
        /// <summary>
        /// Only the print counter changes, so no Refresh follows; the result is false when no
        /// service has that id.
        /// </summary>
        public bool ServiceUpdatePrintCount(ulong id) { return Execute("UPDATE MyService SET PrintCount = PrintCount + 1 WHERE Id = @p0", id) > 0; }
        public bool ServiceBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyProcess process, MyUser user, string remark) { return DocumentBatchUpdate<MyService>(listId, payAmount, ("CustomerId", customer?.Id), ("PayTypeId", paytype?.Id), ("ProcessId", process?.Id), ("UserId", user?.Id), ("Remark", remark)); }

        /// <summary>
        /// 未完成也未作废的维修单中出现的进度名称
        /// </summary>
        public List<string> ServiceGetWorkingProcess()
        {
            // Unfinished means FinishedTime still equals DateTime.MinValue; DISTINCT and ORDER BY
            // give each progress name once, in sorted order.
            return Strings("SELECT DISTINCT p.Name FROM MyService s JOIN MyProcess p ON p.Id = s.ProcessId WHERE s.IsCancel = 0 AND s.FinishedTime = @p0 ORDER BY p.Name", DateTime.MinValue);
        }

        /// <summary>
        /// 修改颜色、进度、完成时间、结算方式
        /// </summary>
        public bool ServiceUpdateInfo(ulong id, string color, string processId, DateTime finishedTime, string payTypeId)
        {
            // The text ids go through ToId, so an empty or non-numeric processId or payTypeId is
            // stored as 0. None of these columns feeds Amount or the movements, so no Refresh
            // follows.
            return Execute("UPDATE MyService SET Color = @p1, ProcessId = @p2, FinishedTime = @p3, PayTypeId = @p4 WHERE Id = @p0", id, color, ToId(processId), finishedTime, ToId(payTypeId)) > 0;
        }

        /// <summary>
        /// 维修单数量、故障金额、配件金额、优惠、实收合计（不计作废）
        /// </summary>
        public void ServiceGetTotal(MyServiceFilter filter, out int count, out decimal problemAmount, out decimal partsAmount, out decimal freeAmount, out decimal payAmount)
        {
            // The ProblemAmount and PartsAmount summed here are the values Refresh last wrote from
            // the problem and part lines.
            var list = GetList<MyService>(filter).Where(d => !d.IsCancel).ToList();
            count = list.Count;
            problemAmount = list.Sum(d => d.ProblemAmount);
            partsAmount = list.Sum(d => d.PartsAmount);
            freeAmount = list.Sum(d => d.FreeAmount);
            payAmount = list.Sum(d => d.PayAmount);
        }
        #endregion

        #region 组装
        public MyMakeDetailTo MakeDetailToGetOne(MyMakeDetailToFilter filter) { return GetOne<MyMakeDetailTo>(filter); }
        public List<MyMakeDetailTo> MakeDetailToGetList(MyMakeDetailToFilter filter, int pageIndex, int pageSize) { return GetList<MyMakeDetailTo>(filter, pageIndex, pageSize); }
        public MyMakeDetailFrom MakeDetailFromGetOne(MyMakeDetailFromFilter filter) { return GetOne<MyMakeDetailFrom>(filter); }
        public List<MyMakeDetailFrom> MakeDetailFromGetList(MyMakeDetailFromFilter filter, int pageIndex, int pageSize) { return GetList<MyMakeDetailFrom>(filter, pageIndex, pageSize); }
        public MyMake MakeGetOne(MyMakeFilter filter) { return GetOne<MyMake>(filter); }
        public List<MyMake> MakeGetList(MyMakeFilter filter, int pageIndex, int pageSize) { return GetList<MyMake>(filter, pageIndex, pageSize); }
        public int MakeGetCount(MyMakeFilter filter) { return GetCount<MyMake>(filter); }
        /// <summary>
        /// listMakeIn becomes MyMakeDetailFrom lines, which leave stock (-1). listMakeOut becomes
        /// MyMakeDetailTo lines, which enter stock (+1) and alone make up Amount.
        /// </summary>
        public ulong MakeSave(MyMake entry, List<MyMakeDetailFrom> listMakeIn, List<MyMakeDetailTo> listMakeOut) { return SaveDocument(entry, listMakeIn, listMakeOut); }
        public bool MakeCancel(ulong id) { return Cancel<MyMake>(id); }
        public bool MakeDelete(ulong id) { return DeleteDocument<MyMake>(id); }
        /// <summary>
        /// With no pay amount to check, this goes straight to BatchUpdate.
        /// </summary>
        public bool MakeBatchUpdate(List<ulong> listId, MyUser user, string remark) { return BatchUpdate<MyMake>(listId, ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 调拨
        public MyAllotDetail AllotDetailGetOne(MyAllotDetailFilter filter) { return GetOne<MyAllotDetail>(filter); }
        public List<MyAllotDetail> AllotDetailGetList(MyAllotDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyAllotDetail>(filter, pageIndex, pageSize); }
        public MyAllot AllotGetOne(MyAllotFilter filter) { return GetOne<MyAllot>(filter); }
        public List<MyAllot> AllotGetList(MyAllotFilter filter, int pageIndex, int pageSize) { return GetList<MyAllot>(filter, pageIndex, pageSize); }
        public int AllotGetCount(MyAllotFilter filter) { return GetCount<MyAllot>(filter); }
        public ulong AllotSave(MyAllot entry, List<MyAllotDetail> listDetail) { return SaveDocument(entry, listDetail); }
        public bool AllotCancel(ulong id) { return Cancel<MyAllot>(id); }
        public bool AllotDelete(ulong id) { return DeleteDocument<MyAllot>(id); }
        public bool AllotBatchUpdate(List<ulong> listId, MyUser user, string remark) { return BatchUpdate<MyAllot>(listId, ("UserId", user?.Id), ("Remark", remark)); }
        #endregion

        #region 盘点
        public MyCheckDetail CheckDetailGetOne(MyCheckDetailFilter filter) { return GetOne<MyCheckDetail>(filter); }
        public List<MyCheckDetail> CheckDetailGetList(MyCheckDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyCheckDetail>(filter, pageIndex, pageSize); }
        /// <summary>
        /// Reads the book quantities cached for a check, which are stored as MyCheckDetail rows in
        /// CheckCache.
        /// </summary>
        public MyCheckDetail CheckDetailCacheGetOne(MyCheckDetailFilter filter) { return GetOne<MyCheckDetail>(filter, CheckCache); }
        public List<MyCheckDetail> CheckDetailCacheGetList(MyCheckDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyCheckDetail>(filter, pageIndex, pageSize, CheckCache); }
        public MyCheck CheckGetOne(MyCheckFilter filter) { return GetOne<MyCheck>(filter); }
        public List<MyCheck> CheckGetList(MyCheckFilter filter, int pageIndex, int pageSize) { return GetList<MyCheck>(filter, pageIndex, pageSize); }
        public int CheckGetCount(MyCheckFilter filter) { return GetCount<MyCheck>(filter); }
        public bool CheckCancel(ulong id) { return Cancel<MyCheck>(id); }
        public bool CheckDelete(ulong id) { return DeleteDocument<MyCheck>(id); }

        /// <summary>
        /// 保存盘点单；给出明细时，把每行此刻的账面库存存为盘点缓存，库存按实盘减账面调整
        /// </summary>
        public ulong CheckSave(MyCheck entry, List<MyCheckDetail> listDetail)
        {
            return InTransaction(() =>
            {
                // The first save numbers the document, writes its lines and runs Refresh against
                // the old cache; after it, the lines have the Ids that the cache rows copy below.
                var id = SaveDocument(entry, listDetail);
                // Each cache row takes its line's Id and the stock of that goods in the check's
                // warehouse, not counting this check's own movements. Example: with 10 recorded
                // and a count of 8, the cache holds 10 and the Refresh below records -2. A null
                // listDetail leaves book null, so the cache stays as it was.
                var book = listDetail?.Select(l => new MyCheckDetail { Id = l.Id, GoodsId = l.GoodsId, Unit = l.Unit, Price = l.Price, Count = Inventory(l.GoodsId, entry.WarehouseId, "PD", id) }).ToList();
                Replace("ParentId", id, book, CheckCache);
                // The second Refresh replaces the movements computed with the old cache by ones
                // that use the book quantities just stored.
                return Refresh(typeof(MyCheck), id);
            });
        }
        #endregion

        #region 库存流水
        /// <summary>
        /// 出入库流水：按单据类型、商品、仓库过滤；hasInventory 只留库存不为 0 的商品；keyword 匹配单号、商品名称编号、仓库名称
        /// </summary>
        public List<MyInventoryFlowItem> ChartInventoryFlow(string type, ulong goodsId, ulong warehouseId, bool hasInventory, string keyword)
        {
            // Every goods record is loaded once so that its Inventory and No can be looked up by
            // the filters below.
            var goods = GoodsGetList(null, 1, int.MaxValue).ToDictionary(g => g.Id);
            // hasInventory keeps only rows whose goods has a nonzero Inventory, and missing goods
            // count as 0. keyword is a case-sensitive substring match on the document No, the
            // goods name, the warehouse name or the goods No.
            return Flow(new MyInventoryRelationFilter { Type = type, GoodsId = goodsId, WarehouseId = warehouseId })
                .Where(f => !hasInventory || (goods.GetValueOrDefault(f.GoodsId)?.Inventory ?? 0) != 0)
                .Where(f => string.IsNullOrEmpty(keyword) || new[] { f.No, f.GoodsName, f.WarehouseName, goods.GetValueOrDefault(f.GoodsId)?.No }.Any(s => s != null && s.Contains(keyword)))
                .ToList();
        }

        /// <summary>
        /// 一条记录的出入库：cate 为 "Goods"（商品）、"Warehouse"（仓库）或单据类型（该类单据）；type 只留一种单据类型，空为全部
        /// </summary>
        public List<MyInventoryFlowItem> ChartInventoryRelation(string cate, string type, ulong id)
        {
            // Any cate other than "Goods" or "Warehouse" is taken as a document code, with id as
            // that document's Id.
            var filter = cate == "Goods" ? new MyInventoryRelationFilter { GoodsId = id }
                : cate == "Warehouse" ? new MyInventoryRelationFilter { WarehouseId = id }
                : new MyInventoryRelationFilter { Type = cate, ParentId = id };
            return Flow(filter).Where(f => string.IsNullOrEmpty(type) || f.Type == type).ToList();
        }

        List<MyInventoryFlowItem> Flow(MyInventoryRelationFilter filter)
        {
            var goods = Names<MyGoods>();
            var warehouses = Names<MyWarehouse>();
            // Movement rows are read straight from MyInventoryRelation as MyInventoryFlowItem, all
            // on one page.
            var list = GetList<MyInventoryFlowItem>(filter, 1, int.MaxValue, "MyInventoryRelation");
            foreach (var item in list)
            {
                // Names come from in-memory lookups, so a deleted goods or warehouse leaves its
                // name null.
                item.GoodsName = goods.GetValueOrDefault(item.GoodsId);
                item.WarehouseName = warehouses.GetValueOrDefault(item.WarehouseId);
            }
            return list;
        }
        #endregion
    }
}

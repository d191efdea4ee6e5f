/*
 * Data access for master records: staff, tags, commissions, suppliers, warehouses, stores,
 * customers, pay types, processes, problems, models, expense items, expenses, goods categories,
 * goods and inventory relations. Most members hand a filter or entity straight to the generic
 * GetOne, GetList, GetCount, Save, Update and Delete helpers for that entity type. Writes that
 * touch several tables run their steps inside InTransaction: tags with details, goods with units
 * and image, merges, goods deletion and category path rebuilding. Goods reads attach stock totals
 * summed from MyInventoryRelation. Category full paths come from walking ParentId links up to the
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Entity;

namespace DataProvider
{
    public partial class DatabaseProvider
    {
        #region 职员
        /// <summary>
        /// Staff records use MyUser itself as the filter type, unlike the other groups, which take
        /// a separate filter class.
        /// </summary>
        public MyUser UserGetOne(MyUser filter) { return GetOne<MyUser>(filter); }
        public List<MyUser> UserGetList(MyUser filter, int pageIndex, int pageSize) { return GetList<MyUser>(filter, pageIndex, pageSize); }
        /// <summary>
        /// The count comes back through an out parameter here, while several other groups return it
        /// from a GetCount method.
        /// </summary>
        public void UserGetTotal(MyUser filter, out int count) { count = GetCount<MyUser>(filter); }
        public ulong UserInsert(MyUser entry) { return Save(entry); }
        public bool UserUpdate(MyUser entry) { return Update(entry); }
        public bool UserDelete(ulong id) { return Delete<MyUser>(id); }
        #endregion

        #region 标签
        public MyTagDetail TagDetailGetOne(MyTagDetailFilter filter) { return GetOne<MyTagDetail>(filter); }
        public List<MyTagDetail> TagDetailGetList(MyTagDetailFilter filter, int pageIndex, int pageSize) { return GetList<MyTagDetail>(filter, pageIndex, pageSize); }
        public MyTag TagGetOne(MyTagFilter filter) { return GetOne<MyTag>(filter); }
        public List<MyTag> TagGetList(MyTagFilter filter, int pageIndex, int pageSize) { return GetList<MyTag>(filter, pageIndex, pageSize); }
        public int TagGetCount(MyTagFilter filter) { return GetCount<MyTag>(filter); }

        /// <summary>
        /// 保存标签，它的明细变为给定的列表
        /// </summary>
        public ulong TagInsert(MyTag entry, List<MyTagDetail> listDetail)
        {
            // The tag and its details are written inside one InTransaction call.
            return InTransaction(() =>
            {
                Save(entry);
                // Details are keyed to the tag through ParentId, using the Id held on entry after
                // Save; that same Id is what the method returns.
                Replace("ParentId", entry.Id, listDetail);
                return entry.Id;
            });
        }

        /// <summary>
        /// Existence is checked first, so an unknown Id returns false without writing anything;
        /// otherwise the insert path is reused and success means it returned an Id above zero.
        /// </summary>
        public bool TagUpdate(MyTag entry, List<MyTagDetail> listDetail) { return Exists("MyTag", entry.Id) && TagInsert(entry, listDetail) > 0; }

        public bool TagDelete(ulong id)
        {
            // Details are removed by ParentId before the tag row itself is deleted.
            Execute("DELETE FROM MyTagDetail WHERE ParentId = @p0", id);
            return Delete<MyTag>(id);
        }
        #endregion

        #region 提成
        public MyCommission CommissionGetOne(MyCommissionFilter filter) { return GetOne<MyCommission>(filter); }
        public List<MyCommission> CommissionGetList(MyCommissionFilter filter, int pageIndex, int pageSize) { return GetList<MyCommission>(filter, pageIndex, pageSize); }
        public int CommissionGetCount(MyCommissionFilter filter) { return GetCount<MyCommission>(filter); }
        #endregion

        #region 供应商
        public MySupplier SupplierGetOne(MySupplierFilter filter) { return GetOne<MySupplier>(filter); }
        public List<MySupplier> SupplierGetList(MySupplierFilter filter, int pageIndex, int pageSize) { return GetList<MySupplier>(filter, pageIndex, pageSize); }
        public void SupplierGetTotal(MySupplierFilter filter, out int count) { count = GetCount<MySupplier>(filter); }
        public int SupplierGetCount(MySupplierFilter filter) { return GetCount<MySupplier>(filter); }
        public ulong SupplierInsert(MySupplier entry) { return Save(entry); }
        public bool SupplierUpdate(MySupplier entry) { return Update(entry); }
        public bool SupplierDelete(ulong id) { return Delete<MySupplier>(id); }
        #endregion

        #region 仓库
        public MyWarehouse WarehouseGetOne(MyWarehouseFilter filter) { return GetOne<MyWarehouse>(filter); }
        public List<MyWarehouse> WarehouseGetList(MyWarehouseFilter filter, int pageIndex, int pageSize) { return GetList<MyWarehouse>(filter, pageIndex, pageSize); }
        public void WarehouseGetTotal(MyWarehouseFilter filter, out int count) { count = GetCount<MyWarehouse>(filter); }
        public int WarehouseGetCount(MyWarehouseFilter filter) { return GetCount<MyWarehouse>(filter); }
        public ulong WarehouseInsert(MyWarehouse entry) { return Save(entry); }
        public bool WarehouseUpdate(MyWarehouse entry) { return Update(entry); }
        public bool WarehouseDelete(ulong id) { return Delete<MyWarehouse>(id); }
        #endregion

        #region 门店
        public MyStore StoreGetOne(MyStoreFilter filter) { return GetOne<MyStore>(filter); }
        public List<MyStore> StoreGetList(MyStoreFilter filter, int pageIndex, int pageSize) { return GetList<MyStore>(filter, pageIndex, pageSize); }
        public void StoreGetTotal(MyStoreFilter filter, out int count) { count = GetCount<MyStore>(filter); }
        public int StoreGetCount(MyStoreFilter filter) { return GetCount<MyStore>(filter); }
        public ulong StoreInsert(MyStore entry) { return Save(entry); }
        public bool StoreUpdate(MyStore entry) { return Update(entry); }
        public bool StoreDelete(ulong id) { return Delete<MyStore>(id); }
        #endregion

        #region 客户
        /// <summary>
        /// The customer, problem, model and expense-item groups also expose a category list through
        /// Categorys for their entity type.
        /// </summary>
        public List<string> CustomerGetCategorys() { return Categorys<MyCustomer>(); }
        public MyCustomer CustomerGetOne(MyCustomerFilter filter) { return GetOne<MyCustomer>(filter); }
        public List<MyCustomer> CustomerGetList(MyCustomerFilter filter, int pageIndex, int pageSize) { return GetList<MyCustomer>(filter, pageIndex, pageSize); }
        public void CustomerGetTotal(MyCustomerFilter filter, out int count) { count = GetCount<MyCustomer>(filter); }
        public int CustomerGetCount(MyCustomerFilter filter) { return GetCount<MyCustomer>(filter); }
        public ulong CustomerInsert(MyCustomer entry) { return Save(entry); }
        public bool CustomerUpdate(MyCustomer entry) { return Update(entry); }
        public bool CustomerDelete(ulong id) { return Delete<MyCustomer>(id); }
        #endregion

        #region 结算方式
        public MyPayType PayTypeGetOne(MyPayTypeFilter filter) { return GetOne<MyPayType>(filter); }
        public List<MyPayType> PayTypeGetList(MyPayTypeFilter filter, int pageIndex, int pageSize) { return GetList<MyPayType>(filter, pageIndex, pageSize); }
        public void PayTypeGetTotal(MyPayTypeFilter filter, out int count) { count = GetCount<MyPayType>(filter); }
        public ulong PayTypeInsert(MyPayType entry) { return Save(entry); }
        public bool PayTypeUpdate(MyPayType entry) { return Update(entry); }
        public bool PayTypeDelete(ulong id) { return Delete<MyPayType>(id); }
        #endregion

        #region 进度
        public MyProcess ProcessGetOne(MyProcessFilter filter) { return GetOne<MyProcess>(filter); }
        public List<MyProcess> ProcessGetList(MyProcessFilter filter, int pageIndex, int pageSize) { return GetList<MyProcess>(filter, pageIndex, pageSize); }
        public void ProcessGetTotal(MyProcessFilter filter, out int count) { count = GetCount<MyProcess>(filter); }
        public ulong ProcessInsert(MyProcess entry) { return Save(entry); }
        public bool ProcessUpdate(MyProcess entry) { return Update(entry); }
        public bool ProcessDelete(ulong id) { return Delete<MyProcess>(id); }
        #endregion

        #region 故障
        public List<string> ProblemGetCategorys() { return Categorys<MyProblem>(); }
        public MyProblem ProblemGetOne(MyProblemFilter filter) { return GetOne<MyProblem>(filter); }
        public List<MyProblem> ProblemGetList(MyProblemFilter filter, int pageIndex, int pageSize) { return GetList<MyProblem>(filter, pageIndex, pageSize); }
        public void ProblemGetTotal(MyProblemFilter filter, out int count) { count = GetCount<MyProblem>(filter); }
        public ulong ProblemInsert(MyProblem entry) { return Save(entry); }
        public bool ProblemUpdate(MyProblem entry) { return Update(entry); }
        public bool ProblemDelete(ulong id) { return Delete<MyProblem>(id); }
        #endregion

        #region 型号
        public List<string> ModelGetCategorys() { return Categorys<MyModel>(); }
        public MyModel ModelGetOne(MyModelFilter filter) { return GetOne<MyModel>(filter); }
        public List<MyModel> ModelGetList(MyModelFilter filter, int pageIndex, int pageSize) { return GetList<MyModel>(filter, pageIndex, pageSize); }
        public void ModelGetTotal(MyModelFilter filter, out int count) { count = GetCount<MyModel>(filter); }
        public ulong ModelInsert(MyModel entry) { return Save(entry); }
        public bool ModelUpdate(MyModel entry) { return Update(entry); }
        public bool ModelDelete(ulong id) { return Delete<MyModel>(id); }

        /// <summary>
        /// 使用 oldId 的记录都改为 newId，再删除 oldId
        /// </summary>
        public bool ModelMerge(ulong oldId, ulong newId)
        {
            return InTransaction(() =>
            {
                // Repoint runs before the delete, so references to oldId are moved to newId before
                // the old model row is removed.
                Repoint("ModelId", oldId, newId);
                return Delete<MyModel>(oldId);
            });
        }
        #endregion

        #region 费用项目
        public List<string> ExpendProjectGetCategorys() { return Categorys<MyExpendProject>(); }
        public MyExpendProject ExpendProjectGetOne(MyExpendProjectFilter filter) { return GetOne<MyExpendProject>(filter); }
        public List<MyExpendProject> ExpendProjectGetList(MyExpendProjectFilter filter, int pageIndex, int pageSize) { return GetList<MyExpendProject>(filter, pageIndex, pageSize); }
        public void ExpendProjectGetTotal(MyExpendProjectFilter filter, out int count) { count = GetCount<MyExpendProject>(filter); }
        public ulong ExpendProjectInsert(MyExpendProject entry) { return Save(entry); }
        public bool ExpendProjectUpdate(MyExpendProject entry) { return Update(entry); }
        public bool ExpendProjectDelete(ulong id) { return Delete<MyExpendProject>(id); }
        #endregion

        #region 费用
        public MyExpend ExpendGetOne(MyExpendFilter filter) { return GetOne<MyExpend>(filter); }
        public List<MyExpend> ExpendGetList(MyExpendFilter filter, int pageIndex, int pageSize) { return GetList<MyExpend>(filter, pageIndex, pageSize); }
        /// <summary>
        /// The expense group has both a plain count and a total that also sums amounts.
        /// </summary>
        public int ExpendGetCount(MyExpendFilter filter) { return GetCount<MyExpend>(filter); }
        public ulong ExpendInsert(MyExpend entry) { return Save(entry); }
        public bool ExpendUpdate(MyExpend entry) { return Update(entry); }
        public bool ExpendDelete(ulong id) { return Delete<MyExpend>(id); }

        public void ExpendGetTotal(MyExpendFilter filter, out int count, out decimal amount)
        {
            // GetList is called without paging arguments, and count and amount are both taken from
            // that single list. For example, amounts 10 and 5.5 give count 2 and amount 15.5.
            var list = GetList<MyExpend>(filter);
            count = list.Count;
            amount = list.Sum(e => e.Amount);
        }
        #endregion

        #region 商品类别
        public MyGoodsCate GoodsCateGetOne(MyGoodsCateFilter filter) { return GetOne<MyGoodsCate>(filter); }
        public List<MyGoodsCate> GoodsCateGetList(MyGoodsCateFilter filter, int pageIndex, int pageSize) { return GetList<MyGoodsCate>(filter, pageIndex, pageSize); }
        public bool GoodsCateDelete(ulong id) { return Delete<MyGoodsCate>(id); }

        /// <summary>
        /// 从根到本类别的名称，以 '/' 连接
        /// </summary>
        public string GoodsCateGetFullPath(ulong cateId)
        {
            var names = new List<string>();
            // The loop starts at cateId and climbs through ParentId, stopping at a ParentId of 0.
            // An Id that is not found ends the walk and produces an empty string.
            for (var cate = GetOne<MyGoodsCate>(new MyFilter { Id = cateId }); cate != null; cate = cate.ParentId == 0 ? null : GetOne<MyGoodsCate>(new MyFilter { Id = cate.ParentId }))
            {
                // Each name goes to the front, so the root comes first. For root A, child B,
                // grandchild C, starting from C gives A/B/C.
                names.Insert(0, cate.Name);
            }
            return string.Join("/", names);
        }

        /// <summary>
        /// 保存类别及其完整路径
        /// </summary>
        public ulong GoodsCateInsert(MyGoodsCate entry)
        {
            // A top-level category's path is just its name; otherwise the parent's live path is
            // prefixed. For example, parent path A/B with name C gives A/B/C, and a parent that is
            // not found gives /C.
            entry.FullPath = entry.ParentId == 0 ? entry.Name : GoodsCateGetFullPath(entry.ParentId) + "/" + entry.Name;
            return Save(entry);
        }

        /// <summary>
        /// Only this category's own FullPath is recomputed here. Descendants keep their stored
        /// paths until GoodsCateUpdatePath runs.
        /// </summary>
        public bool GoodsCateUpdate(MyGoodsCate entry) { return Exists("MyGoodsCate", entry.Id) && GoodsCateInsert(entry) > 0; }

        /// <summary>
        /// 重算每个类别的完整路径
        /// </summary>
        public bool GoodsCateUpdatePath()
        {
            return InTransaction(() =>
            {
                // Each path is built from the live parent chain, not from stored FullPath values,
                // so the order of this list does not affect the result.
                foreach (var cate in GetList<MyGoodsCate>(null))
                {
                    Execute("UPDATE MyGoodsCate SET FullPath = @p1 WHERE Id = @p0", cate.Id, GoodsCateGetFullPath(cate.Id));
                }
                return true;
            });
        }
        #endregion

        #region 商品
        /// <summary>
        /// A one-row page of GetList is used instead of GetOne so that WithInventory can fill
        /// Inventory. An empty page yields null.
        /// </summary>
        public MyGoods GoodsGetOne(MyGoodsFilter filter) { return WithInventory(GetList<MyGoods>(filter, 1, 1)).FirstOrDefault(); }
        public List<MyGoods> GoodsGetList(MyGoodsFilter filter, int pageIndex, int pageSize) { return WithInventory(GetList<MyGoods>(filter, pageIndex, pageSize)); }
        public int GoodsGetCount(MyGoodsFilter filter) { return GetCount<MyGoods>(filter); }
        public List<MyGoodsUnit> GoodsUnitGetList(MyGoodsUnitFilter filter, int pageIndex, int pageSize) { return GetList<MyGoodsUnit>(filter, pageIndex, pageSize); }
        public MyGoodsImage GoodsImageGetOne(MyGoodsImageFilter filter) { return GetOne<MyGoodsImage>(filter); }
        public List<MyGoodsImage> GoodsImageGetList(MyGoodsImageFilter filter, int pageIndex, int pageSize) { return GetList<MyGoodsImage>(filter, pageIndex, pageSize); }

        /// <summary>
        /// 商品数、库存合计、库存金额（库存 x 单价）
        /// </summary>
        public void GoodsGetTotal(MyGoodsFilter filter, out int count, out decimal inventory, out decimal inventoryAmount)
        {
            // A page size of int.MaxValue puts every match into one page, so the totals cover the
            // whole filter, not one screen.
            var list = GoodsGetList(filter, 1, int.MaxValue);
            count = list.Count;
            inventory = list.Sum(g => g.Inventory);
            // The amount is summed per goods as stock times price. For example, 3 at 2.50 and 4 at
            // 1.00 give an inventory of 7 and an amount of 11.50.
            inventoryAmount = list.Sum(g => g.Inventory * g.Price);
        }

        /// <summary>
        /// 保存商品、它的单位和图片；没有编号的商品取下一个商品编号
        /// </summary>
        public ulong GoodsInsert(MyGoods entry, List<MyGoodsUnit> listUnit)
        {
            return InTransaction(() =>
            {
                // A number is assigned only when No is null or empty, and before Save, so the
                // stored row already carries it.
                if (string.IsNullOrEmpty(entry.No))
                {
                    entry.No = NextNo(ConfigKeys.NextNo_Goods);
                }
                Save(entry);
                Replace("GoodsId", entry.Id, listUnit);
                // A new image list is built only from entry.Image; when Image is null, Replace is
                // passed null instead of a list.
                Replace("GoodsId", entry.Id, entry.Image == null ? null : new List<MyGoodsImage> { new MyGoodsImage { Image = entry.Image } });
                return entry.Id;
            });
        }

        /// <summary>
        /// Update reuses GoodsInsert after an existence check, so it also replaces units and image.
        /// A goods with an empty No is given a new number here too.
        /// </summary>
        public bool GoodsUpdate(MyGoods entry, List<MyGoodsUnit> listUnit) { return Exists("MyGoods", entry.Id) && GoodsInsert(entry, listUnit) > 0; }

        /// <summary>
        /// 批量设置类别、库存预警、备注、单位；空值保持不变，预警不是数字时不修改并返回 false
        /// </summary>
        public bool GoodsBatchUpdate(List<ulong> listId, MyGoodsCate cate, string inventoryAlarm, string remark, string unit)
        {
            object alarm;
            // When TryAmount fails, && skips BatchUpdate and returns false. A null cate is passed
            // as a null CateId value.
            return TryAmount(inventoryAlarm, out alarm) && BatchUpdate<MyGoods>(listId, ("CateId", cate?.Id), ("InventoryAlarm", alarm), ("Remark", remark), ("Unit", unit));
        }

        public bool GoodsDelete(ulong id)
        {
            return InTransaction(() =>
            {
                // Units and images are deleted by GoodsId before the goods row, all inside one
                // InTransaction call.
                Execute("DELETE FROM MyGoodsUnit WHERE GoodsId = @p0", id);
                Execute("DELETE FROM MyGoodsImage WHERE GoodsId = @p0", id);
                return Delete<MyGoods>(id);
            });
        }

        /// <summary>
        /// 明细和单位改指 newId（同名单位只留 newId 的），再删除 oldId 及其图片
        /// </summary>
        public bool GoodsMerge(ulong oldId, ulong newId)
        {
            return InTransaction(() =>
            {
                // Old units whose Name also exists under newId are deleted first, so the Repoint
                // below cannot give newId two units of the same name. For example, old units box
                // and piece with new unit box leave only piece to move.
                Execute("DELETE FROM MyGoodsUnit WHERE GoodsId = @p0 AND Name IN (SELECT Name FROM MyGoodsUnit WHERE GoodsId = @p1)", oldId, newId);
                // The old image is dropped rather than moved, and newId keeps its own image.
                Execute("DELETE FROM MyGoodsImage WHERE GoodsId = @p0", oldId);
                Repoint("GoodsId", oldId, newId);
                return Delete<MyGoods>(oldId);
            });
        }

        /// <summary>
        /// 填入每个商品在各仓库的库存合计
        /// </summary>
        List<MyGoods> WithInventory(List<MyGoods> list)
        {
            // One grouped query sums Count per GoodsId over every inventory relation, not just the
            // goods in list. SQLite's TOTAL returns a floating-point sum and gives 0.0 rather than
            // null when all values are null.
            var inventory = Query<ChartItem>("SELECT GoodsId AS Id, TOTAL(Count) AS Count FROM MyInventoryRelation GROUP BY GoodsId").ToDictionary(i => i.Id, i => i.Count);
            foreach (var goods in list)
            {
                // Goods with no relation rows get the default 0. The same list objects are changed
                // in place and returned.
                goods.Inventory = inventory.GetValueOrDefault(goods.Id);
            }
            return list;
        }
        #endregion

        #region 出入库关系
        /// <summary>
        /// Inventory relations are only read here: one-row and paged list lookups by filter.
        /// </summary>
        public MyInventoryRelation InventoryRelationGetOne(MyInventoryRelationFilter filter) { return GetOne<MyInventoryRelation>(filter); }
        public List<MyInventoryRelation> InventoryRelationGetList(MyInventoryRelationFilter filter, int pageIndex, int pageSize) { return GetList<MyInventoryRelation>(filter, pageIndex, pageSize); }
        #endregion
    }
}

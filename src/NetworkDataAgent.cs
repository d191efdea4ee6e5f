/*
 * Answers every IMainDataAgent query, save, cancel, delete and setting call with a fixed value
 * instead of reading or writing stored records. The constructor builds a
 * Common.NetworkDataAgentHelper from the server address, client version, client product and
 * request signing key, and keeps it in an instance field. Lookups, lists and settings getters
 * return null. Counts and the ids from inserts and saves come back as 0. Updates, deletes,
 * cancels, batch updates and settings writes report true, and property setters discard what they
 * are given. Apart from the date that AccountInfo derives from the clock, no result depends on
 * arguments or on earlier calls, so callers may call members in any order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using Entity;
using log4net;
using System.IO.Compression;

namespace DataAgent {
  /// <summary>
  /// Any caller holding the IMainDataAgent interface gets the constant answers below. Code that
  /// treats null as "not found" or 0 as "no new id" therefore takes those branches on every call.
  /// </summary>
  public class NetworkDataAgent : IMainDataAgent {
    /// <summary>
    /// Inside a static field initializer, GetCurrentMethod returns the type's static constructor,
    /// whose DeclaringType is this class. The logger is therefore named after NetworkDataAgent
    /// without repeating the type name as text.
    /// </summary>
    static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Assigned once per instance in the constructor. Besides the static logger, it is the only
    /// state an instance holds.
    /// </summary>
    Common.NetworkDataAgentHelper helper = null;

    /// <summary>
    /// The four strings go to the helper constructor unchanged, with no null or empty checks in
    /// this class.
    /// </summary>
    public NetworkDataAgent(string serverAddress, string clientVersion, string clientProduct, string requestSignKey) {
      helper = new Common.NetworkDataAgentHelper(serverAddress, clientVersion, clientProduct, requestSignKey);
    }

    /// <summary>
    /// Always null, so callers cannot read the signed-in account here. UserLogin stores nothing
    /// that could change this.
    /// </summary>
    public string Account { get { return null; } }

    /// <summary>
    /// The body is empty: the name and password are neither checked nor kept, and nothing signals
    /// to the caller that no change happened.
    /// </summary>
    public void ChangeUserPassword(string name, string password) {

    }

    /// <summary>
    /// Reports one user and a validity date one year ahead of today. DateTime.Now.Date first drops
    /// the time of day, so two calls on the same local day give equal values. On a leap day,
    /// AddYears clamps to the last day of February of the next year.
    /// </summary>
    public void AccountInfo(out int userCount, out DateTime validDate) {
      userCount = 1;
      validDate = DateTime.Now.Date.AddYears(1);
    }

    #region 数据
    //获取数据统计信息
    public MyDataCount DataCount() {
      // No statistics are gathered. Callers get null and must check it before reading any count.
      return null;
    }

    //从指定文件恢复数据
    public bool DataRestore(string dbPath) {
      // Reports success for any dbPath, including null or a path to a missing file, without
      // opening it.
      return true;
    }

    //数据备份
    public bool DataBackup(string dbPath) {
      // Returns true for any dbPath without writing a backup file, so a caller cannot use the
      // result to confirm a file exists.
      return true;
    }

    //数据诊断
    public List<DataCheckResult> DataCheck() {
      // Returns null rather than an empty list, so a foreach over the result throws
      // NullReferenceException. DataRepair below behaves the same way.
      return null;
    }

    //数据修复
    public List<DataCheckResult> DataRepair() {
      return null;
    }

    //初始化所有数据
    public bool DataClear(bool saveGoods, bool saveProblem, bool saveModel, bool saveExpend) {
      // Returns true whatever the four keep flags say. No data is cleared and none is kept aside.
      return true;
    }

    //初始化手机故障
    public void DataInitProblems_SJ() {
    }

    //初始化电脑故障
    public void DataInitProblems_DN() {
    }

    //初始化其他故障
    public void DataInitProblems_QC() {
    }
    #endregion

    #region ConfigSetting 系统设置
    /// <summary>
    /// default(AgentType) is the zero value for an enum or null for a reference type. No other
    /// value is ever reported.
    /// </summary>
    public AgentType AgentType { get { return default(AgentType); } }

    /// <summary>
    /// The version and every next-number getter return null. Code that parses or increments these
    /// numbers receives null each time.
    /// </summary>
    public string ConfigDbVersion { get { return null; } }
    public string ConfigNextNo_Goods { get { return null; } }
    public string ConfigNextNo_JH { get { return null; } }
    public string ConfigNextNo_XS { get { return null; } }
    public string ConfigNextNo_WX { get { return null; } }
    public string ConfigNextNo_ZZ { get { return null; } }
    public string ConfigNextNo_HS { get { return null; } }
    public string ConfigNextNo_DB { get { return null; } }
    public string ConfigNextNo_PD { get { return null; } }
    public string ConfigNextNo_JT { get { return null; } }
    public string ConfigNextNo_XT { get { return null; } }

    /// <summary>
    /// The setter bodies are empty, so an assigned value is dropped and the next get still yields
    /// null. A set-then-get round trip does not keep the value.
    /// </summary>
    public string ConfigShopName { get { return null; } set { } }
    public string ConfigShopDesc { get { return null; } set { } }
    public string ConfigServiceField1Label { get { return null; } set { } }
    public string ConfigServiceField2Label { get { return null; } set { } }

    /// <summary>
    /// Color and brand lists come back as null, not as empty lists. Assignments are dropped.
    /// </summary>
    public List<string> ConfigQC_Colors { get { return null; } set { } }
    public List<string> ConfigQC_Brands { get { return null; } set { } }

    /// <summary>
    /// Fixed values: print count 0, goods images shown, and finished services editable only by
    /// admin. Assignments are ignored, so these never change while the object lives.
    /// </summary>
    public int ConfigPrintCount { get { return 0; } set { } }
    public bool ConfigShowGoodsImage { get { return true; } set { } }
    public bool ConfigServiceFinishedEditOnlyAdmin { get { return true; } set { } }
    /// <summary>
    /// Every grid column configuration dictionary, from Stock through Goods, is null. Code that
    /// builds columns from these must handle null instead of looking up keys.
    /// </summary>
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Stock { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Sales { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Make { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Service { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_ServiceWorking { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Recycle { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_RecycleWorking { get { return null; } set { } }
    public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Goods { get { return null; } set { } }
    /// <summary>
    /// The process view window is 0 days, and assignments do not change it.
    /// </summary>
    public int ConfigServiceProcessViewDays { get { return 0; } set { } }

    /// <summary>
    /// Each print-setting getter returns null, and each matching setter returns true without
    /// keeping entry. A get after a successful set therefore still yields null, for every pair from
    /// Service_QC through Goods.
    /// </summary>
    public MyPrintSettingService_QC ConfigPrintSettingGet_Service_QC() {
      return null;
    }
    public bool ConfigPrintSettingSet_Service_QC(MyPrintSettingService_QC entry) {
      return true;
    }
    public MyPrintSettingService ConfigPrintSettingGet_Service() {
      return null;
    }
    public bool ConfigPrintSettingSet_Service(MyPrintSettingService entry) {
      return true;
    }
    public MyPrintSettingSales ConfigPrintSettingGet_Sales() {
      return null;
    }
    public bool ConfigPrintSettingSet_Sales(MyPrintSettingSales entry) {
      return true;
    }
    public MyPrintSettingSalesReject ConfigPrintSettingGet_SalesReject() {
      return null;
    }
    public bool ConfigPrintSettingSet_SalesReject(MyPrintSettingSalesReject entry) {
      return true;
    }
    public MyPrintSettingStock ConfigPrintSettingGet_Stock() {
      return null;
    }
    public bool ConfigPrintSettingSet_Stock(MyPrintSettingStock entry) {
      return true;
    }
    public MyPrintSettingStockReject ConfigPrintSettingGet_StockReject() {
      return null;
    }
    public bool ConfigPrintSettingSet_StockReject(MyPrintSettingStockReject entry) {
      return true;
    }
    public MyPrintSettingPos ConfigPrintSettingGet_Pos() {
      return null;
    }
    public bool ConfigPrintSettingSet_Pos(MyPrintSettingPos entry) {
      return true;
    }
    public MyPrintSettingRecycle ConfigPrintSettingGet_Recycle() {
      return null;
    }
    public bool ConfigPrintSettingSet_Recycle(MyPrintSettingRecycle entry) {
      return true;
    }
    public MyPrintSettingProblem ConfigPrintSettingGet_Problem() {
      return null;
    }
    public bool ConfigPrintSettingSet_Problem(MyPrintSettingProblem entry) {
      return true;
    }
    public MyPrintSettingGoods ConfigPrintSettingGet_Goods() {
      return null;
    }
    public bool ConfigPrintSettingSet_Goods(MyPrintSettingGoods entry) {
      return true;
    }

    /// <summary>
    /// Returns null for any key. The defaultValue, which is an empty string unless one is given, is
    /// not returned in its place.
    /// </summary>
    public string ConfigGet(string key, string defaultValue = "") {
      return null;
    }
    /// <summary>
    /// Reports the write as done while storing nothing, so a later ConfigGet for the same key still
    /// returns null.
    /// </summary>
    public bool ConfigSet(string key, string value) {
      return true;
    }
    #endregion

    #region User 用户
    /// <summary>
    /// Sets message to an empty string and returns no user for any credentials. A caller that
    /// treats a null user as a failed login sees an empty failure message.
    /// </summary>
    public MyUser UserLogin(string account, string user, string password, out string message) {
      message = "";
      return null;
    }

    /// <summary>
    /// There is nothing to release here, since UserLogin keeps no session.
    /// </summary>
    public void UserLogout() {
    }

    /// <summary>
    /// The filter is not read, so null is returned even for a null filter.
    /// </summary>
    public MyUser UserGetOne(MyUser filter) {
      return null;
    }

    /// <summary>
    /// pageIndex defaults to 1 and pageSize to int.MaxValue, the pattern most list methods here
    /// follow. Neither value is read, and the result is null rather than an empty list.
    /// </summary>
    public List<MyUser> UserGetList(MyUser filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    /// <summary>
    /// Returns 0 as the new id. Callers that take 0 as an insert failure, or that use the id to
    /// attach related rows, get 0 every time.
    /// </summary>
    public ulong UserInsert(MyUser entry) {
      return 0;
    }

    /// <summary>
    /// Update and delete report true without touching any data, for any entry or id, including 0.
    /// </summary>
    public bool UserUpdate(MyUser entry) {
      return true;
    }

    public bool UserDelete(ulong id) {
      return true;
    }
    #endregion

    #region Tag 车号明细及车号
    //车号明细
    public MyTagDetail TagDetailGetOne(MyTagDetailFilter filter) {
      // Tag detail and tag lookups ignore the filter and return null.
      return null;
    }

    //列表
    public List<MyTagDetail> TagDetailGetList(MyTagDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    //车号
    public MyTag TagGetOne(MyTagFilter filter) {
      return null;
    }

    //列表
    public List<MyTag> TagGetList(MyTagFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    /// <summary>
    /// The count is 0 while the matching list is null. Paging code should check the list itself
    /// rather than rely on the count to skip the call.
    /// </summary>
    public int TagGetCount(MyTagFilter filter) {
      return 0;
    }

    //新增
    public ulong TagInsert(MyTag entry, List<MyTagDetail> listDetails) {
      // Both the tag header and listDetails are ignored. The returned id is 0 and nothing is
      // written.
      return 0;
    }

    //修改
    public bool TagUpdate(MyTag entry, List<MyTagDetail> listDetails) {
      // Returns true whether or not a tag with that entry's id exists.
      return true;
    }

    //删除
    public bool TagDelete(ulong id) {
      return true;
    }
    #endregion

    #region Supplier 供应商
    /// <summary>
    /// Supplier, warehouse and store members share one pattern: null for lookups and lists, 0 for
    /// counts and insert ids, and true for update and delete.
    /// </summary>
    public MySupplier SupplierGetOne(MySupplierFilter filter) {
      return null;
    }

    public List<MySupplier> SupplierGetList(MySupplierFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int SupplierGetCount(MySupplierFilter filter) {
      return 0;
    }

    public ulong SupplierInsert(MySupplier entry) {
      return 0;
    }

    public bool SupplierUpdate(MySupplier entry) {
      return true;
    }

    public bool SupplierDelete(ulong id) {
      return true;
    }
    #endregion

    #region Warehouse 仓库
    /// <summary>
    /// Warehouse lookups ignore the filter and return null, as the supplier lookups above do.
    /// </summary>
    public MyWarehouse WarehouseGetOne(MyWarehouseFilter filter) {
      return null;
    }

    public List<MyWarehouse> WarehouseGetList(MyWarehouseFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int WarehouseGetCount(MyWarehouseFilter filter) {
      return 0;
    }

    public ulong WarehouseInsert(MyWarehouse entry) {
      return 0;
    }

    public bool WarehouseUpdate(MyWarehouse entry) {
      return true;
    }

    public bool WarehouseDelete(ulong id) {
      return true;
    }
    #endregion

    #region Store 门店
    /// <summary>
    /// Store lookups ignore the filter and return null.
    /// </summary>
    public MyStore StoreGetOne(MyStoreFilter filter) {
      return null;
    }

    public List<MyStore> StoreGetList(MyStoreFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int StoreGetCount(MyStoreFilter filter) {
      return 0;
    }

    public ulong StoreInsert(MyStore entry) {
      return 0;
    }

    public bool StoreUpdate(MyStore entry) {
      return true;
    }

    public bool StoreDelete(ulong id) {
      return true;
    }
    #endregion

    #region Commission
    /// <summary>
    /// Commission exposes only reads, and each one gives null or 0.
    /// </summary>
    public MyCommission CommissionGetOne(MyCommissionFilter filter) {
      return null;
    }

    public List<MyCommission> CommissionGetList(MyCommissionFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int CommissionGetCount(MyCommissionFilter filter) {
      return 0;
    }
    #endregion

    #region InventoryRelation 出入库关系
    /// <summary>
    /// Inventory relation lookups return null for any filter, with or without paging arguments.
    /// </summary>
    public MyInventoryRelation InventoryRelationGetOne(MyInventoryRelationFilter filter) {
      return null;
    }

    public List<MyInventoryRelation> InventoryRelationGetList(MyInventoryRelationFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    #endregion

    #region Recycle 二手机收购明细
    /// <summary>
    /// Recycle detail reads return null whatever the filter holds.
    /// </summary>
    public MyRecycleDetail RecycleDetailGetOne(MyRecycleDetailFilter filter) {
      return null;
    }
    public List<MyRecycleDetail> RecycleDetailGetList(MyRecycleDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    /// <summary>
    /// Adding a detail under parentId returns id 0 whether or not that parent exists.
    /// </summary>
    public ulong RecycleDetailAdd(ulong parentId, MyRecycleDetail detail) {
      return 0;
    }
    /// <summary>
    /// Takes the IBaseDetail interface rather than MyRecycleDetail, so any detail type is accepted
    /// and reported as updated.
    /// </summary>
    public bool RecycleDetailUpdate(IBaseDetail detail) {
      return true;
    }
    public bool RecycleDetailDelete(ulong id) {
      return true;
    }

    //二手机收购单
    public MyRecycle RecycleGetOne(MyRecycleFilter filter) {
      return null;
    }

    public List<MyRecycle> RecycleGetList(MyRecycleFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int RecycleGetCount(MyRecycleFilter filter) {
      return 0;
    }
    /// <summary>
    /// The working count is 0 for every storeId, including 0.
    /// </summary>
    public int RecycleGetWorkingCount(ulong storeId) {
      return 0;
    }
    /// <summary>
    /// Returns 0 as the id of the saved recycle document. The header and details are both dropped.
    /// </summary>
    public ulong RecycleSave(MyRecycle entry, List<MyRecycleDetail> listDetails) {
      return 0;
    }
    /// <summary>
    /// Cancel and delete report true for any id without changing state, so cancelling twice also
    /// gives true.
    /// </summary>
    public bool RecycleCancel(ulong id) {
      return true;
    }
    public bool RecycleDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Reports success for any id list, including an empty one. The customer, pay type, amount
    /// text, user and remark are ignored.
    /// </summary>
    public bool RecycleBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region StockDetail 采购明细
    /// <summary>
    /// Stock detail and stock document members follow the same pattern as the recycle set above.
    /// </summary>
    public MyStockDetail StockDetailGetOne(MyStockDetailFilter filter) {
      return null;
    }
    public List<MyStockDetail> StockDetailGetList(MyStockDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    /// <summary>
    /// Adding a stock detail under parentId returns id 0, whatever detail is passed.
    /// </summary>
    public ulong StockDetailAdd(ulong parentId, MyStockDetail detail) {
      return 0;
    }
    public bool StockDetailUpdate(IBaseDetail detail) {
      return true;
    }
    public bool StockDetailDelete(ulong id) {
      return true;
    }

    //采购单
    public MyStock StockGetOne(MyStockFilter filter) {
      return null;
    }

    public List<MyStock> StockGetList(MyStockFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int StockGetCount(MyStockFilter filter) {
      return 0;
    }
    /// <summary>
    /// The saved id is 0 for any header and detail list, including an empty detail list.
    /// </summary>
    public ulong StockSave(MyStock entry, List<MyStockDetail> listDetails) {
      return 0;
    }
    public bool StockCancel(ulong id) {
      return true;
    }
    public bool StockDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Same shape as RecycleBatchUpdate, but with a supplier instead of a customer. It returns true
    /// without applying anything.
    /// </summary>
    public bool StockBatchUpdate(List<ulong> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region SalesReject 销售退货明细
    /// <summary>
    /// Sales reject offers only detail reads, with no add, update or delete, and those reads return
    /// null.
    /// </summary>
    public MySalesRejectDetail SalesRejectDetailGetOne(MySalesRejectDetailFilter filter) {
      return null;
    }
    public List<MySalesRejectDetail> SalesRejectDetailGetList(MySalesRejectDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    //销售退货单
    public MySalesReject SalesRejectGetOne(MySalesRejectFilter filter) {
      return null;
    }

    public List<MySalesReject> SalesRejectGetList(MySalesRejectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int SalesRejectGetCount(MySalesRejectFilter filter) {
      return 0;
    }

    /// <summary>
    /// The sales reject header and its details are ignored, and id 0 is returned.
    /// </summary>
    public ulong SalesRejectSave(MySalesReject entry, List<MySalesRejectDetail> listDetails) {
      return 0;
    }

    public bool SalesRejectCancel(ulong id) {
      return true;
    }

    public bool SalesRejectDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Returns true for any ids. The customer, pay type, amount, user and remark are not applied.
    /// </summary>
    public bool SalesRejectBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region Make 整机组装
    /// <summary>
    /// Make has two detail kinds, From and To, each with its own lookup pair that returns null.
    /// </summary>
    public MyMakeDetailTo MakeDetailToGetOne(MyMakeDetailToFilter filter) {
      return null;
    }
    public List<MyMakeDetailTo> MakeDetailToGetList(MyMakeDetailToFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public MyMakeDetailFrom MakeDetailFromGetOne(MyMakeDetailFromFilter filter) {
      return null;
    }
    public List<MyMakeDetailFrom> MakeDetailFromGetList(MyMakeDetailFromFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    //组装单
    public MyMake MakeGetOne(MyMakeFilter filter) {
      return null;
    }

    public List<MyMake> MakeGetList(MyMakeFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int MakeGetCount(MyMakeFilter filter) {
      return 0;
    }

    /// <summary>
    /// Both detail lists, listMakeIn and listMakeOut, are ignored along with the header, and id 0
    /// is returned.
    /// </summary>
    public ulong MakeSave(MyMake entry, List<MyMakeDetailFrom> listMakeIn, List<MyMakeDetailTo> listMakeOut) {
      return 0;
    }

    public bool MakeCancel(ulong id) {
      return true;
    }

    public bool MakeDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// This batch update takes only a user and a remark, and reports true without applying either.
    /// </summary>
    public bool MakeBatchUpdate(List<ulong> listId, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region Allot 调拨
    /// <summary>
    /// Allot detail reads return null for any filter.
    /// </summary>
    public MyAllotDetail AllotDetailGetOne(MyAllotDetailFilter filter) {
      return null;
    }
    public List<MyAllotDetail> AllotDetailGetList(MyAllotDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    //调拨单
    public MyAllot AllotGetOne(MyAllotFilter filter) {
      return null;
    }

    public List<MyAllot> AllotGetList(MyAllotFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int AllotGetCount(MyAllotFilter filter) {
      return 0;
    }

    /// <summary>
    /// Returns id 0 for any allot header and detail list.
    /// </summary>
    public ulong AllotSave(MyAllot entry, List<MyAllotDetail> listDetails) {
      return 0;
    }

    public bool AllotCancel(ulong id) {
      return true;
    }

    public bool AllotDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Returns true for any id list, user and remark.
    /// </summary>
    public bool AllotBatchUpdate(List<ulong> listId, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region CheckDetail 盘点明细
    /// <summary>
    /// Check detail reads return null, like the cached check detail reads further down.
    /// </summary>
    public MyCheckDetail CheckDetailGetOne(MyCheckDetailFilter filter) {
      return null;
    }

    public List<MyCheckDetail> CheckDetailGetList(MyCheckDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    #endregion

    #region Problem 故障
    /// <summary>
    /// Category names come back as null, not as an empty list.
    /// </summary>
    public List<string> ProblemGetCategorys() {
      return null;
    }

    public MyProblem ProblemGetOne(MyProblemFilter filter) {
      return null;
    }

    public List<MyProblem> ProblemGetList(MyProblemFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    /// <summary>
    /// Returns 0 as the new problem id.
    /// </summary>
    public ulong ProblemInsert(MyProblem entry) {
      return 0;
    }

    public bool ProblemUpdate(MyProblem entry) {
      return true;
    }

    public bool ProblemDelete(ulong id) {
      return true;
    }
    #endregion

    #region Check 盘点单
    //盘点缓存
    public MyCheckDetail CheckDetailCacheGetOne(MyCheckDetailFilter filter) {
      // Cache lookups take the same MyCheckDetailFilter as CheckDetailGetOne and likewise return
      // null.
      return null;
    }

    public List<MyCheckDetail> CheckDetailCacheGetList(MyCheckDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    //盘点单
    public MyCheck CheckGetOne(MyCheckFilter filter) {
      return null;
    }

    public List<MyCheck> CheckGetList(MyCheckFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int CheckGetCount(MyCheckFilter filter) {
      return 0;
    }

    /// <summary>
    /// The check header and detail list are ignored, and 0 is returned as the saved id.
    /// </summary>
    public ulong CheckSave(MyCheck entry, List<MyCheckDetail> listDetails) {
      return 0;
    }

    public bool CheckCancel(ulong id) {
      return true;
    }

    public bool CheckDelete(ulong id) {
      return true;
    }
    #endregion

    #region ServiceDetail 故障维修明细
    /// <summary>
    /// Problem and parts detail reads for services return null for any filter.
    /// </summary>
    public MyServiceDetailProblem ServiceDetailProblemGetOne(MyServiceDetailProblemFilter filter) {
      return null;
    }
    public List<MyServiceDetailProblem> ServiceDetailProblemGetList(MyServiceDetailProblemFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public MyServiceDetailParts ServiceDetailPartsGetOne(MyServiceDetailPartsFilter filter) {
      return null;
    }
    public List<MyServiceDetailParts> ServiceDetailPartsGetList(MyServiceDetailPartsFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    /// <summary>
    /// Adding a parts detail returns 0 for any parentId and detail.
    /// </summary>
    public ulong ServiceDetailPartsAdd(ulong parentId, MyServiceDetailParts detail) {
      return 0;
    }
    /// <summary>
    /// Accepts any IBaseDetail and reports it as updated.
    /// </summary>
    public bool ServiceDetailPartsUpdate(IBaseDetail detail) {
      return true;
    }
    public bool ServiceDetailPartsDelete(ulong id) {
      return true;
    }

    //维修单
    public int ServiceGetWorkingCount(ulong storeId) {
      return 0;
    }
    /// <summary>
    /// The list of working process names is null, not empty.
    /// </summary>
    public List<string> ServiceGetWorkingProcess() {
      return null;
    }
    public MyService ServiceGetOne(MyServiceFilter filter) {
      return null;
    }
    /// <summary>
    /// Unlike most other list methods, pageIndex and pageSize have no defaults here, so callers
    /// must pass both. The result is still null.
    /// </summary>
    public List<MyService> ServiceGetList(MyServiceFilter filter, int pageIndex, int pageSize) {
      return null;
    }
    public int ServiceGetCount(MyServiceFilter filter) {
      return 0;
    }
    /// <summary>
    /// The service, its problem list and its parts list are all ignored, and id 0 is returned.
    /// </summary>
    public ulong ServiceSave(MyService service, List<MyServiceDetailProblem> listProblems, List<MyServiceDetailParts> listParts) {
      return 0;
    }
    public bool ServiceCancel(ulong id) {
      return true;
    }
    public bool ServiceDelete(ulong id) {
      return true;
    }
    /// <summary>
    /// Reports success for any id, color, process id, finish time and pay type id without applying
    /// any of them.
    /// </summary>
    public bool ServiceUpdateInfo(ulong id, string color, string processId, DateTime finishedTime, string payTypeId) {
      return true;
    }
    /// <summary>
    /// Returns true on every call, though no print count is raised anywhere.
    /// </summary>
    public bool ServiceUpdatePrintCount(ulong id) {
      return true;
    }

    /// <summary>
    /// Besides the arguments other batch updates take, this one also accepts a MyProcess. All are
    /// ignored, and the result is true.
    /// </summary>
    public bool ServiceBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyProcess process, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region SalesDetail 销售明细
    /// <summary>
    /// Sales detail reads return null.
    /// </summary>
    public MySalesDetail SalesDetailGetOne(MySalesDetailFilter filter) {
      return null;
    }
    public List<MySalesDetail> SalesDetailGetList(MySalesDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    /// <summary>
    /// A sales detail added under any parentId gets id 0.
    /// </summary>
    public ulong SalesDetailAdd(ulong parentId, MySalesDetail detail) {
      return 0;
    }
    public bool SalesDetailUpdate(IBaseDetail detail) {
      return true;
    }
    public bool SalesDetailDelete(ulong id) {
      return true;
    }

    //销售单
    public MySales SalesGetOne(MySalesFilter filter) {
      return null;
    }

    public List<MySales> SalesGetList(MySalesFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int SalesGetCount(MySalesFilter filter) {
      return 0;
    }

    /// <summary>
    /// The sales header and details are dropped, and 0 is returned as the saved id.
    /// </summary>
    public ulong SalesSave(MySales entry, List<MySalesDetail> listDetails) {
      return 0;
    }

    public bool SalesCancel(ulong id) {
      return true;
    }

    public bool SalesDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Returns true for any ids, customer, pay type, amount, user and remark.
    /// </summary>
    public bool SalesBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region StockReject 采购退货明细
    /// <summary>
    /// Stock reject detail reads return null.
    /// </summary>
    public MyStockRejectDetail StockRejectDetailGetOne(MyStockRejectDetailFilter filter) {
      return null;
    }
    public List<MyStockRejectDetail> StockRejectDetailGetList(MyStockRejectDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    //采购退货单
    public MyStockReject StockRejectGetOne(MyStockRejectFilter filter) {
      return null;
    }

    public List<MyStockReject> StockRejectGetList(MyStockRejectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int StockRejectGetCount(MyStockRejectFilter filter) {
      return 0;
    }

    /// <summary>
    /// Returns 0 for any stock reject header and detail list.
    /// </summary>
    public ulong StockRejectSave(MyStockReject entry, List<MyStockRejectDetail> listDetails) {
      return 0;
    }

    public bool StockRejectCancel(ulong id) {
      return true;
    }

    public bool StockRejectDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Same shape as StockBatchUpdate, and it returns true.
    /// </summary>
    public bool StockRejectBatchUpdate(List<ulong> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark) {
      return true;
    }
    #endregion

    #region PayType 付款方式
    /// <summary>
    /// Pay type lookups and lists return null, inserts give id 0, and updates and deletes give
    /// true.
    /// </summary>
    public MyPayType PayTypeGetOne(MyPayTypeFilter filter) {
      return null;
    }

    public List<MyPayType> PayTypeGetList(MyPayTypeFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public ulong PayTypeInsert(MyPayType entry) {
      return 0;
    }

    public bool PayTypeUpdate(MyPayType entry) {
      return true;
    }

    public bool PayTypeDelete(ulong id) {
      return true;
    }
    #endregion

    #region Process 工序
    /// <summary>
    /// Process members follow the same null, 0 and true pattern as pay types.
    /// </summary>
    public MyProcess ProcessGetOne(MyProcessFilter filter) {
      return null;
    }

    public List<MyProcess> ProcessGetList(MyProcessFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public ulong ProcessInsert(MyProcess entry) {
      return 0;
    }

    public bool ProcessUpdate(MyProcess entry) {
      return true;
    }

    public bool ProcessDelete(ulong id) {
      return true;
    }
    #endregion

    #region Model 机型
    /// <summary>
    /// Model category names come back as null.
    /// </summary>
    public List<string> ModelGetCategorys() {
      return null;
    }

    public MyModel ModelGetOne(MyModelFilter filter) {
      return null;
    }

    public List<MyModel> ModelGetList(MyModelFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public ulong ModelInsert(MyModel entry) {
      return 0;
    }

    public bool ModelUpdate(MyModel entry) {
      return true;
    }

    public bool ModelDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Merge reports success without moving anything from oldId to newId, even when the two ids are
    /// equal.
    /// </summary>
    public bool ModelMerge(ulong oldId, ulong newId) {
      return true;
    }
    #endregion

    #region Goods 货品
    /// <summary>
    /// The full category path is null for any cateId.
    /// </summary>
    public string GoodsCateGetFullPath(ulong cateId) {
      return null;
    }
    /// <summary>
    /// Reports that category paths were rebuilt, though no path is read or written.
    /// </summary>
    public bool GoodsCateUpdatePath() {
      return true;
    }

    /// <summary>
    /// Category lookups return null and ignore the filter.
    /// </summary>
    public MyGoodsCate GoodsCateGetOne(MyGoodsCateFilter filter) {
      return null;
    }

    public List<MyGoodsCate> GoodsCateGetList(MyGoodsCateFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public ulong GoodsCateInsert(MyGoodsCate entry) {
      return 0;
    }

    public bool GoodsCateUpdate(MyGoodsCate entry) {
      return true;
    }

    public bool GoodsCateDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Goods lookups return null, and the count is 0 for any filter.
    /// </summary>
    public MyGoods GoodsGetOne(MyGoodsFilter filter) {
      return null;
    }

    public List<MyGoods> GoodsGetList(MyGoodsFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int GoodsGetCount(MyGoodsFilter filter) {
      return 0;
    }

    /// <summary>
    /// listUnit is ignored along with entry, and id 0 is returned.
    /// </summary>
    public ulong GoodsInsert(MyGoods entry, List<MyGoodsUnit> listUnit) {
      return 0;
    }

    public bool GoodsUpdate(MyGoods entry, List<MyGoodsUnit> listUnit) {
      return true;
    }

    /// <summary>
    /// inventoryAlarm, like unit, arrives as a string. It is neither parsed nor applied, and true
    /// is returned.
    /// </summary>
    public bool GoodsBatchUpdate(List<ulong> listId, MyGoodsCate cate, string inventoryAlarm, string remark, string unit) {
      return true;
    }

    public bool GoodsDelete(ulong id) {
      return true;
    }

    /// <summary>
    /// Reports a merge of oldId into newId without touching either record.
    /// </summary>
    public bool GoodsMerge(ulong oldId, ulong newId) {
      return true;
    }

    /// <summary>
    /// Unit and image reads all return null for any filter.
    /// </summary>
    public List<MyGoodsUnit> GoodsUnitGetList(MyGoodsUnitFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }

    public MyGoodsImage GoodsImageGetOne(MyGoodsImageFilter filter) {
      return null;
    }
    public List<MyGoodsImage> GoodsImageGetList(MyGoodsImageFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    #endregion

    #region Expend 费用
    /// <summary>
    /// Expend lookups return null, and the count is 0.
    /// </summary>
    public MyExpend ExpendGetOne(MyExpendFilter filter) {
      return null;
    }

    public List<MyExpend> ExpendGetList(MyExpendFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int ExpendGetCount(MyExpendFilter filter) {
      return 0;
    }

    /// <summary>
    /// Returns 0 as the new expend id.
    /// </summary>
    public ulong ExpendInsert(MyExpend entry) {
      return 0;
    }

    public bool ExpendUpdate(MyExpend entry) {
      return true;
    }

    public bool ExpendDelete(ulong id) {
      return true;
    }

    //费用项目
    public List<string> ExpendProjectGetCategorys() {
      // Expend project categories come back as null, and the project members follow the same null,
      // 0 and true pattern.
      return null;
    }
    public MyExpendProject ExpendProjectGetOne(MyExpendProjectFilter filter) {
      return null;
    }
    public List<MyExpendProject> ExpendProjectGetList(MyExpendProjectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public ulong ExpendProjectInsert(MyExpendProject entry) {
      return 0;
    }
    public bool ExpendProjectUpdate(MyExpendProject entry) {
      return true;
    }
    public bool ExpendProjectDelete(ulong id) {
      return true;
    }
    #endregion

    #region Customer 客户
    /// <summary>
    /// Customer category names come back as null.
    /// </summary>
    public List<string> CustomerGetCategorys() {
      return null;
    }

    /// <summary>
    /// Customer lookups return null for any filter, and the count is 0.
    /// </summary>
    public MyCustomer CustomerGetOne(MyCustomerFilter filter) {
      return null;
    }

    public List<MyCustomer> CustomerGetList(MyCustomerFilter filter, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public int CustomerGetCount(MyCustomerFilter filter) {
      return 0;
    }

    public ulong CustomerInsert(MyCustomer entry) {
      return 0;
    }

    public bool CustomerUpdate(MyCustomer entry) {
      return true;
    }

    public bool CustomerDelete(ulong id) {
      return true;
    }
    #endregion

    #region 统计图表 Chart
    /// <summary>
    /// The overview for the time range and storeId is null. A timeStart later than timeEnd is not
    /// checked.
    /// </summary>
    public MyOverview ChartOverview(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    /// <summary>
    /// cateId and hasChild do not change the result, which is always null.
    /// </summary>
    public List<ChartSalesItem> ChartSales(DateTime timeStart, DateTime timeEnd, string storeId, ulong cateId, bool hasChild) {
      return null;
    }

    /// <summary>
    /// Each chart method from here to ChartCustomer returns null for any time range and storeId.
    /// </summary>
    public List<ChartRecycleItem> ChartRecycle(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartProblemItem> ChartProblem(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartModelItem> ChartModel(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartSupplierItem> ChartSupplier(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartExpendItem> ChartExpend(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartPayTypeItem> ChartPayType(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartUserItem> ChartUser(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    public List<ChartCustomerItem> ChartCustomer(DateTime timeStart, DateTime timeEnd, string storeId) {
      return null;
    }

    /// <summary>
    /// The type string is ignored, and null is returned.
    /// </summary>
    public List<ChartGoodsAnalytics> ChartGoodsAnalytics(DateTime timeStart, DateTime timeEnd, string storeId, string type) {
      return null;
    }

    /// <summary>
    /// Inventory flow is null for any type, goods id, warehouse id, inventory flag or keyword.
    /// </summary>
    public List<MyInventoryFlowItem> ChartInventoryFlow(string type, ulong goodsId, ulong warehouseId, bool hasInventory, string keyword) {
      return null;
    }

    /// <summary>
    /// The cate, type and id are ignored, and the result is null.
    /// </summary>
    public List<MyInventoryFlowItem> ChartInventoryRelation(string cate, string type, ulong id) {
      return null;
    }

    /// <summary>
    /// These stock chart methods take paging like the lists, with pageIndex 1 and pageSize
    /// int.MaxValue by default, but all of them return null regardless.
    /// </summary>
    public List<MyChartDetail> ChartStockDetail(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public List<MyChartGoods> ChartStockGoods(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public List<MyChartCompany> ChartStockSupplier(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public List<MyChartCompany> ChartStockUser(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    public List<MyChartCompany> ChartStockWarehouse(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue) {
      return null;
    }
    #endregion
  }
}

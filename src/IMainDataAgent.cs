/*
 * Declares the single contract through which the rest of the program reads and writes its stored
 * data: configuration values and print settings, users, master records such as suppliers,
 * warehouses, stores, goods and customers, business documents with their detail lines, report
 * queries, and database maintenance. Most document regions repeat one shape: detail queries, then
 * header GetOne, GetList and GetCount, a Save that takes the header together with its detail
 * lists, and then Cancel, Delete and often BatchUpdate. Every Insert hands back a ulong, and every
 * Update and Delete reports a bool.
 */
using System;
using System.Collections.Generic;
using Entity;

namespace DataAgent
{
    /// <summary>
    /// Default parameter values declared here apply only when a call is made through this interface
    /// type; a call through an implementing class uses that class's own defaults, so keep both sets
    /// of defaults equal.
    /// </summary>
    public interface IMainDataAgent
    {
        #region 服务器状态
        /// <summary>
        /// Getter only, so callers can ask which kind of agent they hold but cannot switch it
        /// through this interface.
        /// </summary>
        AgentType AgentType { get; }
        #endregion

        #region Config 配置管理
        string ConfigDbVersion { get; }
        /// <summary>
        /// These NextNo properties expose only getters, so this interface gives callers no way to
        /// set the next numbers, and each comes back as a string rather than an integer.
        /// </summary>
        string ConfigNextNo_Goods { get; } 
        string ConfigNextNo_JH { get; }
        string ConfigNextNo_XS { get; }
        string ConfigNextNo_WX { get; }
        string ConfigNextNo_ZZ { get; }
        string ConfigNextNo_HS { get; }
        string ConfigNextNo_DB { get; }
        string ConfigNextNo_PD { get; }
        string ConfigNextNo_JT { get; }
        string ConfigNextNo_XT { get; }

        /// <summary>
        /// Shop text and field labels have setters, so a caller can change them by plain assignment
        /// instead of going through ConfigSet with a key.
        /// </summary>
        string ConfigShopName { get ; set ; }
        string ConfigShopDesc { get ; set; }
        string ConfigServiceField1Label { get; set; }
        string ConfigServiceField2Label { get; set; }
        /// <summary>
        /// The setter takes a whole list, and no member adds or removes a single entry, so one new
        /// value means assigning a complete list.
        /// </summary>
        List<string> ConfigQC_Colors { get; set; }
        List<string> ConfigQC_Brands { get; set; }
        int ConfigPrintCount { get; set; }
        bool ConfigShowGoodsImage { get; set; }
        bool ConfigServiceFinishedEditOnlyAdmin { get; set; }
        /// <summary>
        /// Column layouts are held per grid as a dictionary keyed by string; the setter takes the
        /// full dictionary, so changing one column means assigning the whole map back.
        /// </summary>
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Stock { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Sales { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Make { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Service { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_ServiceWorking { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Recycle { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_RecycleWorking { get; set; }
        Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Goods { get; set; }
        int ConfigServiceProcessViewDays { get; set; }
     
        /// <summary>
        /// Print settings come in Get and Set pairs, one typed settings object per kind; each Set
        /// returns a bool the caller should check rather than assume the settings were stored.
        /// </summary>
        MyPrintSettingService_QC ConfigPrintSettingGet_Service_QC();
        bool ConfigPrintSettingSet_Service_QC(MyPrintSettingService_QC entry);

        MyPrintSettingService ConfigPrintSettingGet_Service();
        bool ConfigPrintSettingSet_Service(MyPrintSettingService entry);

        MyPrintSettingSales ConfigPrintSettingGet_Sales();
        bool ConfigPrintSettingSet_Sales(MyPrintSettingSales entry);

        MyPrintSettingSalesReject ConfigPrintSettingGet_SalesReject();
        bool ConfigPrintSettingSet_SalesReject(MyPrintSettingSalesReject entry);

        MyPrintSettingStock ConfigPrintSettingGet_Stock();
        bool ConfigPrintSettingSet_Stock(MyPrintSettingStock entry);

        MyPrintSettingStockReject ConfigPrintSettingGet_StockReject();
        bool ConfigPrintSettingSet_StockReject(MyPrintSettingStockReject entry);

        MyPrintSettingPos ConfigPrintSettingGet_Pos();
        bool ConfigPrintSettingSet_Pos(MyPrintSettingPos entry);

        MyPrintSettingRecycle ConfigPrintSettingGet_Recycle();
        bool ConfigPrintSettingSet_Recycle(MyPrintSettingRecycle entry);

        MyPrintSettingProblem ConfigPrintSettingGet_Problem();
        bool ConfigPrintSettingSet_Problem(MyPrintSettingProblem entry);

        MyPrintSettingGoods ConfigPrintSettingGet_Goods();
        bool ConfigPrintSettingSet_Goods(MyPrintSettingGoods entry);

        /// <summary>
        /// Key and value access for settings without a dedicated property; both travel as strings,
        /// so numbers or flags must be converted by the caller on both read and write.
        /// </summary>
        string ConfigGet(string key,string defaultValue="");
        bool ConfigSet(string key, string value);
        #endregion

        #region User 用户管理
        /// <summary>
        /// Returns the user and also hands back a message through the out parameter; account, user
        /// and password are three string parameters in a row, so the compiler cannot catch them
        /// passed in the wrong order.
        /// </summary>
        MyUser UserLogin(string account,string user, string password, out string message);
        /// <summary>
        /// Takes no argument, so any session it ends is one the implementing object holds itself
        /// rather than one the caller names.
        /// </summary>
        void UserLogout();
        /// <summary>
        /// Users are looked up with a MyUser instance acting as the filter, unlike most other
        /// regions, which take a dedicated filter type.
        /// </summary>
        MyUser UserGetOne(MyUser filter);
        /// <summary>
        /// With the defaults, pageIndex 1 and pageSize int.MaxValue, a call that omits both asks
        /// for a single page of int.MaxValue rows; the same pair of defaults recurs on the GetList
        /// methods below.
        /// </summary>
        List<MyUser> UserGetList(MyUser filter,int pageIndex=1, int pageSize=int.MaxValue);
        ulong UserInsert(MyUser entry);
        bool UserUpdate(MyUser entry);
        bool UserDelete(ulong id);
        #endregion

        #region Tag 标签管理
        MyTagDetail TagDetailGetOne(MyTagDetailFilter filter);
        List<MyTagDetail> TagDetailGetList(MyTagDetailFilter filter, int pageIndex=1, int pageSize=int.MaxValue);

        MyTag TagGetOne(MyTagFilter filter);
        List<MyTag> TagGetList(MyTagFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int TagGetCount(MyTagFilter filter);
        /// <summary>
        /// The tag header and its detail list are inserted in one call; the header parameter is
        /// named stock although its type is MyTag.
        /// </summary>
        ulong TagInsert(MyTag stock, List<MyTagDetail> listDetails);
        bool TagUpdate(MyTag stock, List<MyTagDetail> listDetails);
        bool TagDelete(ulong id);
        #endregion

        #region Supplier 往来单位
        MySupplier SupplierGetOne(MySupplierFilter filter);
        List<MySupplier> SupplierGetList(MySupplierFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int SupplierGetCount(MySupplierFilter filter);
        ulong SupplierInsert(MySupplier entry);
        bool SupplierUpdate(MySupplier entry);
        bool SupplierDelete(ulong id);
        #endregion

        #region Warehouse 仓库管理
        MyWarehouse WarehouseGetOne(MyWarehouseFilter filter);
        List<MyWarehouse> WarehouseGetList(MyWarehouseFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int WarehouseGetCount(MyWarehouseFilter filter);
        ulong WarehouseInsert(MyWarehouse entry);
        bool WarehouseUpdate(MyWarehouse entry);
        bool WarehouseDelete(ulong id);
        #endregion

        #region Store 分店管理
        MyStore StoreGetOne(MyStoreFilter filter);
        List<MyStore> StoreGetList(MyStoreFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int StoreGetCount(MyStoreFilter filter);
        ulong StoreInsert(MyStore entry);
        bool StoreUpdate(MyStore entry);
        bool StoreDelete(ulong id);
        #endregion

        #region Commission 分成设置
        /// <summary>
        /// Commission exposes queries only; this interface declares no insert, update or delete for
        /// it.
        /// </summary>
        MyCommission CommissionGetOne(MyCommissionFilter filter);
        List<MyCommission> CommissionGetList(MyCommissionFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int CommissionGetCount(MyCommissionFilter filter);

        #endregion

        #region InventoryRelation 出入库关系
        /// <summary>
        /// Also query only, with a single and a list lookup but no count method.
        /// </summary>
        MyInventoryRelation InventoryRelationGetOne(MyInventoryRelationFilter filter);
        List<MyInventoryRelation> InventoryRelationGetList(MyInventoryRelationFilter filter, int pageIndex=1, int pageSize=int.MaxValue);
        #endregion

        #region Recycle 回收
        MyRecycleDetail RecycleDetailGetOne(MyRecycleDetailFilter filter);
        List<MyRecycleDetail> RecycleDetailGetList(MyRecycleDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        /// <summary>
        /// Adds one detail line to an existing document identified by parentId without resaving the
        /// header, and returns a ulong.
        /// </summary>
        ulong RecycleDetailAdd(ulong parentId, MyRecycleDetail detail);
        /// <summary>
        /// The parameter type is IBaseDetail rather than MyRecycleDetail, so the compiler accepts
        /// any detail type that implements it; callers must pass the matching kind.
        /// </summary>
        bool RecycleDetailUpdate(IBaseDetail detail);
        bool RecycleDetailDelete(ulong id);

        MyRecycle RecycleGetOne(MyRecycleFilter filter);
        List<MyRecycle> RecycleGetList(MyRecycleFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int RecycleGetCount(MyRecycleFilter filter);
        /// <summary>
        /// Takes the store id as a ulong, whereas the Chart methods below take storeId as a string,
        /// so callers converting between them must keep the two forms consistent.
        /// </summary>
        int RecycleGetWorkingCount(ulong storeId);
        /// <summary>
        /// Documents have Save in place of separate Insert and Update members, receiving the header
        /// and its full detail list in one call.
        /// </summary>
        ulong RecycleSave(MyRecycle recycle, List<MyRecycleDetail> listDetails);
        bool RecycleCancel(ulong id);
        bool RecycleDelete(ulong id);
        /// <summary>
        /// Takes a list of ids together with one customer, pay type, amount, user and remark; the
        /// amount crosses this interface as a string, not a number.
        /// </summary>
        bool RecycleBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark);
        #endregion

        #region Stock 采购入库
        MyStockDetail StockDetailGetOne(MyStockDetailFilter filter);
        List<MyStockDetail> StockDetailGetList(MyStockDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong StockDetailAdd(ulong parentId, MyStockDetail detail);
        bool StockDetailUpdate(IBaseDetail detail);
        bool StockDetailDelete(ulong id);

        MyStock StockGetOne(MyStockFilter filter);
        List<MyStock> StockGetList(MyStockFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int StockGetCount(MyStockFilter filter);
        ulong StockSave(MyStock entry, List<MyStockDetail> listDetails);
        bool StockCancel(ulong id);
        bool StockDelete(ulong id);
        /// <summary>
        /// Same shape as the recycle batch update, with a MySupplier in place of the customer.
        /// </summary>
        bool StockBatchUpdate(List<ulong> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark);
        #endregion

        #region Sales 销售退货
        /// <summary>
        /// Unlike sales, sales returns declare no per-line Add, Update or Delete here, only detail
        /// queries.
        /// </summary>
        MySalesRejectDetail SalesRejectDetailGetOne(MySalesRejectDetailFilter filter);
        List<MySalesRejectDetail> SalesRejectDetailGetList(MySalesRejectDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        MySalesReject SalesRejectGetOne(MySalesRejectFilter filter);
        List<MySalesReject> SalesRejectGetList(MySalesRejectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int SalesRejectGetCount(MySalesRejectFilter filter);
        ulong SalesRejectSave(MySalesReject entry, List<MySalesRejectDetail> listDetails);
        bool SalesRejectCancel(ulong id);
        bool SalesRejectDelete(ulong id);
        bool SalesRejectBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark);
        #endregion

        #region Service 售后管理
        /// <summary>
        /// Problem lines are only queried; parts lines below also have Add, Update and Delete.
        /// </summary>
        MyServiceDetailProblem ServiceDetailProblemGetOne(MyServiceDetailProblemFilter filter);
        List<MyServiceDetailProblem> ServiceDetailProblemGetList(MyServiceDetailProblemFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        MyServiceDetailParts ServiceDetailPartsGetOne(MyServiceDetailPartsFilter filter);
        List<MyServiceDetailParts> ServiceDetailPartsGetList(MyServiceDetailPartsFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong ServiceDetailPartsAdd(ulong parentId, MyServiceDetailParts detail);
        bool ServiceDetailPartsUpdate(IBaseDetail detail);
        bool ServiceDetailPartsDelete(ulong id);

        int ServiceGetWorkingCount(ulong storeId);
        /// <summary>
        /// Returns plain strings rather than MyProcess objects.
        /// </summary>
        List<string> ServiceGetWorkingProcess();

        MyService ServiceGetOne(MyServiceFilter filter);
        List<MyService> ServiceGetList(MyServiceFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int ServiceGetCount(MyServiceFilter filter);
        /// <summary>
        /// Problem and parts lines are typed separately, so the compiler keeps the two lists apart,
        /// and both travel with the header in one call.
        /// </summary>
        ulong ServiceSave(MyService service, List<MyServiceDetailProblem> listProblems, List<MyServiceDetailParts> listParts);
        bool ServiceCancel(ulong id);
        bool ServiceDelete(ulong id);
        /// <summary>
        /// processId and payTypeId are strings here while most ids in this interface are ulong, and
        /// finishedTime is a non-nullable DateTime, so a value must always be supplied.
        /// </summary>
        bool ServiceUpdateInfo(ulong id,string color,string processId,DateTime finishedTime,string payTypeId);
        /// <summary>
        /// Receives only the id and no new count value.
        /// </summary>
        bool ServiceUpdatePrintCount(ulong id);
        /// <summary>
        /// The only batch update in this interface that also takes a MyProcess.
        /// </summary>
        bool ServiceBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyProcess process, MyUser user, string remark);
        #endregion

        #region Make 组装入库
        MyMakeDetailTo MakeDetailToGetOne(MyMakeDetailToFilter filter);
        List<MyMakeDetailTo> MakeDetailToGetList(MyMakeDetailToFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        MyMakeDetailFrom MakeDetailFromGetOne(MyMakeDetailFromFilter filter);
        List<MyMakeDetailFrom> MakeDetailFromGetList(MyMakeDetailFromFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        
        MyMake MakeGetOne(MyMakeFilter filter);
        List<MyMake> MakeGetList(MyMakeFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int MakeGetCount(MyMakeFilter filter);
        /// <summary>
        /// details_In is typed MyMakeDetailFrom and details_Out MyMakeDetailTo, so the types, not
        /// the names, decide which list goes where.
        /// </summary>
        ulong MakeSave(MyMake entry, List<MyMakeDetailFrom> details_In, List<MyMakeDetailTo> details_Out);
        bool MakeCancel(ulong id);
        bool MakeDelete(ulong id);
        /// <summary>
        /// Make and Allot batch updates carry only a user and a remark, with no party, pay type or
        /// amount.
        /// </summary>
        bool MakeBatchUpdate(List<ulong> listId, MyUser user, string remark);
        #endregion

        #region Allot 调拨单
        MyAllotDetail AllotDetailGetOne(MyAllotDetailFilter filter);
        List<MyAllotDetail> AllotDetailGetList(MyAllotDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        MyAllot AllotGetOne(MyAllotFilter filter);
        List<MyAllot> AllotGetList(MyAllotFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int AllotGetCount(MyAllotFilter filter);
        ulong AllotSave(MyAllot entry, List<MyAllotDetail> listDetails);
        bool AllotCancel(ulong id);
        bool AllotDelete(ulong id);
        bool AllotBatchUpdate(List<ulong> listId, MyUser user, string remark);
        #endregion

        #region Check 盘点单
        MyCheckDetail CheckDetailGetOne(MyCheckDetailFilter filter);
        List<MyCheckDetail> CheckDetailGetList(MyCheckDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        /// <summary>
        /// The cache variants share the filter and result types of the plain detail queries, so the
        /// compiler cannot tell them apart; pick the method deliberately.
        /// </summary>
        MyCheckDetail CheckDetailCacheGetOne(MyCheckDetailFilter filter);
        List<MyCheckDetail> CheckDetailCacheGetList(MyCheckDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        MyCheck CheckGetOne(MyCheckFilter filter);
        List<MyCheck> CheckGetList(MyCheckFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int CheckGetCount(MyCheckFilter filter);
        /// <summary>
        /// Check declares Save, Cancel and Delete but no BatchUpdate.
        /// </summary>
        ulong CheckSave(MyCheck entry, List<MyCheckDetail> listDetails);
        bool CheckCancel(ulong id);
        bool CheckDelete(ulong id);
        #endregion

        #region Sales 销售出库
        MySalesDetail SalesDetailGetOne(MySalesDetailFilter filter);
        List<MySalesDetail> SalesDetailGetList(MySalesDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        /// <summary>
        /// Sales is the only outgoing document here with per-line Add, Update and Delete.
        /// </summary>
        ulong SalesDetailAdd(ulong parentId, MySalesDetail detail);
        bool SalesDetailUpdate(IBaseDetail detail);
        bool SalesDetailDelete(ulong id);

        MySales SalesGetOne(MySalesFilter filter);
        List<MySales> SalesGetList(MySalesFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int SalesGetCount(MySalesFilter filter);
        ulong SalesSave(MySales sales, List<MySalesDetail> listDetails);
        bool SalesCancel(ulong id);
        bool SalesDelete(ulong id);
        bool SalesBatchUpdate(List<ulong> listId, MyCustomer customer, MyPayType paytype, string payAmount, MyUser user, string remark);
        #endregion

        #region StockReject 采购退货
        MyStockRejectDetail StockRejectDetailGetOne(MyStockRejectDetailFilter filter);
        List<MyStockRejectDetail> StockRejectDetailGetList(MyStockRejectDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        MyStockReject StockRejectGetOne(MyStockRejectFilter filter);
        List<MyStockReject> StockRejectGetList(MyStockRejectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int StockRejectGetCount(MyStockRejectFilter filter);
        /// <summary>
        /// The header parameter is named sales although its type is MyStockReject.
        /// </summary>
        ulong StockRejectSave(MyStockReject sales, List<MyStockRejectDetail> listDetails);
        bool StockRejectCancel(ulong id);
        bool StockRejectDelete(ulong id);
        bool StockRejectBatchUpdate(List<ulong> listId, MySupplier supplier, MyPayType paytype, string payAmount, MyUser user, string remark);
        #endregion

        #region Problem 故障描述
        /// <summary>
        /// Categories come back as plain strings, not as records with ids.
        /// </summary>
        List<string> ProblemGetCategorys();

        MyProblem ProblemGetOne(MyProblemFilter filter);
        List<MyProblem> ProblemGetList(MyProblemFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong ProblemInsert(MyProblem entry);
        bool ProblemUpdate(MyProblem entry);
        bool ProblemDelete(ulong id);
        #endregion

        #region PayType 收款方式
        MyPayType PayTypeGetOne(MyPayTypeFilter filter);
        List<MyPayType> PayTypeGetList(MyPayTypeFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong PayTypeInsert(MyPayType entry);
        bool PayTypeUpdate(MyPayType entry);
        bool PayTypeDelete(ulong id);
        #endregion

        #region Process 进度
        MyProcess ProcessGetOne(MyProcessFilter filter);
        List<MyProcess> ProcessGetList(MyProcessFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong ProcessInsert(MyProcess entry);
        bool ProcessUpdate(MyProcess entry);
        bool ProcessDelete(ulong id);
        #endregion

        #region Model 机型字典
        List<string> ModelGetCategorys();

        MyModel ModelGetOne(MyModelFilter filter);
        List<MyModel> ModelGetList(MyModelFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong ModelInsert(MyModel entry);
        bool ModelUpdate(MyModel entry);
        bool ModelDelete(ulong id);
        /// <summary>
        /// Both ids are ulong, so the compiler cannot catch them swapped; keep oldId first and
        /// newId second as declared.
        /// </summary>
        bool ModelMerge(ulong oldId, ulong newId);
        #endregion


        #region GoodsCate 商品类别
        /// <summary>
        /// Takes a category id and returns its full path as a single string.
        /// </summary>
        string GoodsCateGetFullPath(ulong cateId);
        /// <summary>
        /// Takes no arguments, so it acts on stored categories as a whole rather than on one id.
        /// </summary>
        bool GoodsCateUpdatePath();


        MyGoodsCate GoodsCateGetOne(MyGoodsCateFilter filter);
        List<MyGoodsCate> GoodsCateGetList(MyGoodsCateFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong GoodsCateInsert(MyGoodsCate entry);
        bool GoodsCateUpdate(MyGoodsCate entry);
        bool GoodsCateDelete(ulong id);
        #endregion

        #region Goods 商品
        MyGoods GoodsGetOne(MyGoodsFilter filter);
        List<MyGoods> GoodsGetList(MyGoodsFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int GoodsGetCount(MyGoodsFilter filter);
        /// <summary>
        /// Goods and their unit list are passed together on insert and update; units are otherwise
        /// only read, through GoodsUnitGetList.
        /// </summary>
        ulong GoodsInsert(MyGoods entry, List<MyGoodsUnit> listUnit);
        bool GoodsUpdate(MyGoods entry, List<MyGoodsUnit> listUnit);
        /// <summary>
        /// inventoryAlarm is passed as a string, not a number, alongside the category, remark and
        /// unit.
        /// </summary>
        bool GoodsBatchUpdate(List<ulong> listId, MyGoodsCate cate, string inventoryAlarm, string remark, string unit);
        bool GoodsDelete(ulong id);
        bool GoodsMerge(ulong oldId, ulong newId);

        #endregion

        #region Goods 商品单位
        List<MyGoodsUnit> GoodsUnitGetList(MyGoodsUnitFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);

        #endregion

        #region 商品图片
        /// <summary>
        /// Goods images are only queried through this interface, with no insert, update or delete.
        /// </summary>
        MyGoodsImage GoodsImageGetOne(MyGoodsImageFilter filter);
        List<MyGoodsImage> GoodsImageGetList(MyGoodsImageFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        #endregion

        #region expend 消费管理
        MyExpend ExpendGetOne(MyExpendFilter filter);
        List<MyExpend> ExpendGetList(MyExpendFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int ExpendGetCount(MyExpendFilter filter);
        ulong ExpendInsert(MyExpend entry);
        bool ExpendUpdate(MyExpend entry);
        bool ExpendDelete(ulong id);
        #endregion

        #region 消费类型
        List<string> ExpendProjectGetCategorys();

        MyExpendProject ExpendProjectGetOne(MyExpendProjectFilter filter);
        List<MyExpendProject> ExpendProjectGetList(MyExpendProjectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        ulong ExpendProjectInsert(MyExpendProject entry);
        bool ExpendProjectUpdate(MyExpendProject entry);
        bool ExpendProjectDelete(ulong id);
        #endregion

        #region Customer 前台客户信息
        List<string> CustomerGetCategorys();

        MyCustomer CustomerGetOne(MyCustomerFilter filter);
        List<MyCustomer> CustomerGetList(MyCustomerFilter filter, int pageIndex = 1, int pageSize = int.MaxValue);
        int CustomerGetCount(MyCustomerFilter filter);
        ulong CustomerInsert(MyCustomer entry);
        bool CustomerUpdate(MyCustomer entry);
        bool CustomerDelete(ulong id);
        #endregion

        #region 统计
        /// <summary>
        /// Chart queries share a start DateTime, an end DateTime and a string storeId, and return
        /// typed items per report.
        /// </summary>
        MyOverview ChartOverview(DateTime timeStart, DateTime timeEnd, string storeId);
        /// <summary>
        /// Adds a category id and a hasChild flag on top of the shared time range and store.
        /// </summary>
        List<ChartSalesItem> ChartSales(DateTime timeStart, DateTime timeEnd, string storeId, ulong cateId, bool hasChild);
        List<ChartRecycleItem> ChartRecycle(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartProblemItem> ChartProblem(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartModelItem> ChartModel(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartSupplierItem> ChartSupplier(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartExpendItem> ChartExpend(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartPayTypeItem> ChartPayType(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartUserItem> ChartUser(DateTime timeStart, DateTime timeEnd, string storeId);
        List<ChartCustomerItem> ChartCustomer(DateTime timeStart, DateTime timeEnd, string storeId);

        #region 商品统计
        /// <summary>
        /// The report kind is chosen by the type string rather than by separate methods.
        /// </summary>
        List<ChartGoodsAnalytics> ChartGoodsAnalytics(DateTime timeStart, DateTime timeEnd, string storeId,string type);
        /// <summary>
        /// Takes no time range, unlike the other Chart methods; the goods and warehouse ids are
        /// ulong.
        /// </summary>
        List<MyInventoryFlowItem> ChartInventoryFlow(string type, ulong goodsId, ulong warehouseId, bool hasInventory, string keyword);
        List<MyInventoryFlowItem> ChartInventoryRelation(string cate,string type,ulong id);

        #endregion

        #region 采购统计
        /// <summary>
        /// Purchase statistics take the same paging pair with the same defaults as the GetList
        /// methods.
        /// </summary>
        List<MyChartDetail> ChartStockDetail(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue);
        List<MyChartGoods> ChartStockGoods(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue);
        List<MyChartCompany> ChartStockSupplier(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue);
        List<MyChartCompany> ChartStockUser(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue);
        List<MyChartCompany> ChartStockWarehouse(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue);
        #endregion

        #endregion

        #region 数据管理
        /// <summary>
        /// Returns a single MyDataCount object rather than a list.
        /// </summary>
        MyDataCount DataCount();
        /// <summary>
        /// Restore and backup each take a database path and report a bool that callers should
        /// check.
        /// </summary>
        bool DataRestore(string dbPath);
        bool DataBackup(string dbPath);
        /// <summary>
        /// DataCheck and DataRepair return the same result type, so one display can show the output
        /// of either.
        /// </summary>
        List<DataCheckResult> DataCheck();
        List<DataCheckResult> DataRepair();
        /// <summary>
        /// Four flags, each choosing whether one kind of data is kept while the rest is cleared.
        /// </summary>
        bool DataClear(bool saveGoods, bool saveProblem, bool saveModel, bool saveExpend);
        /// <summary>
        /// The three DataInitProblems methods return void, so the caller gets no success value
        /// back.
        /// </summary>
        void DataInitProblems_SJ();
        void DataInitProblems_DN();
        void DataInitProblems_QC();
        #endregion
    }
}

/*
 * Implements IMainDataAgent over a local database file. The constructor builds one
 * DatabaseProvider, and nearly every member of this partial class forwards to it with its
 * arguments unchanged. Save methods and detail add or update methods first pass their lines
 * through ConvertToMainUnit, which rewrites count, price and unit into each goods' main unit using
 * the provider's unit and goods lookups. Settings are strings stored by key through ConfigGet and
 * ConfigSet; typed properties parse them on read and format them on write, with JSON for lists,
 * dictionaries and print settings. Version check and upgrade share DbVersionCheckLocker, and
 * GoodsMerge checks units for conflicts before merging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity;
using Common;
using DataProvider;
using log4net;

namespace DataAgent
{
    /// <summary>
    /// 本地数据代理模式
    /// </summary>
    public partial class LocalDataAgent : IMainDataAgent
    {

        /// <summary>
        /// Lock object for the agent, created by the constructor. It is not taken by any of the
        /// methods shown in this file.
        /// </summary>
        object syncRoot;

        /// <summary>
        /// Logger for this agent. DataBackup and DataRestore write their failures to it.
        /// </summary>
        private ILog log;

        #region 类内部方法



        /// <summary>
        /// 检查获取到的对象是否符合要求
        /// </summary>
        public object CheckObjectExist(object obj, string name)
        {
            // Only null fails the check. Any other object is returned as it came, so a lookup can
            // be checked and used in one expression, then cast back.
            if (obj == null)
            {
                // The message is name followed by 不存在; for example, name 商品 gives 商品不存在. The
                // exception is a plain Exception, not a narrower type.
                throw new Exception(name + "不存在");
            }
            return obj;
        }

        #endregion

        private void ProxySaveOptLogWhenError(object data, string method, Exception ex = null)
        {

        }

        /// <summary>
        /// The constructor takes the database path, its password, a product code, a flag for the
        /// simple standalone edition, and a threshold for slow queries. The threshold defaults to
        /// 1000. It assigns the fields and opens the database file through the provider, which
        /// logs every query slower than longQueryTime ms; a wrong password throws.
        /// </summary>
        public LocalDataAgent(string dbPath, string dbPassword, string productCode = "", bool isAloneVersion = false, int longQueryTime = 1000)
        {
            syncRoot = new object();
            // log4net returns a logger keyed by this type, so its output is configured under the
            // LocalDataAgent name.
            log = LogManager.GetLogger(typeof(LocalDataAgent));
            // Assigned here because the version check and upgrade lock on it, and a lock on a null
            // reference throws ArgumentNullException.
            DbVersionCheckLocker = new object();
            // ProductCode can be set only inside the class; here it takes productCode, which
            // defaults to an empty string.
            ProductCode = productCode;
            this.isAloneVersion = isAloneVersion;
            // The provider is created last, from dbPath, dbPassword and longQueryTime. The
            // instance methods that read or write data all go through this one provider.
            databaseProvider = new DataProvider.DatabaseProvider(dbPath, dbPassword, longQueryTime);
        }

        /// <summary>
        /// 简单版标识
        /// </summary>
        private bool isAloneVersion;

        /// <summary>
        /// Created once by the constructor and not replaced in this class; DatabaseChange and
        /// DatabaseClose act on this same instance.
        /// </summary>
        private DataProvider.DatabaseProvider databaseProvider;

        /// <summary>
        /// 数据库版本检测锁对象
        /// </summary>
        public Object DbVersionCheckLocker;

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; private set; }

        #region 数据库操作
        /// <summary>
        /// Reports whether the database structure needs an upgrade, with the stored version and
        /// the code's version.
        /// </summary>
        public DbVersionCheckResult DatabaseIsNeedUpdate()
        {
            // Holding DbVersionCheckLocker keeps a version check from running while
            // DatabaseUpdate, which takes the same lock, is upgrading through this agent. Because
            // the locker is a public field, outside code can also take this lock around its own
            // steps.
            lock (DbVersionCheckLocker)
            {
                return databaseProvider.DatabaseIsNeedUpdate();
            }
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        public string DatabaseUpdate(string dbPassword)
        {
            // The upgrade runs under the same lock as DatabaseIsNeedUpdate, so a second upgrade
            // call on this agent waits until the first returns. The provider's string result is
            // returned as is.
            lock (DbVersionCheckLocker)
            {
                return databaseProvider.DatabaseUpdate(dbPassword);
            }
        }

        /// <summary>
        /// 导入数据库文件到指定路径
        /// </summary>
        /// <param name="dbPath">导出路径</param>
        public void DatabaseBackup(string dbPath)
        {
            // Exceptions from the provider propagate from here. DataBackup makes the same provider
            // call but catches them and returns false.
            databaseProvider.DatabaseBackup(dbPath);
        }

        /// <summary>
        /// 导入数据库文件
        /// </summary>
        /// <param name="dbPath">导入路径</param>
        /// <param name="dbPassword">连接密码</param>
        public void DatabaseRestore(string dbPath, string dbPassword)
        {
            // Passes the password along with the path. DataRestore calls a different provider
            // method, with the path only, and catches failures.
            databaseProvider.DatabaseRestore(dbPath, dbPassword);
        }

        /// <summary>
        /// 修改上当前库名称
        /// </summary>
        public void DatabseRename(string newname, string dbPassword)
        {
            // newname and dbPassword go to the provider's DatabaseRename unchanged.
            databaseProvider.DatabaseRename(newname, dbPassword);
        }

        /// <summary>
        /// 创建新数据库文件
        /// </summary>
        public static string DatabaseCreate(string dbPath, string dbPassword)
        {
            // Static, so a database file can be created without an agent, for example before
            // constructing one on that path. It returns the string from the provider's static
            // DatabaseCreate.
            return DataProvider.DatabaseProvider.DatabaseCreate(dbPath, dbPassword);
        }

        /// <summary>
        /// 更改数据库连接
        /// </summary>
        public void DatabaseChange(string dbPath, string dbPassword)
        {
            // Switches the connection of the existing provider; the agent object, its locks and
            // its settings fields stay the same.
            databaseProvider.DatabaseChange(dbPath, dbPassword);
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void DatabaseClose()
        {
            // Closing is left to the provider; the agent itself holds nothing to release.
            databaseProvider.DatabaseClose();
        }

        /// <summary>
        /// 获取数据库地址
        /// </summary>
        public string DatabasePath
        {
            get
            {
                // Read from the provider on every access; the agent keeps no copy of the path.
                return databaseProvider.DatabasePath;
            }
        }
        #endregion

        #region 数据管理

        /// <summary>
        /// Returns the row counts of the main tables.
        /// </summary>
        public MyDataCount DataCount()
        {
            return databaseProvider.DataCount();
        }

        /// <summary>
        /// 数据库还原
        /// </summary>
        public bool DataRestore(string dbPath)
        {
            try
            {
                // Any exception from the provider's DataRestore is caught below, so true means
                // only that none was thrown.
                databaseProvider.DataRestore(dbPath);
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged with the path and the exception, and false goes back to
                // the caller instead of the exception.
                log.Error("数据库还原失败: " + dbPath, ex);
                return false;
            }
        }

        /// <summary>
        /// 数据库备份
        /// </summary>
        public bool DataBackup(string dbPath)
        {
            try
            {
                // Makes the provider's DatabaseBackup call, the same one the public DatabaseBackup
                // method makes, but inside the try so that a failure becomes false.
                databaseProvider.DatabaseBackup(dbPath);
                return true;
            }
            catch (Exception ex)
            {
                // Logs the path together with the exception before reporting failure.
                log.Error("数据库备份失败: " + dbPath, ex);
                return false;
            }
        }

        /// <summary>
        /// 数据检查
        /// </summary>
        public List<DataCheckResult> DataCheck()
        {
            // Returns the provider's list of findings as given, without filtering.
            return databaseProvider.DataCheck();
        }

        /// <summary>
        /// 数据检查
        /// </summary>
        public List<DataCheckResult> DataRepair()
        {
            // A separate provider call that returns the same result type as DataCheck, a
            // List<DataCheckResult>.
            return databaseProvider.DataRepair();
        }

        /// <summary>
        /// 重置送修问题库
        /// </summary>
        public void DataInitProblems_SJ()
        {
            // The three resets differ only in which provider method they call:
            // DataInitProblems_SJ, _DN or _QC.
            databaseProvider.DataInitProblems_SJ();
        }
        /// <summary>
        /// 重置点单问题库
        /// </summary>
        public void DataInitProblems_DN()
        {
            databaseProvider.DataInitProblems_DN();
        }
        /// <summary>
        /// 重置质检问题库
        /// </summary>
        public void DataInitProblems_QC()
        {
            databaseProvider.DataInitProblems_QC();
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public bool DataClear(bool saveGoods, bool saveProblem, bool saveModel, bool saveExpend)
        {
            // The four flags are passed to the provider in the order saveGoods, saveProblem,
            // saveModel, saveExpend, and the provider's bool result is returned.
            return databaseProvider.DataClear(saveGoods, saveProblem, saveModel, saveExpend);
        }

        #endregion

        /// <summary>
        /// 将一个实体列表的单位价格和数量全部转换为主单位
        /// </summary>
        public void ConvertToMainUnit<T>(ref List<T> listDetail)
        {
            // A line in another unit of its goods gets count x that unit's amount, price / amount,
            // and the goods' main unit. A line with no goods (GoodsId 0) stays as given.
            foreach (var detail in listDetail.OfType<IBaseDetail>().Where(d => d.GoodsId != 0))
            {
                // Each line costs one unit-list query for its goods. The unit is the first one
                // whose name equals detail.Unit exactly; if no unit has that name, unit is null
                // and the line is left unchanged.
                var unit = databaseProvider.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = detail.GoodsId }, 1, int.MaxValue).FirstOrDefault(u => u.Name == detail.Unit);
                // The goods record is fetched only when a matching unit exists. Its Unit field is
                // the main unit that the line is converted to.
                var goods = unit == null ? null : databaseProvider.GoodsGetOne(new MyGoodsFilter { Id = detail.GoodsId });
                // A line already in the main unit is skipped, so a second pass leaves it
                // unchanged: after conversion Unit equals goods.Unit and the same line is not
                // scaled again.
                if (goods != null && detail.Unit != goods.Unit)
                {
                    // Example: Count 2 in a unit with Amount 12 at Price 60 becomes Count 24 at
                    // Price 5, and the line total stays 120.
                    detail.Count *= unit.Amount;
                    detail.Price /= unit.Amount;
                    // unit was looked up before this assignment, so setting Unit last does not
                    // change the Amount used above.
                    detail.Unit = goods.Unit;
                }
            }
        }

        #region 全局配置
        /// <summary>
        /// Constant: this agent always reports AgentType.Local.
        /// </summary>
        public AgentType AgentType { get { return AgentType.Local; } }

        /// <summary>
        /// 1.数据库结构版本
        /// </summary>
        public string ConfigDbVersion
        {
            // Read-only here. ConfigGet's default, an empty string, is returned when no version
            // has been stored.
            get { return ConfigGet(ConfigKeys.DBVersion); }
        }

        /// <summary>
        /// 2.下一个商品编号
        /// </summary>
        public string ConfigNextNo_Goods
        {
            // The next-number properties from here to ConfigNextNo_XT only read their keys and
            // have no setters. Each returns an empty string when its key has no value.
            get { return ConfigGet(ConfigKeys.NextNo_Goods); }
        }

        /// <summary>
        /// 3.下一个进货单号
        /// </summary>
        public string ConfigNextNo_JH
        {
            get { return ConfigGet(ConfigKeys.NextNo_JH); }
        }

        /// <summary>
        /// 4.下一个销售单号
        /// </summary>
        public string ConfigNextNo_XS
        {
            get { return ConfigGet(ConfigKeys.NextNo_XS); }
        }

        /// <summary>
        /// 5.下一个维修单号
        /// </summary>
        public string ConfigNextNo_WX
        {
            get { return ConfigGet(ConfigKeys.NextNo_WX); }
        }

        /// <summary>
        /// 6.下一个组装拆分单号
        /// </summary>
        public string ConfigNextNo_ZZ
        {
            get { return ConfigGet(ConfigKeys.NextNo_ZZ); }
        }

        /// <summary>
        /// 7.下一个回收单号
        /// </summary>
        public string ConfigNextNo_HS
        {
            get { return ConfigGet(ConfigKeys.NextNo_HS); }
        }

        /// <summary>
        /// 8.下一个调拨单号
        /// </summary>
        public string ConfigNextNo_DB
        {
            get { return ConfigGet(ConfigKeys.NextNo_DB); }
        }

        /// <summary>
        /// 9.下一个盘点单号
        /// </summary>
        public string ConfigNextNo_PD
        {
            get { return ConfigGet(ConfigKeys.NextNo_PD); }
        }

        /// <summary>
        /// 10.下一个进退单号
        /// </summary>
        public string ConfigNextNo_JT
        {
            get { return ConfigGet(ConfigKeys.NextNo_JT); }
        }

        /// <summary>
        /// 11.下一个销退单号
        /// </summary>
        public string ConfigNextNo_XT
        {
            get { return ConfigGet(ConfigKeys.NextNo_XT); }

        }

        /// <summary>
        /// 1.门店名称
        /// </summary>
        public string ConfigShopName
        {
            // The shop name and description are stored as given and read back unchanged, with an
            // empty string when unset.
            get { return ConfigGet(ConfigKeys.System_Shop_Name); }
            set { ConfigSet(ConfigKeys.System_Shop_Name, value); }
        }

        /// <summary>
        /// 2.门店简介
        /// </summary>
        public string ConfigShopDesc
        {
            get { return ConfigGet(ConfigKeys.System_Shop_Desc); }
            set { ConfigSet(ConfigKeys.System_Shop_Desc, value); }
        }

        /// <summary>
        /// 3.送修信息标识1
        /// </summary>
        public string ConfigServiceField1Label
        {
            // The two service field labels use separate keys, so each can be read or changed on
            // its own.
            get { return ConfigGet(ConfigKeys.System_Local_ServiceField1Label); }
            set { ConfigSet(ConfigKeys.System_Local_ServiceField1Label, value); }
        }

        /// <summary>
        /// 4.送修信息标识2
        /// </summary>
        public string ConfigServiceField2Label
        {
            get { return ConfigGet(ConfigKeys.System_Local_ServiceField2Label); }
            set { ConfigSet(ConfigKeys.System_Local_ServiceField2Label, value); }
        }

        /// <summary>
        /// 5.质检颜色列表
        /// </summary>
        public List<string> ConfigQC_Colors
        {
            // The list is kept as one string under its key: written with ConvertToString and read
            // back with JsonStringTo<List<string>>, so the two must agree on format.
            get { return ConfigGet(ConfigKeys.System_Local_QCColors).JsonStringTo<List<string>>(); }
            set { ConfigSet(ConfigKeys.System_Local_QCColors, value.ConvertToString()); }
        }

        /// <summary>
        /// 6.质检异常列表
        /// </summary>
        public List<string> ConfigQC_Brands
        {
            // Same string round trip as ConfigQC_Colors, under its own key.
            get { return ConfigGet(ConfigKeys.System_Local_QCBrands).JsonStringTo<List<string>>(); }
            set { ConfigSet(ConfigKeys.System_Local_QCBrands, value.ConvertToString()); }
        }

        /// <summary>
        /// 7.开关：货单打印份数（为0时拒绝打印）
        /// </summary>
        public int ConfigPrintCount
        {
            get
            {
                int count;
                // A missing key reads as the default "1", giving 1. A stored value that does not
                // parse, such as "abc", gives 0, because TryParse sets its out value to 0 on
                // failure.
                int.TryParse(ConfigGet(ConfigKeys.System_Local_PrintCount, "1"), out count);
                return count;
            }
            // Written as the plain decimal text of value, which the getter parses back; a negative
            // number is stored as is.
            set { ConfigSet(ConfigKeys.System_Local_PrintCount, value.ToString()); }
        }

        /// <summary>
        /// 8.开关：商品图片的默认显示
        /// </summary>
        public bool ConfigShowGoodsImage
        {
            // Only the exact text "True" reads as true; "true", "1" or a missing key all read as
            // false.
            get { return ConfigGet(ConfigKeys.System_Cell_ShowGoodsImage) == "True"; }
            // Writes exactly "True" or "False", the forms the getter compares against.
            set { ConfigSet(ConfigKeys.System_Cell_ShowGoodsImage, value ? "True" : "False"); }
        }

        /// <summary>
        /// 9.开关：维修完成后是否仅管理员可修改
        /// </summary>
        public bool ConfigServiceFinishedEditOnlyAdmin
    {
            // Uses the same True/False text convention as ConfigShowGoodsImage, under its own key.
            get { return ConfigGet(ConfigKeys.System_Local_Service_FinishedEditOnlyAdmin) == "True"; }
            set { ConfigSet(ConfigKeys.System_Local_Service_FinishedEditOnlyAdmin, value ? "True" : "False"); }
        }

        /// <summary>
        /// 13-22界面配置
        /// </summary>
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Stock
        {
            // Each column-layout property stores a string-keyed dictionary as one serialized
            // string under its own System_Cell key: ConvertToString on write, JsonStringTo on
            // read.
            get { return ConfigGet(ConfigKeys.System_Cell_Stock_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_Stock_ColumnsConfig, value.ConvertToString()); }
        }
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Sales
        {
            get { return ConfigGet(ConfigKeys.System_Cell_Sales_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_Sales_ColumnsConfig, value.ConvertToString()); }
        }
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Make
        {
            get { return ConfigGet(ConfigKeys.System_Cell_Make_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_Make_ColumnsConfig, value.ConvertToString()); }
        }
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Service
        {
            get { return ConfigGet(ConfigKeys.System_Cell_Service_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_Service_ColumnsConfig, value.ConvertToString()); }
        }
        /// <summary>
        /// The Working variants for service and recycle use keys separate from the plain ones, so
        /// the two layouts are stored apart.
        /// </summary>
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_ServiceWorking
        {
            get { return ConfigGet(ConfigKeys.System_Cell_ServiceWorking_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_ServiceWorking_ColumnsConfig, value.ConvertToString()); }
        }
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Recycle
        {
            get { return ConfigGet(ConfigKeys.System_Cell_Recycle_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_Recycle_ColumnsConfig, value.ConvertToString()); }
        }
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_RecycleWorking
        {
            get { return ConfigGet(ConfigKeys.System_Cell_RecycleWorking_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_RecycleWorking_ColumnsConfig, value.ConvertToString()); }
        }
        public Dictionary<string, MyDataGridViewColumnConfig> ConfigColumnsConfig_Goods
        {
            get { return ConfigGet(ConfigKeys.System_Cell_Goods_ColumnsConfig).JsonStringTo<Dictionary<string, MyDataGridViewColumnConfig>>(); }
            set { ConfigSet(ConfigKeys.System_Cell_Goods_ColumnsConfig, value.ConvertToString()); }
        }

        /// <summary>
        /// 23.送修窗口已完成单据默认查询条件
        /// </summary>
        public int ConfigServiceProcessViewDays
        {
            get
            {
                int days;
                // No default is given, so an unset key reads as an empty string, TryParse fails
                // and the value is 0.
                int.TryParse(ConfigGet(ConfigKeys.System_Local_ServiceProcessViewDays), out days);
                return days;
            }
            set { ConfigSet(ConfigKeys.System_Local_ServiceProcessViewDays, value.ToString()); }
        }

        /// <summary>
        /// 24-30打印设置
        /// </summary>
        public MyPrintSettingService_QC ConfigPrintSettingGet_Service_QC()
        {
            // The print settings use literal key strings rather than ConfigKeys constants, so each
            // getter and its setter must spell the key identically.
            return ConfigGet("System_PrintSetting_Service_QC").JsonStringTo<MyPrintSettingService_QC>();
        }
        public bool ConfigPrintSettingSet_Service_QC(MyPrintSettingService_QC entry)
        {
            // A throw from ConvertToString or ConfigSet becomes false. ConfigSet's own bool result
            // is not examined, so true means only that no exception occurred.
            try { ConfigSet("System_PrintSetting_Service_QC", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingService ConfigPrintSettingGet_Service()
        {
            return ConfigGet("System_PrintSetting_Service").JsonStringTo<MyPrintSettingService>();
        }
        public bool ConfigPrintSettingSet_Service(MyPrintSettingService entry)
        {
            try { ConfigSet("System_PrintSetting_Service", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingSales ConfigPrintSettingGet_Sales()
        {
            return ConfigGet("System_PrintSetting_Sales").JsonStringTo<MyPrintSettingSales>();
        }
        public bool ConfigPrintSettingSet_Sales(MyPrintSettingSales entry)
        {
            try { ConfigSet("System_PrintSetting_Sales", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingSalesReject ConfigPrintSettingGet_SalesReject()
        {
            return ConfigGet("System_PrintSetting_SalesReject").JsonStringTo<MyPrintSettingSalesReject>();
        }
        public bool ConfigPrintSettingSet_SalesReject(MyPrintSettingSalesReject entry)
        {
            try { ConfigSet("System_PrintSetting_SalesReject", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingStock ConfigPrintSettingGet_Stock()
        {
            return ConfigGet("System_PrintSetting_Stock").JsonStringTo<MyPrintSettingStock>();
        }
        public bool ConfigPrintSettingSet_Stock(MyPrintSettingStock entry)
        {
            try { ConfigSet("System_PrintSetting_Stock", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingStockReject ConfigPrintSettingGet_StockReject()
        {
            return ConfigGet("System_PrintSetting_StockReject").JsonStringTo<MyPrintSettingStockReject>();
        }
        public bool ConfigPrintSettingSet_StockReject(MyPrintSettingStockReject entry)
        {
            try { ConfigSet("System_PrintSetting_StockReject", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingPos ConfigPrintSettingGet_Pos()
        {
            return ConfigGet("System_PrintSetting_Pos").JsonStringTo<MyPrintSettingPos>();
        }
        public bool ConfigPrintSettingSet_Pos(MyPrintSettingPos entry)
        {
            try { ConfigSet("System_PrintSetting_Pos", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingRecycle ConfigPrintSettingGet_Recycle()
        {
            return ConfigGet("System_PrintSetting_Recycle").JsonStringTo<MyPrintSettingRecycle>();
        }
        public bool ConfigPrintSettingSet_Recycle(MyPrintSettingRecycle entry)
        {
            try { ConfigSet("System_PrintSetting_Recycle", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingProblem ConfigPrintSettingGet_Problem()
        {
            return ConfigGet("System_PrintSetting_Problem").JsonStringTo<MyPrintSettingProblem>();
        }
        public bool ConfigPrintSettingSet_Problem(MyPrintSettingProblem entry)
        {
            try { ConfigSet("System_PrintSetting_Problem", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        public MyPrintSettingGoods ConfigPrintSettingGet_Goods()
        {
            return ConfigGet("System_PrintSetting_Goods").JsonStringTo<MyPrintSettingGoods>();
        }
        public bool ConfigPrintSettingSet_Goods(MyPrintSettingGoods entry)
        {
            try { ConfigSet("System_PrintSetting_Goods", entry.ConvertToString()); }
            catch { return false; }
            return true;
        }

        #endregion

        #region 快捷配置管理

        /// <summary>
        /// 读取一项配置项
        /// </summary>
        public string ConfigGet(string key, string defaultValue = "")
        {
            // Returns a single setting, or defaultValue when the key has none.
            return databaseProvider.ConfigGet(key, defaultValue);
        }

        /// <summary>
        /// 保存一项配置项
        /// </summary>
        public bool ConfigSet(string key, string value)
        {
            // Stores a single setting.
            return databaseProvider.ConfigSet(key, value);
        }

        #endregion

        #region 系统登陆及用户管理
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="account">账号</param>
        /// <param name="user">用户名</param>
        /// <param name="password">密码</param>
        public MyUser UserLogin(string account, string user, string password, out string message)
        {
            // The stored user whose name and password match; otherwise null, and the message says
            // whether the user is unknown or the password wrong. The local database has no account.
            var found = string.IsNullOrEmpty(user) ? null : databaseProvider.UserGetOne(new MyUser { Name = user });
            // A null or empty user name skips the database lookup and is reported as an unknown
            // user.
            if (found == null)
            {
                message = "用户不存在";
                return null;
            }
            // Null on either side is compared as an empty string, so a user stored without a
            // password logs in with an empty one. The comparison is ordinal and case-sensitive.
            if ((found.Password ?? "") != (password ?? ""))
            {
                message = "密码错误";
                return null;
            }
            // On success message is set to null, so the out parameter is assigned on every path.
            message = null;
            return found;
        }

        /// <summary>
        /// 用户登出
        /// </summary>
        public void UserLogout()
        {
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyUser UserGetOne(MyUser filter)
        {
            // Takes a MyUser as its filter, the same way UserLogin builds one from the name alone.
            return databaseProvider.UserGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyUser> UserGetList(MyUser filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // Default paging returns every matching user on one page.
            return databaseProvider.UserGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void UserGetTotal(MyUser filter, out int count)
        {
            databaseProvider.UserGetTotal(filter, out count);
        }

        /// <summary>
        /// 添加用户
        /// </summary>
        public UInt64 UserInsert(MyUser entry)
        {
            return databaseProvider.UserInsert(entry);
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        public bool UserUpdate(MyUser entry)
        {
            return databaseProvider.UserUpdate(entry);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public bool UserDelete(UInt64 id)
        {
            return databaseProvider.UserDelete(id);
        }
        #endregion

        #region 标签
        /// <summary>
        /// 获取数据
        /// </summary>
        public MyTagDetail TagDetailGetOne(MyTagDetailFilter filter)
        {
            // The tag, commission and inventory-relation queries below are read through the provider.
            return databaseProvider.TagDetailGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyTagDetail> TagDetailGetList(MyTagDetailFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.TagDetailGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyTag TagGetOne(MyTagFilter filter)
        {
            return databaseProvider.TagGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyTag> TagGetList(MyTagFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.TagGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据总数
        /// </summary>
        public int TagGetCount(MyTagFilter filter)
        {
            // TagGetCount and CommissionGetCount return their counts directly rather than through
            // out parameters.
            return databaseProvider.TagGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 TagInsert(MyTag entry, List<MyTagDetail> listDetail)
        {
            // Tag lines go to the provider unconverted; unlike the document saves, no
            // ConvertToMainUnit step runs here.
            return databaseProvider.TagInsert(entry, listDetail);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool TagUpdate(MyTag entry, List<MyTagDetail> listDetail)
        {
            // An update takes the tag and its full line list in one call, like insert.
            return databaseProvider.TagUpdate(entry, listDetail);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool TagDelete(UInt64 id)
        {
            return databaseProvider.TagDelete(id);
        }
        #endregion

        #region 提成
        /// <summary>
        /// 获取数据
        /// </summary>
        public MyCommission CommissionGetOne(MyCommissionFilter filter)
        {
            return databaseProvider.CommissionGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyCommission> CommissionGetList(MyCommissionFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.CommissionGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据总数
        /// </summary>
        public int CommissionGetCount(MyCommissionFilter filter)
        {
            // The commission region forwards only reads and a count.
            return databaseProvider.CommissionGetCount(filter);
        }
        #endregion

        #region 库存关联
        /// <summary>
        /// 获取数据
        /// </summary>
        public MyInventoryRelation InventoryRelationGetOne(MyInventoryRelationFilter filter)
        {
            return databaseProvider.InventoryRelationGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyInventoryRelation> InventoryRelationGetList(MyInventoryRelationFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.InventoryRelationGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 类别
        /// <summary>
        /// 商品类别保存完整路径
        /// </summary>
        public string GoodsCateGetFullPath(ulong cateId)
        {
            // cateId is a ulong, the same type as the UInt64 ids used elsewhere.
            return databaseProvider.GoodsCateGetFullPath(cateId);
        }

        /// <summary>
        /// 刷新商品类别的完整名称路径
        /// </summary>
        public bool GoodsCateUpdatePath()
        {
            // Takes no arguments and returns the provider's success flag.
            return databaseProvider.GoodsCateUpdatePath();
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyGoodsCate GoodsCateGetOne(MyGoodsCateFilter filter)
        {
            return databaseProvider.GoodsCateGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyGoodsCate> GoodsCateGetList(MyGoodsCateFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // As with the other lists, the defaults return all categories on one page.
            return databaseProvider.GoodsCateGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 GoodsCateInsert(MyGoodsCate entry)
        {
            return databaseProvider.GoodsCateInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool GoodsCateUpdate(MyGoodsCate entry)
        {
            return databaseProvider.GoodsCateUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool GoodsCateDelete(UInt64 id)
        {
            return databaseProvider.GoodsCateDelete(id);
        }
        #endregion

        #region 商品

        // 新的单位信息是否与现有的冲突
        bool IsUnitConflict(ulong oldId, ulong newId)
        {
            // A conflict is a unit name both goods have that holds different amounts.
            var oldUnits = databaseProvider.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = oldId }, 1, int.MaxValue);
            // Both unit lists are read in full, with pageSize int.MaxValue, before they are
            // compared.
            var newUnits = databaseProvider.GoodsUnitGetList(new MyGoodsUnitFilter { GoodsId = newId }, 1, int.MaxValue);
            // Example: a unit box holding 10 on the old goods and box holding 12 on the new one is
            // a conflict. A name found on one side only, or the same name with equal amounts, is
            // not. Two empty lists give false.
            return oldUnits.Any(o => newUnits.Any(n => n.Name == o.Name && n.Amount != o.Amount));
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public MyGoods GoodsGetOne(MyGoodsFilter filter)
        {
            return databaseProvider.GoodsGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void GoodsGetTotal(MyGoodsFilter filter, out int count, out decimal inventory, out decimal inventoryAmount)
        {
            // Three results come from one call: the matching count and two decimal sums named
            // inventory and inventoryAmount.
            databaseProvider.GoodsGetTotal(filter, out count, out inventory, out inventoryAmount);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyGoods> GoodsGetList(MyGoodsFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // Default paging, page 1 and int.MaxValue, returns all matching goods.
            return databaseProvider.GoodsGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据总数
        /// </summary>
        public int GoodsGetCount(MyGoodsFilter filter)
        {
            return databaseProvider.GoodsGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 GoodsInsert(MyGoods entry, List<MyGoodsUnit> listUnit)
        {
            // A new goods without a number gets ConfigNextNo_Goods, which then advances.
            return databaseProvider.GoodsInsert(entry, listUnit);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool GoodsUpdate(MyGoods entry, List<MyGoodsUnit> listUnit)
        {
            // The goods and its unit list go to the provider together; no unit check is made on
            // this path.
            return databaseProvider.GoodsUpdate(entry, listUnit);
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public bool GoodsBatchUpdate(List<UInt64> listId, MyGoodsCate cate, String inventoryAlarm, String remark, string unit)
        {
            // inventoryAlarm and unit arrive as strings and are forwarded unparsed, with the
            // category object and the remark.
            return databaseProvider.GoodsBatchUpdate(listId, cate, inventoryAlarm, remark, unit);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool GoodsDelete(UInt64 id)
        {
            // Deletion is passed on by id without the unit check that GoodsMerge makes.
            return databaseProvider.GoodsDelete(id);
        }

        /// <summary>
        /// 商品合并
        /// </summary>
        public bool GoodsMerge(UInt64 oldId, UInt64 newId)
        {
            // Refused, with nothing changed, when the two goods' units conflict.
            return !IsUnitConflict(oldId, newId) && databaseProvider.GoodsMerge(oldId, newId);
        }

        #endregion

        #region 商品单位

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyGoodsUnit> GoodsUnitGetList(MyGoodsUnitFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // The same provider call that ConvertToMainUnit and IsUnitConflict use to read a
            // goods' units.
            return databaseProvider.GoodsUnitGetList(filter, pageIndex, pageSize);
        }

        #endregion

        #region 商品图片
        /// <summary>
        /// 获取数据
        /// </summary>
        public MyGoodsImage GoodsImageGetOne(MyGoodsImageFilter filter)
        {
            return databaseProvider.GoodsImageGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyGoodsImage> GoodsImageGetList(MyGoodsImageFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.GoodsImageGetList(filter, pageIndex, pageSize);
        }
        #endregion

        #region 费用

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyExpend ExpendGetOne(MyExpendFilter filter)
        {
            return databaseProvider.ExpendGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyExpend> ExpendGetList(MyExpendFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ExpendGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void ExpendGetTotal(MyExpendFilter filter, out int count, out Decimal amount)
        {
            // The number of expenses and their decimal sum come back through out parameters in one
            // call.
            databaseProvider.ExpendGetTotal(filter, out count, out amount);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int ExpendGetCount(MyExpendFilter filter)
        {
            return databaseProvider.ExpendGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 ExpendInsert(MyExpend entry)
        {
            return databaseProvider.ExpendInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool ExpendUpdate(MyExpend entry)
        {
            return databaseProvider.ExpendUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool ExpendDelete(UInt64 id)
        {
            return databaseProvider.ExpendDelete(id);
        }
        #endregion

        #region 费用项目

        /// <summary>
        /// 保存第一类别为费用分类
        /// </summary>
        public List<string> ExpendProjectGetCategorys()
        {
            // Returns expense category names as plain strings.
            return databaseProvider.ExpendProjectGetCategorys();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyExpendProject ExpendProjectGetOne(MyExpendProjectFilter filter)
        {
            return databaseProvider.ExpendProjectGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyExpendProject> ExpendProjectGetList(MyExpendProjectFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ExpendProjectGetList(filter, pageIndex, pageSize);
        }


        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void ExpendProjectGetTotal(MyExpendProjectFilter filter, out int count)
        {
            // The expense-project count comes back through an out parameter.
            databaseProvider.ExpendProjectGetTotal(filter, out count);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 ExpendProjectInsert(MyExpendProject entry)
        {
            return databaseProvider.ExpendProjectInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool ExpendProjectUpdate(MyExpendProject entry)
        {
            return databaseProvider.ExpendProjectUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool ExpendProjectDelete(UInt64 id)
        {
            return databaseProvider.ExpendProjectDelete(id);
        }
        #endregion

        #region 客户
        /// <summary>
        /// 保存第一类别为顾客分类
        /// </summary>
        public List<string> CustomerGetCategorys()
        {
            // Customer category names come back as plain strings, like the model and problem
            // categories.
            return databaseProvider.CustomerGetCategorys();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public MyCustomer CustomerGetOne(MyCustomerFilter filter)
        {
            return databaseProvider.CustomerGetOne(filter);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<MyCustomer> CustomerGetList(MyCustomerFilter filter, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.CustomerGetList(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public void CustomerGetTotal(MyCustomerFilter filter, out int count)
        {
            // Customers are counted two ways: through count here, and as a return value from
            // CustomerGetCount.
            databaseProvider.CustomerGetTotal(filter, out count);
        }

        /// <summary>
        /// 获取数据列表
        /// </summary>
        public int CustomerGetCount(MyCustomerFilter filter)
        {
            return databaseProvider.CustomerGetCount(filter);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public UInt64 CustomerInsert(MyCustomer entry)
        {
            return databaseProvider.CustomerInsert(entry);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public bool CustomerUpdate(MyCustomer entry)
        {
            return databaseProvider.CustomerUpdate(entry);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool CustomerDelete(UInt64 id)
        {
            return databaseProvider.CustomerDelete(id);
        }
        #endregion

        #region 图表

        /// <summary>
        /// 主页面
        /// </summary>
        public MyOverview ChartOverview(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // Every chart method takes a time range and storeId as a string, and these go to the
            // provider unchanged; how an empty storeId is treated is up to the provider.
            return databaseProvider.ChartOverview(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 商品销售明细表
        /// </summary>
        public List<ChartSalesItem> ChartSales(DateTime timeStart, DateTime timeEnd, string storeId, UInt64 cateId, bool hasChild)
        {
            // cateId and hasChild are extra filters passed on with the time range and the store.
            return databaseProvider.ChartSales(timeStart, timeEnd, storeId, cateId, hasChild);
        }

        /// <summary>
        /// 维修回收统计表
        /// </summary>
        public List<ChartRecycleItem> ChartRecycle(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            // These list charts take no paging arguments, so each returns the provider's full
            // result.
            return databaseProvider.ChartRecycle(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 故障统计表
        /// </summary>
        public List<ChartProblemItem> ChartProblem(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartProblem(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 型号统计表
        /// </summary>
        public List<ChartModelItem> ChartModel(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartModel(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 供应商统计
        /// </summary>
        public List<ChartSupplierItem> ChartSupplier(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartSupplier(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 费用统计
        /// </summary>
        public List<ChartExpendItem> ChartExpend(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartExpend(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 结算方式统计
        /// </summary>
        public List<ChartPayTypeItem> ChartPayType(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartPayType(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 职员统计
        /// </summary>
        public List<ChartUserItem> ChartUser(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartUser(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 客户统计
        /// </summary>
        public List<ChartCustomerItem> ChartCustomer(DateTime timeStart, DateTime timeEnd, string storeId)
        {
            return databaseProvider.ChartCustomer(timeStart, timeEnd, storeId);
        }

        /// <summary>
        /// 商品账统计表
        /// </summary>
        public List<ChartGoodsAnalytics> ChartGoodsAnalytics(DateTime timeStart, DateTime timeEnd, string storeId, string type)
        {
            // type is a free string handed to the provider, which decides the accepted values.
            return databaseProvider.ChartGoodsAnalytics(timeStart, timeEnd, storeId, type);
        }

        /// <summary>
        /// 查询流水
        /// </summary>
        public List<MyInventoryFlowItem> ChartInventoryFlow(string type, UInt64 goodsId, UInt64 warehouseId, bool hasInventory, string keyword)
        {
            // This query has no time range or paging; goodsId, warehouseId, hasInventory and
            // keyword all go to the provider.
            return databaseProvider.ChartInventoryFlow(type, goodsId, warehouseId, hasInventory, keyword);
        }

        /// <summary>
        /// 查询相关记录
        /// </summary>
        public List<MyInventoryFlowItem> ChartInventoryRelation(string cate, string type, UInt64 id)
        {
            // cate, type and id are passed on as given.
            return databaseProvider.ChartInventoryRelation(cate, type, id);
        }

        /// <summary>
        /// 库存明细列表
        /// </summary>
        public List<MyChartDetail> ChartStockDetail(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // The stock chart lists take paging, defaulting to page 1 with int.MaxValue rows, so
            // by default every row comes back.
            return databaseProvider.ChartStockDetail(timeStart, timeEnd, storeId, pageIndex, pageSize);
        }

        /// <summary>
        /// 库存商品列表
        /// </summary>
        public List<MyChartGoods> ChartStockGoods(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ChartStockGoods(timeStart, timeEnd, storeId, pageIndex, pageSize);
        }

        /// <summary>
        /// 库存供应商列表
        /// </summary>
        public List<MyChartCompany> ChartStockSupplier(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            // The supplier, user and warehouse summaries share the MyChartCompany result type.
            return databaseProvider.ChartStockSupplier(timeStart, timeEnd, storeId, pageIndex, pageSize);
        }

        /// <summary>
        /// 库存员工列表
        /// </summary>
        public List<MyChartCompany> ChartStockUser(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ChartStockUser(timeStart, timeEnd, storeId, pageIndex, pageSize);
        }

        /// <summary>
        /// 库存仓库列表
        /// </summary>
        public List<MyChartCompany> ChartStockWarehouse(DateTime timeStart, DateTime timeEnd, string storeId, int pageIndex = 1, int pageSize = int.MaxValue)
        {
            return databaseProvider.ChartStockWarehouse(timeStart, timeEnd, storeId, pageIndex, pageSize);
        }

        #endregion
    }
}

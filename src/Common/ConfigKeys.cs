/*
 * Holds the text keys under which settings are stored in the configuration table. Each constant's
 * value equals its own name, and the keys are grouped into the schema version, the per-type
 * next-number counters, and shop and display settings.
 */
namespace Common
{
    /// <summary>
    /// 配置项的键：每个键在配置表中保存一段文本
    /// </summary>
    public static class ConfigKeys
    {
        #region 系统
        /// <summary>
        /// The stored text of each key is what finds its row, so changing a constant's value would
        /// leave settings saved under the old text unread.
        /// </summary>
        public const string DBVersion = "DBVersion";
        #endregion

        #region 下一个编号
        public const string NextNo_Goods = "NextNo_Goods";
        /// <summary>
        /// NextNo_JH through NextNo_XT are the counter keys that DatabaseProvider.Documents pairs
        /// with document types. SaveDocument puts the matching two-letter code in front of NextNo's
        /// result, so a new MyStock gets a number starting with "JH".
        /// </summary>
        public const string NextNo_JH = "NextNo_JH";
        public const string NextNo_XS = "NextNo_XS";
        public const string NextNo_WX = "NextNo_WX";
        public const string NextNo_ZZ = "NextNo_ZZ";
        public const string NextNo_HS = "NextNo_HS";
        public const string NextNo_DB = "NextNo_DB";
        public const string NextNo_PD = "NextNo_PD";
        public const string NextNo_JT = "NextNo_JT";
        public const string NextNo_XT = "NextNo_XT";
        #endregion

        #region 门店与界面
        /// <summary>
        /// Shop name and description, field labels, print count and the per-list column layouts are
        /// each kept as a single text value; how that text is read is up to the code that reads it.
        /// </summary>
        public const string System_Shop_Name = "System_Shop_Name";
        public const string System_Shop_Desc = "System_Shop_Desc";
        public const string System_Local_ServiceField1Label = "System_Local_ServiceField1Label";
        public const string System_Local_ServiceField2Label = "System_Local_ServiceField2Label";
        public const string System_Local_QCColors = "System_Local_QCColors";
        public const string System_Local_QCBrands = "System_Local_QCBrands";
        public const string System_Local_PrintCount = "System_Local_PrintCount";
        public const string System_Cell_ShowGoodsImage = "System_Cell_ShowGoodsImage";
        public const string System_Local_Service_FinishedEditOnlyAdmin = "System_Local_Service_FinishedEditOnlyAdmin";
        public const string System_Cell_Stock_ColumnsConfig = "System_Cell_Stock_ColumnsConfig";
        public const string System_Cell_Sales_ColumnsConfig = "System_Cell_Sales_ColumnsConfig";
        public const string System_Cell_Make_ColumnsConfig = "System_Cell_Make_ColumnsConfig";
        public const string System_Cell_Service_ColumnsConfig = "System_Cell_Service_ColumnsConfig";
        public const string System_Cell_ServiceWorking_ColumnsConfig = "System_Cell_ServiceWorking_ColumnsConfig";
        public const string System_Cell_Recycle_ColumnsConfig = "System_Cell_Recycle_ColumnsConfig";
        public const string System_Cell_RecycleWorking_ColumnsConfig = "System_Cell_RecycleWorking_ColumnsConfig";
        public const string System_Cell_Goods_ColumnsConfig = "System_Cell_Goods_ColumnsConfig";
        public const string System_Local_ServiceProcessViewDays = "System_Local_ServiceProcessViewDays";
        #endregion
    }
}

/*
 * Defines the base shapes the database layer stores and searches. MyEntity supplies the Id primary
 * key, and the named, category, line, detail and document classes add shared columns that every
 * subclass table inherits. The filter classes mirror them: a property left at its default adds no
 * condition, Keyword searches text columns with LIKE, and TimeStart and TimeEnd bound Time.
 */
using System;

namespace Entity
{
    /// <summary>
    /// 数据代理类型：Network 在前，default(AgentType) 即为 Network
    /// </summary>
    public enum AgentType
    {
        Network,
        Local
    }

    #region 实体基类
    /// <summary>
    /// 存储实体：每个实体类型一张表，Id 为主键
    /// </summary>
    public class MyEntity
    {
        /// <summary>
        /// 0 means not yet saved; saving assigns one past the table's current maximum.
        /// </summary>
        public ulong Id { get; set; }
    }

    /// <summary>
    /// 带名称和备注的实体
    /// </summary>
    public class MyNamedEntity : MyEntity
    {
        public string Name { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// 带分类的实体（故障、型号、费用项目、客户）
    /// </summary>
    public class MyCategoryEntity : MyNamedEntity
    {
        public string Category { get; set; }
    }

    /// <summary>
    /// 单据明细的公共接口：商品、单位、数量、单价
    /// </summary>
    public interface IBaseDetail
    {
        /// <summary>
        /// MyDetail meets these members partly through MyLine's Id, Count and Price, so the
        /// interface adds no columns of its own.
        /// </summary>
        ulong Id { get; set; }
        ulong GoodsId { get; set; }
        string Unit { get; set; }
        decimal Count { get; set; }
        decimal Price { get; set; }
    }

    /// <summary>
    /// 单据行：所属单据、数量、单价
    /// </summary>
    public class MyLine : MyEntity
    {
        /// <summary>
        /// Links a line to its document; replacing a document's lines deletes and rewrites rows by
        /// this column.
        /// </summary>
        public ulong ParentId { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// 商品明细行
    /// </summary>
    public class MyDetail : MyLine, IBaseDetail
    {
        public ulong GoodsId { get; set; }
        public string Unit { get; set; }
    }

    /// <summary>
    /// 单据表头：单号、时间、门店、职员、仓库、金额、优惠、实收付、结算方式、作废标记
    /// </summary>
    public class MyDocument : MyEntity
    {
        public string No { get; set; }
        /// <summary>
        /// Stored as text and read back with the invariant culture; document filters bound it with
        /// TimeStart and TimeEnd.
        /// </summary>
        public DateTime Time { get; set; }
        public ulong StoreId { get; set; }
        public ulong UserId { get; set; }
        public ulong WarehouseId { get; set; }
        public decimal Amount { get; set; }
        public decimal FreeAmount { get; set; }
        public decimal PayAmount { get; set; }
        public ulong PayTypeId { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Stored as an integer, where 0 is false.
        /// </summary>
        public bool IsCancel { get; set; }
    }
    #endregion

    #region 查询条件基类
    /// <summary>
    /// 查询条件：保持默认值的属性不参与过滤
    /// </summary>
    public class MyFilter
    {
        /// <summary>
        /// The default 0 adds no condition; a non-zero Id selects that single record.
        /// </summary>
        public ulong Id { get; set; }
    }

    /// <summary>
    /// 按名称、编号、电话模糊查询
    /// </summary>
    public class MyKeywordFilter : MyFilter
    {
        /// <summary>
        /// Matched as %Keyword% against whichever of Name, No, Phone and Remark the entity has.
        /// </summary>
        public string Keyword { get; set; }
    }

    /// <summary>
    /// 单据查询：时间范围与门店
    /// </summary>
    public class MyDocumentFilter : MyKeywordFilter
    {
        /// <summary>
        /// Both bounds are inclusive; the default DateTime.MinValue means no bound on that side.
        /// </summary>
        public DateTime TimeStart { get; set; }
        public DateTime TimeEnd { get; set; }
        public ulong StoreId { get; set; }
    }

    /// <summary>
    /// 明细查询：所属单据
    /// </summary>
    public class MyDetailFilter : MyFilter
    {
        /// <summary>
        /// The default 0 matches lines of every document.
        /// </summary>
        public ulong ParentId { get; set; }
    }
    #endregion
}

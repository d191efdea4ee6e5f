/*
 * Declares the concrete documents, their line types and their query filters; each class name is
 * also its table name. Each document adds to MyDocument the party it deals with, and lines point
 * back to their document through ParentId. The empty filter subclasses carry only their base's
 * fields, so header fields such as SupplierId or CustomerId cannot be filtered through them.
 */
using System;

namespace Entity
{
    #region 单据
    /// <summary>
    /// 采购入库（JH）
    /// </summary>
    public class MyStock : MyDocument
    {
        /// <summary>
        /// Stored as a column, but MyStockFilter has no SupplierId property, so it cannot filter on
        /// it.
        /// </summary>
        public ulong SupplierId { get; set; }
    }

    /// <summary>
    /// 采购退货（JT）
    /// </summary>
    public class MyStockReject : MyDocument
    {
        public ulong SupplierId { get; set; }
    }

    /// <summary>
    /// 销售出库（XS）
    /// </summary>
    public class MySales : MyDocument
    {
        public ulong CustomerId { get; set; }
    }

    /// <summary>
    /// 销售退货（XT）
    /// </summary>
    public class MySalesReject : MyDocument
    {
        public ulong CustomerId { get; set; }
    }

    /// <summary>
    /// 回收（HS）：FinishedTime 为默认值时仍在处理中
    /// </summary>
    public class MyRecycle : MyDocument
    {
        public ulong CustomerId { get; set; }
        /// <summary>
        /// Stored as text; the default DateTime.MinValue is what marks the document as unfinished.
        /// </summary>
        public DateTime FinishedTime { get; set; }
    }

    /// <summary>
    /// 维修（WX）：故障金额加配件金额为单据金额，FinishedTime 为默认值时仍在处理中
    /// </summary>
    public class MyService : MyDocument
    {
        public ulong CustomerId { get; set; }
        public ulong ModelId { get; set; }
        public ulong ProcessId { get; set; }
        public string Color { get; set; }
        public DateTime FinishedTime { get; set; }
        /// <summary>
        /// Stored as an INTEGER column, starting at 0.
        /// </summary>
        public int PrintCount { get; set; }
        public decimal ProblemAmount { get; set; }
        public decimal PartsAmount { get; set; }
    }

    /// <summary>
    /// 组装（ZZ）
    /// </summary>
    public class MyMake : MyDocument
    {
    }

    /// <summary>
    /// 调拨（DB）：从 WarehouseId 调入 ToWarehouseId
    /// </summary>
    public class MyAllot : MyDocument
    {
        public ulong ToWarehouseId { get; set; }
    }

    /// <summary>
    /// 盘点（PD）
    /// </summary>
    public class MyCheck : MyDocument
    {
    }
    #endregion

    #region 单据明细
    /// <summary>
    /// Each empty subclass exists for its table name, so the same MyDetail columns land in a
    /// separate table for each document type.
    /// </summary>
    public class MyStockDetail : MyDetail { }
    public class MyStockRejectDetail : MyDetail { }
    public class MySalesDetail : MyDetail { }
    public class MySalesRejectDetail : MyDetail { }
    public class MyServiceDetailParts : MyDetail { }
    public class MyMakeDetailFrom : MyDetail { }
    public class MyMakeDetailTo : MyDetail { }
    public class MyAllotDetail : MyDetail { }

    /// <summary>
    /// 盘点明细：Count 为实盘数量；盘点缓存中的同一行 Count 为保存时的账面库存
    /// </summary>
    public class MyCheckDetail : MyDetail { }

    /// <summary>
    /// 回收明细：回收的机型
    /// </summary>
    public class MyRecycleDetail : MyDetail
    {
        /// <summary>
        /// Stored alongside the goods columns, so a recycle line names both a product and a model.
        /// </summary>
        public ulong ModelId { get; set; }
    }

    /// <summary>
    /// 维修故障明细
    /// </summary>
    public class MyServiceDetailProblem : MyLine
    {
        /// <summary>
        /// Extends MyLine rather than MyDetail, so it has no GoodsId or Unit and does not implement
        /// IBaseDetail.
        /// </summary>
        public ulong ProblemId { get; set; }
    }
    #endregion

    #region 查询条件
    /// <summary>
    /// These filters offer Id, Keyword, TimeStart, TimeEnd and StoreId; Keyword reaches No and
    /// Remark on documents.
    /// </summary>
    public class MyStockFilter : MyDocumentFilter { }
    public class MyStockRejectFilter : MyDocumentFilter { }
    public class MySalesFilter : MyDocumentFilter { }
    public class MySalesRejectFilter : MyDocumentFilter { }
    public class MyRecycleFilter : MyDocumentFilter { }
    public class MyServiceFilter : MyDocumentFilter { }
    public class MyMakeFilter : MyDocumentFilter { }
    public class MyAllotFilter : MyDocumentFilter { }
    public class MyCheckFilter : MyDocumentFilter { }

    /// <summary>
    /// These filters offer only Id and ParentId, so a query returns either one line or all lines of
    /// a document.
    /// </summary>
    public class MyStockDetailFilter : MyDetailFilter { }
    public class MyStockRejectDetailFilter : MyDetailFilter { }
    public class MySalesDetailFilter : MyDetailFilter { }
    public class MySalesRejectDetailFilter : MyDetailFilter { }
    public class MyRecycleDetailFilter : MyDetailFilter { }
    public class MyServiceDetailProblemFilter : MyDetailFilter { }
    public class MyServiceDetailPartsFilter : MyDetailFilter { }
    public class MyMakeDetailFromFilter : MyDetailFilter { }
    public class MyMakeDetailToFilter : MyDetailFilter { }
    public class MyAllotDetailFilter : MyDetailFilter { }
    public class MyCheckDetailFilter : MyDetailFilter { }
    #endregion
}

/*
 * Declares the master data and goods entities, each stored in a table named after its class, plus
 * their query filters. Every writable public property without NotMapped becomes a column on schema
 * update. MyGoods keeps Inventory and Image out of its table, and image bytes live in MyGoodsImage
 * rows tied to a product by GoodsId. Most filters add nothing to Id and Keyword, and the few with
 * extra fields filter by equality on entity columns of the same name.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity
{
    #region 基础资料
    /// <summary>
    /// 职员：登录名与密码
    /// </summary>
    public class MyUser : MyNamedEntity
    {
        /// <summary>
        /// Stored in a TEXT column like every other string property.
        /// </summary>
        public string Password { get; set; }
    }

    /// <summary>
    /// 供应商
    /// </summary>
    public class MySupplier : MyNamedEntity
    {
        public string Phone { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// 门店
    /// </summary>
    public class MyStore : MyNamedEntity
    {
        public string Phone { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// 仓库
    /// </summary>
    public class MyWarehouse : MyNamedEntity
    {
    }

    /// <summary>
    /// 客户
    /// </summary>
    public class MyCustomer : MyCategoryEntity
    {
        /// <summary>
        /// Gives Keyword searches on customers a Phone column besides Name and Remark.
        /// </summary>
        public string Phone { get; set; }
    }

    /// <summary>
    /// 结算方式
    /// </summary>
    public class MyPayType : MyNamedEntity
    {
    }

    /// <summary>
    /// 维修进度
    /// </summary>
    public class MyProcess : MyNamedEntity
    {
    }

    /// <summary>
    /// 故障描述
    /// </summary>
    public class MyProblem : MyCategoryEntity
    {
    }

    /// <summary>
    /// 机型
    /// </summary>
    public class MyModel : MyCategoryEntity
    {
    }

    /// <summary>
    /// 费用项目
    /// </summary>
    public class MyExpendProject : MyCategoryEntity
    {
    }

    /// <summary>
    /// 费用：项目、金额、时间、门店、职员、备注
    /// </summary>
    public class MyExpend : MyEntity
    {
        public ulong ProjectId { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Lets MyExpendFilter's TimeStart and TimeEnd bound expenses, and its StoreId filter them;
        /// its Keyword can only reach Remark.
        /// </summary>
        public System.DateTime Time { get; set; }
        public ulong StoreId { get; set; }
        public ulong UserId { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// 标签
    /// </summary>
    public class MyTag : MyNamedEntity
    {
    }

    /// <summary>
    /// 标签明细
    /// </summary>
    public class MyTagDetail : MyDetail
    {
    }

    /// <summary>
    /// 提成：职员、类型、比例
    /// </summary>
    public class MyCommission : MyEntity
    {
        public ulong UserId { get; set; }
        public string Kind { get; set; }
        /// <summary>
        /// A decimal, so it is stored as text and converted back on reading.
        /// </summary>
        public decimal Rate { get; set; }
    }
    #endregion

    #region 商品
    /// <summary>
    /// 商品类别：按 ParentId 成树，FullPath 为从根到本类别的名称路径
    /// </summary>
    public class MyGoodsCate : MyNamedEntity
    {
        /// <summary>
        /// Shares the column name ParentId with document lines, so Repoint on ParentId reaches both
        /// category and line tables.
        /// </summary>
        public ulong ParentId { get; set; }
        public string FullPath { get; set; }
    }

    /// <summary>
    /// 商品：Inventory 由单据计算，Image 存于商品图片表
    /// </summary>
    public class MyGoods : MyNamedEntity
    {
        public string No { get; set; }
        public ulong CateId { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public decimal InventoryAlarm { get; set; }
        /// <summary>
        /// NotMapped keeps this out of the schema, inserts and row mapping, so a loaded product
        /// reads 0 here until something sets it.
        /// </summary>
        [NotMapped]
        public decimal Inventory { get; set; }
        /// <summary>
        /// Also unmapped, so it is null after loading; the stored bytes are in MyGoodsImage.
        /// </summary>
        [NotMapped]
        public byte[] Image { get; set; }
    }

    /// <summary>
    /// 商品单位：名称与所含主单位数量
    /// </summary>
    public class MyGoodsUnit : MyEntity
    {
        public ulong GoodsId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Example: a box unit holding 12 of the main unit has Amount 12.
        /// </summary>
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// 商品图片
    /// </summary>
    public class MyGoodsImage : MyEntity
    {
        public ulong GoodsId { get; set; }
        /// <summary>
        /// byte[] maps to a BLOB column.
        /// </summary>
        public byte[] Image { get; set; }
    }

    /// <summary>
    /// 出入库关系：一条改变库存的单据行（单据类型、单据、行、商品、仓库、带符号数量）
    /// </summary>
    public class MyInventoryRelation : MyEntity
    {
        public string Type { get; set; }
        public ulong ParentId { get; set; }
        public ulong DetailId { get; set; }
        public string No { get; set; }
        public System.DateTime Time { get; set; }
        public ulong GoodsId { get; set; }
        public ulong WarehouseId { get; set; }
        /// <summary>
        /// The count's sign records the direction of the stock change.
        /// </summary>
        public decimal Count { get; set; }
    }
    #endregion

    #region 查询条件
    public class MySupplierFilter : MyKeywordFilter { }
    public class MyStoreFilter : MyKeywordFilter { }
    public class MyWarehouseFilter : MyKeywordFilter { }
    public class MyCustomerFilter : MyKeywordFilter { }
    public class MyPayTypeFilter : MyKeywordFilter { }
    public class MyProcessFilter : MyKeywordFilter { }
    public class MyProblemFilter : MyKeywordFilter { }
    public class MyModelFilter : MyKeywordFilter { }
    public class MyExpendProjectFilter : MyKeywordFilter { }
    /// <summary>
    /// Extends the document filter, so the time bounds and StoreId apply to MyExpend's Time and
    /// StoreId columns.
    /// </summary>
    public class MyExpendFilter : MyDocumentFilter { }
    public class MyTagFilter : MyKeywordFilter { }
    public class MyTagDetailFilter : MyDetailFilter { }
    /// <summary>
    /// Only Id is available, so commissions are filtered by record and not by UserId.
    /// </summary>
    public class MyCommissionFilter : MyFilter { }
    public class MyGoodsCateFilter : MyKeywordFilter { }
    /// <summary>
    /// MyGoods has no Phone, so Keyword matches Name, No and Remark.
    /// </summary>
    public class MyGoodsFilter : MyKeywordFilter { }

    /// <summary>
    /// 按商品查询单位
    /// </summary>
    public class MyGoodsUnitFilter : MyFilter
    {
        /// <summary>
        /// The default 0 returns the units of every product.
        /// </summary>
        public ulong GoodsId { get; set; }
    }

    /// <summary>
    /// 按商品查询图片
    /// </summary>
    public class MyGoodsImageFilter : MyFilter
    {
        public ulong GoodsId { get; set; }
    }

    /// <summary>
    /// 按单据类型、单据、商品、仓库查询出入库关系
    /// </summary>
    public class MyInventoryRelationFilter : MyFilter
    {
        /// <summary>
        /// Empty or null values are skipped, so each field here narrows the query only when set.
        /// </summary>
        public string Type { get; set; }
        public ulong ParentId { get; set; }
        public ulong GoodsId { get; set; }
        public ulong WarehouseId { get; set; }
    }
    #endregion
}

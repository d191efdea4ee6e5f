/*
 * Manages the database file and the health of its data. It backs up, restores, renames and
 * switches the file, and counts rows. It checks for orphan rows and for documents whose Amount
 * disagrees with their lines, repairs what that check finds, clears tables and reloads built-in
 * problem lists. Restore and rename go through Reopen, which proves the target opens with the
 * password before closing the current connection. Check and repair share Orphans and WrongAmounts,
 * so repair deletes with the same conditions that the check counted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entity;
using Microsoft.Data.Sqlite;

namespace DataProvider
{
    public partial class DatabaseProvider
    {
        #region 数据库文件
        /// <summary>
        /// 把当前数据库文件复制到 dbPath
        /// </summary>
        public void DatabaseBackup(string dbPath)
        {
            // Holding syncRoot keeps Reopen from closing or swapping the file while it is copied;
            // an existing file at dbPath is overwritten.
            lock (syncRoot)
            {
                File.Copy(DatabasePath, dbPath, true);
            }
        }

        /// <summary>
        /// 用 dbPath 的文件替换当前数据库（须能用 dbPassword 打开），然后继续使用它
        /// </summary>
        public void DatabaseRestore(string dbPath, string dbPassword)
        {
            // The check opens dbPath, the source, so a file that won't open with dbPassword never
            // overwrites the current database.
            Reopen(dbPath, dbPassword, () =>
            {
                File.Copy(dbPath, DatabasePath, true);
                return DatabasePath;
            });
        }

        /// <summary>
        /// 在同一目录下改名，然后继续使用它
        /// </summary>
        public void DatabaseRename(string newName, string dbPassword)
        {
            // Here the current file is checked with dbPassword before it is moved; File.Move
            // throws if a file named newName already exists in that folder.
            Reopen(DatabasePath, dbPassword, () =>
            {
                var newPath = Path.Combine(Path.GetDirectoryName(DatabasePath), newName);
                File.Move(DatabasePath, newPath);
                return newPath;
            });
        }

        /// <summary>
        /// 改用另一个数据库文件
        /// </summary>
        public void DatabaseChange(string dbPath, string dbPassword)
        {
            Open(dbPath, dbPassword);
        }

        /// <summary>
        /// 以当前密码还原
        /// </summary>
        public void DataRestore(string dbPath)
        {
            // password is the one the current database was opened with.
            DatabaseRestore(dbPath, password);
        }

        /// <summary>
        /// 先确认 checkPath 能用密码打开，再关闭连接、处理文件，并打开 moveFile 给出的文件
        /// </summary>
        void Reopen(string checkPath, string dbPassword, Func<string> moveFile)
        {
            // Opening read-only and disposing at once tests the file and the password; should that
            // throw, the current database is still open and no file has been copied or moved.
            Connect(checkPath, dbPassword, SqliteOpenMode.ReadOnly).Dispose();
            lock (syncRoot)
            {
                // The connection is closed before moveFile runs because moveFile overwrites or
                // moves the open database file; syncRoot keeps a backup from copying in between
                // until the new file is open.
                DatabaseClose();
                Open(moveFile(), dbPassword);
            }
        }
        #endregion

        #region 数据管理
        /// <summary>
        /// 主要数据表的行数
        /// </summary>
        public MyDataCount DataCount()
        {
            // A null filter counts every row, cancelled documents included.
            return new MyDataCount
            {
                Goods = GetCount<MyGoods>(null), Customer = GetCount<MyCustomer>(null), Supplier = GetCount<MySupplier>(null),
                Stock = GetCount<MyStock>(null), StockReject = GetCount<MyStockReject>(null), Sales = GetCount<MySales>(null),
                SalesReject = GetCount<MySalesReject>(null), Recycle = GetCount<MyRecycle>(null), Service = GetCount<MyService>(null),
                Make = GetCount<MyMake>(null), Allot = GetCount<MyAllot>(null), Check = GetCount<MyCheck>(null), Expend = GetCount<MyExpend>(null)
            };
        }

        /// <summary>
        /// 每类数据问题的表与条件：所属单据或商品已不存在的行，单据已删除或作废却还留着的出入库关系
        /// </summary>
        IEnumerable<(string name, string table, string condition, object[] args)> Orphans()
        {
            foreach (var doc in Documents)
            {
                // Every line table of the type is checked, plus CheckCache for MyCheck, whose
                // cached rows also point at check documents through ParentId.
                foreach (var line in doc.Value.lines.Select(t => t.Name).Concat(doc.Key == typeof(MyCheck) ? new[] { CheckCache } : new string[0]))
                {
                    yield return ("明细所属的单据不存在", line, "ParentId NOT IN (SELECT Id FROM " + doc.Key.Name + ")", new object[0]);
                }
                // One condition per document code finds movement rows whose document is gone or
                // cancelled; @p0 binds the code.
                yield return ("出入库关系的单据不存在或已作废", "MyInventoryRelation", "Type = @p0 AND ParentId NOT IN (SELECT Id FROM " + doc.Key.Name + " WHERE IsCancel = 0)", new object[] { doc.Value.code });
            }
            yield return ("明细所属的单据不存在", "MyTagDetail", "ParentId NOT IN (SELECT Id FROM MyTag)", new object[0]);
            yield return ("单位或图片所属的商品不存在", "MyGoodsUnit", "GoodsId NOT IN (SELECT Id FROM MyGoods)", new object[0]);
            yield return ("单位或图片所属的商品不存在", "MyGoodsImage", "GoodsId NOT IN (SELECT Id FROM MyGoods)", new object[0]);
        }

        /// <summary>
        /// 金额与明细不符的单据
        /// </summary>
        List<(Type type, ulong id)> WrongAmounts()
        {
            List<MyLine>[] lines;
            // Every document of every type is loaded and its Amount is recomputed from its lines
            // by the same Amount helper that Refresh uses, which costs one query per line type per
            // document; lines is filled and then discarded.
            return Documents.Keys.SelectMany(type => Query(type, "SELECT * FROM " + type.Name).Cast<MyDocument>()
                .Where(d => d.Amount != Amount(type, d.Id, out lines)).Select(d => (type, d.Id))).ToList();
        }

        /// <summary>
        /// 每类找到的数据问题及其数量
        /// </summary>
        public List<DataCheckResult> DataCheck()
        {
            return DataCheck(WrongAmounts());
        }

        List<DataCheckResult> DataCheck(List<(Type type, ulong id)> wrongAmounts)
        {
            // Checks that share a name are summed into one result, so orphans across all line
            // tables report as one count, and zero counts are dropped; an empty list means nothing
            // was found.
            return Orphans().Select(o => new DataCheckResult { Name = o.name, Count = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + o.table + " WHERE " + o.condition, o.args)) })
                .Append(new DataCheckResult { Name = "单据金额与明细不符", Count = wrongAmounts.Count })
                .GroupBy(r => r.Name).Select(g => new DataCheckResult { Name = g.Key, Count = g.Sum(r => r.Count) }).Where(r => r.Count > 0).ToList();
        }

        /// <summary>
        /// 删除无所属的行，按明细重算金额不符的单据，返回修复前找到的问题
        /// </summary>
        public List<DataCheckResult> DataRepair()
        {
            return InTransaction(() =>
            {
                // Findings are gathered before anything changes, so the returned list describes
                // the data as it was before the repair.
                var wrongAmounts = WrongAmounts();
                var found = DataCheck(wrongAmounts);
                // Orphans are deleted with exactly the conditions that the check counted.
                foreach (var orphan in Orphans())
                {
                    Execute("DELETE FROM " + orphan.table + " WHERE " + orphan.condition, orphan.args);
                }
                foreach (var wrong in wrongAmounts)
                {
                    // Refresh rewrites each wrong Amount from the lines and rebuilds that
                    // document's movement rows.
                    Refresh(wrong.type, wrong.id);
                }
                return found;
            });
        }

        /// <summary>
        /// 删除全部单据及明细、费用、客户、供应商；商品（含类别、单位、图片）、故障、型号、费用项目按标记保留
        /// </summary>
        public bool DataClear(bool saveGoods, bool saveProblem, bool saveModel, bool saveExpend)
        {
            // Line and document tables come from Documents, so every type listed there is cleared.
            // The sequence is lazy and is enumerated inside the transaction.
            var tables = Documents.SelectMany(d => d.Value.lines.Append(d.Key)).Select(t => t.Name)
                .Concat(new[] { CheckCache, "MyInventoryRelation", "MyExpend", "MyCustomer", "MySupplier" })
                .Concat(saveGoods ? new string[0] : new[] { "MyGoods", "MyGoodsCate", "MyGoodsUnit", "MyGoodsImage" })
                .Concat(saveProblem ? new string[0] : new[] { "MyProblem" })
                .Concat(saveModel ? new string[0] : new[] { "MyModel" })
                .Concat(saveExpend ? new string[0] : new[] { "MyExpendProject" });
            return InTransaction(() =>
            {
                foreach (var table in tables)
                {
                    Execute("DELETE FROM " + table);
                }
                // Returns true whenever all the deletes finish.
                return true;
            });
        }
        #endregion

        #region 默认故障库
        /// <summary>
        /// 手机维修故障（分类，名称）
        /// </summary>
        static readonly (string, string)[] PhoneProblems =
        {
            ("屏幕", "屏幕碎裂"), ("屏幕", "显示异常"), ("电池", "电池鼓包"), ("电池", "不充电"),
            ("主板", "不开机"), ("主板", "进水"), ("通信", "无信号"), ("声音", "无声音")
        };

        /// <summary>
        /// 电脑维修故障（分类，名称）
        /// </summary>
        static readonly (string, string)[] ComputerProblems =
        {
            ("主板", "不开机"), ("屏幕", "花屏"), ("硬盘", "硬盘损坏"), ("系统", "系统崩溃"),
            ("散热", "过热"), ("键盘", "按键失灵")
        };

        /// <summary>
        /// 质检项目（分类，名称）
        /// </summary>
        static readonly (string, string)[] QualityCheckItems =
        {
            ("外观", "划痕"), ("外观", "磕碰"), ("屏幕", "亮点"), ("功能", "摄像头"),
            ("功能", "按键"), ("电池", "电池健康")
        };

        /// <summary>
        /// Each of these replaces the whole problem table with one built-in list.
        /// </summary>
        public void DataInitProblems_SJ() { ResetProblems(PhoneProblems); }
        public void DataInitProblems_DN() { ResetProblems(ComputerProblems); }
        public void DataInitProblems_QC() { ResetProblems(QualityCheckItems); }

        /// <summary>
        /// 故障库换成给定的列表
        /// </summary>
        void ResetProblems((string category, string name)[] problems)
        {
            InTransaction(() =>
            {
                // All existing problems are removed first, so problem ids still used by service
                // problem lines lose their names in ChartProblem.
                Execute("DELETE FROM MyProblem");
                foreach (var problem in problems)
                {
                    // Each (category, name) pair is saved as a new row.
                    Save(new MyProblem { Category = problem.category, Name = problem.name });
                }
                return true;
            });
        }
        #endregion
    }
}

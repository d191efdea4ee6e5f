/*
 * Maps entity classes onto a password-protected SQLite file by reflection, and sends every
 * statement on the current connection through Run. Run takes syncRoot, attaches any open
 * transaction and binds arguments by position as @p0, @p1 and so on. Columns derives a type's
 * stored properties, and that one list drives four steps: schema upgrades in DatabaseUpdate, row
 * filling in Query, conditions in Where and row writing in Save. InTransaction groups statements
 * into one commit or rollback, and nested calls join the outer one. Open must succeed before any
 * query, and after DatabaseClose, Run throws.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Common;
using Entity;
using log4net;
using Microsoft.Data.Sqlite;

namespace DataProvider
{
    /// <summary>
    /// 本地数据库：一个用密码加密的 SQLite 文件，每个存储实体一张同名表，配置存于 Config 表。
    /// 公开成员多为一行，落到下面几个共用的私有方法上。
    /// </summary>
    public partial class DatabaseProvider
    {
        /// <summary>
        /// 程序的数据库结构版本
        /// </summary>
        public const string CodeVersion = "1.0";

        /// <summary>
        /// Shared by all instances; Run writes a warning here for each statement slower than
        /// longQueryTime.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(DatabaseProvider));

        /// <summary>
        /// Key of an extra table with the MyCheckDetail columns. When Replace is given an explicit
        /// table such as this one, it skips FreeId, so rows keep the Ids they arrive with.
        /// </summary>
        const string CheckCache = "MyCheckDetailCache";

        /// <summary>
        /// 存储的表：表名与实体类型（盘点缓存与盘点明细同型）
        /// </summary>
        static readonly Dictionary<string, Type> Tables = new Type[]
        {
            typeof(MyUser), typeof(MySupplier), typeof(MyStore), typeof(MyWarehouse), typeof(MyCustomer),
            typeof(MyPayType), typeof(MyProcess), typeof(MyProblem), typeof(MyModel), typeof(MyExpendProject),
            typeof(MyExpend), typeof(MyTag), typeof(MyTagDetail), typeof(MyCommission), typeof(MyGoodsCate),
            typeof(MyGoods), typeof(MyGoodsUnit), typeof(MyGoodsImage), typeof(MyInventoryRelation),
            typeof(MyStock), typeof(MyStockDetail), typeof(MyStockReject), typeof(MyStockRejectDetail),
            typeof(MySales), typeof(MySalesDetail), typeof(MySalesReject), typeof(MySalesRejectDetail),
            typeof(MyRecycle), typeof(MyRecycleDetail), typeof(MyService), typeof(MyServiceDetailProblem),
            typeof(MyServiceDetailParts), typeof(MyMake), typeof(MyMakeDetailFrom), typeof(MyMakeDetailTo),
            typeof(MyAllot), typeof(MyAllotDetail), typeof(MyCheck), typeof(MyCheckDetail)
        }.Select(t => (t.Name, t)).Append((CheckCache, typeof(MyCheckDetail))).ToDictionary(t => t.Item1, t => t.Item2);

        /// <summary>
        /// Document number counters in Config. DatabaseUpdate seeds each one with 000001 only when
        /// the key is absent, so counters already in use survive an upgrade.
        /// </summary>
        static readonly string[] NextNoKeys =
        {
            ConfigKeys.NextNo_Goods, ConfigKeys.NextNo_JH, ConfigKeys.NextNo_XS, ConfigKeys.NextNo_WX, ConfigKeys.NextNo_ZZ,
            ConfigKeys.NextNo_HS, ConfigKeys.NextNo_DB, ConfigKeys.NextNo_PD, ConfigKeys.NextNo_JT, ConfigKeys.NextNo_XT
        };

        /// <summary>
        /// Per-type stored property lists, filled lazily by Columns so reflection is not repeated
        /// on every query; the concurrent dictionary lets static and instance callers share it
        /// across threads.
        /// </summary>
        static readonly ConcurrentDictionary<Type, PropertyInfo[]> columnCache = new ConcurrentDictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// Guards connection and transaction. Open, Run and InTransaction all lock it, and since C#
        /// locks are reentrant, work running inside InTransaction can call Run on the same thread.
        /// </summary>
        readonly object syncRoot = new object();
        /// <summary>
        /// Null after DatabaseClose, which makes Run throw.
        /// </summary>
        SqliteConnection connection;
        /// <summary>
        /// Non-null only while InTransaction is running its outermost call.
        /// </summary>
        SqliteTransaction transaction;
        string password;
        /// <summary>
        /// Threshold in milliseconds; a statement taking longer than this is logged.
        /// </summary>
        int longQueryTime;

        /// <summary>
        /// 打开已有的数据库文件；密码不对时抛出异常。longQueryTime 毫秒以上的查询写入日志。
        /// </summary>
        public DatabaseProvider(string dbPath, string dbPassword, int longQueryTime)
        {
            this.longQueryTime = longQueryTime;
            // Open connects in ReadWrite mode, so a missing file throws instead of being created;
            // DatabaseCreate is what makes a new file.
            Open(dbPath, dbPassword);
        }

        #region 数据库文件
        /// <summary>
        /// 当前数据库文件路径
        /// </summary>
        public string DatabasePath { get; private set; }

        /// <summary>
        /// 创建新的加密数据库文件，建表并写入当前版本；返回 null 或失败原因
        /// </summary>
        public static string DatabaseCreate(string dbPath, string dbPassword)
        {
            // An existing file is reported rather than opened or overwritten.
            if (System.IO.File.Exists(dbPath))
            {
                return "数据库文件已存在";
            }
            try
            {
                // Opening once in ReadWriteCreate mode creates the empty file with the password
                // applied; it is disposed at once because the constructor reopens it in ReadWrite
                // mode.
                Connect(dbPath, dbPassword, SqliteOpenMode.ReadWriteCreate).Dispose();
                // int.MaxValue as the threshold keeps the schema build from writing slow-query
                // warnings.
                var provider = new DatabaseProvider(dbPath, dbPassword, int.MaxValue);
                // The finally closes the connection whether DatabaseUpdate returns null, returns
                // an error text or throws.
                try { return provider.DatabaseUpdate(dbPassword); }
                finally { provider.DatabaseClose(); }
            }
            catch (Exception ex)
            {
                // Failures come back as text, matching DatabaseUpdate's contract of null on
                // success and a message otherwise.
                return ex.Message;
            }
        }

        /// <summary>
        /// 比较库中保存的版本与程序版本
        /// </summary>
        public DbVersionCheckResult DatabaseIsNeedUpdate()
        {
            // A missing key reads as the empty string, which Version.TryParse rejects, leaving
            // stored null and so reporting that an update is needed.
            var dbVersion = ConfigGet(ConfigKeys.DBVersion);
            Version stored;
            Version.TryParse(dbVersion, out stored);
            // Examples: a stored 0.9 is below 1.0, so an update is needed; a stored 1.0 or 1.1
            // needs none.
            return new DbVersionCheckResult { DbVersion = dbVersion, CodeVersion = CodeVersion, IsNeedUpdate = stored == null || stored < Version.Parse(CodeVersion) };
        }

        /// <summary>
        /// 用给定密码打开当前文件，补齐缺少的表和列并写入程序版本；返回 null 或失败原因
        /// </summary>
        public string DatabaseUpdate(string dbPassword)
        {
            try
            {
                // Reconnects with the given password before any schema change. Open replaces the
                // connection only after Connect succeeds, so a wrong password leaves the previous
                // connection in place and comes back as the message.
                Open(DatabasePath, dbPassword);
                // All table changes, seeding and the version write run in one transaction, so a
                // failure partway rolls every change back.
                return InTransaction(() =>
                {
                    foreach (var table in Tables)
                    {
                        // New tables start with only Id and the loop below adds the rest, so
                        // creating and upgrading a table follow the same path.
                        Execute("CREATE TABLE IF NOT EXISTS " + table.Key + " (Id INTEGER PRIMARY KEY)");
                        var existing = Strings("SELECT name AS Name FROM pragma_table_info(@p0)", table.Key);
                        // Only properties without a matching column are added. Existing columns
                        // are left as they are, so a renamed property adds a new column and the
                        // old one stays.
                        foreach (var column in Columns(table.Value).Where(c => !existing.Contains(c.Name)))
                        {
                            Execute("ALTER TABLE " + table.Key + " ADD COLUMN " + column.Name + " " + SqlType(column.PropertyType));
                        }
                    }
                    Execute("CREATE TABLE IF NOT EXISTS Config (Key TEXT PRIMARY KEY, Value TEXT)");
                    foreach (var key in NextNoKeys)
                    {
                        // INSERT OR IGNORE keeps any counter that already has a value.
                        Execute("INSERT OR IGNORE INTO Config (Key, Value) VALUES (@p0, '000001')", key);
                    }
                    // Written last, inside the same transaction, so the stored version changes
                    // only if every step above succeeded.
                    ConfigSet(ConfigKeys.DBVersion, CodeVersion);
                    // The cast fixes InTransaction's type argument as string; null signals
                    // success.
                    return (string)null;
                });
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void DatabaseClose()
        {
            // Disposing and clearing the field makes later Run calls throw instead of using a
            // closed connection; a second call does nothing.
            connection?.Dispose();
            connection = null;
        }

        /// <summary>
        /// 打开文件，成功后才替换当前连接
        /// </summary>
        void Open(string dbPath, string dbPassword)
        {
            // Connect runs outside the lock, so a slow or failing open does not hold up queries on
            // the current connection. If it throws, the old connection stays in use.
            var opened = Connect(dbPath, dbPassword, SqliteOpenMode.ReadWrite);
            lock (syncRoot)
            {
                // Closing and replacing under the lock keeps Run from seeing the old connection
                // after it has been disposed.
                DatabaseClose();
                connection = opened;
                DatabasePath = dbPath;
                password = dbPassword;
            }
        }

        /// <summary>
        /// 连接并读一次库结构，密码不对时抛出异常
        /// </summary>
        static SqliteConnection Connect(string dbPath, string dbPassword, SqliteOpenMode mode)
        {
            // With pooling off, Dispose closes the file itself rather than returning the
            // connection to a pool.
            var builder = new SqliteConnectionStringBuilder { DataSource = dbPath, Password = dbPassword, Mode = mode, Pooling = false };
            var opened = new SqliteConnection(builder.ToString());
            try
            {
                opened.Open();
                using (var cmd = opened.CreateCommand())
                {
                    // Reading sqlite_master makes the file actually be read with the key, so a
                    // wrong password fails here and not on the first real query.
                    cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master";
                    cmd.ExecuteScalar();
                }
                return opened;
            }
            catch
            {
                // The half-opened connection is released before the exception is rethrown.
                opened.Dispose();
                throw;
            }
        }
        #endregion

        #region 配置
        /// <summary>
        /// 读取一项配置，没有时返回 defaultValue
        /// </summary>
        public string ConfigGet(string key, string defaultValue = "")
        {
            // Scalar gives null when no row matches, and as string also turns a DBNull value into
            // null, so both cases fall back to defaultValue.
            return Scalar("SELECT Value FROM Config WHERE Key = @p0", key) as string ?? defaultValue;
        }

        /// <summary>
        /// 保存一项配置
        /// </summary>
        public bool ConfigSet(string key, string value)
        {
            // INSERT OR REPLACE on the Key primary key makes this an insert-or-overwrite; the
            // result is true when a row was written.
            return Execute("INSERT OR REPLACE INTO Config (Key, Value) VALUES (@p0, @p1)", key, value) > 0;
        }

        /// <summary>
        /// 取出下一个编号并把配置推进一位（保留前导零）
        /// </summary>
        string NextNo(string key)
        {
            // Returns the stored number and saves its successor. Example: JH000123 is returned and
            // JH000124 is saved.
            var no = ConfigGet(key, "000001");
            int i = no.Length;
            // Walks back over the trailing digit run; i ends at its first digit, and everything
            // before it is kept as a prefix.
            while (i > 0 && char.IsDigit(no[i - 1]))
            {
                i--;
            }
            var digits = no.Substring(i);
            // With no trailing digits the count restarts at 1 and zero-width padding leaves it
            // bare, so A becomes A1. A digit run too long for ulong makes Parse throw.
            var next = (digits.Length == 0 ? 0 : ulong.Parse(digits)) + 1;
            // PadLeft keeps the original width but never truncates, so 999999 is followed by
            // 1000000.
            ConfigSet(key, no.Substring(0, i) + next.ToString().PadLeft(digits.Length, '0'));
            return no;
        }
        #endregion

        #region 共用的数据访问
        /// <summary>
        /// 在当前连接上执行一条 SQL，参数依次为 @p0、@p1…；超过 longQueryTime 毫秒时写日志
        /// </summary>
        T Run<T>(string sql, object[] args, Func<SqliteCommand, T> work)
        {
            // Each statement holds the lock for its whole run, so threads take turns on the single
            // connection.
            lock (syncRoot)
            {
                if (connection == null)
                {
                    throw new InvalidOperationException("数据库已关闭");
                }
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // Microsoft.Data.Sqlite rejects a command without the open transaction while
                    // one is active; outside InTransaction this is null.
                    cmd.Transaction = transaction;
                    for (int i = 0; i < args.Length; i++)
                    {
                        // args[0] binds to @p0, args[1] to @p1 and so on; a null becomes DBNull so
                        // it binds as SQL NULL.
                        cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                    }
                    var watch = Stopwatch.StartNew();
                    try
                    {
                        return work(cmd);
                    }
                    finally
                    {
                        // Checked in finally so that slow statements are logged even when they
                        // throw. For Query the time includes reading every row.
                        if (watch.ElapsedMilliseconds > longQueryTime)
                        {
                            log.Warn("慢查询 " + watch.ElapsedMilliseconds + "ms: " + sql);
                        }
                    }
                }
            }
        }

        int Execute(string sql, params object[] args)
        {
            // Returns the count of rows changed.
            return Run(sql, args, cmd => cmd.ExecuteNonQuery());
        }

        object Scalar(string sql, params object[] args)
        {
            // Returns the first column of the first row, null when there is no row, and DBNull
            // when that value is SQL NULL.
            return Run(sql, args, cmd => cmd.ExecuteScalar());
        }

        decimal Sum(string sql, params object[] args)
        {
            // A null from an empty result converts to 0, but a SQL NULL arrives as DBNull, which
            // Convert.ToDecimal does not accept, so sum queries need IFNULL or COALESCE.
            return Convert.ToDecimal(Scalar(sql, args), CultureInfo.InvariantCulture);
        }

        List<string> Strings(string sql, params object[] args)
        {
            // Only a result column named exactly Name is read, so queries alias their single
            // column as Name.
            return Query<ChartItem>(sql, args).Select(i => i.Name).ToList();
        }

        /// <summary>
        /// 查询结果按列名填入 T 的同名属性
        /// </summary>
        List<T> Query<T>(string sql, params object[] args)
        {
            return Query(typeof(T), sql, args).Cast<T>().ToList();
        }

        List<object> Query(Type type, string sql, params object[] args)
        {
            return Run(sql, args, cmd =>
            {
                var list = new List<object>();
                using (var reader = cmd.ExecuteReader())
                {
                    // Each result column is matched once, before any row is read, to a stored
                    // property with the same name compared case-sensitively. Unmatched columns map
                    // to null and are skipped, and NotMapped properties are never filled.
                    var props = Enumerable.Range(0, reader.FieldCount).Select(i => Columns(type).FirstOrDefault(p => p.Name == reader.GetName(i))).ToArray();
                    while (reader.Read())
                    {
                        // The type needs a public parameterless constructor.
                        var item = Activator.CreateInstance(type);
                        for (int i = 0; i < props.Length; i++)
                        {
                            // FromDb converts each value to the property type before it is set.
                            props[i]?.SetValue(item, FromDb(reader.GetValue(i), props[i].PropertyType));
                        }
                        list.Add(item);
                    }
                }
                return list;
            });
        }

        T InTransaction<T>(Func<T> work)
        {
            lock (syncRoot)
            {
                // A nested call runs inside the outer transaction; only the outermost call commits
                // or rolls back.
                if (transaction != null)
                {
                    return work();
                }
                transaction = connection.BeginTransaction();
                try
                {
                    var result = work();
                    transaction.Commit();
                    return result;
                }
                catch
                {
                    // Any exception undoes every statement since the outermost begin, including
                    // those of nested calls, and is then rethrown.
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    transaction.Dispose();
                    // Cleared so Run stops attaching a disposed transaction and the next call
                    // begins a new one.
                    transaction = null;
                }
            }
        }

        /// <summary>
        /// 实体的存储列：可写且未标 NotMapped 的属性
        /// </summary>
        static PropertyInfo[] Columns(Type type)
        {
            // GetProperties includes inherited public properties, so MyStock stores Id, the
            // MyDocument fields and SupplierId. Read-only properties and those marked NotMapped
            // are left out of the schema, the inserts and the row mapping.
            return columnCache.GetOrAdd(type, t => t.GetProperties().Where(p => p.CanWrite && p.GetCustomAttribute<NotMappedAttribute>() == null).ToArray());
        }

        static string SqlType(Type type)
        {
            // decimal, DateTime and string fall through to TEXT; FromDb converts the values back
            // when they are read.
            return type == typeof(ulong) || type == typeof(int) || type == typeof(bool) ? "INTEGER" : type == typeof(byte[]) ? "BLOB" : "TEXT";
        }

        static object FromDb(object value, Type type)
        {
            if (value is DBNull)
            {
                // NULL becomes the type's default: 0, false or DateTime.MinValue for value types,
                // and null otherwise.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(DateTime))
            {
                // DateTime values are read as text and parsed with the invariant culture.
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                // bool is stored as an integer, and any non-zero value reads as true.
                return Convert.ToInt64(value) != 0;
            }
            // Values already of the target type pass through. Others are converted, such as a long
            // 5 into a ulong property or the text 12.50 into a decimal.
            return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 由查询条件生成 WHERE：非默认值的属性按同名列相等过滤；Keyword 模糊匹配名称、编号、电话、备注；
        /// TimeStart、TimeEnd 限定 Time 列
        /// </summary>
        static string Where(object filter, Type type, List<object> args)
        {
            var parts = new List<string>();
            // A null filter gives no conditions. Properties come from the filter's runtime type,
            // so fields declared on subclasses count.
            foreach (var p in filter == null ? new PropertyInfo[0] : filter.GetType().GetProperties())
            {
                var value = p.GetValue(filter);
                // A property left at its default adds no condition: 0, false, DateTime.MinValue
                // and the empty string are skipped. A filter therefore cannot ask for Id = 0 or an
                // empty name.
                if (value == null || value.Equals(p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : ""))
                {
                    continue;
                }
                // Numbering continues from args.Count, which keeps each placeholder in step with
                // its argument and leaves the following numbers free for GetList's LIMIT and
                // OFFSET.
                var arg = "@p" + args.Count;
                if (p.Name == "Keyword")
                {
                    var names = Columns(type).Where(c => new[] { "Name", "No", "Phone", "Remark" }.Contains(c.Name));
                    // One parameter serves every LIKE term. Example: Keyword abc on MySupplier
                    // matches Name, Remark and Phone against %abc%, joined by OR inside
                    // parentheses.
                    parts.Add("(" + string.Join(" OR ", names.Select(c => c.Name + " LIKE " + arg)) + ")");
                    value = "%" + value + "%";
                }
                else if (p.Name == "TimeStart" || p.Name == "TimeEnd")
                {
                    // Both bounds are inclusive and compare against a Time column.
                    parts.Add("Time " + (p.Name == "TimeStart" ? ">=" : "<=") + " " + arg);
                }
                else if (Columns(type).Any(c => c.Name == p.Name))
                {
                    // Any other property filters by equality only when the entity has a column of
                    // the same name, such as ParentId for detail filters.
                    parts.Add(p.Name + " = " + arg);
                }
                else
                {
                    continue;
                }
                // The argument is added only for a condition that was kept, so @pN and args stay
                // aligned.
                args.Add(value);
            }
            // Conditions are joined with AND; with none, no WHERE clause is written.
            return parts.Count == 0 ? "" : " WHERE " + string.Join(" AND ", parts);
        }

        /// <summary>
        /// 按条件分页读取，pageIndex 从 1 开始
        /// </summary>
        List<T> GetList<T>(object filter, int pageIndex = 1, int pageSize = int.MaxValue, string table = null)
        {
            return GetList(typeof(T), filter, pageIndex, pageSize, table).Cast<T>().ToList();
        }

        List<object> GetList(Type type, object filter, int pageIndex = 1, int pageSize = int.MaxValue, string table = null)
        {
            var args = new List<object>();
            // LIMIT and OFFSET take the two placeholders after the filter's, and rows come back in
            // Id order.
            var sql = "SELECT * FROM " + (table ?? type.Name) + Where(filter, type, args) + " ORDER BY Id LIMIT @p" + args.Count + " OFFSET @p" + (args.Count + 1);
            args.Add(pageSize);
            // The offset is computed as long so pageIndex times pageSize cannot overflow int; page
            // 3 of 20 gives OFFSET 40. With the defaults, page 1 of int.MaxValue, the offset is 0
            // and every row is returned.
            args.Add(((long)pageIndex - 1) * pageSize);
            return Query(type, sql, args.ToArray());
        }

        T GetOne<T>(object filter, string table = null)
        {
            // Returns the lowest-Id match, or default when none matches.
            return GetList<T>(filter, 1, 1, table).FirstOrDefault();
        }

        int GetCount<T>(object filter)
        {
            var args = new List<object>();
            // Uses the same conditions as GetList but with no paging.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + typeof(T).Name + Where(filter, typeof(T), args), args.ToArray()));
        }

        /// <summary>
        /// Id 为 0 时取新 Id；按 Id 插入或替换整行
        /// </summary>
        ulong Save(MyEntity entry, string table = null)
        {
            // An explicit table redirects the row, as for the check cache, while the columns still
            // come from the entity's type.
            table = table ?? entry.GetType().Name;
            if (entry.Id == 0)
            {
                // The new Id is one past the current maximum: Ids 1, 2 and 5 give 6, and an empty
                // table gives 1. Gaps left below the maximum are not reused.
                entry.Id = Convert.ToUInt64(Scalar("SELECT IFNULL(MAX(Id), 0) + 1 FROM " + table));
            }
            var columns = Columns(entry.GetType());
            // INSERT OR REPLACE keyed on Id rewrites the whole row, so every stored property is
            // written, including any left at its default.
            Execute("INSERT OR REPLACE INTO " + table + " (" + string.Join(", ", columns.Select(c => c.Name)) + ") VALUES ("
                + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", columns.Select(c => c.GetValue(entry)).ToArray());
            return entry.Id;
        }

        /// <summary>
        /// 只更新已存在的记录
        /// </summary>
        bool Update(MyEntity entry)
        {
            // Existence is checked in the type's own table first, so an unknown Id returns false
            // rather than inserting. Save then returns the entry's Id.
            return Exists(entry.GetType().Name, entry.Id) && Save(entry) > 0;
        }

        bool Exists(string table, ulong id)
        {
            // Returns true when the query finds a row; Scalar returns null when there is none.
            return Scalar("SELECT 1 FROM " + table + " WHERE Id = @p0", id) != null;
        }

        bool Delete<T>(ulong id)
        {
            // True only if a row was actually removed.
            return Execute("DELETE FROM " + typeof(T).Name + " WHERE Id = @p0", id) > 0;
        }

        List<string> Categorys<T>()
        {
            // Null and blank categories are excluded, and each remaining category appears once,
            // sorted.
            return Strings("SELECT DISTINCT Category AS Name FROM " + typeof(T).Name + " WHERE IFNULL(Category, '') <> '' ORDER BY Category");
        }

        /// <summary>
        /// 把 parentId 下的子记录换成 list：先删除，再逐条写入（parentColumn 指向 parentId）；table 为盘点缓存时沿用明细的 Id
        /// </summary>
        void Replace(string parentColumn, ulong parentId, IList list, string table = null)
        {
            // A null list leaves the children untouched, unlike an empty list, which deletes them
            // all.
            if (list == null)
            {
                return;
            }
            // Without a table name, the list's first generic argument names the table, so list
            // must be a generic list such as List<MyStockDetail>.
            Execute("DELETE FROM " + (table ?? list.GetType().GetGenericArguments()[0].Name) + " WHERE " + parentColumn + " = @p0", parentId);
            foreach (MyEntity item in list)
            {
                // This parent's rows were just deleted, so FreeId can only find rows owned by
                // other parents. The check is skipped for an explicit table, so cache rows keep
                // their Ids.
                if (table == null)
                {
                    FreeId(item, parentColumn, parentId);
                }
                // The item type needs a settable ulong property named parentColumn.
                item.GetType().GetProperty(parentColumn).SetValue(item, parentId);
                Save(item, table);
            }
        }

        /// <summary>
        /// Id 已被另一父记录的子记录占用时置 0，保存时取新 Id
        /// </summary>
        void FreeId(MyEntity item, string parentColumn, ulong parentId)
        {
            // Example: child Id 7 saved under parent 3, while row 7 belongs to parent 9, is reset
            // to 0. Save then appends it instead of overwriting parent 9's line.
            if (Scalar("SELECT 1 FROM " + item.GetType().Name + " WHERE Id = @p0 AND " + parentColumn + " <> @p1", item.Id, parentId) != null)
            {
                item.Id = 0;
            }
        }

        /// <summary>
        /// 把所有表中 column 等于 oldId 的记录指向 newId
        /// </summary>
        void Repoint(string column, ulong oldId, ulong newId)
        {
            // Walks every registered table, including the check cache, and updates each one that
            // has the column. CustomerId, for example, reaches sales, sales rejects, recycles and
            // services.
            foreach (var table in Tables.Where(t => Columns(t.Value).Any(c => c.Name == column)))
            {
                // @p0 binds oldId and @p1 binds newId.
                Execute("UPDATE " + table.Key + " SET " + column + " = @p1 WHERE " + column + " = @p0", oldId, newId);
            }
        }

        /// <summary>
        /// 记录 Id 到名称的对照
        /// </summary>
        Dictionary<ulong, string> Names<T>() where T : MyNamedEntity
        {
            // Reads every row with no filter; Ids are unique because Id is the primary key.
            return GetList<T>(null).ToDictionary(e => e.Id, e => e.Name);
        }

        /// <summary>
        /// 数字文本：空文本得到 null（保持不变），不是数字时返回 false
        /// </summary>
        static bool TryAmount(string text, out object value)
        {
            decimal amount;
            value = null;
            // Empty text means leave the column unchanged: the call succeeds with a null value,
            // which BatchUpdate drops.
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            // NumberStyles.Number with the invariant culture accepts a sign, a dot decimal and
            // comma group separators, as in -1,234.5, but not currency symbols or exponents.
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
            {
                return false;
            }
            value = amount;
            return true;
        }

        /// <summary>
        /// 对每个 id 设置给定的列，值为 null 的列保持不变
        /// </summary>
        bool BatchUpdate<T>(List<ulong> listId, params (string column, object value)[] sets)
        {
            // Null and empty-string values are dropped, so blank inputs and TryAmount's null
            // results leave their columns as they are.
            var given = sets.Where(s => s.value != null && !"".Equals(s.value)).ToList();
            if (given.Count == 0)
            {
                // With nothing to set, this reports success without running any statement.
                return true;
            }
            // A single transaction covers all Ids, so a failure leaves none of them updated; Ids
            // with no row change nothing.
            return InTransaction(() =>
            {
                foreach (var id in listId)
                {
                    // @p0 is the Id and the set values take @p1 onward in order. For example,
                    // (Price, 9) and (Unit, box) give SET Price = @p1, Unit = @p2 WHERE Id = @p0.
                    Execute("UPDATE " + typeof(T).Name + " SET " + string.Join(", ", given.Select((s, i) => s.column + " = @p" + (i + 1))) + " WHERE Id = @p0",
                        new object[] { id }.Concat(given.Select(s => s.value)).ToArray());
                }
                return true;
            });
        }
        #endregion
    }
}

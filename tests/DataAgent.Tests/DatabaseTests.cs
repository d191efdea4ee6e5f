/*
 * Checks the database file itself: creation with a password, logging of slow queries, upgrading an
 * older schema, and backup, restore, rename and switching to another file, after each of which the
 * agent keeps working.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DataAgent;
using DataProvider;
using log4net;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace DataAgent.Tests
{
    public class DatabaseTests : AgentTestBase
    {
        [Fact]
        public void CreatedDatabaseOpensOnlyWithItsPassword()
        {
            Assert.Equal(DbPath, Local.DatabasePath);
            Assert.Equal(DatabaseProvider.CodeVersion, Agent.ConfigDbVersion);
            // DatabaseCreate returns null on success and something non-null when the file already
            // exists.
            Assert.NotNull(LocalDataAgent.DatabaseCreate(DbPath, Password));
            // The first 15 bytes are compared with the plain SQLite header; an encrypted file must
            // not start with it.
            Assert.NotEqual("SQLite format 3", Encoding.ASCII.GetString(File.ReadAllBytes(DbPath), 0, 15));

            Local.DatabaseClose();
            Assert.ThrowsAny<Exception>(() => new LocalDataAgent(DbPath, "wrong"));
            Local = new LocalDataAgent(DbPath, Password);
            Assert.Equal(DatabaseProvider.CodeVersion, Agent.ConfigDbVersion);
        }

        [Fact]
        public void QueriesSlowerThanLongQueryTimeAreLogged()
        {
            var appender = new MemoryAppender();
            // Log output of DatabaseProvider's assembly goes to memory. With the default threshold
            // a quick read logs nothing; a longQueryTime of -1 makes every query count as slow, so
            // its SQL text appears.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(DatabaseProvider).Assembly), appender);

            Agent.ConfigGet("FastKey");
            Assert.Empty(appender.GetEvents());
            Local.DatabaseClose();
            Local = new LocalDataAgent(DbPath, Password, longQueryTime: -1);
            Agent.ConfigGet("SlowKey");

            Assert.Contains(appender.GetEvents(), e => e.RenderedMessage.Contains("SELECT Value FROM Config"));
        }

        [Fact]
        public void OlderDatabaseIsBroughtToTheCodeVersion()
        {
            // Drops a table and a column and sets version 0.9 to look like an older database; the
            // update refuses the wrong password with a non-null result and, with the right one,
            // brings back MyTag and InventoryAlarm.
            Sql("DROP TABLE MyTag; ALTER TABLE MyGoods DROP COLUMN InventoryAlarm");
            Agent.ConfigSet(Common.ConfigKeys.DBVersion, "0.9");
            var check = Local.DatabaseIsNeedUpdate();
            Assert.Equal((true, "0.9", DatabaseProvider.CodeVersion), (check.IsNeedUpdate, check.DbVersion, check.CodeVersion));

            Assert.NotNull(Local.DatabaseUpdate("wrong"));
            Assert.Null(Local.DatabaseUpdate(Password));

            Assert.False(Local.DatabaseIsNeedUpdate().IsNeedUpdate);
            Assert.NotEqual(0UL, Agent.TagInsert(new Entity.MyTag { Name = "Shelf" }, null));
            var goods = Agent.GoodsInsert(new Entity.MyGoods { Name = "Cable" }, null);
            Assert.True(Agent.GoodsBatchUpdate(new System.Collections.Generic.List<ulong> { goods }, null, "4", null, null));
            Assert.Equal(4m, Agent.GoodsGetOne(new Entity.MyGoodsFilter { Id = goods }).InventoryAlarm);
        }

        [Fact]
        public void BackupRestoreRenameAndChangeGoOnWithTheResultingFile()
        {
            var backup = Path.Combine(Folder, "backup.db");
            Agent.SupplierInsert(new Entity.MySupplier { Name = "Kept" });
            Local.DatabaseBackup(backup);
            Agent.SupplierInsert(new Entity.MySupplier { Name = "Lost" });

            // A failed restore throws and keeps the current data; a good one keeps the same path.
            Assert.ThrowsAny<Exception>(() => Local.DatabaseRestore(backup, "wrong"));
            Assert.Equal(2, Agent.SupplierGetCount(null));
            Local.DatabaseRestore(backup, Password);
            Assert.Equal(("Kept", DbPath), (Agent.SupplierGetList(null).Single().Name, Local.DatabasePath));

            // DatabseRename takes a bare file name in the same folder and removes the old file;
            // DatabaseChange then moves the agent onto the backup, which holds one supplier.
            Local.DatabseRename("renamed.db", Password);
            Assert.Equal((Path.Combine(Folder, "renamed.db"), false), (Local.DatabasePath, File.Exists(DbPath)));
            Agent.SupplierInsert(new Entity.MySupplier { Name = "After rename" });
            Assert.Equal(2, Agent.SupplierGetCount(null));

            Local.DatabaseChange(backup, Password);
            Assert.Equal((backup, 1), (Local.DatabasePath, Agent.SupplierGetCount(null)));
        }
    }
}

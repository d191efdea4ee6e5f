using System;
using System.IO;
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
            Assert.NotNull(LocalDataAgent.DatabaseCreate(DbPath, Password));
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
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(DatabaseProvider).Assembly), appender);

            Agent.ConfigGet("FastKey");
            Assert.Empty(appender.GetEvents());
            Local.DatabaseClose();
            Local = new LocalDataAgent(DbPath, Password, longQueryTime: -1);
            Agent.ConfigGet("SlowKey");

            Assert.Contains(appender.GetEvents(), e => e.RenderedMessage.Contains("SELECT Value FROM Config"));
        }
    }
}

using System;
using System.IO;
using DataAgent;
using Xunit;

namespace DataAgent.Tests
{
    /// <summary>
    /// Each test gets a new encrypted shop database in its own temporary folder, opened the way the
    /// shop program opens it.
    /// </summary>
    public abstract class AgentTestBase : IDisposable
    {
        protected const string Password = "secret";
        protected readonly string Folder = Directory.CreateTempSubdirectory("dataagent").FullName;
        protected readonly string DbPath;
        protected LocalDataAgent Local;

        protected IMainDataAgent Agent => Local;

        protected AgentTestBase()
        {
            DbPath = Path.Combine(Folder, "shop.db");
            Assert.Null(LocalDataAgent.DatabaseCreate(DbPath, Password));
            Local = new LocalDataAgent(DbPath, Password);
        }

        /// <summary>
        /// Closes the agent and opens the file again, so what a test reads comes from the file.
        /// </summary>
        protected void Reopen()
        {
            Local.DatabaseClose();
            Local = new LocalDataAgent(DbPath, Password);
        }

        public void Dispose()
        {
            Local.DatabaseClose();
            Directory.Delete(Folder, true);
        }
    }
}

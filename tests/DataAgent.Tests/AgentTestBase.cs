using System;
using System.IO;
using DataAgent;
using Microsoft.Data.Sqlite;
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

        /// <summary>
        /// Writes straight into the encrypted file, for data the contract has no writer for.
        /// </summary>
        protected void Sql(string sql)
        {
            using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DbPath, Password = Password, Pooling = false }.ToString()))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            Local.DatabaseClose();
            Directory.Delete(Folder, true);
        }
    }
}

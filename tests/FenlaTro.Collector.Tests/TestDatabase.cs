/*
 * Points the shared SqlSugar scope at a new temporary SQLite file and creates the tables before
 * each test. Dispose removes the file afterwards.
 */
using System;
using System.IO;
using SqlSugar;
using SqlSugar.IOC;
using FenlaTro.Collector.DaoModel;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FenlaTro.Collector.Tests
{
    /// <summary>
    /// A temporary SQLite database, set up as the start (App.xaml.cs) sets it up.
    /// </summary>
    public class TestDatabase : IDisposable
    {
        /// <summary>
        /// The GUID gives every instance its own file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"collector-{Guid.NewGuid():N}.db");

        public TestDatabase()
        {
            // Turning pooling off means no pooled connection keeps the file open when Dispose
            // deletes it.
            DbScoped.SugarScope = new SqlSugarScope($"Data Source={file};Pooling=False");
            DbScoped.SugarScope.CodeFirst.InitTables(typeof(SurveyInfoDaoModel), typeof(QuestionBankDaoModel), typeof(KeyWordDaoModel), typeof(UserAccount));
        }

        public void Dispose()
        {
            File.Delete(file);
        }
    }
}

/*
 * Runs the question bank service and the stored-account service on the temporary database from
 * TestDatabase. One question is added, listed and deleted, and one inserted account row is read
 * back.
 */
using System;
using SqlSugar.IOC;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Service;
using Xunit;

namespace FenlaTro.Collector.Tests
{
    /// <summary>
    /// The question bank and the stored account, on a temporary database.
    /// </summary>
    public class QuestionBankTests : TestDatabase
    {
        [Fact]
        public void QuestionIsAddedListedAndDeleted()
        {
            var service = new QuestionBankService();
            var added = new DateTime(2026, 12, 13, 9, 30, 0);
            Assert.Equal(1, service.Add(new Model.QuestionBank { Describe = "paid survey", Url = "https://example.test/q", addQuestionTime = added }));

            var question = Assert.Single(service.GetAll());
            // The ID is read from the stored row; the added object had none set.
            Assert.True(question.ID > 0);
            Assert.Equal("https://example.test/q", question.Url);
            Assert.Equal(added, question.addQuestionTime);

            Assert.Equal(1, service.del(question.ID));
            Assert.Empty(service.GetAll());
            // Deleting the same ID again changes no row, so del gives 0.
            Assert.Equal(0, service.del(question.ID));
        }

        [Fact]
        public void UserAccountServiceGivesTheStoredRow()
        {
            // Each test's database starts with an empty account table, so Get first gives null.
            Assert.Null(new UserAccountService().Get());
            DbScoped.SugarScope.Insertable<UserAccount>(new UserAccount { BaiDuAPPID = "appid", BaiDuKey = "key", LoginInfo = "profile" }).ExecuteCommand();

            var account = new UserAccountService().Get();
            Assert.Equal("appid", account.BaiDuAPPID);
            Assert.Equal("key", account.BaiDuKey);
            Assert.Equal("profile", account.LoginInfo);
        }
    }
}

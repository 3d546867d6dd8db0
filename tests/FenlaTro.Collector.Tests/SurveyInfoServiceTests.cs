/*
 * Tests the survey post service against a fresh SQLite database for each test, which the base
 * class sets up. Rows are stored through the Add helper with a publish time set some hours back.
 * The tests then check which rows each list query returns, in what order, and how marking or
 * translating a row moves it from one list to another.
 */
using System;
using System.Linq;
using SqlSugar.IOC;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Service;
using Xunit;

namespace FenlaTro.Collector.Tests
{
    /// <summary>
    /// The stored posts and the lists the views show, on a temporary database.
    /// </summary>
    public class SurveyInfoServiceTests : TestDatabase
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own service and
        /// its own empty database.
        /// </summary>
        private readonly SurveyInfoService service = new SurveyInfoService();

        private void Add(string text, double hoursAgo, int state = 0, string textCh = "", string url = null)
        {
            Assert.Equal(1, service.Add(new SurveyInfoModel
            {
                UserName = "",
                PublishTime = DateTime.Now.AddHours(-hoursAgo),
                Text_en = text,
                Text_Ch = textCh,
                IsTranslate = textCh == "" ? 0 : 1,
                AddTime = DateTime.Now,
                Platform = "红迪",
                Url = url ?? "https://example.test/" + text.Replace(' ', '-'),
                KeyWord = "survey",
                State = state
            }));
        }

        [Fact]
        public void StoredPostsAreFoundAndListed()
        {
            Add("take our survey", 2);
            Add("paid survey today", 1);

            var found = service.Get("take our survey");
            Assert.NotNull(found);
            Assert.True(found.Id > 0);
            Assert.Equal("红迪", found.Platform);
            Assert.Equal("https://example.test/take-our-survey", found.Url);

            var all = service.GetAll("", "", "");
            // The post published 1 hour ago comes before the one from 2 hours ago, so the list
            // runs newest first.
            Assert.Equal(new[] { "paid survey today", "take our survey" }, all.Select(p => p.Text_en));
        }

        [Fact]
        public void GetAllKeepsRecentPostsOfTheChosenStateNewestFirst()
        {
            Add("old survey", 11);
            Add("survey one", 3);
            Add("survey two", 1);
            Add("marked survey", 2, state: 1);

            // The post from 11 hours ago and the row with state 1 are left out. "未标记" and an
            // unrecognised value like "anything" both give only state 0, and "标记" gives only state
            // 1.
            Assert.Equal(new[] { "survey two", "survey one" }, service.GetAll("未标记", "", "").Select(p => p.Text_en));
            Assert.Equal(new[] { "survey two", "survey one" }, service.GetAll("anything", "", "").Select(p => p.Text_en));
            Assert.Equal(new[] { "marked survey" }, service.GetAll("标记", "", "").Select(p => p.Text_en));
        }

        [Fact]
        public void GetAllCombinesBothTextFiltersAndKeepsTheNewestCopy()
        {
            Add("paid survey for students", 4);
            Add("paid survey for teachers", 3);
            Add("free survey for students", 2);
            Add("paid survey for students", 1, url: "https://example.test/newest");

            // A row must contain both "paid" and "students". The two identical texts reduce to the
            // copy published 1 hour ago.
            var list = service.GetAll("", "paid", "students");

            var post = Assert.Single(list);
            Assert.Equal("https://example.test/newest", post.Url);
        }

        [Fact]
        public void GetEnAllGivesUntranslatedPostsAndNullWhenNoneIsLeft()
        {
            // An empty result comes back as null, not as an empty list.
            Assert.Null(service.GetEnAll("", "", ""));

            Add("translated survey", 1, textCh: "已翻译的问卷");
            Assert.Null(service.GetEnAll("", "", ""));

            Add("untranslated survey", 2);
            Assert.Equal(new[] { "untranslated survey" }, service.GetEnAll("", "", "").Select(p => p.Text_en));
        }

        [Fact]
        public void GetChAllFiltersTheChineseTextAndKeepsBothStatesForOtherValues()
        {
            Add("survey a", 1, textCh: "付费问卷");
            Add("survey b", 2, state: 1, textCh: "付费调查问卷");
            Add("survey c", 3, textCh: "免费调查");
            Add("survey d", 4);

            // An empty state value keeps both states, and both "付费" and "问卷" must appear in the
            // Chinese text. Post d has no Chinese text, so it never matches.
            Assert.Equal(new[] { "survey a", "survey b" }, service.GetChAll("", "付费", "问卷").Select(p => p.Text_en));
            Assert.Equal(new[] { "survey a" }, service.GetChAll("未标记", "付费", "").Select(p => p.Text_en));
            Assert.Equal(new[] { "survey b" }, service.GetChAll("标记", "", "").Select(p => p.Text_en));
            Assert.Null(service.GetChAll("", "没有", ""));
        }

        [Fact]
        public void GetAddAllKeepsRepeatsAndGetFindsOnlyARecentExactText()
        {
            Add("same survey", 2);
            Add("same survey", 1);
            Add("marked survey", 1, state: 1);
            Add("old survey", 11);

            // Both identical rows are kept. The marked row and the 11-hour-old row are not.
            Assert.Equal(new[] { "same survey", "same survey" }, service.GetAddAll().Select(p => p.Text_en));
            Assert.NotNull(service.Get("same survey"));
            // Get needs the whole text, not a fragment, and a row as old as 11 hours is not found.
            Assert.Null(service.Get("same"));
            Assert.Null(service.Get("old survey"));
        }

        [Fact]
        public void MarkedRowsLeaveTheUnmarkedList()
        {
            Add("survey one", 1);
            Add("survey two", 2);

            // As FilterEn and FilterZh mark the selected rows.
            var selected = service.GetAll("", "", "").Take(1).ToList();
            selected.ForEach(row => row.State = 1);
            // The update writes one row and returns that count.
            Assert.Equal(1, DbScoped.SugarScope.Updateable(selected).ExecuteCommand());

            Assert.Equal(new[] { "survey one" }, service.GetAll("标记", "", "").Select(p => p.Text_en));
            Assert.Equal(new[] { "survey two" }, service.GetAll("未标记", "", "").Select(p => p.Text_en));
        }

        [Fact]
        public void TranslatedPostMovesFromTheEnglishToTheChineseList()
        {
            Add("take our survey", 1);

            // As Default.BaiduTranslate writes a translation back.
            var item = service.GetEnAll("", "", "").Single();
            // Appending to the empty Chinese text leaves exactly the new phrase.
            item.Text_Ch += "参加我们的调查";
            item.IsTranslate = 1;
            DbScoped.SugarScope.Updateable(item).ExecuteCommand();

            Assert.Null(service.GetEnAll("", "", ""));
            Assert.Equal("参加我们的调查", service.GetChAll("", "", "").Single().Text_Ch);
        }
    }
}

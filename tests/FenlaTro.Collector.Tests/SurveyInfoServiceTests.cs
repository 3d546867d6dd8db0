using System;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Service;
using Xunit;

namespace FenlaTro.Collector.Tests
{
    public class SurveyInfoServiceTests : TestDatabase
    {
        private static SurveyInfoModel Post(string text, double hoursAgo, int state = 0) => new SurveyInfoModel
        {
            UserName = "",
            PublishTime = DateTime.Now.AddHours(-hoursAgo),
            Text_en = text,
            Text_Ch = "",
            IsTranslate = 0,
            AddTime = DateTime.Now,
            Platform = "红迪",
            Url = "https://example.test/" + text.Replace(' ', '-'),
            KeyWord = "survey",
            State = state
        };

        [Fact]
        public void StoredPostsAreFoundAndListed()
        {
            var service = new SurveyInfoService();
            Assert.Equal(1, service.Add(Post("take our survey", 2)));
            Assert.Equal(1, service.Add(Post("paid survey today", 1)));

            var found = service.Get("take our survey");
            Assert.NotNull(found);
            Assert.True(found.Id > 0);
            Assert.Equal("红迪", found.Platform);
            Assert.Equal("https://example.test/take-our-survey", found.Url);

            var all = service.GetAll("", "", "");
            Assert.Equal(new[] { "paid survey today", "take our survey" }, all.ConvertAll(p => p.Text_en));
        }
    }
}

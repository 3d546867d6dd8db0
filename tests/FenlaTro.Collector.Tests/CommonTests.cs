/*
 * Tests the helpers that turn scraped relative or UTC times into local DateTimes, the base64 time
 * filter built for Facebook searches, and the JSON settings helper. Relative times are compared
 * with DateTime.Now inside a small window, because the helper and the test read the clock at
 * slightly different moments.
 */
using System;
using System.IO;
using System.Text;
using FenlaTro.Collector.Common;
using FenlaTro.Collector.DaoModel;
using FenlaTro.SurveyDesktop.Common;
using Xunit;

namespace FenlaTro.Collector.Tests
{
    /// <summary>
    /// The publish times that the scrapers store, the Facebook date filter and the saved settings.
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// This passes when time lies within five seconds of now minus ago. For example, an ago of
        /// 2 hours accepts anything from 1:59:55 to 2:00:05 back.
        /// </summary>
        private static void AssertAgo(TimeSpan ago, DateTime time)
        {
            Assert.InRange(DateTime.Now - ago - time, TimeSpan.FromSeconds(-5), TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void FacebookTimeReadsEachUnit()
        {
            AssertAgo(TimeSpan.FromMinutes(45), DateTimeUtils.FacebookTime("45m"));
            AssertAgo(TimeSpan.FromHours(5), DateTimeUtils.FacebookTime("5h"));
            AssertAgo(TimeSpan.FromDays(2), DateTimeUtils.FacebookTime("2d"));
            AssertAgo(TimeSpan.FromMinutes(30), DateTimeUtils.FacebookTime("30 mins"));
            AssertAgo(TimeSpan.FromHours(3), DateTimeUtils.FacebookTime("3 hrs"));
            AssertAgo(TimeSpan.FromHours(1), DateTimeUtils.FacebookTime("1 hr"));
            // Forms the helper does not read, such as "Just now" and the two-unit "1h 30m", are
            // expected to fall back to nine hours ago, the same value RedditTime gives for "just
            // now".
            AssertAgo(TimeSpan.FromHours(9), DateTimeUtils.FacebookTime("Just now"));
            AssertAgo(TimeSpan.FromHours(9), DateTimeUtils.FacebookTime("1h 30m"));
        }

        [Fact]
        public void RedditTimeReadsSingularAndPlural()
        {
            AssertAgo(TimeSpan.FromHours(3), DateTimeUtils.RedditTime("3 hours ago"));
            AssertAgo(TimeSpan.FromHours(1), DateTimeUtils.RedditTime("1 hour ago"));
            AssertAgo(TimeSpan.FromMinutes(20), DateTimeUtils.RedditTime("20 minutes ago"));
            AssertAgo(TimeSpan.FromMinutes(1), DateTimeUtils.RedditTime("1 minute ago"));
            AssertAgo(TimeSpan.FromHours(9), DateTimeUtils.RedditTime("just now"));
            AssertAgo(TimeSpan.FromDays(2), DateTimeUtils.RedditTime("2 days ago"));
            AssertAgo(TimeSpan.FromDays(1), DateTimeUtils.RedditTime("1 day ago"));
        }

        [Fact]
        public void TwitterTimeConvertsUtcToLocalTime()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            // The test relies on TZ plus a cleared cache making the local zone Shanghai, UTC+8, so
            // 08:30:15Z reads as 16:30:15; the finally block restores both for other tests.
            Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
            TimeZoneInfo.ClearCachedData();
            try
            {
                Assert.Equal(new DateTime(2026, 12, 13, 16, 30, 15), DateTimeUtils.TwitterTime("2026-12-13T08:30:15.000Z"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void FacebookFilterCoversTheLastTenHours()
        {
            string encoded = FaceBookCreatTime.CreatTimeStr();
            Assert.DoesNotContain("=", encoded);

            // The filter is encoded without padding, so it is padded back to a multiple of four
            // before decoding; a length of 10 becomes 12 with two '=' added.
            string filter = Encoding.UTF8.GetString(Convert.FromBase64String(encoded.PadRight((encoded.Length + 3) / 4 * 4, '=')));

            Assert.StartsWith("{\"rp_creation_time\":", filter);
            // The day dates sit in a JSON string nested inside another, so each quote arrives as
            // \\\". They are written without leading zeros, and the start day is yesterday when
            // the test runs before 10:00.
            Assert.Contains($"start_day\\\\\\\":\\\\\\\"{DateTime.Now.AddHours(-10):yyyy-M-d}\\\\\\\"", filter);
            Assert.Contains($"end_day\\\\\\\":\\\\\\\"{DateTime.Now:yyyy-M-d}\\\\\\\"", filter);
        }

        [Fact]
        public void SettingsAreWrittenAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), $"Account-{Guid.NewGuid():N}.json");
            // A fresh GUID name means the file does not exist yet, so the first read gives null.
            Assert.Null(JsonFileHelper<UserAccount>.UserReadr(file));

            JsonFileHelper<UserAccount>.UserWrite(new UserAccount { BaiDuAPPID = "appid", BaiDuKey = "key", LoginInfo = "profile" }, file);
            var account = JsonFileHelper<UserAccount>.UserReadr(file);
            File.Delete(file);

            Assert.Equal("appid", account.BaiDuAPPID);
            Assert.Equal("key", account.BaiDuKey);
            Assert.Equal("profile", account.LoginInfo);
        }
    }
}

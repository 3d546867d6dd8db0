using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FenlaTro.Collector.Constant;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Models;
using FenlaTro.Collector.Reptile;
using FenlaTro.Collector.Service;
using FenlaTro.Collector.Views;
using FenlaTro.SurveyDesktop.Common;
using Newtonsoft.Json;
using Questionnaire.Model.Dto;
using Xunit;

namespace FenlaTro.Collector.Tests
{
    /// <summary>
    /// The jobs that go through the remote API and the translation service, against the stand-in.
    /// </summary>
    public class RemoteApiTests
    {
        public RemoteApiTests()
        {
            Assert.NotNull(ApiStandIn.Address);
            // What a successful login would set.
            AccountConstant.ACCOUNT = "tester";
            AccountConstant.TOKEN = "token";
        }

        [Fact]
        public void KeywordIsAddedListedAndDeleted()
        {
            var service = new KeyWordService();
            Assert.Equal(1, service.Add(new KeyWordModel { account = AccountConstant.ACCOUNT, keyWord = "paid survey" }));

            // The match uses a predicate because other tests share the same store and may leave
            // their own keywords listed for this account.
            var keyWord = Assert.Single(service.GetAll(), k => k.keyWord == "paid survey");
            Assert.Equal("tester", keyWord.account);
            Assert.False(string.IsNullOrEmpty(keyWord.id));

            Assert.Equal(1, service.del(keyWord.id));
            Assert.DoesNotContain(service.GetAll(), k => k.id == keyWord.id);
        }

        [Fact]
        public void KeywordWithoutTextOrUnknownIdChangesNothing()
        {
            var service = new KeyWordService();
            int stored = ApiStandIn.Store.KeyWords.Count;

            Assert.Equal(0, service.Add(new KeyWordModel { account = AccountConstant.ACCOUNT, keyWord = null }));
            Assert.Equal(stored, ApiStandIn.Store.KeyWords.Count);
            Assert.Equal(0, service.del("no-such-id"));
        }

        [Fact]
        public void LoginIsRefusedWithItsMessage()
        {
            var data = new { Account = "tester", PassWord = "secret", MachineCode = "计算机名:host,CPU编号:cpu,硬盘编号:disk" };
            string res = HttpClientHelper.Login(UrlConstant.ACCOUNT + "studio-login", data);

            var result = JsonConvert.DeserializeObject<BaseEntity<AccountToken>>(res);
            Assert.Null(result.Data);
            Assert.False(string.IsNullOrEmpty(result.Messge));
        }

        [Fact]
        public void BaiduTranslatesEachLineThroughTheProxy()
        {
            WebRequest.DefaultWebProxy = new WebProxy(ApiStandIn.Address);

            var result = Translate.Baidu("Take our survey\nWin a prize", "appid", ApiStandIn.BaiduKey);

            Assert.Equal(new[] { "Take our survey", "Win a prize" }, result.trans_result.Select(t => t.src));
            Assert.All(result.trans_result, t => Assert.Contains(t.src, t.dst));
            Assert.Equal("zh", result.to);
        }

        [Fact]
        public void BaiduWithAWrongKeyHasNoTranslation()
        {
            WebRequest.DefaultWebProxy = new WebProxy(ApiStandIn.Address);

            var result = Translate.Baidu("Take our survey", "appid", "wrong-key");

            Assert.NotNull(result);
            Assert.Null(result.trans_result);
        }

        [Fact]
        public void BaiduWithNothingListeningGivesNull()
        {
            // Binding to port 0 takes a free port; stopping the listener leaves nothing there, so
            // the proxy connection fails.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{port}");

            Assert.Null(Translate.Baidu("Take our survey", "appid", ApiStandIn.BaiduKey));
        }

        [Fact]
        public void SignatureIsTheLowercaseMd5()
        {
            // This is the standard MD5 test vector for "abc", written as 32 lowercase hex digits.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Translate.EncryptString("abc"));
        }

        [Fact]
        public void TranslatedPostIsSentToTheApi()
        {
            // As Default.BaiduTranslate sends it.
            var data = JsonConvert.SerializeObject(new List<PostSurveyInfo>() {
                new PostSurveyInfo(){
                    surveyUser = AccountConstant.ACCOUNT,
                    surveyTextZh = "[译] Take our survey",
                    surveyUrl = "https://example.test/post",
                    surveyPublishTime = DateTime.Now.AddHours(-1),
                    createTime = DateTime.Now,
                }
            });

            Assert.Equal("1", HttpClientHelper.PostResponse(UrlConstant.url + "survey-info", data, AccountConstant.TOKEN));
            Assert.Contains(ApiStandIn.Store.SurveyInfos, info =>
                info.GetProperty("surveyTextZh").GetString() == "[译] Take our survey"
                && info.GetProperty("surveyUrl").GetString() == "https://example.test/post");
        }
    }
}

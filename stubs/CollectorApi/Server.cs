// Stand-in for the collector's remote API (UrlConstant.url) and for the Baidu translation API,
// which answers here when this server is used as the HTTP proxy. It keeps its data in memory.
// studio-login is a licence check (machine code, VIP expiry): this stand-in always refuses it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace CollectorApi
{
    public record KeyWord(string id, string createTime, string createBy, string updateTime, string updateBy, string account, string keyWord);

    public record KeyWordRequest(string account, string keyWord, string id);

    public class Store
    {
        private int lastId;

        public ConcurrentDictionary<string, KeyWord> KeyWords { get; } = new ConcurrentDictionary<string, KeyWord>();

        public ConcurrentQueue<JsonElement> SurveyInfos { get; } = new ConcurrentQueue<JsonElement>();

        public string NextId() => Interlocked.Increment(ref lastId).ToString();
    }

    public static class Server
    {
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSingleton<Store>();
            var app = builder.Build();

            app.MapPost("/api/account/studio-login", () =>
                Results.Json(new { Data = (object)null, Messge = "登录失败: 本机器码未授权或会员已到期 (licence server stand-in: it refuses every login)" }));

            app.MapPost("/api/key-word", (KeyWordRequest request, Store store) =>
            {
                if (string.IsNullOrWhiteSpace(request.keyWord))
                {
                    return 0;
                }
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string id = store.NextId();
                store.KeyWords[id] = new KeyWord(id, now, request.account, now, request.account, request.account, request.keyWord);
                return 1;
            });

            app.MapGet("/api/key-word/all/{account}", (string account, Store store) =>
                store.KeyWords.Values.Where(k => k.account == account).OrderBy(k => int.Parse(k.id)).ToList());

            app.MapPost("/api/key-word/del", (KeyWordRequest request, Store store) =>
                request.id != null && store.KeyWords.TryRemove(request.id, out _) ? 1 : 0);

            app.MapPost("/api/survey-info", (List<JsonElement> infos, Store store) =>
            {
                infos.ForEach(store.SurveyInfos.Enqueue);
                return infos.Count;
            });

            string key = app.Configuration["Baidu:Key"] ?? "";
            app.MapGet("/api/trans/vip/translate", (string q, string from, string to, string appid, string salt, string sign) =>
            {
                string expected = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(appid + q + salt + key)));
                if (sign != expected)
                {
                    return Results.Json(new Dictionary<string, string> { ["error_code"] = "54001", ["error_msg"] = "Invalid Sign" });
                }
                // Unlike Baidu's API, which returns real translations, this stub returns each
                // newline-separated line with "[译] " in front. For example, "Hi\nBye" gives "[译]
                // Hi" and "[译] Bye".
                var lines = q.Split('\n').Select(line => new { src = line, dst = "[译] " + line });
                return Results.Json(new { from, to, trans_result = lines });
            });

            return app;
        }
    }
}

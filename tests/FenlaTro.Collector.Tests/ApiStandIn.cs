using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using CollectorApi;

namespace FenlaTro.Collector.Tests
{
    /// <summary>
    /// The API stand-in, started once in-process on a free loopback port; COLLECTOR_API_URL points
    /// at it before UrlConstant is first read.
    /// </summary>
    public static class ApiStandIn
    {
        public const string BaiduKey = "test-key";

        public static readonly string Address = Start();

        public static Store Store { get; private set; }

        private static string Start()
        {
            WebApplication app = Server.Build(new[] { "--urls", "http://127.0.0.1:0", "--Baidu:Key=" + BaiduKey });
            app.StartAsync().GetAwaiter().GetResult();
            Store = app.Services.GetRequiredService<Store>();
            string address = app.Urls.First().TrimEnd('/');
            Environment.SetEnvironmentVariable("COLLECTOR_API_URL", address + "/api/");
            return address;
        }
    }
}

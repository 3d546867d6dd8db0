// Stand-in for the collector's remote API (UrlConstant.url) and the Baidu translation API (reached
// when this server is the HTTP proxy); see Server.cs.
CollectorApi.Server.Build(args).Run();

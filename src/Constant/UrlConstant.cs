using System;

namespace FenlaTro.Collector.Constant
{
  /// <summary>
  /// Remote API endpoints; each one is built from url when the class is initialised, so changing
  /// url later does not update them.
  /// </summary>
  public class UrlConstant
    {
        /// <summary>
        /// 跟接口 (the setting COLLECTOR_API_URL when it is set)
        /// </summary>
        public static string url = Environment.GetEnvironmentVariable("COLLECTOR_API_URL") ?? "http://203.0.113.10:80/api/";
        /// <summary>
        /// 账号
        /// </summary>
        public static string ACCOUNT = url + "account/";
        /// <summary>
        /// 结果
        /// </summary>
        public static string SURVEYINFO = url + "survey-info/";
        /// <summary>
        /// 关键字
        /// </summary>
        public static string KEYWORD=url+ "key-word/";
    }
}

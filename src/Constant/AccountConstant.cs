using System;

namespace FenlaTro.Collector.Constant
{
  /// <summary>
  /// Process-wide account state held in mutable statics; VIPOVER starts at the time this class is
  /// first used.
  /// </summary>
  public class AccountConstant
    {
        /// <summary>
        /// 账号
        /// </summary>
        public static string ACCOUNT = "";
        /// <summary>
        /// token
        /// </summary>
        public static string TOKEN = "";
        /// <summary>
        /// 会员到期时间
        /// </summary>
        public static DateTime VIPOVER = DateTime.Now;
        /// <summary>
        /// 版本
        /// </summary>
        public static string VERSION = "";
        /// <summary>
        /// 机器码
        /// </summary>
        public static string MACHINECODE = "";
    }
}

using System;

namespace FenlaTro.Collector.Models
{
  /// <summary>
  /// Account token and licence details: VIP expiry, client version and machine code.
  /// </summary>
  public class AccountToken
    {
        public string token { get; set; }
        /// <summary>
        /// VIP到期时间
        /// </summary>
        public DateTime VipOver { get; set; }
        /// <summary>
        /// 当前客户端版本
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 机器码
        /// </summary>
        public string MachineCode { get; set; }
    }
}

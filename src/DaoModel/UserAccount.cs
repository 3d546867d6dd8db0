namespace FenlaTro.Collector.DaoModel
{
  /// <summary>
  /// Single settings row holding the translation credentials and cached login.
  /// </summary>
  public class UserAccount
    {
        /// <summary>
        /// 百度APPid
        /// </summary>
        public string BaiDuAPPID { get; set; }
        /// <summary>
        /// 百度Key
        /// </summary>
        public string BaiDuKey { get; set; }
        /// <summary>
        /// 缓存登录信息账号与密码
        /// </summary>
        public string LoginInfo { get; set; }
    }
}

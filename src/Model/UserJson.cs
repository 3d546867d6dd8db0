namespace FenlaTro.Collector.Model
{
  /// <summary>
  /// Saved login form (config.json).
  /// </summary>
  public class UserJson
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        /// <summary>
        /// 记住密码
        /// </summary>
        public bool RedPassWord { get; set; }
        public bool AutoLogin { get; set; }
    }
}

/*
 * Reads the first UserAccount row through the shared SqlSugar scope; any other rows are ignored.
 */
using System.Linq;
using SqlSugar.IOC;
using FenlaTro.Collector.DaoModel;

namespace FenlaTro.Collector.Service
{
  public class UserAccountService
    {
        /// <summary>
        /// 获取账号数据
        /// </summary>
        public UserAccount Get()
        {
            return DbScoped.SugarScope.Queryable<UserAccount>().First();
        }
    }
}

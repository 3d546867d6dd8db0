/*
 * Database row for one keyword, with an auto-incremented integer key.
 */
using SqlSugar;

namespace FenlaTro.Collector.DaoModel
{
  public class KeyWordDaoModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        public string KeyWord { get; set; }
    }
}

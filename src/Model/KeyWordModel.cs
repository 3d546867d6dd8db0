/*
 * A keyword record, with every field held as a string; ReptileBaseModel keeps a static list of
 * these.
 */
namespace FenlaTro.Collector.Model
{
  public class KeyWordModel
    {
        public string id { get; set; }
        public string createTime { get; set; }
        public string createBy { get; set; }
        public string updateTime { get; set; }
        public string updateBy { get; set; }
        public string account { get; set; }
        public string keyWord { get; set; }
    }
}

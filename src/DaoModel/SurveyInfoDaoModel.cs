using System;
using SqlSugar;

namespace FenlaTro.Collector.DaoModel
{
  /// <summary>
  /// Stored post row. The queries treat IsTranslate 1 as translated and 0 as not, and State 1 as
  /// marked and 0 as unmarked.
  /// </summary>
  public class SurveyInfoDaoModel
    {
        /// <summary>
        /// Id
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime PublishTime { get; set; }
        /// <summary>
        /// 英语文本
        /// </summary>
        public string Text_en { get; set; }
        /// <summary>
        /// 中文文本
        /// </summary>
        public string Text_Ch { get; set; }
        /// <summary>
        /// 是否已翻译
        /// </summary>
        public int IsTranslate { get; set; }
        /// <summary>
        /// 插入时间
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 平台
        /// </summary>
        public string Platform { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        public string KeyWord { get; set; }
        /// <summary>
        /// 链接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 是否已读
        /// </summary>
        public int State { get; set; }
    }
}

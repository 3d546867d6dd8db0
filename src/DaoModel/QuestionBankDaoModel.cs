using System;
using SqlSugar;

namespace FenlaTro.Collector.DaoModel
{
  /// <summary>
  /// Stored question entry; its fields match QuestionBank apart from the generated key.
  /// </summary>
  public class QuestionBankDaoModel
    {
        /// <summary>
        /// Id
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }
        /// <summary>
        /// 链接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime addQuestionTime { get; set; }
    }
}

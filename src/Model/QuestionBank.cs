using System;

namespace FenlaTro.Collector.Model
{
  /// <summary>
  /// Question entry with its description, link and the time it was added.
  /// </summary>
  public class QuestionBank
    {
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

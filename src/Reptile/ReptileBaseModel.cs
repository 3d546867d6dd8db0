/*
 * Holds one static keyword list shared by the process, null until something assigns it.
 */
using System.Collections.Generic;
using FenlaTro.Collector.Model;

namespace FenlaTro.Collector.Reptile
{
  public class ReptileBaseModel
    {
        /// <summary>
        /// 关键字列表
        /// </summary>
        public static List<KeyWordModel> KeyWordList;
    }
}

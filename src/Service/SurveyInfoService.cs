/*
 * Reads and writes survey rows through the shared SqlSugar scope. Each list query fetches only
 * rows published within the last 10 hours, newest first, and then narrows them in memory. It keeps
 * rows by marked state, requires the text to contain each non-empty filter string, and removes
 * repeated texts. GetEnAll and GetChAll return null instead of an empty list, while GetAll returns
 * the list as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar.IOC;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Model;

namespace FenlaTro.Collector.Service
{
  public class SurveyInfoService
    {
        /// <summary>
        /// 新增调查问题
        /// </summary>
        public int Add(SurveyInfoModel model)
        {
            if (model!=null)
            {
                // Returns the affected row count from the insert.
                return DbScoped.SugarScope.Insertable<SurveyInfoDaoModel>(model).ExecuteCommand();
            }
            // A null model inserts nothing, and 0 tells the caller that no row was added.
            return 0;
        }

        public SurveyInfoDaoModel Get(string text)
        {
            // Matches only an exact English text published within the last 10 hours, so older
            // identical texts are not found.
            return DbScoped.SugarScope.Queryable<SurveyInfoDaoModel>().Where(it=>it.Text_en==text && it.PublishTime>DateTime.Now.AddHours(-10)).First();
        }
        /// <summary>
        /// 获取最新10小时
        /// </summary>
        public List<SurveyInfoDaoModel> GetAll(string filter1,string filter2,string filter3)
        {
            List<SurveyInfoDaoModel> lists = DbScoped.SugarScope.Queryable<SurveyInfoDaoModel>().Where(it => it.PublishTime > DateTime.Now.AddHours(-10)).OrderBy(it => it.PublishTime, SqlSugar.OrderByType.Desc).ToList();
            // "标记" keeps rows with State 1, and any other value keeps rows with State 0.
            if (filter1.Equals("标记"))
            {
                lists = lists.Where(it => it.State == 1).ToList();
            }
            else
            {
                lists = lists.Where(it => it.State == 0).ToList();
            }

            if (!filter2.Equals(""))
            {
                // filter2 and filter3 must both be contained in the text. An empty string skips
                // that filter.
                lists = lists.Where(it => it.Text_en.Contains(filter2)).ToList();
            }

            if (!filter3.Equals(""))
            {
                lists = lists.Where(it => it.Text_en.Contains(filter3)).ToList();
            }


            // A row survives only if it is the first with its text. Since the list is sorted
            // newest first, the newest copy is kept. For texts A, B, A, indices 0 and 1 stay, and
            // index 2 goes because FindIndex returns 0.
            lists = lists.Where((x, i) => lists.FindIndex(z => z.Text_en.Equals(x.Text_en)) == i).ToList();
            return lists;
        }
        /// <summary>
        /// 获取最新10小时的英语
        /// </summary>
        public List<SurveyInfoDaoModel> GetEnAll(string filter1, string filter2, string filter3)
        {
            // Only rows with IsTranslate 0 are read here, so texts that are not yet translated are
            // matched by their English text.
            List<SurveyInfoDaoModel> lists = DbScoped.SugarScope.Queryable<SurveyInfoDaoModel>().Where(it => it.IsTranslate==0 && it.PublishTime > DateTime.Now.AddHours(-10)).OrderBy(it => it.PublishTime, SqlSugar.OrderByType.Desc).ToList();

            if (filter1.Equals("标记"))
            {
                lists = lists.Where(it => it.State == 1).ToList();
            }
            else
            {
                lists = lists.Where(it => it.State == 0).ToList();
            }


            if (!filter2.Equals(""))
            {
                lists = lists.Where(it => it.Text_en.Contains(filter2)).ToList();
            }

            if (!filter3.Equals(""))
            {
                lists = lists.Where(it => it.Text_en.Contains(filter3)).ToList();
            }

            lists = lists.Where((x, i) => lists.FindIndex(z => z.Text_en.Equals(x.Text_en)) == i).ToList();

            if (lists.Count==0)
            {
                // An empty result comes back as null, not as an empty list.
                return null;
            }

            return lists;
        }
        public List<SurveyInfoDaoModel> GetAddAll()
        {
            // Rows with State 0 from the last 10 hours, with no text filters and no removal of
            // repeats.
            return DbScoped.SugarScope.Queryable<SurveyInfoDaoModel>().Where(it =>it.State==0 && it.PublishTime > DateTime.Now.AddHours(-10)).OrderBy(it => it.PublishTime, SqlSugar.OrderByType.Desc).ToList();
        }


        /// <summary>
        /// 获取最新10小时的中文
        /// </summary>
        public List<SurveyInfoDaoModel> GetChAll(string filter1, string filter2, string filter3)
        {
            // Only rows with IsTranslate 1 are read, and filtering and repeat removal use the
            // Chinese text.
            List<SurveyInfoDaoModel> lists = DbScoped.SugarScope.Queryable<SurveyInfoDaoModel>().Where(it => it.IsTranslate == 1 && it.PublishTime > DateTime.Now.AddHours(-10)).OrderBy(it => it.PublishTime, SqlSugar.OrderByType.Desc).ToList();

            // Unlike the other list methods, a value that is neither "标记" nor "未标记" applies no
            // state filter at all.
            if (filter1.Equals("标记"))
            {
                lists = lists.Where(it => it.State == 1).ToList();
            }else if(filter1.Equals("未标记"))
            {
                lists = lists.Where(it => it.State == 0).ToList();
            }

            if (!filter2.Equals(""))
            {
                lists = lists.Where(it => it.Text_Ch.Contains(filter2)).ToList();
            }

            if (!filter3.Equals(""))
            {
                lists = lists.Where(it => it.Text_Ch.Contains(filter3)).ToList();
            }

            lists = lists.Where((x, i) => lists.FindIndex(z => z.Text_Ch.Equals(x.Text_Ch)) == i).ToList();

            if (lists.Count == 0)
            {
                return null;
            }
            return lists;
        }
    }
}

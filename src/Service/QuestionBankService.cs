/*
 * Reads, inserts and deletes question bank rows through the SqlSugar scoped client
 * DbScoped.SugarScope, with no filtering or paging; Add and del return affected-row counts.
 */
using System.Collections.Generic;
using System.Linq;
using SqlSugar.IOC;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Model;

namespace FenlaTro.Collector.Service
{
    public class QuestionBankService
    {
        public List<QuestionBankDaoModel> GetAll()
        {
            return DbScoped.SugarScope.Queryable<QuestionBankDaoModel>().ToList();
        }

        public int Add(Model.QuestionBank model)
        {
            return DbScoped.SugarScope.Insertable<QuestionBankDaoModel>(model).ExecuteCommand();
        }

        public int del(int Id)
        {
            int count = DbScoped.SugarScope.Deleteable<QuestionBankDaoModel>().In(it => it.ID, Id).ExecuteCommand();
            // A count of 0 means no row had that ID, and any negative value is also returned as 0.
            if (count > 0)
            {
                return count;
            }
            else
            {
                return 0;
            }
        }
    }
}

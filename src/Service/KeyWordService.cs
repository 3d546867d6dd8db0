/*
 * Sends keyword requests as JSON to the remote service, using the static token that Login stores
 * in AccountConstant, so these calls only work after a successful login. Add and del read the
 * response body as an integer count, and GetAll turns a JSON list into models.
 */
using System.Collections.Generic;
using FenlaTro.Collector.Constant;
using FenlaTro.Collector.Model;
using FenlaTro.SurveyDesktop.Common;
using Newtonsoft.Json;
using Questionnaire.Model.Dto;
using FenlaTro.Collector.DaoModel;

namespace FenlaTro.Collector.Service
{
    public class KeyWordService
    {
        public int Add(KeyWordModel model)
        {
            // A null model or keyword sends no request and returns 0, which the UI treats as
            // failure.
            if (model == null || model.keyWord == null)
            {
                return 0;
            }
            var data = new
            {
                account = model.account,
                model.keyWord,
            };
            var res = JsonConvert.SerializeObject(data);
            // int.Parse throws if the response body is not a plain integer.
            return int.Parse(HttpClientHelper.PostResponse(UrlConstant.url + "key-word", res, AccountConstant.TOKEN, "").ToString());
        }

        public List<KeyWordModel> GetAll()
        {
            var res = HttpClientHelper.GetResponse(UrlConstant.KEYWORD + "all/"+ AccountConstant.ACCOUNT,AccountConstant.TOKEN);
            return JsonConvert.DeserializeObject<List<KeyWordModel>>(res);
        }

        public int del(string Id)
        {
            var data = new
            {
                id = Id,
            };
            var res = JsonConvert.SerializeObject(data);
           
            int count = int.Parse(HttpClientHelper.PostResponse(UrlConstant.KEYWORD + "del", res, AccountConstant.TOKEN, ""));
            // Any non-positive count, such as -1, is returned as 0, so callers only need to test
            // for a value above 0.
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

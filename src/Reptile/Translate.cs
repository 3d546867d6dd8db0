/*
 * Calls the Baidu translation HTTP API to turn English text into Chinese. Baidu builds a signed
 * GET request, where the signature is the lowercase MD5 hex from EncryptString of appid, text,
 * salt and secret key joined in that order. It deserializes the JSON reply into BaiduRoot, whose
 * trans_result items pair each source text with its translation. Any failure, whether network,
 * timeout or parse, yields null rather than an exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace FenlaTro.Collector.Reptile
{
    public class Translate
    {
        /// <summary>
        /// 将字符串转换成32位MD5加密字符串
        /// </summary>
        public static string EncryptString(string str)
        {
            MD5 md5 = MD5.Create();
            byte[] byteOld = Encoding.UTF8.GetBytes(str);
            byte[] byteNew = md5.ComputeHash(byteOld);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in byteNew)
            {
                // 将得到的字符串使用十六进制类型格式。格式后的字符是小写的字母，如果使用大写（X）则格式后的字符是大写字符 
                sb.Append(b.ToString("x2"));
            }
            // MD5 gives 16 bytes, and two hex digits each make the 32-character result.
            return sb.ToString();
        }
        /// <summary>
        /// 百度翻译
        /// </summary>
        public static BaiduRoot Baidu(string en, string appid, string key)
        {
            BaiduRoot baiduRoot = null;

            try
            {
                string query = en;
                //源语言（自动也是auto）
                string from = "en";
                //目标语言
                string to = "zh";
                
                string appId = appid;
                // The salt is a random integer from 0 to 99999. The same value must go into both
                // the signature and the query string.
                string salt = RandomNumberGenerator.GetInt32(100000).ToString();

                string secretKey = key;
                // The signature covers the raw query text, while the URL carries the URL-encoded
                // form.
                string sign = EncryptString(appId + query + salt + secretKey);
                //创建请求
                string url = "http://api.fanyi.baidu.com/api/trans/vip/translate?" +
                    "q=" + HttpUtility.UrlEncode(query) +
                    "&from=" + from +
                    "&to=" + to +
                    "&appid=" + appId +
                    "&salt=" + salt +
                    "&sign=" + sign;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                request.UserAgent = null;
                // Timeout is in milliseconds, so a request that takes longer than 6 seconds throws
                // and ends in the catch.
                request.Timeout = 6000;

                //响应
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                
                //获取百度翻译
                Stream myResponseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();

                // Property names must match the JSON keys exactly, because no mapping attributes
                // are used.
                baiduRoot = JsonConvert.DeserializeObject<BaiduRoot>(retString);
            }
            catch 
            {
                // Callers must check for null, because no error details are passed on.
                baiduRoot = null;
            }
            return baiduRoot;
        }
    }
    /// <summary>
    /// One translated segment: src holds the text sent and dst holds its translation.
    /// </summary>
    public class Trans_resultItem
    {
        public string src { get; set; }
        public string dst { get; set; }
    }
    public class BaiduRoot
    {
        public string from { get; set; }
        public string to { get; set; }
        public List<Trans_resultItem> trans_result { get; set; }
    }
}

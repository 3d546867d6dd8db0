/*
 * Builds the search time-filter parameter for a Facebook query. It covers the span from 10 hours
 * ago to now. The filter is a JSON text nested inside escaped strings, and it is Base64-encoded
 * from UTF-8.
 */
using System;
using System.Text;

namespace FenlaTro.Collector.Common
{
  public class FaceBookCreatTime
    {
        //选中最近10小时
        public static string CreatTimeStr()
        {
            string yearStr = DateTime.Now.ToString("yyyy");
            string monthStr = DateTime.Now.ToString("yyyy-M");
            // After midnight, the start day is the previous calendar day. The year and month
            // values still come from the current time.
            string startTimeStr = DateTime.Now.AddHours(-10).ToString("yyyy-M-d");
            string endTimeStr = DateTime.Now.ToString("yyyy-M-d");
            string resultStr = "{\"rp_creation_time\":\"{\\\"name\\\":\\\"creation_time\\\",\\\"args\\\":\\\"{\\\\\\\"start_year\\\\\\\":\\\\\\\"" + yearStr + "\\\\\\\",\\\\\\\"start_month\\\\\\\":\\\\\\\"" + monthStr + "\\\\\\\",\\\\\\\"end_year\\\\\\\":\\\\\\\"" + yearStr + "\\\\\\\",\\\\\\\"end_month\\\\\\\":\\\\\\\"" + monthStr + "\\\\\\\",\\\\\\\"start_day\\\\\\\":\\\\\\\"" + startTimeStr + "\\\\\\\",\\\\\\\"end_day\\\\\\\":\\\\\\\"" + endTimeStr + "\\\\\\\"}\\\"}\"}";

            // Stripping the "=" padding changes the length, but the alphabet stays standard
            // Base64.
            return ToBase64String(resultStr).Replace("=", "");   //Base64编码后去掉等于号
        }

        public static string ToBase64String(string value)
        {
            if (value == null || value == "")
                return "";

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

    }
}

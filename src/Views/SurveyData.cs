/*
 * Plain data holder with the same survey fields as PostSurveyInfo, minus createTime.
 */
using System;

namespace FenlaTro.Collector.Views
{
    public class SurveyData
    {
        public string surveyUser { get; set; }
        public string surveyTextZh { get; set; }
        public string surveyUrl { get; set; }
        public DateTime surveyPublishTime { get; set; }
    }
}

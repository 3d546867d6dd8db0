/*
 * Plain data holder for one survey entry, with creation and publish times, user, Chinese text and
 * URL.
 */
using System;

namespace FenlaTro.Collector.Views
{
    public class PostSurveyInfo
    {
        public DateTime createTime { get; set; }
        public string surveyUser { get; set; }
        public string surveyTextZh { get; set; }
        public string surveyUrl { get; set; }
        public DateTime surveyPublishTime { get; set; }
    }
}

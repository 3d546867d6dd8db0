/*
 * Sends POST and GET requests through one shared HttpClient with a 20-second timeout and returns
 * the reply body as a string. A bearer token is added only when one is given, and Login posts a
 * serialized object with no token at all. A non-success status, a timeout and a network error all
 * give the same empty string, so callers cannot tell these failures from an empty body.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace FenlaTro.SurveyDesktop.Common
{
    /// <summary>
    /// Calls to the remote API: JSON bodies, the token in the Authorization header, the reply body as
    /// a string, and "" when the call fails.
    /// </summary>
    public class HttpClientHelper
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        public static string PostResponse(string url, string json, string token, string contentType = "")
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(json, Encoding.UTF8, contentType == "" ? "application/json" : contentType)
            };
            return Send(request, token);
        }

        public static string GetResponse(string url, string token)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url), token);
        }

        public static string Login(string url, object data)
        {
            return PostResponse(url, JsonConvert.SerializeObject(data), "");
        }

        private static string Send(HttpRequestMessage request, string token)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + token);
                }
                // The synchronous Send blocks the calling thread until the reply arrives or the
                // timeout throws, which the catch turns into an empty string.
                using var response = client.Send(request);
                if (!response.IsSuccessStatusCode)
                {
                    return "";
                }
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
            catch
            {
                return "";
            }
        }
    }
}

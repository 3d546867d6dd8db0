/*
 * Opens URLs in a chosen browser, and each method falls back to another way of launching when the
 * first one fails. OpenEdge tries Chrome at its fixed install path, then Edge by name, then
 * OpenDefaultBrowserUrl. OpenDefaultBrowserUrl reads the default http handler from the registry
 * and falls back to OpenIe on any exception. OpenFireFox falls back to OpenIe or to the default
 * browser. OpenBrowserUrl picks what to open from a stored survey row and uses UrlEncode to build
 * one platform's search link. No state is kept between calls.
 */
using Microsoft.Win32;
using SqlSugar.IOC;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using FenlaTro.Collector.DaoModel;

namespace FenlaTro.Collector.Common
{
    /// <summary>
    /// 系统默认浏览器帮助
    /// </summary>
    public class BrowserHelper
    {
        public static  void OpenBrowserUrl(string url)
        {
            // The row is found by exact URL match, and its Platform and KeyWord decide what gets
            // opened.
            var model = DbScoped.SugarScope.Queryable<SurveyInfoDaoModel>().Where(it => it.Url.Equals(url)).First();

            // The first three platform values all open the given URL unchanged in Chrome. A
            // platform value matching none of the four branches opens nothing.
            if (model.Platform.Equals("推特") || model.Platform.Equals("红迪"))
            {
                Process.Start(@"C:\Program Files\Google\Chrome\Application\chrome.exe", url);
            }
            else if(model.Platform.Equals("脸书"))
            {
                Process.Start(@"C:\Program Files\Google\Chrome\Application\chrome.exe", url);
            }else if(model.Platform.Equals("领英"))
            {
                // This branch ignores the url argument and opens a LinkedIn content search for the
                // row's stored keyword, which UrlEncode encodes byte by byte.
                Process.Start(@"C:\Program Files\Google\Chrome\Application\chrome.exe", "https://www.linkedin.com/search/results/content/?datePosted=%22past-24h%22&keywords=" + UrlEncode(model.KeyWord) + "&origin=GLOBAL_SEARCH_HEADER&sid=S-_&sortBy=%22relevance%22&update=urn%3Ali%3Afs_updateV2%3A(urn%3Ali%3Aactivity%3A6843524626539143168%2CBLENDED_SEARCH_FEED%2CEMPTY%2CDEFAULT%2Cfalse)");
            }
        }   

        //打开浏览器(chrome，失败则edge)
        public static void OpenEdge(string url)
        {
            try
            {
                // Process.Start returns null when no new process was started, and only then is
                // Edge tried by name and then the default browser. A Chrome executable that cannot
                // be started throws instead and lands in the catch.
                if (Process.Start(@"C:\Program Files\Google\Chrome\Application\chrome.exe", url) is null)
                {
                    if (Process.Start(@"msedge.exe", url) is null)
                    { OpenDefaultBrowserUrl(url); }
                }
            }
            catch (Exception)
            {
                OpenDefaultBrowserUrl(url);
            }
        }

        /// <summary>
        /// 打开浏览ie
        /// </summary>
        public static void OpenIe(string url)
        {
            try
            {
                Process.Start(@"iexplore.exe", url);
            }
            catch (Exception e)
            {
                // The first failure is shown to the user before the fixed install paths are tried,
                // 64-bit folder first, then the x86 folder.
                MessageBox.Show(e.Message);
                try
                {
                    //使用当前系统默认IE浏览器 
                    if (File.Exists(@"C:\Program Files\Internet Explorer\iexplore.exe"))
                    {
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = @"C:\Program Files\Internet Explorer\iexplore.exe",
                            Arguments = url,
                            UseShellExecute = false,
                            CreateNoWindow = true
                        });
                    }
                    else if (File.Exists(@"C:\Program Files (x86)\Internet Explorer\iexplore.exe"))
                    {
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = @"C:\Program Files (x86)\Internet Explorer\iexplore.exe",
                            Arguments = url,
                            UseShellExecute = false,
                            CreateNoWindow = true
                        });
                    }
                    else
                    {
                        //未找到可用IE，跳转ie官方下载网址
                        Process.Start("explorer.exe", "http://windows.microsoft.com/zh-cn/internet-explorer/download-ie");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 默认浏览器
        /// </summary>
        public static void OpenDefaultBrowserUrl(string url)
        {
            try
            {
                using RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command\");
                if (key != null)
                {
                    // The handler command usually looks like "\"C:\b.exe\" %1", a quoted
                    // executable path followed by arguments.
                    string s = key.GetValue("").ToString();
                    int n = s.IndexOf(".exe", StringComparison.Ordinal);
                    if (n == -1)
                    {
                        // A second, uppercase search is needed because the ordinal comparison is
                        // case-sensitive.
                        n = s.IndexOf(".EXE", StringComparison.Ordinal);
                    }
                    // The code assumes a leading quote, which it skips. For "\"C:\b.exe\" %1", n
                    // is 5 and Substring(1, 8) yields C:\b.exe, which ends on the last letter of
                    // ".exe".
                    if (Process.Start(s.Substring(1, n + 3), url) is null)
                    {
                        if (Process.Start("explorer.exe", url) is null)
                        {
                            Process.Start(url);
                        }
                    }
                }
                else
                {
                    if (Process.Start("explorer.exe", url) is null)
                    { Process.Start(url); }
                }
            }
            catch
            {
                // Any exception, including a missing or unreadable registry value, hands the URL
                // to OpenIe.
                OpenIe(url);
            }
        }
        /// <summary>
        /// 火狐浏览器
        /// </summary>
        public static void OpenFireFox(string url)
        {
            try
            {
                string regPath = "SOFTWARE\\Wow6432Node\\Mozilla\\Mozilla Firefox";

                // A pointer size of 4 means a 32-bit process, which reads the Firefox key without
                // the Wow6432Node segment.
                if (IntPtr.Size == 4)
                { regPath = @"SOFTWARE\Mozilla\Mozilla Firefox"; }

                using RegistryKey firefoxKey = Registry.LocalMachine.OpenSubKey(regPath);
                // Whether the key exists only decides the fallback when Start returns null: OpenIe
                // if the key is found, the default browser if it is not.
                if (firefoxKey is object)
                {
                    if (Process.Start("firefox.exe", url) is null)
                    {
                        OpenIe(url);
                    }
                }
                else
                {
                    if (Process.Start("firefox.exe", url) is null)
                    {
                        OpenDefaultBrowserUrl(url);
                    }
                }
            }
            catch
            {
                // An exception, for example when firefox.exe cannot be found, goes to the default
                // browser.
                OpenDefaultBrowserUrl(url);
            }
        }

        /// <summary>
        /// Percent-encodes every UTF-8 byte, letters included, always with two hex digits ("%0a").
        /// </summary>
        public static string UrlEncode(string str)
        {
            StringBuilder strBuilder = new StringBuilder();
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            for (int i = 0; i < bytes.Length; i++)
            {
                // For example, "a b" becomes "%61%20%62", so even unreserved characters are
                // escaped.
                strBuilder.Append("%" + bytes[i].ToString("x2"));
            }
            return strBuilder.ToString();
        }
    }
}

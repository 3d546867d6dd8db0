/*
 * Starts the collector by pointing the shared SqlSugar scope at the SQLite file collector.db and
 * creating the tables of the four stored classes. It then shows the login dialog modally, and
 * builds a tabbed main window holding the five views only when that dialog confirms. Anything that
 * reads DbScoped.SugarScope after this point finds those tables in place.
 */
using System.Windows;
using System.Windows.Controls;
using SqlSugar;
using SqlSugar.IOC;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Views;

namespace FenlaTro.Collector
{
    /// <summary>
    /// Sets up the local database, asks for the login, and only then opens the main window.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            DbScoped.SugarScope = new SqlSugarScope("Data Source=collector.db");
            DbScoped.SugarScope.CodeFirst.InitTables(typeof(SurveyInfoDaoModel), typeof(QuestionBankDaoModel), typeof(KeyWordDaoModel), typeof(UserAccount));

            // Anything but true ends the application, including null when the dialog is simply
            // closed.
            if (new Login().ShowDialog() != true)
            {
                Shutdown();
                return;
            }

            MainWindow = new Window
            {
                Title = "采集器",
                Width = 1200,
                Height = 800,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Content = new TabControl
                {
                    Items =
                    {
                        new TabItem { Header = "采集", Content = new Default() },
                        new TabItem { Header = "关键词", Content = new KeyWord() },
                        new TabItem { Header = "英文筛选", Content = new FilterEn() },
                        new TabItem { Header = "中文筛选", Content = new FilterZh() },
                        new TabItem { Header = "题库", Content = new QuestionBank() },
                    }
                }
            };
            // From here the application ends when this window closes, even if other windows are
            // still open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }
    }
}

/*
 * Lists survey records in a grid and filters them by three text fields. It shows the selected
 * record's English text, opens its URL in a browser and marks selected records as read.
 * SurveyInfoService supplies the rows, while marking writes straight to the database through
 * SqlSugar's scoped client and then reloads the grid unfiltered.
 */
using HandyControl.Controls;
using Newtonsoft.Json;
using SqlSugar;
using SqlSugar.IOC;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FenlaTro.Collector.Common;
using FenlaTro.Collector.Constant;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Service;
using Button = System.Windows.Controls.Button;
using Control = System.Windows.Controls.Control;
using TextBox = HandyControl.Controls.TextBox;

namespace FenlaTro.Collector.Views
{
    /// <summary>
    /// FilterEn.xaml 的交互逻辑
    /// </summary>
    public partial class FilterEn : System.Windows.Controls.UserControl
    {
        public FilterEn()
        {
            InitializeComponent();
            // The first load passes empty strings for all three filters; tb_filter1 then offers
            // the unmarked and marked states, with the unmarked one preselected.
            dg_filter.ItemsSource = new SurveyInfoService().GetAll("","","");
            tb_filter1.Items.Add("未标记");
            tb_filter1.Items.Add("标记");
            tb_filter1.SelectedItem = "未标记";
        }

        private void Button_Click_filter(object sender, RoutedEventArgs e)
        {
            // Each filter's text is trimmed before the query, so surrounding spaces never reach
            // it.
            dg_filter.ItemsSource = new SurveyInfoService().GetAll(tb_filter1.Text.Trim(), tb_filter2.Text.Trim(),tb_filter3.Text.Trim());
        }

       

        private void dg_filter_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            SurveyInfoDaoModel model = dg_filter.SelectedItem as SurveyInfoDaoModel;
            if (model == null)
            {
                return;
            }
            // This runs on every selection change; when the selection is cleared the method
            // returns early, so the text box keeps the previous record's text.
            tb_FilterEn.Text = model.Text_en;
        }

        private void Button_Click_start(object sender, RoutedEventArgs e)
        {
            SurveyInfoDaoModel model = dg_filter.SelectedItem as SurveyInfoDaoModel;
            if (model == null)
            {
                return;
            }
            BrowserHelper.OpenBrowserUrl(model.Url);
           
        }

        private void Button_Click_State(object sender, RoutedEventArgs e)
        {
            try
            {
                int count = dg_filter.SelectedItems.Count;
                List<SurveyInfoDaoModel> list = new List<SurveyInfoDaoModel>();
                for (int i = 0; i < count; i++)
                {
                    SurveyInfoDaoModel rowModel = dg_filter.SelectedItems[i] as SurveyInfoDaoModel;
                    if (rowModel != null)
                    {
                        // State is set on the bound row objects before the update, so they hold 1
                        // even if the update then throws; items that are not SurveyInfoDaoModel
                        // are skipped.
                        rowModel.State = 1;
                        list.Add(rowModel);
                    }
                }
                DbScoped.SugarScope.Updateable(list).ExecuteCommand();
                Growl.SuccessGlobal($"成功标记已阅读  {count}  行!!");
                dg_filter.ItemsSource = new SurveyInfoService().GetAll("", "", "");
            }
            catch (Exception ex)
            {
                // An empty selection gets the no-selection warning instead of whatever the update
                // threw.
                Growl.WarningGlobal(dg_filter.SelectedItems.Count == 0 ? "您没有选中需要标记的行." : ex.Message);
            }
        }
    }
}

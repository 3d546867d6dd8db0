/*
 * Chinese-text counterpart of FilterEn: the grid is filled from SurveyInfoService.GetChAll, the
 * selection shows Text_Ch, and the start button opens the record's URL. Marking rows as read and
 * the unmarked/marked filter choices work as in FilterEn, with updates written directly through
 * DbScoped.SugarScope.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FenlaTro.Collector.Common;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Service;
using System.Security.Cryptography.X509Certificates;
using SqlSugar;
using SqlSugar.IOC;
using Newtonsoft.Json;
using FenlaTro.Collector.Constant;
using HandyControl.Controls;

namespace FenlaTro.Collector.Views
{
    /// <summary>
    /// FilterZh.xaml 的交互逻辑
    /// </summary>
    public partial class FilterZh : System.Windows.Controls.UserControl
    {
        public FilterZh()
        {
            InitializeComponent();
            // All three filters are empty on first load, and the combo's unmarked default is set
            // only after this query, so it plays no part in it.
            dg_filter.ItemsSource = new SurveyInfoService().GetChAll("","","");
            tb_filter1.Items.Add("未标记");
            tb_filter1.Items.Add("标记");
            tb_filter1.SelectedItem = "未标记";
        }

        /// <summary>
        /// Errors from the query are shown and the grid keeps its previous contents.
        /// </summary>
        private void Button_Click_filter(object sender, RoutedEventArgs e)
        {
            try
            {
                dg_filter.ItemsSource = new SurveyInfoService().GetChAll(tb_filter1.Text.Trim(), tb_filter2.Text.Trim(), tb_filter3.Text.Trim());
            }
            catch (Exception ex)
            {
                Growl.Error(ex.Message, "");
            }
           
        }

        private void dg_filter_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // When the selection is cleared the method returns early, so the text box keeps the
            // last record's text.
            SurveyInfoDaoModel model = dg_filter.SelectedItem as SurveyInfoDaoModel;
            if (model == null)
            {
                return;
            }
            tb_FilterZh.Text = model.Text_Ch;
        }

        private void Button_Click_start(object sender, RoutedEventArgs e)
        {
            SurveyInfoDaoModel model = dg_filter.SelectedItem as SurveyInfoDaoModel;
            if (model == null)
            {
                return;
            }
            // Nothing opens when no row is selected.
            BrowserHelper.OpenBrowserUrl(model.Url);

        }

        /// <summary>
        /// Marks selected rows with State 1 in one update and reloads with empty filters; with no
        /// row selected the no-selection warning is shown, else the error.
        /// </summary>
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
                        // Rows are changed in place before the update, so they keep State 1 even
                        // if the update throws.
                        rowModel.State = 1;
                        list.Add(rowModel);
                    }
                }
                DbScoped.SugarScope.Updateable(list).ExecuteCommand();
                // The reported count is the size of the whole selection, taken before items of
                // other types are skipped.
                Growl.SuccessGlobal($"成功标记已阅读  {count}  行!!");
                // The reload uses empty filters, so the text in the three filter boxes is not
                // applied to the refreshed list.
                dg_filter.ItemsSource = new SurveyInfoService().GetChAll("", "", "");
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(dg_filter.SelectedItems.Count == 0 ? "您没有选中需要标记的行." : ex.Message);
            }
        }
    }
}

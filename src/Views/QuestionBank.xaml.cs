/*
 * Shows every question bank row from QuestionBankService in a grid and deletes the selected row by
 * ID, reloading the full list after a successful delete.
 */
using HandyControl.Controls;
using SqlSugar.IOC;
using System.Windows;
using System.Windows.Controls;
using FenlaTro.Collector.Constant;
using FenlaTro.Collector.DaoModel;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Service;
using Button = System.Windows.Controls.Button;

namespace FenlaTro.Collector.Views
{
    /// <summary>
    /// QuestionBank.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionBank : System.Windows.Controls.UserControl
    {
        public QuestionBank()
        {
            InitializeComponent();
            dg_filter.ItemsSource = new QuestionBankService().GetAll();
        }

        

        private void button_Click_query(object sender, RoutedEventArgs e)
        {
            // The query button applies no filter; it reads all rows again, which picks up changes
            // made elsewhere.
            dg_filter.ItemsSource = new QuestionBankService().GetAll();
        }

        private void Button_Click_del(object sender, RoutedEventArgs e)
        {
            QuestionBankDaoModel model = dg_filter.SelectedItem as QuestionBankDaoModel;
            // With no row selected, nothing happens and no message is shown.
            if (model != null)
            {

                if (new QuestionBankService().del(model.ID) > 0)
                {
                    // The message names the row by its Url, not its ID.
                    Growl.Success("删除成功 -- 问卷地址 : " + model.Url);
                    dg_filter.ItemsSource = new QuestionBankService().GetAll();
                }
                else
                {
                    Growl.Error("删除失败 -- 问卷地址 : " + model.Url);
                }
            }
        }
    }
}

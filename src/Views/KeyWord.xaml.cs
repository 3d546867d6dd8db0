/*
 * Manages the account's keywords through KeyWordService: the grid is loaded from the server, and
 * each successful add or delete fetches the full list again. Success is judged only by a positive
 * count from the service.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FenlaTro.Collector.Constant;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Service;
using Button = System.Windows.Controls.Button;
using TextBox = HandyControl.Controls.TextBox;
using HandyControl.Controls;

namespace FenlaTro.Collector.Views
{
    /// <summary>
    /// KeyWord.xaml 的交互逻辑
    /// </summary>
    public partial class KeyWord : System.Windows.Controls.UserControl
    {
        public KeyWord()
        {
            InitializeComponent();
            dg_KeyWord.ItemsSource = new KeyWordService().GetAll();
        }

        private void Button_Click_Add(object sender, RoutedEventArgs e)
        {
            // Input made only of whitespace counts as empty and is rejected before any request is
            // sent.
            if (tb_keyWord.Text.Trim().Equals(""))
            {
                Growl.Warning("请输入关键词");
                return;
            }

            // The account is the one Login stored in AccountConstant, and the text is sent
            // trimmed, so " a " is stored as "a".
            if (new KeyWordService().Add(new KeyWordModel { account = AccountConstant.ACCOUNT,keyWord= tb_keyWord.Text.Trim() }) > 0)
            {
                Growl.Success("添加成功 -- 关键词 : " + tb_keyWord.Text.Trim());
                dg_KeyWord.ItemsSource = new KeyWordService().GetAll();
            }
            else
            {
                Growl.Error("添加失败 -- 关键词 : " + tb_keyWord.Text.Trim());
            }
        }

        private void Button_Click_del(object sender, RoutedEventArgs e)
        {
            KeyWordModel model = dg_KeyWord.SelectedItem as KeyWordModel;
            // With no row selected the button does nothing and shows no message.
            if (model != null)
            {

                if (new KeyWordService().del(model.id) > 0)
                {
                    Growl.Success("删除成功 -- 关键词 : " + model.keyWord);
                    dg_KeyWord.ItemsSource = new KeyWordService().GetAll();
                }
                else
                {
                    Growl.Error("删除失败 -- 关键词 : " + model.keyWord);
                }
            }
        }
    }
}

/*
 * Login window that collects the account and password and posts them with a description built from
 * the machine's hardware. On success it stores the returned token, VIP expiry, version and machine
 * code in static AccountConstant fields, which the services read on later requests. Saved
 * credentials are filled in from config.json, and the file is rewritten after each successful
 * login according to the remember checkbox.
 */
using HandyControl.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using FenlaTro.Collector.Common;
using FenlaTro.Collector.Constant;
using FenlaTro.Collector.Model;
using FenlaTro.Collector.Models;
using FenlaTro.Collector.Service;
using Newtonsoft.Json;
using Questionnaire.Model.Dto;
using FenlaTro.SurveyDesktop.Common;
using Button = System.Windows.Controls.Button;
using TextBox = HandyControl.Controls.TextBox;

namespace FenlaTro.Collector.Views
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : HandyControl.Controls.Window
    {
        public Login()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // When no saved user is returned, the fields stay empty.
            UserJson userJson = JsonFileHelper<UserJson>.UserReadr("config.json");
            if (userJson != null)
            {
                UserName.Text = userJson.UserName;
                PassWord.Password = userJson.PassWord;
                ckb_password.IsChecked = userJson.RedPassWord;
            }

        }

        private void button_Click_Login(object sender, RoutedEventArgs e)
        {
            if (UserName.Text.Equals("") || PassWord.Password.Equals(""))
            {
                Growl.WarningGlobal("请输入账号密码.");
                return;
            }
            // MachineCode joins the host name, CPU ID and disk ID into one labelled string, so it
            // differs from machine to machine.
            var data = new
            {
                Account = UserName.Text,
                PassWord = PassWord.Password,
                MachineCode = $"计算机名:{HardwareInfo.GetHostName()},CPU编号:{HardwareInfo.GetCpuID()},硬盘编号:{HardwareInfo.GetHardDiskID()}"
            };
            string res = HttpClientHelper.Login(UrlConstant.ACCOUNT + "studio-login", data);
            // An empty response ends the handler with no message.
            if (!res.Equals(""))
            {
                var result = JsonConvert.DeserializeObject<BaseEntity<AccountToken>>(res);
                // A response without Data is a rejected login: its message is shown and the window
                // stays open.
                if (result.Data != null)
                {
                    if (ckb_password.IsChecked.Value)
                    {
                        JsonFileHelper<UserJson>.UserWrite(new UserJson
                        {
                            UserName = UserName.Text.Trim(),
                            PassWord = PassWord.Password.Trim(),
                            RedPassWord = true,
                            AutoLogin = false,
                        }, "config.json");
                    }
                    else
                    {
                        // With the box unchecked, the saved entry is blanked, so a previously
                        // remembered password is cleared.
                        JsonFileHelper<UserJson>.UserWrite(new UserJson
                        {
                            UserName = "",
                            PassWord = "",
                            RedPassWord = false,
                            AutoLogin = false,
                        }, "config.json");
                    }
                   
                    // These statics must be set before any service call, since KeyWordService
                    // sends TOKEN and ACCOUNT with each request.
                    AccountConstant.TOKEN = result.Data.token;
                    AccountConstant.VIPOVER = result.Data.VipOver;
                    AccountConstant.VERSION = result.Data.Version;
                    AccountConstant.MACHINECODE = result.Data.MachineCode;
                    AccountConstant.ACCOUNT = UserName.Text.Trim();
                    Growl.SuccessGlobal("欢迎使用,今天也要元气满满哟!");
                    // Setting DialogResult closes the window when it was opened with ShowDialog
                    // and returns true to the caller.
                    DialogResult = true;
                }
                else
                {
                    Growl.ErrorGlobal(result.Messge);
                }
            }
        }

    }
}

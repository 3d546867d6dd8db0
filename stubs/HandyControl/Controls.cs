// Stand-in for the HandyControl UI library (not served here): only the members that the
// collector's views use, on plain WPF controls. Growl shows its message in a message box.
using System;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]

namespace HandyControl.Controls
{
    public class Window : System.Windows.Window
    {
    }

    public class TextBox : System.Windows.Controls.TextBox
    {
    }

    /// <summary>
    /// A plain password box: WPF's own one is sealed, so it is held as the content.
    /// </summary>
    public class PasswordBox : System.Windows.Controls.ContentControl
    {
        private readonly System.Windows.Controls.PasswordBox box = new System.Windows.Controls.PasswordBox();

        public PasswordBox()
        {
            Content = box;
        }

        public string Password
        {
            get => box.Password;
            set => box.Password = value;
        }
    }

    public static class InfoElement
    {
        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(InfoElement), new PropertyMetadata(null));

        public static string GetPlaceholder(DependencyObject element) => (string)element.GetValue(PlaceholderProperty);

        public static void SetPlaceholder(DependencyObject element, string value) => element.SetValue(PlaceholderProperty, value);
    }

    /// <summary>
    /// Notifications; callable from any thread, shown on the UI thread.
    /// </summary>
    public static class Growl
    {
        public static void Success(string message, string token = "") => Show(message, MessageBoxImage.Information);

        public static void Warning(string message) => Show(message, MessageBoxImage.Warning);

        public static void Error(string message, string token = "") => Show(message, MessageBoxImage.Error);

        public static void SuccessGlobal(string message) => Show(message, MessageBoxImage.Information);

        public static void WarningGlobal(string message) => Show(message, MessageBoxImage.Warning);

        public static void ErrorGlobal(string message) => Show(message, MessageBoxImage.Error);

        private static void Show(string message, MessageBoxImage image)
        {
            Application.Current?.Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(message, "", MessageBoxButton.OK, image)));
        }
    }
}

/*
 * A settings and about page that fills two text blocks with fixed text and offers buttons to go
 * back, open the pictures page, compose a support email or open a web page. The constructor first
 * builds the XAML controls, then hooks the advertising control's events, then sets the text. Those
 * events switch which of the two ad areas is visible: a delivered ad shows the advertising
 * control, and an ad error falls back to the AdDuplex box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using AdDuplex;

using Microsoft.Phone.Tasks;

namespace FMradio
{
    public partial class Settings : PhoneApplicationPage
    {
        MainPage main = new MainPage();
        // Constructor
        public Settings()
        {
            InitializeComponent();
            new AdDuplex.AdControl();
            // Turning test mode off makes the advertising control request live ads rather than
            // test ads.
            Microsoft.Advertising.Mobile.UI.AdControl.TestMode = false;
            adControl1.AdControlError += new EventHandler<Microsoft.Advertising.Mobile.UI.ErrorEventArgs>(adControl_AdControlError);
            adControl1.NewAd += new EventHandler(adControl_NewAd);
            
           
            About();
            Contact();
        }

        public void adControl_NewAd(object sender, EventArgs e)
        {
            // The handler queues its visibility change on the UI dispatcher so the controls are
            // always updated on the UI thread.
            Deployment.Current.Dispatcher.BeginInvoke( () =>
            {
                adduplexBox.Visibility = Visibility.Collapsed;
                adControl1.Visibility = Visibility.Visible;
            });
        }

        public void adControl_AdControlError(object sender, Microsoft.Advertising.Mobile.UI.ErrorEventArgs e)
        {
            // This mirrors adControl_NewAd: on failure the empty ad control is collapsed and the
            // AdDuplex box takes its place.
            Deployment.Current.Dispatcher.BeginInvoke( () =>
            {
                adControl1.Visibility = Visibility.Collapsed;
                adduplexBox.Visibility = Visibility.Visible;
            });
        }


        private void About()
        {

            textBlock6.Text = "这个软件拥有优美的审美界面, 但通过简单易用的常用功能你可以在你的WP7设备上尽情地享受FM收音机.汉化制作:晨星"
                   + "                                                                          ";
        }
        private void Contact()
        {
            textBlock1.Text = " 更多详细信息,技术支持和软件升级,请访问官方的Facebook页面.欢迎你的反馈建议,并且不要忘了在软件市场里评价我们的软件."
                   + "  --汉化制作:晨星"
                    + "                                                                                          ";
        }

        private void LocalRadioBt_Click(object sender, RoutedEventArgs e)
        {
            // This returns to the previous page in the back stack rather than pushing a new one.
            NavigationService.GoBack();
        }

        
        private void hyperlinkButton1_Click(object sender, RoutedEventArgs e)
        {
            // This opens the phone's email composer with recipient and subject filled in, and the
            // user sends it from there.
            EmailComposeTask emailComposeTask = new EmailComposeTask();
            emailComposeTask.To = "support@radio.example";
            emailComposeTask.Body = "";
            emailComposeTask.Cc = "";
            emailComposeTask.Subject = "WP7 FM Radio LT";
            emailComposeTask.Show();
        }

        private void hyperlinkButton2_Click(object sender, RoutedEventArgs e)
        {
         WebBrowserTask webBrowserTask1 = new WebBrowserTask();
         webBrowserTask1.URL = "http://radio.example/info";
         webBrowserTask1.Show();

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The path is relative to the app package, so Pictures.xaml must sit at its root.
            NavigationService.Navigate(new Uri("/Pictures.xaml", UriKind.Relative));
        }
    }
}

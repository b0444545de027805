/*
 * Checks the settings page reached from the radio page's SettingsBt: its text and ads, the way
 * back to the radio page, the mail and web launchers, and the pictures page with the back key.
 * Each test starts a fresh radio page and taps tuneUp first, so a station of 87.6 rather than the
 * default 87.5 shows which state carried across.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Devices;
using Microsoft.Devices.Radio;
using WindowsPhone;
using Xunit;

namespace FMradio.Tests
{
    public class SettingsPageTests
    {
        static Settings OpenSettings()
        {
            RadioPageTests.Start();
            // Tuning to 87.6 before leaving makes the hub title checked below tell this station
            // apart from the starting one.
            Phone.Tap("tuneUp");
            Phone.Tap("SettingsBt");
            return (Settings)Phone.Page;
        }

        [Fact]
        public void SettingsButtonOpensAboutAndContact()
        {
            var page = OpenSettings();
            Assert.StartsWith("这个软件拥有优美的审美界面", page.textBlock6.Text);
            Assert.StartsWith(" 更多详细信息", page.textBlock1.Text);
            Assert.Equal("wp7 fm radio 87.6", MediaHistory.Instance.NowPlaying.Title);
            Assert.Equal(Visibility.Collapsed, page.adControl1.Visibility);
            Assert.Equal(Visibility.Visible, page.adduplexBox.Visibility);
        }

        [Fact]
        public void LocalRadioReturnsToTheSameRadioPageLoadedAgain()
        {
            var radio = RadioPageTests.Start();
            Phone.Tap("tuneUp");
            Phone.Tap("radioOff");
            Phone.Tap("SettingsBt");
            Phone.Tap("LocalRadioBt");
            // The very same MainPage instance comes back and loads again: the power switched off
            // before leaving is on once more, while the tuned 87.6 survives.
            Assert.Same(radio, Phone.Page);
            Assert.Equal("87.6", radio.stationNum.Text);
            Assert.Equal(RadioPowerMode.On, FMRadio.Instance.PowerMode);
        }

        [Fact]
        public void EmailLinkOpensTheMailComposer()
        {
            OpenSettings();
            Phone.Tap("hyperlinkButton1");
            Assert.Equal("mail composer: to support@radio.example, subject \"WP7 FM Radio LT\"", Phone.Opened);
        }

        [Fact]
        public void WebLinkOpensTheBrowser()
        {
            OpenSettings();
            Phone.Tap("hyperlinkButton2");
            Assert.Equal("browser: http://radio.example/info", Phone.Opened);
        }

        [Fact]
        public void PicturesOpensAndTheBackKeyReturns()
        {
            var settings = OpenSettings();
            Phone.Tap("button1");
            Assert.Equal("Pictures", ((TextBlock)Phone.Page.FindName("PageTitle")).Text);
            // The first Back pops to the settings page and the second to the radio page; the stack
            // is not empty either time, so the app stays open.
            Phone.Back();
            Assert.Same(settings, Phone.Page);
            Phone.Back();
            Assert.IsType<MainPage>(Phone.Page);
            Assert.False(Phone.Closed);
        }
    }
}

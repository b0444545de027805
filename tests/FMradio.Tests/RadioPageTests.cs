using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Devices;
using Microsoft.Devices.Radio;
using WindowsPhone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FMradio.Tests
{
    public class RadioPageTests
    {
        /// <summary>
        /// Expected meter colours, compared by ARGB with the TextBox's brush in Meter.
        /// </summary>
        static readonly Color Green = Color.FromArgb(255, 0, 255, 0);
        static readonly Color Yellow = Color.FromArgb(255, 255, 216, 0);
        static readonly Color Red = Color.FromArgb(255, 255, 0, 0);

        // the phone starts the app, and its frame opens the radio page
        internal static MainPage Start(RadioRegion region = RadioRegion.US)
        {
            // Reset comes first, because the dispatcher, radio, hub and Closed flag are statics
            // left over from the previous test.
            Phone.Reset();
            // Set before the page loads, so the page sees this region when it picks its region
            // button.
            FMRadio.Instance.CurrentRegion = region;
            new App().RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            // Runs the work queued while loading, such as the ad control's error callback, before
            // anything is asserted.
            Phone.Run();
            return (MainPage)Phone.Page;
        }

        // what the page shows after each of count taps
        static string[] Taps(string name, int count) =>
            Enumerable.Range(0, count).Select(_ => { Phone.Tap(name); return ((MainPage)Phone.Page).stationNum.Text; }).ToArray();

        // the 0.1 MHz grid from first to last, in tenths
        static string[] Grid(int first, int last) =>
            Enumerable.Range(0, Math.Abs(last - first) + 1).Select(i => ((first + Math.Sign(last - first) * i) / 10.0).ToString()).ToArray();

        static Color Meter(MainPage page) => ((SolidColorBrush)page.textBox1.Foreground).Color;

        [Fact]
        public void StartShowsTheRadioPageWithTheRadioOn()
        {
            var page = Start();
            Assert.Same(page, ((App)Application.Current).RootFrame.Content);
            Assert.Equal(RadioPowerMode.On, FMRadio.Instance.PowerMode);
            Assert.True(page.radioUSA.IsChecked);
            Assert.False(page.radioJapan.IsChecked);
            Assert.Equal("87.5", page.stationNum.Text);
            Assert.Equal("∞", page.textBox1.Text);
        }

        [Fact]
        public void RegionButtonFollowsTheRadiosRegion()
        {
            Assert.True(Start(RadioRegion.Japan).radioJapan.IsChecked);
            // EU has no button of its own: the test expects USA checked and the radio switched to
            // US.
            Assert.True(Start(RadioRegion.EU).radioUSA.IsChecked);
            Assert.Equal(RadioRegion.US, FMRadio.Instance.CurrentRegion);
        }

        [Fact]
        public void TuneUpWalksTheUsBandAndWrapsPast108()
        {
            var page = Start();
            // Grid(876, 1080) gives the 205 steps from 87.6 to 108 (108.0 prints as "108"), and
            // one more tap wraps to 87.5, so 206 taps in all.
            Assert.Equal(Grid(876, 1080).Concat(new[] { "87.5" }), Taps("tuneUp", 206));
            Assert.Equal(87.5, FMRadio.Instance.Frequency);
            Phone.Tap("tuneUp");
            Assert.Equal(87.6, FMRadio.Instance.Frequency);
            Phone.Wait(1);
            // The slider follows on the timer tick, not on the tap: 87.6 − 87.5 gives 0.1, the
            // distance from the bottom of the US band, compared to one decimal place.
            Assert.Equal(0.1, page.slider1.Value, 1);
        }

        [Fact]
        public void TuneDownWrapsBelow875AndWalksTheUsBand()
        {
            Start();
            // Down from 87.5 wraps straight to 108, then Grid(1079, 875) walks down 205 steps back
            // to 87.5, so 1 + 205 = 206 taps.
            Assert.Equal(new[] { "108" }.Concat(Grid(1079, 875)), Taps("tuneDown", 206));
            Assert.Equal(87.5, FMRadio.Instance.Frequency);
        }

        [Fact]
        public void JapanSwitchesTheRegionAndTheBandTuningWalks()
        {
            var page = Start();
            Phone.Tap("radioJapan");
            Assert.Equal(RadioRegion.Japan, FMRadio.Instance.CurrentRegion);
            // Up from 87.5 takes 15 taps to 89; the next wraps to 76.1, and Grid(761, 890) climbs
            // 130 steps back to 89; one more wraps again: 15 + 130 + 1 = 146.
            var up = Grid(876, 890).Concat(Grid(761, 890)).Concat(new[] { "76.1" });
            Assert.Equal(up, Taps("tuneUp", 146));
            Assert.Equal(Grid(899, 890), Taps("tuneDown", 10));
            Assert.Equal(89.0, FMRadio.Instance.Frequency);
            Phone.Wait(1);
            // 12.9 is 89.0 − 76.1, the distance from the bottom of the Japan band.
            Assert.Equal(12.9, page.slider1.Value, 1);
            Phone.Tap("radioUSA");
            Assert.Equal(RadioRegion.US, FMRadio.Instance.CurrentRegion);
            Assert.False(page.radioJapan.IsChecked);
        }

        [Fact]
        public void OffMakesTuningIgnoreTapsAndTheMeterReadOff()
        {
            var page = Start();
            Phone.Tap("radioOff");
            Assert.Equal(RadioPowerMode.Off, FMRadio.Instance.PowerMode);
            Phone.Tap("tuneUp");
            Phone.Tap("tuneDown");
            // One second lets the page's timer tick, which is when the meter turns to Off in red.
            Phone.Wait(1);
            Assert.Equal(87.5, FMRadio.Instance.Frequency);
            Assert.Equal("Off", page.textBox1.Text);
            Assert.Equal(Red, Meter(page));
            Phone.Tap("radioOn");
            Assert.Equal(RadioPowerMode.On, FMRadio.Instance.PowerMode);
            // Once the radio is back on, tuning works again from the unchanged 87.5.
            Assert.Equal(new[] { "87.6" }, Taps("tuneUp", 1));
        }

        [Fact]
        public void EveryTickShowsTheRadiosFrequencyAndSignal()
        {
            var page = Start();
            FMRadio.Instance.Frequency = 101.1;
            // The NotEqual check after 0.9 s shows that the meter changes only on the tick at the
            // next whole second, not when the signal is set; each case's text differs from the one
            // before, so that check is meaningful.
            foreach (var (signal, shown, colour) in new[] { (2.0, "85.9", Green), (2.5, "23.4", Yellow), (2.7, "Low", Red), (1.0, "∞", Green) })
            {
                FMRadio.Instance.SignalStrength = signal;
                Phone.Wait(0.9);
                Assert.NotEqual(shown, page.textBox1.Text);
                Phone.Wait(0.1);
                Assert.Equal(shown, page.textBox1.Text);
                Assert.Equal(colour, Meter(page));
            }
            // A frequency set on the radio directly also reaches the station display on the tick.
            Assert.Equal("101.1", page.stationNum.Text);
        }

        [Fact]
        public void BackKeyPutsTheStationIntoTheHubAndClosesTheApp()
        {
            Start();
            // On the first page the frame has no back stack, so the back key both writes the
            // station to the hub and sets Phone.Closed.
            Phone.Back();
            var item = MediaHistory.Instance.NowPlaying;
            Assert.Equal("wp7 fm radio 87.5", item.Title);
            Assert.Equal("WP7 FM Radio Lt", item.Source);
            // Rewound before reading the two-byte JPEG start-of-image marker, FF D8.
            item.ImageStream.Position = 0;
            Assert.Equal(new[] { 0xFF, 0xD8 }, new[] { item.ImageStream.ReadByte(), item.ImageStream.ReadByte() });
            // Exactly one recent play is written, and it is the same object as NowPlaying.
            Assert.Same(item, MediaHistory.Instance.RecentPlays.Single());
            Assert.True(Phone.Closed);
        }

        [Fact]
        public void LostFocusPutsTheStationIntoTheHub()
        {
            Start();
            Phone.Tap("tuneUp");
            Assert.Null(MediaHistory.Instance.NowPlaying);
            // Phone.Tap raises tuneUp's LostFocus before tuneDown's click, so the station written
            // is still 87.6, not the 87.5 that the click then tunes to.
            Phone.Tap("tuneDown");
            Assert.Equal("wp7 fm radio 87.6", MediaHistory.Instance.NowPlaying.Title);
            Assert.False(Phone.Closed);
        }

        [Fact]
        public void AdDuplexTakesTheFailedAdsPlaceUntilANewAd()
        {
            var page = Start();
            // The stub ad control reports an error just after it is created, so Start already
            // leaves the Microsoft ad hidden and AdDuplex shown.
            Assert.Equal(Visibility.Collapsed, page.adControl1.Visibility);
            Assert.Equal(Visibility.Visible, page.adduplexBox.Visibility);
            // The stub never raises NewAd, hence the direct call to the page's handler.
            page.adControl_NewAd(page.adControl1, EventArgs.Empty);
            Phone.Run();
            Assert.Equal(Visibility.Visible, page.adControl1.Visibility);
            Assert.Equal(Visibility.Collapsed, page.adduplexBox.Visibility);
        }

        [Fact]
        public void RainbowRunsFromLoadedAndATapOnTheFrequencyToggles()
        {
            var page = Start();
            // Both storyboards are page resources that run from Loaded; a tap on the frequency
            // text toggles them together.
            var rainbow = new[] { "rainbowDark", "rainbowBright" }.Select(n => (Storyboard)page.Resources[n]).ToArray();
            Assert.All(rainbow, s => Assert.Equal(ClockState.Active, s.State));
            Phone.Tap("stationNum");
            // TogglePlayPause pauses an active storyboard, and the second tap resumes the paused
            // one.
            Assert.All(rainbow, s => Assert.Equal(ClockState.Paused, s.State));
            Phone.Tap("stationNum");
            Assert.All(rainbow, s => Assert.Equal(ClockState.Active, s.State));
        }
    }
}

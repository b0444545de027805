/*
 * Runs a one-page FM radio screen on top of the shared FMRadio tuner. The constructor switches
 * between two banner areas on ad events and starts a one-second DispatcherTimer whose Update
 * refreshes the frequency text, slider position and signal readout. The field stationValue carries
 * the tuned frequency between handlers: a region button seeds it from fmRadio.Frequency, the tune
 * buttons step it by 0.1 with wrap-around, StationAdjust rounds it, and only then is it written
 * back to the tuner. Leaving the page, losing focus or opening settings renders the layout to a
 * JPEG and posts it with the frequency text to the phone's media history.
 */
using System;
using System.Windows;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;
using Microsoft.Devices;
using Microsoft.Devices.Radio;
using Microsoft.Phone.Shell;
using Microsoft.Advertising;
using Microsoft.Advertising.Mobile.UI;
using AdDuplex;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FMradio
{
    public partial class MainPage : PhoneApplicationPage
    {
        //Global Vars
        public FMRadio fmRadio = FMRadio.Instance;
        public IsolatedStorageSettings iSetting = IsolatedStorageSettings.ApplicationSettings;
        public int seconds;
        /// <summary>
        /// Frequency the tune buttons step, kept apart from fmRadio.Frequency. It is seeded from
        /// the tuner when a region button is checked and written back to the tuner only after
        /// StationAdjust has rounded it. Update positions slider1 from this field, not from the
        /// tuner.
        /// </summary>
        public double stationValue;
        /// <summary>
        /// Slider maximum while the US region is selected. radioUSA_Checked copies it into
        /// slider1.Maximum, and the downward US wrap in tuneDown_Click moves the slider to that
        /// Maximum.
        /// </summary>
        public double usReg = 20.75;
        /// <summary>
        /// Slider maximum while Japan is selected, applied by radioJapan_Checked.
        /// </summary>
        public double japReg = 14.5;

        /// <summary>
        /// InitializeComponent has to run first so that adControl1, LayoutRoot and the other named
        /// XAML elements exist before handlers are attached to them.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            new AdDuplex.AdControl();

            // With TestMode false the ad control asks for live ads rather than test ads.
            Microsoft.Advertising.Mobile.UI.AdControl.TestMode = false;

            //Ad Control Listener
            adControl1.AdControlError += new EventHandler<Microsoft.Advertising.Mobile.UI.ErrorEventArgs>(adControl_AdControlError);
            // Together with the error handler above, these events switch between the two ad areas:
            // a delivered ad shows adControl1, and a failed request falls back to adduplexBox.
            adControl1.NewAd += new EventHandler(adControl_NewAd);


            //DispatchTimer
            var timer = new System.Windows.Threading.DispatcherTimer();
            // A DispatcherTimer raises Tick on the UI thread, so OnTimerTick can change controls
            // directly. The one-second interval sets how often the frequency and signal readouts
            // refresh, and each refresh also runs a full garbage collection.
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += OnTimerTick;
            timer.Start();

        }

        //Ad Code

        public void adControl_NewAd(object sender, EventArgs e)
        {
            // BeginInvoke queues the change on the UI dispatcher, so the controls are touched on
            // the UI thread whichever thread raised the event. The fallback box is collapsed in
            // the same step, so only one ad area is visible at a time.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.adduplexBox.Visibility = Visibility.Collapsed;
                this.adControl1.Visibility = Visibility.Visible;
            });
        }

        public void adControl_AdControlError(object sender, Microsoft.Advertising.Mobile.UI.ErrorEventArgs e)
        {
            // Mirror of adControl_NewAd. On any ad error the ad control is collapsed and the
            // fallback box is shown, again through the UI dispatcher.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                this.adControl1.Visibility = Visibility.Collapsed;
                this.adduplexBox.Visibility = Visibility.Visible;
            });
        }

        /// <summary>
        /// Runs when the page has loaded and puts it into a consistent first state: power on,
        /// region button matching the tuner, readout computed.
        /// </summary>
        public void LocalFMRadio_Loaded(object sender, RoutedEventArgs e)
        {

            // A frequency text of "0" is replaced by 87.5, the same value the US handlers use as
            // the bottom of their range and their wrap target.
            if (stationNum.Text == "0")
            {
                stationNum.Text = "87.5";
            }
            // Setting IsChecked to true raises the toggle's Checked event, so the tuner is powered
            // on before the region and signal steps below.
            radioOn.IsChecked = true;
            // checkRegion checks a region button. That button's Checked handler sets the slider
            // maximum and seeds stationValue, so the tune buttons start from the tuner's
            // frequency.
            checkRegion();
            // Computed last so the readout reflects the power state set just above, without
            // waiting for the first timer tick.
            SignalPower();

        }

        /// <summary>
        /// Powers the tuner on and lets both tune buttons receive taps again. IsHitTestVisible only
        /// controls whether taps reach the buttons and leaves IsEnabled unchanged.
        /// </summary>
        public void radioOn_Checked(object sender, RoutedEventArgs e)
        {
            fmRadio.PowerMode = RadioPowerMode.On;
            tuneDown.IsHitTestVisible = true;
            tuneUp.IsHitTestVisible = true;
        }

        /// <summary>
        /// Reverse of radioOn_Checked: the tuner is powered off and both tune buttons ignore taps,
        /// so stationValue cannot be stepped while the radio is off.
        /// </summary>
        public void radioOff_Checked(object sender, RoutedEventArgs e)
        {
            fmRadio.PowerMode = RadioPowerMode.Off;
            tuneDown.IsHitTestVisible = false;
            tuneUp.IsHitTestVisible = false;
        }

        /// <summary>
        /// Called once a second by the DispatcherTimer started in the constructor.
        /// </summary>
        public void OnTimerTick(Object sender, EventArgs args)
        {
            Update();
        }


        /// <summary>
        /// Per-tick refresh. It recomputes the signal readout, shows the tuner's actual frequency,
        /// moves the slider to match stationValue and forces a layout pass and a garbage
        /// collection.
        /// </summary>
        public void Update()
        {
            //Update frequency and Signal Strength on ticker
            SignalPower();
            // The text comes from the tuner, not from stationValue. Any text written by the tune
            // handlers is therefore replaced within a second by what fmRadio.Frequency reports.
            stationNum.Text = fmRadio.Frequency.ToString();
            // The slider holds an offset from the bottom of the region's range. With US and
            // stationValue 95.3 it is set to 95.3 - 87.5, about 7.8. With Japan and stationValue
            // 80.0 it is set to 80.0 - 76.1, about 3.9.
            slider1.Value = stationValue - (fmRadio.CurrentRegion == RadioRegion.Japan ? 76.1 : 87.5);
            this.LocalFMRadio.UpdateLayout();
            GC.Collect(); //garbage collect function

        }

        /// <summary>
        /// Builds the signal readout in textBox1 from fmRadio.SignalStrength. The number sets both
        /// the text and its colour. Later checks override earlier ones in order: the value bands,
        /// then "Low", then the infinity sign, and finally "Off" when the power toggle is not
        /// checked.
        /// </summary>
        public void SignalPower()
        {
            // The shown number is 100 * (1 - ln(strength)) * 2.8 with one decimal, so a larger
            // strength gives a smaller number. Strength 2 gives (100 - 69.3) * 2.8 = 86.0.
            // Strength e (about 2.718) gives 0.0. Strength 1 gives 280.0.
            textBox1.Text = ((Math.Log(fmRadio.SignalStrength) * (-100) + 100) * 2.8).ToString("0.0");
            // The same formula again, as a number for the threshold tests below. The text above
            // and this value come from two separate reads of SignalStrength.
            var signalDouble = (Math.Log(fmRadio.SignalStrength) * (-100) + 100) * 2.8;
            // Colour bands: above 50 is green, above 20 up to 50 is amber, and 20 or below is red.
            // Strength 2 (86.0) is green. Strength 2.5 gives 100 * (1 - 0.916) * 2.8, about 23.4,
            // which is amber.
            if (signalDouble > 50)
            {
                textBox1.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 255, 0));
            }
            else if (signalDouble > 20)
            {
                textBox1.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 216, 0));
            }
            else
            {
                textBox1.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }

            // At 12 or below the number is replaced by "Low". The colour stays the red set above,
            // since every value here is in the red band.
            if (signalDouble <= 12)
            {
                textBox1.Text = "Low";
            }

            // Above 100 the number is replaced by the infinity sign and the colour stays green. A
            // strength of 1 (280) ends here. So does a strength of 0: ln(0) is negative infinity,
            // so the formula gives positive infinity, which is greater than 100.
            if (signalDouble > 100)
            {
                textBox1.Text = "∞";
            }

            // This check comes after all the value checks, so "Off" in red replaces any text and
            // colour chosen above whenever radioOn is unchecked. GetValueOrDefault treats a null
            // IsChecked as false, so an indeterminate toggle also shows "Off".
            if (!radioOn.IsChecked.GetValueOrDefault())
            {
                textBox1.Text = "Off";
                textBox1.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }

            if (textBox1.Text == "Infinity")
            {
                textBox1.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }


        }

        /// <summary>
        /// Checks the region radio button that matches the tuner's current region. The button's
        /// Checked handler then sets the slider range and stationValue. US and Japan keep their
        /// region. EU is shown and stored as US. Any other region leaves the tuner untouched and
        /// sets radioUSA's IsChecked to null.
        /// </summary>
        public void checkRegion()
        {
            switch (fmRadio.CurrentRegion)
            {
                case RadioRegion.US:
                    radioUSA.IsChecked = true; //US
                    fmRadio.CurrentRegion = RadioRegion.US;
                    break;
                // EU is folded into US: the US button is checked and the tuner's region is
                // overwritten with US, so afterwards the tune handlers' non-Japan branch and its
                // 87.5 to 108.0 range apply.
                case RadioRegion.EU:
                    radioUSA.IsChecked = true;
                    fmRadio.CurrentRegion = RadioRegion.US;
                    break;
                case RadioRegion.Japan:
                    radioJapan.IsChecked = true;
                    fmRadio.CurrentRegion = RadioRegion.Japan;
                    break;

                // For a region not listed above, the US button is set to the indeterminate state
                // and no Checked handler fires from here. The slider range and stationValue keep
                // whatever values they had.
                default:
                    radioUSA.IsChecked = null;
                    break;
            }
        }

        /// <summary>
        /// Switches the page to the US range. The slider maximum becomes usReg and the tuner region
        /// is set to US. stationValue is then seeded from the tuner's frequency, so the next tune
        /// step starts from where the radio is. A reported frequency of 0 is replaced by 87.5, with
        /// the slider at 0.1.
        /// </summary>
        public void radioUSA_Checked(object sender, RoutedEventArgs e)
        {
            slider1.Maximum = usReg;
            fmRadio.CurrentRegion = RadioRegion.US;
            stationValue = fmRadio.Frequency;
            // The exact comparison with 0 only catches a frequency read as exactly zero. Any other
            // value, inside the US range or not, is kept as it is.
            if (stationValue == 0)
            {
                stationValue = 87.5;
                stationNum.Text = "87.5";
                slider1.Value = 0.1;
            }
            // Refreshes the readout right away instead of waiting up to a second for the timer.
            SignalPower();
        }

        /// <summary>
        /// Same steps as radioUSA_Checked for Japan. The slider maximum becomes japReg, and when
        /// the tuner reports 0 the starting value is 76.1, shown as "76.10", with the slider at
        /// 0.1.
        /// </summary>
        public void radioJapan_Checked(object sender, RoutedEventArgs e)
        {
            slider1.Maximum = japReg;
            fmRadio.CurrentRegion = RadioRegion.Japan;
            stationValue = fmRadio.Frequency;
            if (stationValue == 0)
            {
                stationValue = 76.1;
                stationNum.Text = "76.10";
                slider1.Value = 0.1;
            }
            SignalPower();
        }


        /// <summary>
        /// Steps up by 0.1 in the current region. stationValue and slider1 move together, and a
        /// value past the top of the range wraps to the bottom. StationAdjust rounds the value
        /// before it is written to fmRadio.Frequency, so the tuner never receives the raw
        /// floating-point sum.
        /// </summary>
        public void tuneUp_Click(object sender, RoutedEventArgs e)
        {
            if (fmRadio.CurrentRegion == RadioRegion.Japan)
            {
                stationValue = stationValue + 0.1;
                slider1.Value = slider1.Value + 0.1;
                // This text shows the raw sum before rounding. Update overwrites it from the tuner
                // on the next tick.
                stationNum.Text = stationValue + "";
                // Japan upward wrap: a step that passes 89.0 starts over at 76.1 with the slider
                // at 0.1. For example, 89.0 + 0.1 = 89.1 becomes 76.1.
                if (stationValue > 89.00)
                {
                    slider1.Value = 0.1;
                    stationValue = 76.1;
                    stationNum.Text = stationValue + "";
                }
                // StationAdjust runs after the wrap check so it also normalises the wrapped value,
                // and it must run before the tuner is set.
                StationAdjust();
                fmRadio.Frequency = stationValue;
                // Only the Japan branch refreshes the readout at once. In the US branch the
                // readout waits for the next timer tick.
                SignalPower();

            }
            else
            {
                //USA
                stationValue = stationValue + 0.1;
                slider1.Value = slider1.Value + 0.1;
                stationNum.Text = stationValue + "";
                // US upward wrap: a value above 108.0 restarts at 87.5 with the slider at 0. For
                // example, 108.0 + 0.1 = 108.1 becomes 87.5.
                if (stationValue > 108.0)
                {
                    slider1.Value = 0;
                    stationValue = 87.5;
                    stationNum.Text = stationValue + "";
                }
                StationAdjust();
                fmRadio.Frequency = stationValue;

            }
        }

        /// <summary>
        /// Mirror of tuneUp_Click. It subtracts 0.1 from stationValue and the slider, wraps from
        /// below the bottom of the range to the top, rounds through StationAdjust and then writes
        /// the tuner.
        /// </summary>
        public void tuneDown_Click(object sender, RoutedEventArgs e)
        {
            if (fmRadio.CurrentRegion == RadioRegion.Japan)
            {
                slider1.Value = slider1.Value - 0.1;
                stationValue = stationValue - 0.1;
                stationNum.Text = stationValue + "";
                // Japan downward wrap: below 76.1 the value jumps to 89.9 with the slider at
                // 19.75. For example, 76.1 - 0.1 = 76.0 becomes 89.9.
                if (stationValue < 76.1)
                {
                    slider1.Value = 19.75;
                    stationValue = 89.9;
                    stationNum.Text = stationValue + "";
                }
                StationAdjust();

                // The tuner receives the value after StationAdjust has rounded it, not the raw
                // difference.
                fmRadio.Frequency = stationValue;

            }
            else
            {
                //USA
                stationValue = stationValue - 0.1;
                slider1.Value = slider1.Value - 0.1;
                stationNum.Text = stationValue + "";
                // US downward wrap: below 87.5 the value jumps to 108.0 and the slider to its
                // current Maximum, which is usReg once radioUSA_Checked has run. For example, 87.5
                // - 0.1 = 87.4 becomes 108.0.
                if (stationValue < 87.5)
                {
                    slider1.Value = slider1.Maximum;
                    stationValue = 108.0;
                    stationNum.Text = stationValue + "";
                }
                StationAdjust();

                fmRadio.Frequency = stationValue;

            }
        }


        /// <summary>
        /// Normalises stationValue in place and sizes the frequency text; both tune handlers call
        /// it between stepping and writing fmRadio.Frequency. It rounds to one decimal, picks the
        /// font size from the rounded value, and then runs a chain of range checks. Each check
        /// moves a value lying slightly below a tenth up to that tenth. Only stationValue and
        /// stationNum's font settings change; the text itself is not rewritten here.
        /// </summary>
        public void StationAdjust()
        {
            //station number adjustment
            stationValue = Math.Round(stationValue, 1);
            // Below 100 the text uses size 147. Above 100 it uses 125 and is left-aligned. At
            // exactly 100.0 neither branch runs, so the previous size and alignment stay. This
            // method never resets the alignment, so once set to Left it stays Left here.
            if (stationValue < 100)
            {
                stationNum.FontSize = 147;
            }
            if (stationValue > 100)
            {
                stationNum.FontSize = 125;
                stationNum.TextAlignment = TextAlignment.Left;
            }

            // Each check in the chain tests v < X and v >= X - 0.0999 and then sets v to X. For
            // example, 95.29999 passes the 95.3 check and becomes 95.3. A value equal to the
            // literal 95.3 fails the < test and is left alone. The checks run from high to low,
            // and a value set by one check lies above every later range, so at most one check
            // changes the value.
            if (stationValue < 108.0 && stationValue >= 107.9001) { stationValue = 108.0; }
            if (stationValue < 107.9 && stationValue >= 107.8001) { stationValue = 107.9; }
            if (stationValue < 107.8 && stationValue >= 107.7001) { stationValue = 107.8; }
            if (stationValue < 107.7 && stationValue >= 107.6001) { stationValue = 107.7; }
            if (stationValue < 107.6 && stationValue >= 107.5001) { stationValue = 107.6; }
            if (stationValue < 107.5 && stationValue >= 107.4001) { stationValue = 107.5; }
            if (stationValue < 107.4 && stationValue >= 107.3001) { stationValue = 107.4; }
            if (stationValue < 107.3 && stationValue >= 107.2001) { stationValue = 107.3; }
            if (stationValue < 107.2 && stationValue >= 107.1001) { stationValue = 107.2; }
            if (stationValue < 107.1 && stationValue >= 107.0001) { stationValue = 107.1; }
            if (stationValue < 107.0 && stationValue >= 107.9001) { stationValue = 107.0; }

            if (stationValue < 106.9 && stationValue >= 106.8001) { stationValue = 106.9; }
            if (stationValue < 106.8 && stationValue >= 106.7001) { stationValue = 106.8; }
            if (stationValue < 106.7 && stationValue >= 106.6001) { stationValue = 106.7; }
            if (stationValue < 106.6 && stationValue >= 106.5001) { stationValue = 106.6; }
            if (stationValue < 106.5 && stationValue >= 106.4001) { stationValue = 106.5; }
            if (stationValue < 106.4 && stationValue >= 106.3001) { stationValue = 106.4; }
            if (stationValue < 106.3 && stationValue >= 106.2001) { stationValue = 106.3; }
            if (stationValue < 106.2 && stationValue >= 106.1001) { stationValue = 106.2; }
            if (stationValue < 106.1 && stationValue >= 106.0001) { stationValue = 106.1; }
            if (stationValue < 106.0 && stationValue >= 106.9001) { stationValue = 106.0; }

            if (stationValue < 105.9 && stationValue >= 105.8001) { stationValue = 105.9; }
            if (stationValue < 105.8 && stationValue >= 105.7001) { stationValue = 105.8; }
            if (stationValue < 105.7 && stationValue >= 105.6001) { stationValue = 105.7; }
            if (stationValue < 105.6 && stationValue >= 105.5001) { stationValue = 105.6; }
            if (stationValue < 105.5 && stationValue >= 105.4001) { stationValue = 105.5; }
            if (stationValue < 105.4 && stationValue >= 105.3001) { stationValue = 105.4; }
            if (stationValue < 105.3 && stationValue >= 105.2001) { stationValue = 105.3; }
            if (stationValue < 105.2 && stationValue >= 105.1001) { stationValue = 105.2; }
            if (stationValue < 105.1 && stationValue >= 105.0001) { stationValue = 105.1; }
            if (stationValue < 105.0 && stationValue >= 105.9001) { stationValue = 105.0; }

            if (stationValue < 104.9 && stationValue >= 104.8001) { stationValue = 104.9; }
            if (stationValue < 104.8 && stationValue >= 104.7001) { stationValue = 104.8; }
            if (stationValue < 104.7 && stationValue >= 104.6001) { stationValue = 104.7; }
            if (stationValue < 104.6 && stationValue >= 104.5001) { stationValue = 104.6; }
            if (stationValue < 104.5 && stationValue >= 104.4001) { stationValue = 104.5; }
            if (stationValue < 104.4 && stationValue >= 104.3001) { stationValue = 104.4; }
            if (stationValue < 104.3 && stationValue >= 104.2001) { stationValue = 104.3; }
            if (stationValue < 104.2 && stationValue >= 104.1001) { stationValue = 104.2; }
            if (stationValue < 104.1 && stationValue >= 104.0001) { stationValue = 104.1; }
            if (stationValue < 104.0 && stationValue >= 103.9001) { stationValue = 104.0; }

            if (stationValue < 103.9 && stationValue >= 103.8001) { stationValue = 103.9; }
            if (stationValue < 103.8 && stationValue >= 103.7001) { stationValue = 103.8; }
            if (stationValue < 103.7 && stationValue >= 103.6001) { stationValue = 103.7; }
            if (stationValue < 103.6 && stationValue >= 103.5001) { stationValue = 103.6; }
            if (stationValue < 103.5 && stationValue >= 103.4001) { stationValue = 103.5; }
            if (stationValue < 103.4 && stationValue >= 103.3001) { stationValue = 103.4; }
            if (stationValue < 103.3 && stationValue >= 103.2001) { stationValue = 103.3; }
            if (stationValue < 103.2 && stationValue >= 103.1001) { stationValue = 103.2; }
            if (stationValue < 103.1 && stationValue >= 103.0001) { stationValue = 103.1; }
            if (stationValue < 103.0 && stationValue >= 102.9001) { stationValue = 103.0; }

            if (stationValue < 102.9 && stationValue >= 102.8001) { stationValue = 102.9; }
            if (stationValue < 102.8 && stationValue >= 102.7001) { stationValue = 102.8; }
            if (stationValue < 102.7 && stationValue >= 102.6001) { stationValue = 102.7; }
            if (stationValue < 102.6 && stationValue >= 102.5001) { stationValue = 102.6; }
            if (stationValue < 102.5 && stationValue >= 102.4001) { stationValue = 102.5; }
            if (stationValue < 102.4 && stationValue >= 102.3001) { stationValue = 102.4; }
            if (stationValue < 102.3 && stationValue >= 102.2001) { stationValue = 102.3; }
            if (stationValue < 102.2 && stationValue >= 102.1001) { stationValue = 102.2; }
            if (stationValue < 102.1 && stationValue >= 102.0001) { stationValue = 102.1; }
            if (stationValue < 102.0 && stationValue >= 101.9001) { stationValue = 102.0; }

            if (stationValue < 101.9 && stationValue >= 101.8001) { stationValue = 101.9; }
            if (stationValue < 101.8 && stationValue >= 101.7001) { stationValue = 101.8; }
            if (stationValue < 101.7 && stationValue >= 101.6001) { stationValue = 101.7; }
            if (stationValue < 101.6 && stationValue >= 101.5001) { stationValue = 101.6; }
            if (stationValue < 101.5 && stationValue >= 101.4001) { stationValue = 101.5; }
            if (stationValue < 101.4 && stationValue >= 101.3001) { stationValue = 101.4; }
            if (stationValue < 101.3 && stationValue >= 101.2001) { stationValue = 101.3; }
            if (stationValue < 101.2 && stationValue >= 101.1001) { stationValue = 101.2; }
            if (stationValue < 101.1 && stationValue >= 101.0001) { stationValue = 101.1; }
            if (stationValue < 101.0 && stationValue >= 100.9001) { stationValue = 101.0; }

            if (stationValue < 100.9 && stationValue >= 100.8001) { stationValue = 100.9; }
            if (stationValue < 100.8 && stationValue >= 100.7001) { stationValue = 100.8; }
            if (stationValue < 100.7 && stationValue >= 100.6001) { stationValue = 100.7; }
            if (stationValue < 100.6 && stationValue >= 100.5001) { stationValue = 100.6; }
            if (stationValue < 100.5 && stationValue >= 100.4001) { stationValue = 100.5; }
            if (stationValue < 100.4 && stationValue >= 100.3001) { stationValue = 100.4; }
            if (stationValue < 100.3 && stationValue >= 100.2001) { stationValue = 100.3; }
            if (stationValue < 100.2 && stationValue >= 100.1001) { stationValue = 100.2; }
            if (stationValue < 100.1 && stationValue >= 100.0001) { stationValue = 100.1; }
            if (stationValue < 100 && stationValue >= 100.9001) { stationValue = 100; }

            // From here down the chain covers values below 100, where the larger font chosen above
            // applies.
            if (stationValue < 99.9 && stationValue >= 99.8001) { stationValue = 99.9; }
            if (stationValue < 99.8 && stationValue >= 99.7001) { stationValue = 99.8; }
            if (stationValue < 99.7 && stationValue >= 99.6001) { stationValue = 99.7; }
            if (stationValue < 99.6 && stationValue >= 99.5001) { stationValue = 99.6; }
            if (stationValue < 99.5 && stationValue >= 99.4001) { stationValue = 99.5; }
            if (stationValue < 99.4 && stationValue >= 99.3001) { stationValue = 99.4; }
            if (stationValue < 99.3 && stationValue >= 99.2001) { stationValue = 99.3; }
            if (stationValue < 99.2 && stationValue >= 99.1001) { stationValue = 99.2; }
            if (stationValue < 99.1 && stationValue >= 99.0001) { stationValue = 99.1; }
            if (stationValue < 99.0 && stationValue >= 98.9001) { stationValue = 99.0; }

            if (stationValue < 98.9 && stationValue >= 98.8001) { stationValue = 98.9; }
            if (stationValue < 98.8 && stationValue >= 98.7001) { stationValue = 98.8; }
            if (stationValue < 98.7 && stationValue >= 98.6001) { stationValue = 98.7; }
            if (stationValue < 98.6 && stationValue >= 98.5001) { stationValue = 98.6; }
            if (stationValue < 98.5 && stationValue >= 98.4001) { stationValue = 98.5; }
            if (stationValue < 98.4 && stationValue >= 98.3001) { stationValue = 98.4; }
            if (stationValue < 98.3 && stationValue >= 98.2001) { stationValue = 98.3; }
            if (stationValue < 98.2 && stationValue >= 98.1001) { stationValue = 98.2; }
            if (stationValue < 98.1 && stationValue >= 98.0001) { stationValue = 98.1; }
            if (stationValue < 98.0 && stationValue >= 97.9001) { stationValue = 98.0; }

            if (stationValue < 97.9 && stationValue >= 97.8001) { stationValue = 97.9; }
            if (stationValue < 97.8 && stationValue >= 97.7001) { stationValue = 97.8; }
            if (stationValue < 97.7 && stationValue >= 97.6001) { stationValue = 97.7; }
            if (stationValue < 97.6 && stationValue >= 97.5001) { stationValue = 97.6; }
            if (stationValue < 97.5 && stationValue >= 97.4001) { stationValue = 97.5; }
            if (stationValue < 97.4 && stationValue >= 97.3001) { stationValue = 97.4; }
            if (stationValue < 97.3 && stationValue >= 97.2001) { stationValue = 97.3; }
            if (stationValue < 97.2 && stationValue >= 97.1001) { stationValue = 97.2; }
            if (stationValue < 97.1 && stationValue >= 97.0001) { stationValue = 97.1; }
            if (stationValue < 97.0 && stationValue >= 97.9001) { stationValue = 97.0; }

            if (stationValue < 96.9 && stationValue >= 96.8001) { stationValue = 96.9; }
            if (stationValue < 96.8 && stationValue >= 96.7001) { stationValue = 96.8; }
            if (stationValue < 96.7 && stationValue >= 96.6001) { stationValue = 96.7; }
            if (stationValue < 96.6 && stationValue >= 96.5001) { stationValue = 96.6; }
            if (stationValue < 96.5 && stationValue >= 96.4001) { stationValue = 96.5; }
            if (stationValue < 96.4 && stationValue >= 96.3001) { stationValue = 96.4; }
            if (stationValue < 96.3 && stationValue >= 96.2001) { stationValue = 96.3; }
            if (stationValue < 96.2 && stationValue >= 96.1001) { stationValue = 96.2; }
            if (stationValue < 96.1 && stationValue >= 96.0001) { stationValue = 96.1; }
            if (stationValue < 96.0 && stationValue >= 95.9001) { stationValue = 96.0; }

            if (stationValue < 95.9 && stationValue >= 95.8001) { stationValue = 95.9; }
            if (stationValue < 95.8 && stationValue >= 95.7001) { stationValue = 95.8; }
            if (stationValue < 95.7 && stationValue >= 95.6001) { stationValue = 95.7; }
            if (stationValue < 95.6 && stationValue >= 95.5001) { stationValue = 95.6; }
            if (stationValue < 95.5 && stationValue >= 95.4001) { stationValue = 95.5; }
            if (stationValue < 95.4 && stationValue >= 95.3001) { stationValue = 95.4; }
            if (stationValue < 95.3 && stationValue >= 95.2001) { stationValue = 95.3; }
            if (stationValue < 95.2 && stationValue >= 95.1001) { stationValue = 95.2; }
            if (stationValue < 95.1 && stationValue >= 95.0001) { stationValue = 95.1; }
            if (stationValue < 95.0 && stationValue >= 94.9001) { stationValue = 95.0; }

            if (stationValue < 94.9 && stationValue >= 94.8001) { stationValue = 94.9; }
            if (stationValue < 94.8 && stationValue >= 94.7001) { stationValue = 94.8; }
            if (stationValue < 94.7 && stationValue >= 94.6001) { stationValue = 94.7; }
            if (stationValue < 94.6 && stationValue >= 94.5001) { stationValue = 94.6; }
            if (stationValue < 94.5 && stationValue >= 94.4001) { stationValue = 94.5; }
            if (stationValue < 94.4 && stationValue >= 94.3001) { stationValue = 94.4; }
            if (stationValue < 94.3 && stationValue >= 94.2001) { stationValue = 94.3; }
            if (stationValue < 94.2 && stationValue >= 94.1001) { stationValue = 94.2; }
            if (stationValue < 94.1 && stationValue >= 94.0001) { stationValue = 94.1; }
            if (stationValue < 94.0 && stationValue >= 93.9001) { stationValue = 94.0; }

            if (stationValue < 93.9 && stationValue >= 93.8001) { stationValue = 93.9; }
            if (stationValue < 93.8 && stationValue >= 93.7001) { stationValue = 93.8; }
            if (stationValue < 93.7 && stationValue >= 93.6001) { stationValue = 93.7; }
            if (stationValue < 93.6 && stationValue >= 93.5001) { stationValue = 93.6; }
            if (stationValue < 93.5 && stationValue >= 93.4001) { stationValue = 93.5; }
            if (stationValue < 93.4 && stationValue >= 93.3001) { stationValue = 93.4; }
            if (stationValue < 93.3 && stationValue >= 93.2001) { stationValue = 93.3; }
            if (stationValue < 93.2 && stationValue >= 93.1001) { stationValue = 93.2; }
            if (stationValue < 93.1 && stationValue >= 93.0001) { stationValue = 93.1; }
            if (stationValue < 93.0 && stationValue >= 92.9001) { stationValue = 93.0; }

            if (stationValue < 92.9 && stationValue >= 92.8001) { stationValue = 92.9; }
            if (stationValue < 92.8 && stationValue >= 92.7001) { stationValue = 92.8; }
            if (stationValue < 92.7 && stationValue >= 92.6001) { stationValue = 92.7; }
            if (stationValue < 92.6 && stationValue >= 92.5001) { stationValue = 92.6; }
            if (stationValue < 92.5 && stationValue >= 92.4001) { stationValue = 92.5; }
            if (stationValue < 92.4 && stationValue >= 92.3001) { stationValue = 92.4; }
            if (stationValue < 92.3 && stationValue >= 92.2001) { stationValue = 92.3; }
            if (stationValue < 92.2 && stationValue >= 92.1001) { stationValue = 92.2; }
            if (stationValue < 92.1 && stationValue >= 92.0001) { stationValue = 92.1; }
            if (stationValue < 92.0 && stationValue >= 91.9001) { stationValue = 92.0; }

            if (stationValue < 91.9 && stationValue >= 91.8001) { stationValue = 91.9; }
            if (stationValue < 91.8 && stationValue >= 91.7001) { stationValue = 91.8; }
            if (stationValue < 91.7 && stationValue >= 91.6001) { stationValue = 91.7; }
            if (stationValue < 91.6 && stationValue >= 91.5001) { stationValue = 91.6; }
            if (stationValue < 91.5 && stationValue >= 91.4001) { stationValue = 91.5; }
            if (stationValue < 91.4 && stationValue >= 91.3001) { stationValue = 91.4; }
            if (stationValue < 91.3 && stationValue >= 91.2001) { stationValue = 91.3; }
            if (stationValue < 91.2 && stationValue >= 91.1001) { stationValue = 91.2; }
            if (stationValue < 91.1 && stationValue >= 91.0001) { stationValue = 91.1; }
            if (stationValue < 91.0 && stationValue >= 90.9001) { stationValue = 91.0; }

            if (stationValue < 90.9 && stationValue >= 90.8001) { stationValue = 90.9; }
            if (stationValue < 90.8 && stationValue >= 90.7001) { stationValue = 90.8; }
            if (stationValue < 90.7 && stationValue >= 90.6001) { stationValue = 90.7; }
            if (stationValue < 90.6 && stationValue >= 90.5001) { stationValue = 90.6; }
            if (stationValue < 90.5 && stationValue >= 90.4001) { stationValue = 90.5; }
            if (stationValue < 90.4 && stationValue >= 90.3001) { stationValue = 90.4; }
            if (stationValue < 90.3 && stationValue >= 90.2001) { stationValue = 90.3; }
            if (stationValue < 90.2 && stationValue >= 90.1001) { stationValue = 90.2; }
            if (stationValue < 90.1 && stationValue >= 90.0001) { stationValue = 90.1; }
            if (stationValue < 90.0 && stationValue >= 89.9001) { stationValue = 90.0; }

            if (stationValue < 89.9 && stationValue >= 89.8001) { stationValue = 89.9; }
            if (stationValue < 89.8 && stationValue >= 89.7001) { stationValue = 89.8; }
            if (stationValue < 89.7 && stationValue >= 89.6001) { stationValue = 89.7; }
            if (stationValue < 89.6 && stationValue >= 89.5001) { stationValue = 89.6; }
            if (stationValue < 89.5 && stationValue >= 89.4001) { stationValue = 89.5; }
            if (stationValue < 89.4 && stationValue >= 89.3001) { stationValue = 89.4; }
            if (stationValue < 89.3 && stationValue >= 89.2001) { stationValue = 89.3; }
            if (stationValue < 89.2 && stationValue >= 89.1001) { stationValue = 89.2; }
            if (stationValue < 89.1 && stationValue >= 89.0001) { stationValue = 89.1; }
            if (stationValue < 89.0 && stationValue >= 88.9001) { stationValue = 89.0; }

            if (stationValue < 88.9 && stationValue >= 88.8001) { stationValue = 88.9; }
            if (stationValue < 88.8 && stationValue >= 88.7001) { stationValue = 88.8; }
            if (stationValue < 88.7 && stationValue >= 88.6001) { stationValue = 88.7; }
            if (stationValue < 88.6 && stationValue >= 88.5001) { stationValue = 88.6; }
            if (stationValue < 88.5 && stationValue >= 88.4001) { stationValue = 88.5; }
            if (stationValue < 88.4 && stationValue >= 88.3001) { stationValue = 88.4; }
            if (stationValue < 88.3 && stationValue >= 88.2001) { stationValue = 88.3; }
            if (stationValue < 88.2 && stationValue >= 88.1001) { stationValue = 88.2; }
            if (stationValue < 88.1 && stationValue >= 88.0001) { stationValue = 88.1; }
            if (stationValue < 88.0 && stationValue >= 87.9001) { stationValue = 88.0; }

            if (stationValue < 87.9 && stationValue >= 87.8001) { stationValue = 87.9; }
            if (stationValue < 87.8 && stationValue >= 87.7001) { stationValue = 87.8; }
            if (stationValue < 87.7 && stationValue >= 87.6001) { stationValue = 87.7; }
            if (stationValue < 87.6 && stationValue >= 87.5001) { stationValue = 87.6; }
            // 87.5 is the US wrap target and the start value in radioUSA_Checked. A value just
            // under it is raised to it here.
            if (stationValue < 87.5 && stationValue >= 87.4001) { stationValue = 87.5; }
            if (stationValue < 87.4 && stationValue >= 87.3001) { stationValue = 87.4; }
            if (stationValue < 87.3 && stationValue >= 87.2001) { stationValue = 87.3; }
            if (stationValue < 87.2 && stationValue >= 87.1001) { stationValue = 87.2; }
            if (stationValue < 87.1 && stationValue >= 87.0001) { stationValue = 87.1; }
            if (stationValue < 87.0 && stationValue >= 86.9001) { stationValue = 87.0; }

            if (stationValue < 86.9 && stationValue >= 87.8001) { stationValue = 86.9; }
            if (stationValue < 86.8 && stationValue >= 87.7001) { stationValue = 86.8; }
            if (stationValue < 86.7 && stationValue >= 87.6001) { stationValue = 86.7; }
            if (stationValue < 86.6 && stationValue >= 87.5001) { stationValue = 86.6; }
            if (stationValue < 86.5 && stationValue >= 87.4001) { stationValue = 86.5; }
            if (stationValue < 86.4 && stationValue >= 87.3001) { stationValue = 86.4; }
            if (stationValue < 86.3 && stationValue >= 87.2001) { stationValue = 86.3; }
            if (stationValue < 86.2 && stationValue >= 87.1001) { stationValue = 86.2; }
            if (stationValue < 86.1 && stationValue >= 87.0001) { stationValue = 86.1; }
            if (stationValue < 86.0 && stationValue >= 85.9001) { stationValue = 86.0; }

            if (stationValue < 85.9 && stationValue >= 85.8001) { stationValue = 85.9; }
            if (stationValue < 85.8 && stationValue >= 85.7001) { stationValue = 85.8; }
            if (stationValue < 85.7 && stationValue >= 85.6001) { stationValue = 85.7; }
            if (stationValue < 85.6 && stationValue >= 85.5001) { stationValue = 85.6; }
            if (stationValue < 85.5 && stationValue >= 85.4001) { stationValue = 85.5; }
            if (stationValue < 85.4 && stationValue >= 85.3001) { stationValue = 85.4; }
            if (stationValue < 85.3 && stationValue >= 85.2001) { stationValue = 85.3; }
            if (stationValue < 85.2 && stationValue >= 85.1001) { stationValue = 85.2; }
            if (stationValue < 85.1 && stationValue >= 85.0001) { stationValue = 85.1; }
            if (stationValue < 85.0 && stationValue >= 84.9001) { stationValue = 85.0; }

            if (stationValue < 84.9 && stationValue >= 84.8001) { stationValue = 84.9; }
            if (stationValue < 84.8 && stationValue >= 84.7001) { stationValue = 84.8; }
            if (stationValue < 84.7 && stationValue >= 84.6001) { stationValue = 84.7; }
            if (stationValue < 84.6 && stationValue >= 84.5001) { stationValue = 84.6; }
            if (stationValue < 84.5 && stationValue >= 84.4001) { stationValue = 84.5; }
            if (stationValue < 84.4 && stationValue >= 84.3001) { stationValue = 84.4; }
            if (stationValue < 84.3 && stationValue >= 84.2001) { stationValue = 84.3; }
            if (stationValue < 84.2 && stationValue >= 84.1001) { stationValue = 84.2; }
            if (stationValue < 84.1 && stationValue >= 84.0001) { stationValue = 84.1; }
            if (stationValue < 84.0 && stationValue >= 83.9001) { stationValue = 84.0; }

            if (stationValue < 83.9 && stationValue >= 83.8001) { stationValue = 83.9; }
            if (stationValue < 83.8 && stationValue >= 83.7001) { stationValue = 83.8; }
            if (stationValue < 83.7 && stationValue >= 83.6001) { stationValue = 83.7; }
            if (stationValue < 83.6 && stationValue >= 83.5001) { stationValue = 83.6; }
            if (stationValue < 83.5 && stationValue >= 83.4001) { stationValue = 83.5; }
            if (stationValue < 83.4 && stationValue >= 83.3001) { stationValue = 83.4; }
            if (stationValue < 83.3 && stationValue >= 83.2001) { stationValue = 83.3; }
            if (stationValue < 83.2 && stationValue >= 83.1001) { stationValue = 83.2; }
            if (stationValue < 83.1 && stationValue >= 83.0001) { stationValue = 83.1; }
            if (stationValue < 83.0 && stationValue >= 82.9001) { stationValue = 83.0; }

            if (stationValue < 82.9 && stationValue >= 82.8001) { stationValue = 82.9; }
            if (stationValue < 82.8 && stationValue >= 82.7001) { stationValue = 82.8; }
            if (stationValue < 82.7 && stationValue >= 82.6001) { stationValue = 82.7; }
            if (stationValue < 82.6 && stationValue >= 82.5001) { stationValue = 82.6; }
            if (stationValue < 82.5 && stationValue >= 82.4001) { stationValue = 82.5; }
            if (stationValue < 82.4 && stationValue >= 82.3001) { stationValue = 82.4; }
            if (stationValue < 82.3 && stationValue >= 82.2001) { stationValue = 82.3; }
            if (stationValue < 82.2 && stationValue >= 82.1001) { stationValue = 82.2; }
            if (stationValue < 82.1 && stationValue >= 82.0001) { stationValue = 82.1; }
            if (stationValue < 82.0 && stationValue >= 81.9001) { stationValue = 82.0; }

            if (stationValue < 81.9 && stationValue >= 81.8001) { stationValue = 81.9; }
            if (stationValue < 81.8 && stationValue >= 81.7001) { stationValue = 81.8; }
            if (stationValue < 81.7 && stationValue >= 81.6001) { stationValue = 81.7; }
            if (stationValue < 81.6 && stationValue >= 81.5001) { stationValue = 81.6; }
            if (stationValue < 81.5 && stationValue >= 81.4001) { stationValue = 81.5; }
            if (stationValue < 81.4 && stationValue >= 81.3001) { stationValue = 81.4; }
            if (stationValue < 81.3 && stationValue >= 81.2001) { stationValue = 81.3; }
            if (stationValue < 81.2 && stationValue >= 81.1001) { stationValue = 81.2; }
            if (stationValue < 81.1 && stationValue >= 81.0001) { stationValue = 81.1; }
            if (stationValue < 81.0 && stationValue >= 80.9001) { stationValue = 81.0; }

            if (stationValue < 80.9 && stationValue >= 80.8001) { stationValue = 80.9; }
            if (stationValue < 80.8 && stationValue >= 80.7001) { stationValue = 80.8; }
            if (stationValue < 80.7 && stationValue >= 80.6001) { stationValue = 80.7; }
            if (stationValue < 80.6 && stationValue >= 80.5001) { stationValue = 80.6; }
            if (stationValue < 80.5 && stationValue >= 80.4001) { stationValue = 80.5; }
            if (stationValue < 80.4 && stationValue >= 80.3001) { stationValue = 80.4; }
            if (stationValue < 80.3 && stationValue >= 80.2001) { stationValue = 80.3; }
            if (stationValue < 80.2 && stationValue >= 80.1001) { stationValue = 80.2; }
            if (stationValue < 80.1 && stationValue >= 80.0001) { stationValue = 80.1; }
            if (stationValue < 80.0 && stationValue >= 79.9001) { stationValue = 80.0; }

            if (stationValue < 79.9 && stationValue >= 79.8001) { stationValue = 79.9; }
            if (stationValue < 79.8 && stationValue >= 79.7001) { stationValue = 79.8; }
            if (stationValue < 79.7 && stationValue >= 79.6001) { stationValue = 79.7; }
            if (stationValue < 79.6 && stationValue >= 79.5001) { stationValue = 79.6; }
            if (stationValue < 79.5 && stationValue >= 79.4001) { stationValue = 79.5; }
            if (stationValue < 79.4 && stationValue >= 79.3001) { stationValue = 79.4; }
            if (stationValue < 79.3 && stationValue >= 79.2001) { stationValue = 79.3; }
            if (stationValue < 79.2 && stationValue >= 79.1001) { stationValue = 79.2; }
            if (stationValue < 79.1 && stationValue >= 79.0001) { stationValue = 79.1; }
            if (stationValue < 79.0 && stationValue >= 78.9001) { stationValue = 79.0; }

            if (stationValue < 78.9 && stationValue >= 78.8001) { stationValue = 78.9; }
            if (stationValue < 78.8 && stationValue >= 78.7001) { stationValue = 78.8; }
            if (stationValue < 78.7 && stationValue >= 78.6001) { stationValue = 78.7; }
            if (stationValue < 78.6 && stationValue >= 78.5001) { stationValue = 78.6; }
            if (stationValue < 78.5 && stationValue >= 78.4001) { stationValue = 78.5; }
            if (stationValue < 78.4 && stationValue >= 78.3001) { stationValue = 78.4; }
            if (stationValue < 78.3 && stationValue >= 78.2001) { stationValue = 78.3; }
            if (stationValue < 78.2 && stationValue >= 78.1001) { stationValue = 78.2; }
            if (stationValue < 78.1 && stationValue >= 78.0001) { stationValue = 78.1; }
            if (stationValue < 78.0 && stationValue >= 77.9001) { stationValue = 78.0; }

            if (stationValue < 77.9 && stationValue >= 77.8001) { stationValue = 77.9; }
            if (stationValue < 77.8 && stationValue >= 77.7001) { stationValue = 77.8; }
            if (stationValue < 77.7 && stationValue >= 77.6001) { stationValue = 77.7; }
            if (stationValue < 77.6 && stationValue >= 77.5001) { stationValue = 77.6; }
            if (stationValue < 77.5 && stationValue >= 77.4001) { stationValue = 77.5; }
            if (stationValue < 77.4 && stationValue >= 77.3001) { stationValue = 77.4; }
            if (stationValue < 77.3 && stationValue >= 77.2001) { stationValue = 77.3; }
            if (stationValue < 77.2 && stationValue >= 77.1001) { stationValue = 77.2; }
            if (stationValue < 77.1 && stationValue >= 77.0001) { stationValue = 77.1; }
            if (stationValue < 77.0 && stationValue >= 76.9001) { stationValue = 77.0; }

            if (stationValue < 76.9 && stationValue >= 76.8001) { stationValue = 76.9; }
            if (stationValue < 76.8 && stationValue >= 76.7001) { stationValue = 76.8; }
            if (stationValue < 76.7 && stationValue >= 76.6001) { stationValue = 76.7; }
            if (stationValue < 76.6 && stationValue >= 76.5001) { stationValue = 76.6; }
            if (stationValue < 76.5 && stationValue >= 76.4001) { stationValue = 76.5; }
            if (stationValue < 76.4 && stationValue >= 76.3001) { stationValue = 76.4; }
            if (stationValue < 76.3 && stationValue >= 76.2001) { stationValue = 76.3; }
            if (stationValue < 76.2 && stationValue >= 76.1001) { stationValue = 76.2; }
            // 76.1 is the Japan wrap target and start value. A value just under it is raised to it
            // here.
            if (stationValue < 76.1 && stationValue >= 76.0001) { stationValue = 76.1; }
            if (stationValue < 76.0 && stationValue >= 75.9001) { stationValue = 76; }

            if (stationValue < 75.9 && stationValue >= 75.8001) { stationValue = 75.9; }
            if (stationValue < 75.8 && stationValue >= 75.7001) { stationValue = 75.8; }
            if (stationValue < 75.7 && stationValue >= 75.6001) { stationValue = 75.7; }
            if (stationValue < 75.6 && stationValue >= 75.5001) { stationValue = 75.6; }
            if (stationValue < 75.5 && stationValue >= 75.4001) { stationValue = 75.5; }
            if (stationValue < 75.4 && stationValue >= 75.3001) { stationValue = 75.4; }
            if (stationValue < 75.3 && stationValue >= 75.2001) { stationValue = 75.3; }
            if (stationValue < 75.2 && stationValue >= 75.1001) { stationValue = 75.2; }
            if (stationValue < 75.1 && stationValue >= 75.0001) { stationValue = 75.1; }
            // Last check of the chain. Values below 74.9001, and values of 108.0 or more, are
            // changed only by the earlier rounding.
            if (stationValue < 75.0 && stationValue >= 74.9001) { stationValue = 75.0; }


        }


        /// <summary>
        /// The back key, focus loss and unload all go through BackKeyAction, so the media history
        /// entry carries the frequency text shown as the user leaves.
        /// </summary>
        private void LocalFMRadio_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BackKeyAction();
        }

        /// <summary>
        /// LostFocus is a routed event that bubbles, so this runs whenever a focused control inside
        /// the page loses focus, not only the page itself. Each time, a new history entry and image
        /// are written.
        /// </summary>
        private void LocalFMRadio_LostFocus(object sender, RoutedEventArgs e)
        {
            BackKeyAction();
        }

        /// <summary>
        /// Unloaded also fires after the settings navigation, so after SettingsBt_Click the entry
        /// is written a second time.
        /// </summary>
        private void LocalFMRadio_Unloaded(object sender, RoutedEventArgs e)
        {
            BackKeyAction();
        }

        /// <summary>
        /// Sets the phone's now-playing item and adds a recent-play entry for this page. LayoutRoot
        /// is rendered to a bitmap and encoded as a JPEG into memory, and that stream becomes the
        /// item's image. The title appends stationNum's current text, for example "95.3", so it
        /// reflects whatever the frequency text shows at that moment, including unrounded text from
        /// a tune step.
        /// </summary>
        public void BackKeyAction()
        {
            WriteableBitmap wb = new WriteableBitmap(LayoutRoot, null);
            MemoryStream ms = new MemoryStream();
            // SaveJpeg writes a 200 by 200 image at quality 50 with orientation 0 and leaves the
            // stream positioned at the end, so it is rewound before the history item reads it.
            wb.SaveJpeg(ms, 200, 200, 50, 0);
            ms.Seek(0, SeekOrigin.Begin);

            MediaHistoryItem mhItem = new MediaHistoryItem();
            mhItem.Title = "wp7 fm radio " + stationNum.Text;
            mhItem.Source = "WP7 FM Radio Lt";
            mhItem.ImageStream = ms;

            MediaHistory.Instance.NowPlaying = mhItem;
            // Rewinds again after NowPlaying is set, so WriteRecentPlay reads the image from its
            // start even if the first assignment moved the stream position.
            ms.Seek(0, SeekOrigin.Begin);
            MediaHistory.Instance.WriteRecentPlay(mhItem);
        }

        /// <summary>
        /// Writes the history entry before navigating, while the page still shows the current
        /// frequency. The settings page is addressed by a relative URI inside the application.
        /// </summary>
        public void SettingsBt_Click(object sender, RoutedEventArgs e)
        {
            BackKeyAction();
            this.NavigationService.Navigate(new Uri("/Settings.xaml", UriKind.Relative));

        }


    }
}

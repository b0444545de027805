// Stands in for the code that the Windows Phone SDK generates from MainPage.xaml at build time
// (obj/MainPage.g.cs): the fields of the named elements that MainPage.xaml.cs uses, and InitializeComponent.
namespace FMradio
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal Microsoft.Phone.Controls.PhoneApplicationPage LocalFMRadio;
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Slider slider1;
        internal System.Windows.Controls.TextBlock stationNum;
        internal System.Windows.Controls.Primitives.RepeatButton tuneUp;
        internal System.Windows.Controls.Primitives.RepeatButton tuneDown;
        internal System.Windows.Controls.RadioButton radioOn;
        internal System.Windows.Controls.RadioButton radioOff;
        internal System.Windows.Controls.TextBox textBox1;
        internal System.Windows.Controls.RadioButton radioUSA;
        internal System.Windows.Controls.RadioButton radioJapan;
        internal Microsoft.Advertising.Mobile.UI.AdControl adControl1;
        internal AdDuplex.AdControl adduplexBox;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/FMradio;component/MainPage.xaml", System.UriKind.Relative));
            this.LocalFMRadio = ((Microsoft.Phone.Controls.PhoneApplicationPage)(this.FindName("LocalFMRadio")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.slider1 = ((System.Windows.Controls.Slider)(this.FindName("slider1")));
            this.stationNum = ((System.Windows.Controls.TextBlock)(this.FindName("stationNum")));
            this.tuneUp = ((System.Windows.Controls.Primitives.RepeatButton)(this.FindName("tuneUp")));
            this.tuneDown = ((System.Windows.Controls.Primitives.RepeatButton)(this.FindName("tuneDown")));
            this.radioOn = ((System.Windows.Controls.RadioButton)(this.FindName("radioOn")));
            this.radioOff = ((System.Windows.Controls.RadioButton)(this.FindName("radioOff")));
            this.textBox1 = ((System.Windows.Controls.TextBox)(this.FindName("textBox1")));
            this.radioUSA = ((System.Windows.Controls.RadioButton)(this.FindName("radioUSA")));
            this.radioJapan = ((System.Windows.Controls.RadioButton)(this.FindName("radioJapan")));
            this.adControl1 = ((Microsoft.Advertising.Mobile.UI.AdControl)(this.FindName("adControl1")));
            this.adduplexBox = ((AdDuplex.AdControl)(this.FindName("adduplexBox")));
        }
    }
}

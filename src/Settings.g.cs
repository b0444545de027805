// Stands in for the code that the Windows Phone SDK generates from Settings.xaml at build time
// (obj/Settings.g.cs): the fields of the named elements that Settings.xaml.cs uses, and InitializeComponent.
namespace FMradio
{
    public partial class Settings : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.TextBlock textBlock6;
        internal System.Windows.Controls.TextBlock textBlock1;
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/FMradio;component/Settings.xaml", System.UriKind.Relative));
            this.textBlock6 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock6")));
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock1")));
            this.adControl1 = ((Microsoft.Advertising.Mobile.UI.AdControl)(this.FindName("adControl1")));
            this.adduplexBox = ((AdDuplex.AdControl)(this.FindName("adduplexBox")));
        }
    }
}

using System.Windows;
using Microsoft.Phone.Controls;

namespace FMradio
{
    // The Application that the phone creates at start (App.xaml and App.xaml.cs of the Windows Phone template)
    public class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            RootFrame = new PhoneApplicationFrame();
            // Phone.Frame casts RootVisual back to a PhoneApplicationFrame, so RootVisual must
            // stay the frame.
            RootVisual = RootFrame;
        }
    }
}

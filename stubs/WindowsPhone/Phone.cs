// Stand-in for Microsoft.Phone: pages, the frame and its navigation, the
// launchers (mail composer, browser) and the JPEG export of a page (the renderer is a blank bitmap).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Drawing = System.Drawing;

namespace Microsoft.Phone.Controls
{
    /// <summary>
    /// Hosts pages in a frame whose NavigationService builds each page from its XAML, keeps the
    /// page it leaves on a back stack and raises Unloaded then Loaded at once, where Windows Phone
    /// navigates asynchronously.
    /// </summary>
    public class PhoneApplicationPage : ContentControl
    {
        internal Uri source;

        public NavigationService NavigationService { get; internal set; }

        public event EventHandler<CancelEventArgs> BackKeyPress;

        internal bool RaiseBackKeyPress()
        {
            var args = new CancelEventArgs();
            BackKeyPress?.Invoke(this, args);
            return args.Cancel;
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        internal readonly NavigationService service;

        public PhoneApplicationFrame()
        {
            service = new NavigationService(this);
        }

        public bool Navigate(Uri source) => service.Navigate(source);

        // the hardware back key: goes back, or closes the app on the first page, unless the page cancels it
        internal void PressBack()
        {
            if (((PhoneApplicationPage)Content).RaiseBackKeyPress())
            {
                return;
            }
            if (service.back.Count > 0)
            {
                service.GoBack();
            }
            else
            {
                WindowsPhone.Phone.Closed = true;
            }
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        readonly PhoneApplicationFrame frame;
        internal readonly Stack<PhoneApplicationPage> back = new Stack<PhoneApplicationPage>();

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        // x:Class names the page's class; a page with no x:Class is built from its XAML alone
        public bool Navigate(Uri source)
        {
            var xaml = XamlLoader.Read(source);
            var pageClass = (string)xaml.Attribute(XamlLoader.X + "Class");
            PhoneApplicationPage page;
            if (pageClass != null)
            {
                page = (PhoneApplicationPage)Activator.CreateInstance(XamlLoader.FindType(pageClass));
            }
            else
            {
                page = new PhoneApplicationPage();
                XamlLoader.Load(page, xaml);
            }
            page.source = source;
            if (frame.Content is PhoneApplicationPage left)
            {
                back.Push(left);
            }
            Show(page);
            return true;
        }

        public void GoBack()
        {
            Show(back.Pop());
        }

        void Show(PhoneApplicationPage page)
        {
            var left = frame.Content as PhoneApplicationPage;
            frame.Content = page;
            page.NavigationService = this;
            WindowsPhone.Phone.focused = null;
            left?.RaiseUnloaded();
            page.RaiseLoaded();
        }
    }
}

namespace Microsoft.Phone.Shell
{
    // nothing here calls it; it holds the namespace that MainPage's using names
    public class PhoneApplicationService
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        /// <summary>
        /// Only records in Phone.Opened what the real launcher would open; no composer appears.
        /// </summary>
        public void Show() => WindowsPhone.Phone.Opened = $"mail composer: to {To}, subject \"{Subject}\"";
    }

    public class WebBrowserTask
    {
        public string URL { get; set; }

        public void Show() => WindowsPhone.Phone.Opened = "browser: " + URL;
    }
}

namespace System.Windows.Media.Imaging
{
    public class WriteableBitmap
    {
        /// <summary>
        /// The element and transform are ignored, unlike Silverlight, which renders the element
        /// into the bitmap.
        /// </summary>
        public WriteableBitmap(UIElement element, Transform transform)
        {
        }
    }

    public static class Extensions
    {
        public static void SaveJpeg(this WriteableBitmap bitmap, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
        {
            // The bitmap and orientation are ignored: the JPEG is always a blank image of the
            // target size.
            using (var blank = new Drawing.Bitmap(targetWidth, targetHeight))
            {
                var jpeg = Drawing.Imaging.ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == Drawing.Imaging.ImageFormat.Jpeg.Guid);
                var parameters = new Drawing.Imaging.EncoderParameters(1);
                parameters.Param[0] = new Drawing.Imaging.EncoderParameter(Drawing.Imaging.Encoder.Quality, (long)quality);
                blank.Save(targetStream, jpeg, parameters);
            }
        }
    }
}

// Stand-in for the phone's touch screen, hardware back key and clock, for the host and the tests:
// a tap raises what a finger raises, time passing runs the timers and the queued work.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.Devices;
using Microsoft.Devices.Radio;
using Microsoft.Phone.Controls;

namespace WindowsPhone
{
    public static class Phone
    {
        internal static FrameworkElement focused;

        public static bool Closed { get; internal set; }
        public static string Opened { get; internal set; }

        public static PhoneApplicationFrame Frame => (PhoneApplicationFrame)Application.Current.RootVisual;

        public static PhoneApplicationPage Page => (PhoneApplicationPage)Frame.Content;

        // runs the work queued on the dispatcher
        public static void Run()
        {
            var queue = Deployment.Current.Dispatcher.queue;
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
        }

        public static void Tap(string name)
        {
            Tap((FrameworkElement)Page.FindName(name) ?? throw new ArgumentException("No element named " + name));
        }

        public static void Tap(FrameworkElement element)
        {
            if (element.IsHitTestVisible)
            {
                if (element is Control && focused != element)
                {
                    var left = focused;
                    focused = element;
                    left?.RaiseLostFocus();
                }
                element.RaiseMouseLeftButtonUp();
                (element as ButtonBase)?.OnClick();
            }
            Run();
        }

        public static void Back()
        {
            Frame.PressBack();
            Run();
        }

        // time passes: each timer ticks as often as its interval fits, queued work runs between ticks
        public static void Wait(double seconds)
        {
            var dispatcher = Deployment.Current.Dispatcher;
            double end = dispatcher.now + seconds;
            DispatcherTimer next;
            while ((next = dispatcher.timers.Where(t => t.due <= end).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                dispatcher.now = next.due;
                next.Fire();
                Run();
            }
            dispatcher.now = end;
            Run();
        }

        // a fresh phone: a new dispatcher, radio and hub, nothing focused or opened
        public static void Reset()
        {
            Deployment.Current = new Deployment();
            FMRadio.Instance = new FMRadio();
            MediaHistory.Instance = new MediaHistory();
            focused = null;
            Closed = false;
            Opened = null;
        }
    }
}

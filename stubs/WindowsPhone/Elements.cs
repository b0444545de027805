// Stand-in for the Silverlight elements of Windows Phone 7 (System.Windows, System.Windows.Controls,
// System.Windows.Media): only the members the app calls, and no renderer behind them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public enum TextAlignment { Center, Left, Right }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        public bool IsHitTestVisible { get; set; } = true;

        /// <summary>
        /// Does nothing in this stub, whereas Silverlight's UpdateLayout runs a measure and arrange
        /// pass.
        /// </summary>
        public void UpdateLayout()
        {
        }
    }

    public class FrameworkElement : UIElement
    {
        // the names that x:Name registers in a loaded component
        internal Dictionary<string, object> names;

        public string Name { get; set; }
        public FrameworkElement Parent { get; internal set; }
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;
        public event RoutedEventHandler LostFocus;
        public event RoutedEventHandler MouseLeftButtonUp;

        public object FindName(string name)
        {
            for (var e = this; e != null; e = e.Parent)
            {
                if (e.names != null)
                {
                    return e.names.TryGetValue(name, out var found) ? found : null;
                }
            }
            return null;
        }

        internal virtual IEnumerable<FrameworkElement> Kids => Enumerable.Empty<FrameworkElement>();

        internal IEnumerable<FrameworkElement> Descendants => Kids.SelectMany(k => new[] { k }.Concat(k.Descendants));

        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        internal void RaiseUnloaded() => Unloaded?.Invoke(this, new RoutedEventArgs());

        internal void RaiseMouseLeftButtonUp() => MouseLeftButtonUp?.Invoke(this, new RoutedEventArgs());

        // LostFocus bubbles from the control up to the page
        internal void RaiseLostFocus()
        {
            var args = new RoutedEventArgs();
            for (var e = this; e != null; e = e.Parent)
            {
                e.LostFocus?.Invoke(e, args);
            }
        }
    }

    public class Application
    {
        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load((FrameworkElement)component, XamlLoader.Read(resourceLocator));
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; internal set; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Queue<Action> queue = new Queue<Action>();
        internal readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();
        internal double now;

        /// <summary>
        /// This stub only enqueues the action and runs nothing itself, whereas Silverlight's
        /// dispatcher runs it later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            queue.Enqueue(a);
        }
    }

    public class DispatcherTimer
    {
        readonly Dispatcher dispatcher = Deployment.Current.Dispatcher;
        internal double due;

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            due = dispatcher.now + Interval.TotalSeconds;
            if (!dispatcher.timers.Contains(this))
            {
                dispatcher.timers.Add(this);
            }
        }

        internal void Fire()
        {
            due += Interval.TotalSeconds;
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<FrameworkElement> Kids => Content is FrameworkElement e ? new[] { e } : base.Kids;
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<FrameworkElement> Kids => Children.OfType<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public double FontSize { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
        public Brush Foreground { get; set; }
    }

    public class Slider : Control
    {
        double value;

        public double Minimum { get; set; }
        public double Maximum { get; set; } = 10;

        public double Value
        {
            get => value;
            set => this.value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }

    public class Button : ButtonBase
    {
    }

    public class HyperlinkButton : ButtonBase
    {
    }

    public class RadioButton : ButtonBase
    {
        bool? isChecked = false;

        public string GroupName { get; set; }

        public event RoutedEventHandler Checked;

        // turning one on turns the others of its group on that page off
        public bool? IsChecked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                // Setting IsChecked to false raises no event here, whereas Silverlight raises
                // Unchecked. Buttons with no GroupName also form one group across the whole tree
                // here, where Silverlight groups them by their parent.
                if (value == true)
                {
                    FrameworkElement page = this;
                    while (page.Parent != null)
                    {
                        page = page.Parent;
                    }
                    foreach (var other in page.Descendants.OfType<RadioButton>().Where(r => r != this && r.GroupName == GroupName))
                    {
                        other.IsChecked = false;
                    }
                    Checked?.Invoke(this, new RoutedEventArgs());
                }
            }
        }

        internal override void OnClick()
        {
            IsChecked = true;
            base.OnClick();
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal virtual void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class RepeatButton : ButtonBase
    {
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class Transform
    {
    }
}

namespace System.Windows.Media.Animation
{
    public enum ClockState { Stopped, Active, Paused }

    public class Storyboard
    {
        public ClockState State { get; private set; }

        /// <summary>
        /// Begin only records the state: nothing is animated, because no clock runs in this stub.
        /// </summary>
        public void Begin() => State = ClockState.Active;

        public void Pause() => State = ClockState.Paused;

        public void Resume() => State = ClockState.Active;
    }
}

// Stand-in for the phone itself: starts the app, takes a user's touches as typed commands and prints
// the screen after each. Commands, one a line: tap NAME, back, wait SECONDS, signal VALUE.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Devices;
using Microsoft.Devices.Radio;
using WindowsPhone;

/// <summary>
/// Drives the app as the phone would: starts it on MainPage, runs the queued dispatcher work, then
/// reads one command a line until input ends or the app closes, printing the page's named elements,
/// the hub's now-playing item and any launcher opened after each command.
/// </summary>
static class Program
{
    static void Main()
    {
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        var app = new FMradio.App();
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        Phone.Run();
        Print();
        string line;
        while (!Phone.Closed && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (words[0])
                {
                    case "tap": Phone.Tap(words[1]); break;
                    case "back": Phone.Back(); break;
                    case "wait": Phone.Wait(double.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "signal": FMRadio.Instance.SignalStrength = double.Parse(words[1], CultureInfo.InvariantCulture); break;
                    default: Console.WriteLine("commands: tap NAME, back, wait SECONDS, signal VALUE"); continue;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(e.Message);
                continue;
            }
            Print();
        }
        if (Phone.Closed)
        {
            Console.WriteLine("(the app closed)");
        }
    }

    static void Print()
    {
        var page = Phone.Page;
        Console.WriteLine("page " + page.source);
        foreach (var named in page.names)
        {
            string shown = null;
            switch (named.Value)
            {
                case TextBlock t when t.Text.Trim() != "": shown = t.Text.Trim(); break;
                case TextBox t when t.Text != "": shown = $"{t.Text} ({(t.Foreground as SolidColorBrush)?.Color})"; break;
                case RadioButton r when r.IsChecked == true: shown = "checked"; break;
                case ButtonBase b when !b.IsHitTestVisible: shown = "ignores taps"; break;
                case Slider s: shown = $"{s.Value:0.0} of {s.Maximum:0.0}"; break;
                case Storyboard s: shown = s.State.ToString(); break;
                case Control c when c.GetType().Name == "AdControl": shown = c.Visibility.ToString(); break;
            }
            if (shown != null)
            {
                Console.WriteLine($"  {named.Key}: {shown}");
            }
        }
        var playing = MediaHistory.Instance.NowPlaying;
        if (playing != null)
        {
            Console.WriteLine($"  hub now playing: {playing.Title} ({playing.Source}); recent plays: {MediaHistory.Instance.RecentPlays.Count}");
        }
        if (Phone.Opened != null)
        {
            Console.WriteLine("  phone opened " + Phone.Opened);
            // Cleared so that each launcher opening is printed only once.
            Phone.Opened = null;
        }
    }
}

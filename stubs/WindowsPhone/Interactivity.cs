// Stand-in for Blend's interactivity (System.Windows.Interactivity, Microsoft.Expression.Interactions):
// an EventTrigger runs its actions when its element raises the named event.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Runs a page's storyboards when a named event fires: EventTrigger hooks Fire onto that event
    /// by reflection. Unlike Blend, Invoke takes no parameter, and only Play and TogglePlayPause
    /// exist.
    /// </summary>
    public abstract class TriggerAction
    {
        protected internal abstract void Invoke();
    }

    public class EventTrigger
    {
        public string EventName { get; set; }
        public List<TriggerAction> Actions { get; } = new List<TriggerAction>();

        internal void Attach(object element)
        {
            var ev = element.GetType().GetEvent(EventName);
            ev.AddEventHandler(element, Delegate.CreateDelegate(ev.EventHandlerType, this, GetType().GetMethod(nameof(Fire), BindingFlags.Instance | BindingFlags.NonPublic)));
        }

        void Fire(object sender, EventArgs e)
        {
            foreach (var action in Actions)
            {
                action.Invoke();
            }
        }
    }
}

namespace Microsoft.Expression.Interactivity.Media
{
    public enum ControlStoryboardOption { Play, TogglePlayPause }

    public class ControlStoryboardAction : System.Windows.Interactivity.TriggerAction
    {
        public Storyboard Storyboard { get; set; }
        public ControlStoryboardOption ControlStoryboardOption { get; set; }

        protected internal override void Invoke()
        {
            if (ControlStoryboardOption == ControlStoryboardOption.Play || Storyboard.State == ClockState.Stopped)
            {
                Storyboard.Begin();
            }
            else if (Storyboard.State == ClockState.Paused)
            {
                Storyboard.Resume();
            }
            else
            {
                Storyboard.Pause();
            }
        }
    }
}

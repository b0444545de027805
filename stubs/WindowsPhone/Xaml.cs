// Stand-in for Silverlight's XAML loading (Application.LoadComponent): builds the element tree of an
// embedded .xaml. Layout, font, style and theme attributes are skipped: there is no renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        const BindingFlags Handlers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // "/FMradio;component/MainPage.xaml" names the assembly; "/Settings.xaml" is the app's own
        internal static XElement Read(Uri uri)
        {
            string path = uri.OriginalString.TrimStart('/');
            var assembly = Application.Current.GetType().Assembly;
            int component = path.IndexOf(";component/", StringComparison.Ordinal);
            if (component >= 0)
            {
                assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == path.Substring(0, component));
                path = path.Substring(component + ";component/".Length);
            }
            using (var stream = assembly.GetManifestResourceStream(path))
            {
                if (stream == null)
                {
                    throw new ArgumentException("No such XAML: " + uri);
                }
                return XElement.Load(stream);
            }
        }

        internal static Type FindType(string fullName) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).First(t => t != null);

        internal static void Load(FrameworkElement component, XElement root)
        {
            component.names = new Dictionary<string, object>();
            Fill(component, root, component);
        }

        static object Build(XElement e, FrameworkElement component)
        {
            Type type;
            if (e.Name.NamespaceName == Presentation)
            {
                type = typeof(XamlLoader).Assembly.GetExportedTypes().First(t => t.Name == e.Name.LocalName && t.Namespace.StartsWith("System.Windows"));
            }
            else
            {
                // clr-namespace:X;assembly=Y
                type = FindType(e.Name.NamespaceName.Split(';')[0].Substring("clr-namespace:".Length) + "." + e.Name.LocalName);
            }
            var built = Activator.CreateInstance(type);
            Fill(built, e, component);
            return built;
        }

        static void Fill(object target, XElement e, FrameworkElement component)
        {
            foreach (var a in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (a.Name == X + "Name")
                {
                    component.names[a.Value] = target;
                    if (target is FrameworkElement named)
                    {
                        named.Name = a.Value;
                    }
                    continue;
                }
                var ev = target.GetType().GetEvent(a.Name.LocalName);
                if (a.Name.Namespace == XNamespace.None && ev != null)
                {
                    var handler = component.GetType().GetMethod(a.Value, Handlers);
                    ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, component, handler));
                    continue;
                }
                var property = target.GetType().GetProperty(a.Name.LocalName);
                // An attribute that names no writable property is skipped without error, where
                // Silverlight's XAML parser throws.
                if (a.Name.Namespace != XNamespace.None || property == null || !property.CanWrite)
                {
                    continue;
                }
                object value = null;
                if (a.Value.StartsWith("{StaticResource "))
                {
                    // Only this component's Resources are searched, and a missing key leaves the
                    // property unset. Silverlight also searches up the tree and the application's
                    // resources, and throws when the key is not found.
                    component.Resources.TryGetValue(a.Value.Substring(16).TrimEnd('}').Trim(), out value);
                }
                else
                {
                    value = Convert(a.Value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                }
                if (value != null)
                {
                    property.SetValue(target, value);
                }
            }

            foreach (var child in e.Elements())
            {
                string name = child.Name.LocalName;
                if (name.EndsWith(".Resources"))
                {
                    foreach (var r in child.Elements())
                    {
                        ((FrameworkElement)target).Resources[(string)r.Attribute(X + "Key") ?? (string)r.Attribute(X + "Name")] = Build(r, component);
                    }
                }
                else if (name == "Interaction.Triggers")
                {
                    foreach (var t in child.Elements())
                    {
                        ((EventTrigger)Build(t, component)).Attach(target);
                    }
                }
                else if (!name.Contains("."))
                {
                    Add(target, Build(child, component));
                }
            }
        }

        static object Convert(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type == typeof(double))
            {
                return double.Parse(text, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            // Types other than string, object, double, bool and enums give null, so attributes of
            // such types, brushes for one, are left unset here, where Silverlight converts them
            // with type converters.
            return type.IsEnum ? Enum.Parse(type, text) : null;
        }

        static void Add(object parent, object child)
        {
            switch (parent)
            {
                case Panel panel:
                    panel.Children.Add((UIElement)child);
                    break;
                case ContentControl control:
                    control.Content = child;
                    break;
                case EventTrigger trigger:
                    trigger.Actions.Add((TriggerAction)child);
                    break;
            }
            if (child is FrameworkElement element && parent is FrameworkElement owner)
            {
                element.Parent = owner;
            }
        }
    }
}

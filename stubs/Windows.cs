// Stand-in for the Silverlight for Windows Phone runtime (System.Windows): plain controls with no renderer.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Input;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        internal List<UIElement> Children = new List<UIElement>();

        public Visibility Visibility { get; set; }

        public event EventHandler<GestureEventArgs> Tap;

        internal void RaiseTap()
        {
            Tap(this, new GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        public event EventHandler<RoutedEventArgs> Loaded;

        // No keyboard here: the phone types into the visible text box.
        public bool Focus()
        {
            // Silverlight's Focus returns false when the control cannot take focus, but this stub
            // always returns true.
            return true;
        }

        internal void RaiseLoaded()
        {
            Loaded(this, new RoutedEventArgs());
        }
    }

    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
        }

        // Builds the controls of an embedded XAML file under the component and fills its named fields.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string nome = Path.GetFileName(resourceLocator.OriginalString);
            using (Stream xaml = component.GetType().Assembly.GetManifestResourceStream(nome))
            {
                Load(component, XElement.Load(xaml), component);
            }
        }

        static void Load(object element, XElement xml, object component)
        {
            // Only events, Visibility and Name are read here, and other attributes such as Text or
            // Content are ignored, while Silverlight's XAML loader sets them all.
            foreach (XAttribute attribute in xml.Attributes())
            {
                string name = attribute.Name.LocalName;
                EventInfo evento = element.GetType().GetEvent(name);
                if (evento != null)
                {
                    evento.AddEventHandler(element, Delegate.CreateDelegate(evento.EventHandlerType, component, attribute.Value));
                }
                else if (name == "Visibility")
                {
                    ((UIElement)element).Visibility = Enum.Parse<Visibility>(attribute.Value);
                }
                else if (name == "Name")
                {
                    // Silverlight's LoadComponent fills no fields; its generated
                    // InitializeComponent looks each named element up with FindName instead.
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, element);
                }
            }
            foreach (XElement child in xml.Elements())
            {
                // Property elements such as Grid.RowDefinitions are skipped.
                if (!child.Name.LocalName.Contains("."))
                {
                    UIElement control = (UIElement)Activator.CreateInstance(typeof(Application).Assembly.GetType("System.Windows.Controls." + child.Name.LocalName));
                    ((UIElement)element).Children.Add(control);
                    Load(control, child, component);
                }
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class TextBox : FrameworkElement
    {
        string text = "";

        public event TextChangedEventHandler TextChanged;

        public int SelectionStart { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                if (value != text)
                {
                    text = value;
                    if (TextChanged != null)
                    {
                        TextChanged(this, new TextChangedEventArgs());
                    }
                }
            }
        }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class Image : FrameworkElement
    {
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationContext
    {
        public Dictionary<string, string> QueryString = new Dictionary<string, string>();
    }
}

namespace System.Windows.Documents
{
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}

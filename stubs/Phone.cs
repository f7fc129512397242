// Stand-in for the Windows Phone: its page class, and a phone that starts the app and shows a page as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Patinho;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        /// <summary>
        /// Here this is a plain field that Phone.Open fills, whereas on the phone the navigation
        /// service supplies it.
        /// </summary>
        public NavigationContext NavigationContext = new NavigationContext();
    }

    static class Phone
    {
        static void Main(string[] args)
        {
            PhoneApplicationPage page = Open(args.Length > 0 ? args[0] : "/Recordes.xaml");
            Show(page);
            TextBox box = Visible(page).OfType<TextBox>().FirstOrDefault();
            if (box != null)
            {
                box.Text = Console.ReadLine() ?? "";
                Visible(page).OfType<Button>().First().RaiseTap();
                Show(page);
            }
        }

        // Starts App and opens the page at the address; a ranking in it stands for a game that has just ended.
        internal static PhoneApplicationPage Open(string address)
        {
            // A new App for each address reloads the ranking from the settings every time, whereas
            // the phone builds App once.
            new App();
            string[] parts = address.Split('?');
            if (address.Contains("ranking="))
            {
                App._novorecorde = true;
            }
            Type type = typeof(App).Assembly.GetType("Patinho." + Path.GetFileNameWithoutExtension(parts[0]));
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(type);
            if (parts.Length > 1)
            {
                foreach (string pair in parts[1].Split('&'))
                {
                    string[] keyValue = pair.Split('=');
                    page.NavigationContext.QueryString[keyValue[0]] = Uri.UnescapeDataString(keyValue[1]);
                }
            }
            page.RaiseLoaded();
            return page;
        }

        static IEnumerable<UIElement> Visible(UIElement element)
        {
            return element.Visibility == Visibility.Visible ? element.Children.SelectMany(Visible).Prepend(element) : new UIElement[0];
        }

        static void Show(PhoneApplicationPage page)
        {
            foreach (UIElement element in Visible(page))
            {
                if (element is TextBlock && !string.IsNullOrEmpty(((TextBlock)element).Text))
                {
                    Console.WriteLine(((TextBlock)element).Text);
                }
                else if (element is Button)
                {
                    Console.WriteLine("[" + ((Button)element).Content + "]");
                }
            }
            Console.WriteLine();
        }
    }
}

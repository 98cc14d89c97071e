// Stand-in for Xamarin.Forms, which the NuGet registry reached here does not serve, and which needs a phone's
// platform head to show anything. It draws nothing: it holds the page's elements, their text, border colour and
// taps, so that the app's own code runs. Xaml.cs builds a page from its XAML.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public class Element
    {
        internal Dictionary<string, Element> names = new Dictionary<string, Element>();
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            // An unknown name throws KeyNotFoundException in this stub, unlike Xamarin.Forms,
            // which gives null.
            return (T)(object)element.names[name];
        }
    }

    public class Application
    {
        public Page MainPage { get; set; }
    }

    public class Page : Element
    {
        public Page On<T>()
        {
            return this;
        }
    }

    public class ContentPage : Page
    {
        public Element Content { get; set; }
    }

    public class Layout : Element
    {
        public IList<Element> Children { get; } = new List<Element>();
    }

    public class StackLayout : Layout
    {
    }

    public class Grid : Layout
    {
    }

    public class Label : Element
    {
        public string Text { get; set; }
    }

    public class Button : Element
    {
        public string Text { get; set; }
        public Color BorderColor { get; set; }
        public event EventHandler Clicked;

        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public struct Color
    {
        public static readonly Color White = FromHex("#FFFFFF");

        uint rgb;

        public static Color FromHex(string hex)
        {
            return new Color { rgb = Convert.ToUInt32(hex.TrimStart('#'), 16) };
        }
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class iOS
    {
    }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    public static class PageExtensions
    {
        // There is no safe area off a phone: accepted with no effect.
        public static Page SetUseSafeArea(this Page page, bool value)
        {
            return page;
        }
    }
}

// Stand-in for the run-time half of Xamarin.Forms' XAML loading: builds a page from the .xaml that the build
// embeds in the app (see Xamarin.Forms.targets). It creates each element, sets the properties that the stand-in
// holds, hooks each event to the page's method of that name, and registers each x:Name; layout and look are
// skipped, as nothing is drawn.
using System;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2009/xaml";

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType) where TXaml : Element
        {
            Assembly assembly = callingType.Assembly;
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (resource.EndsWith(".xaml"))
                {
                    XElement xaml = XElement.Load(assembly.GetManifestResourceStream(resource));
                    if ((string)xaml.Attribute(x + "Class") == callingType.FullName)
                    {
                        load(view, xaml, view);
                    }
                }
            }
            return view;
        }

        static void load(Element element, XElement xaml, Element page)
        {
            Type type = element.GetType();
            foreach (XAttribute attribute in xaml.Attributes())
            {
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                if (attribute.Name == x + "Name")
                {
                    page.names[attribute.Value] = element;
                }
                else if (attribute.Name.Namespace != XNamespace.None)
                {
                    continue;
                }
                else if (property != null && property.PropertyType == typeof(Color))
                {
                    property.SetValue(element, attribute.Value.StartsWith("#") ? Color.FromHex(attribute.Value) : typeof(Color).GetField(attribute.Value).GetValue(null));
                }
                else if (property != null)
                {
                    // Only string and Color properties can be set in this stub; Xamarin.Forms
                    // converts other types through type converters.
                    property.SetValue(element, attribute.Value);
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, page, attribute.Value));
                }
            }
            foreach (XElement child in xaml.Elements())
            {
                // Property elements such as Grid.RowDefinitions are layout only.
                if (child.Name.LocalName.Contains("."))
                {
                    continue;
                }
                Element made = (Element)Activator.CreateInstance(typeof(Element).Assembly.GetType("Xamarin.Forms." + child.Name.LocalName));
                load(made, child, page);
                if (element is ContentPage content)
                {
                    content.Content = made;
                }
                else
                {
                    ((Layout)element).Children.Add(made);
                }
            }
        }
    }
}

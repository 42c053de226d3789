// Stand-in for Silverlight's XAML parser behind Application.LoadComponent: it builds the element
// tree from the XAML embedded in the component's assembly (elements, x:Name, simple attributes,
// children and content, event attributes bound to the component's methods). Property elements
// that nothing here needs (row definitions, transforms) are skipped; a DataTemplate builds its
// content anew on each LoadContent.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    internal static class XamlLoader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string ClrPrefix = "clr-namespace:";

        class Context
        {
            public object Component;
            public Assembly Assembly;
            public Dictionary<string, object> NameScope = new Dictionary<string, object>();
        }

        public static void Load(object component, Uri resourceLocator)
        {
            // "/Assembly;component/Path/File.xaml": the resource is embedded under its path.
            string location = resourceLocator.OriginalString;
            string path = location.Substring(location.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            Assembly assembly = component.GetType().Assembly;
            XElement root;
            using (var stream = assembly.GetManifestResourceStream(path))
            {
                if (stream == null) throw new Exception("XAML resource not found: " + location);
                root = XDocument.Load(stream).Root;
            }
            var context = new Context { Component = component, Assembly = assembly };
            var element = component as FrameworkElement;
            if (element != null) element.NameScope = context.NameScope;
            Fill(component, root, context);
        }

        static void Fill(object target, XElement xml, Context context)
        {
            string name = (string)xml.Attribute(X + "Name") ?? (string)xml.Attribute("Name");
            if (name != null)
            {
                context.NameScope[name] = target;
                var element = target as FrameworkElement;
                if (element != null) element.Name = name;
            }
            foreach (XAttribute attribute in xml.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || attribute.Name.LocalName.Contains(".")) continue;
                SetMember(target, attribute.Name.LocalName, attribute.Value, context);
            }
            foreach (XElement child in xml.Elements())
            {
                if (child.Name.LocalName.Contains("."))
                    FillPropertyElement(target, child, context);
                else
                {
                    object item = Create(child, context);
                    if (item != null) AddContent(target, item);
                }
            }
        }

        static void FillPropertyElement(object target, XElement xml, Context context)
        {
            string propertyName = xml.Name.LocalName.Substring(xml.Name.LocalName.IndexOf('.') + 1);
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            // A property element naming a property the target lacks is skipped with its content,
            // where Silverlight's parser fails.
            if (property == null) return;
            object value = property.GetValue(target, null);
            foreach (XElement child in xml.Elements())
            {
                object item = Create(child, context);
                if (item == null) continue;
                var dictionary = value as IDictionary;
                var list = value as IList;
                if (dictionary != null)
                    dictionary[(string)child.Attribute(X + "Key") ?? (string)child.Attribute(X + "Name")] = item;
                else if (list != null)
                    list.Add(item);
                else if (property.CanWrite)
                    property.SetValue(target, item, null);
            }
        }

        static object Create(XElement xml, Context context)
        {
            Type type = ResolveType(xml.Name, context);
            // An element whose type cannot be resolved is dropped together with everything under
            // it, whereas Silverlight's parser throws a XamlParseException.
            if (type == null) return null;
            // A template's content is built anew for each use, with a name scope of its own.
            if (type == typeof(DataTemplate))
                return new DataTemplate { Build = () => (DependencyObject)Create(xml.Elements().First(), new Context { Component = context.Component, Assembly = context.Assembly }) };
            object item = Activator.CreateInstance(type);
            var element = item as FrameworkElement;
            // A user control of the app keeps the name scope of its own XAML.
            if (element != null && element.NameScope == null) element.NameScope = context.NameScope;
            Fill(item, xml, context);
            return item;
        }

        static void AddContent(object target, object item)
        {
            if (target is Controls.Panel) ((Controls.Panel)target).Children.Add((UIElement)item);
            else if (target is Controls.UserControl) ((Controls.UserControl)target).Content = (UIElement)item;
            else if (target is Controls.ContentControl) ((Controls.ContentControl)target).Content = item;
        }

        static Type ResolveType(XName name, Context context)
        {
            string ns = name.NamespaceName;
            if (ns.StartsWith(ClrPrefix, StringComparison.Ordinal))
            {
                string clrNamespace = ns.Substring(ClrPrefix.Length).Split(';')[0];
                IEnumerable<Assembly> assemblies = ns.Contains(";assembly=")
                    ? AppDomain.CurrentDomain.GetAssemblies()
                    : new[] { context.Assembly };
                return assemblies.Select(a => a.GetType(clrNamespace + "." + name.LocalName)).FirstOrDefault(t => t != null);
            }
            // The presentation and sdk namespaces map to this runtime's System.Windows.* types.
            return typeof(XamlLoader).Assembly.GetTypes().FirstOrDefault(t => t.IsPublic && t.Name == name.LocalName
                && t.Namespace.StartsWith("System.Windows", StringComparison.Ordinal));
        }

        static void SetMember(object target, string member, string text, Context context)
        {
            Type type = target.GetType();
            EventInfo eventInfo = type.GetEvent(member);
            if (eventInfo != null)
            {
                MethodInfo handler = context.Component.GetType().GetMethod(text, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (handler == null) throw new Exception(string.Format("{0}: no handler {1} for {2}", context.Component.GetType(), text, member));
                Delegate d = handler.IsStatic
                    ? Delegate.CreateDelegate(eventInfo.EventHandlerType, handler)
                    : Delegate.CreateDelegate(eventInfo.EventHandlerType, context.Component, handler);
                eventInfo.AddEventHandler(target, d);
                return;
            }
            PropertyInfo property = type.GetProperty(member);
            // Unknown or read-only attributes are skipped without notice, where Silverlight
            // reports a parse error.
            if (property == null || !property.CanWrite) return;
            object value = Convert(text, property.PropertyType);
            // An attribute whose type Convert does not handle, such as a brush or a thickness,
            // leaves the property unset, whereas Silverlight's type converters would set it.
            if (value != null) property.SetValue(target, value, null);
        }

        /// <summary>Strings, numbers, booleans, enums and repeat behaviours; anything else is skipped.</summary>
        static object Convert(string text, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain == typeof(string) || plain == typeof(object)) return text;
            if (plain.IsEnum) return Enum.Parse(plain, text);
            if (plain == typeof(bool)) return bool.Parse(text);
            if (plain == typeof(double)) return double.Parse(text, CultureInfo.InvariantCulture);
            if (plain == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
            // Only "Forever" and counts such as "3x" are read here; Silverlight also accepts a
            // duration for a repeat behaviour, which this parse cannot read.
            if (plain == typeof(RepeatBehavior))
                return text == "Forever" ? RepeatBehavior.Forever : new RepeatBehavior(double.Parse(text.TrimEnd('x'), CultureInfo.InvariantCulture));
            return null;
        }
    }
}

// Stand-in for Silverlight 5's System.Windows core types (values stored and read back, callbacks
// and events raised; no layout and no drawing).
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) { PropertyChangedCallback = propertyChangedCallback; }
        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public class DependencyPropertyChangedEventArgs : EventArgs
    {
        public DependencyProperty Property { get; internal set; }
        public object OldValue { get; internal set; }
        public object NewValue { get; internal set; }
    }

    public class DependencyProperty
    {
        internal string Name;
        internal Type PropertyType;
        internal PropertyMetadata Metadata;

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            // ownerType is ignored and the metadata carries no default value, unlike Silverlight,
            // which records the owner and takes a default from the metadata.
            return new DependencyProperty { Name = name, PropertyType = propertyType, Metadata = typeMetadata };
        }

        /// <summary>
        /// Every property defaults to its type's default (0, false or null), whereas Silverlight
        /// uses the default value given in the metadata when there is one.
        /// </summary>
        internal object DefaultValue { get { return PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null; } }
    }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public Dispatcher Dispatcher { get { return Dispatcher.Main; } }

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.DefaultValue;
        }

        /// <summary>Stores the value; the property's callback runs only when the value changes.</summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            // The value is stored without a type check, whereas Silverlight throws
            // ArgumentException when it does not fit the property's type.
            values[dp] = value;
            if (!Equals(old, value) && dp.Metadata != null && dp.Metadata.PropertyChangedCallback != null)
                dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs { Property = dp, OldValue = old, NewValue = value });
        }
    }

    public enum Visibility { Visible = 0, Collapsed = 1 }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public class ExceptionRoutedEventArgs : RoutedEventArgs { }

    public class UIElement : DependencyObject
    {
        public UIElement() { Opacity = 1; }
        /// <summary>
        /// These are plain properties here, not dependency properties as in Silverlight, so
        /// GetValue and SetValue never see them and no callback runs when they change.
        /// </summary>
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; }
        public event Input.MouseButtonEventHandler MouseRightButtonUp;

        /// <summary>The user's right click, as the host gives it.</summary>
        internal void RaiseMouseRightButtonUp()
        {
            if (MouseRightButtonUp != null) MouseRightButtonUp(this, new Input.MouseButtonEventArgs(new Point()));
        }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>The x:Name scope of the XAML this element was loaded from.</summary>
        internal Dictionary<string, object> NameScope;
        bool loaded;

        public string Name { get; set; }
        public object Tag { get; set; }
        public object DataContext { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();
        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object found;
            return NameScope != null && NameScope.TryGetValue(name, out found) ? found : null;
        }

        /// <summary>Raised once, when the element first enters the shown tree.</summary>
        internal void RaiseLoaded()
        {
            if (loaded) return;
            loaded = true;
            if (Loaded != null) Loaded(this, new RoutedEventArgs());
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }
    }

    public struct Point
    {
        public Point(double x, double y) : this() { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>The out-of-browser window; Close ends the host's run.</summary>
    public class Window
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsClosed { get; private set; }
        public void Close() { IsClosed = true; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            MainWindow = new Window();
        }

        public static Application Current { get; private set; }
        public Window MainWindow { get; private set; }
        public UIElement RootVisual { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public event StartupEventHandler Startup;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public event EventHandler Exit;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Markup.XamlLoader.Load(component, resourceLocator);
        }

        internal void RaiseStartup() { if (Startup != null) Startup(this, new StartupEventArgs()); }
        internal void RaiseExit() { if (Exit != null) Exit(this, EventArgs.Empty); }

        /// <summary>Returns true when a handler marked the exception handled.</summary>
        internal bool RaiseUnhandledException(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            if (UnhandledException != null) UnhandledException(this, args);
            return args.Handled;
        }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public static class Clipboard
    {
        /// <summary>
        /// The text is held in this process only, not on the system clipboard as in Silverlight,
        /// and no user-initiated action or consent is needed to read or write it.
        /// </summary>
        static string text = string.Empty;
        public static void SetText(string value) { text = value; }
        public static string GetText() { return text; }
        public static bool ContainsText() { return !string.IsNullOrEmpty(text); }
    }

    public enum MessageBoxButton { OK = 0, OKCancel = 1 }
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2 }

    /// <summary>Prints its text on the host's screen (stdout) and answers OK.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) { return Show(messageBoxText, string.Empty, MessageBoxButton.OK); }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("[MessageBox] {0}{1}", string.IsNullOrEmpty(caption) ? "" : caption + ": ", messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows
{
    /// <summary>A cell or item template: LoadContent builds a new element tree from its XAML each time.</summary>
    public class DataTemplate : DependencyObject
    {
        internal Func<DependencyObject> Build;
        public DependencyObject LoadContent() { return Build(); }
    }
}

namespace System.Windows.Ink { internal class NamespaceHolder { } }
namespace System.Windows.Documents { internal class NamespaceHolder { } }
namespace System.Windows.Data { internal class NamespaceHolder { } }

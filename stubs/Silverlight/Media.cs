// Stand-in for Silverlight 5's System.Windows.Media, Shapes, Input, Messaging, Browser,
// Interactivity and Automation types that src/ calls.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Threading;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
        public override string ToString() { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
    }

    public static class Colors
    {
        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
        public static Color Green { get { return Color.FromArgb(255, 0, 128, 0); } }
        public static Color Gray { get { return Color.FromArgb(255, 128, 128, 128); } }
        public static Color DarkGray { get { return Color.FromArgb(255, 169, 169, 169); } }
    }

    public class Brush : DependencyObject { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class ImageSource : DependencyObject { }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public struct RepeatBehavior
    {
        readonly double count;
        public RepeatBehavior(double count) { this.count = count; }
        public static RepeatBehavior Forever { get { return new RepeatBehavior(double.PositiveInfinity); } }
        public bool IsForever { get { return double.IsPositiveInfinity(count); } }
    }

    public class Timeline : DependencyObject
    {
        public RepeatBehavior RepeatBehavior { get; set; } = new RepeatBehavior(1);
        public event EventHandler Completed;

        internal void RaiseCompleted() { if (Completed != null) Completed(this, EventArgs.Empty); }
    }

    /// <summary>Draws nothing: a run that is not Forever completes on the dispatcher's next turn.</summary>
    public class Storyboard : Timeline
    {
        int run;

        public void Begin()
        {
            int thisRun = ++run;
            // Silverlight plays a finite run for its duration before raising Completed; this stub
            // draws nothing, so a finite run completes on the host's next dispatcher pass.
            if (!RepeatBehavior.IsForever)
                Dispatcher.Main.BeginInvoke(() => { if (run == thisRun) RaiseCompleted(); });
        }

        /// <summary>
        /// Stop only bumps the run count, so a Completed that an earlier Begin has already queued
        /// is dropped.
        /// </summary>
        public void Stop() { run++; }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Media.Brush), typeof(Shape), null);
    }

    public class Rectangle : Shape { }
    public class Ellipse : Shape { }
    public class Path : Shape { }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        readonly Point position;
        internal MouseEventArgs(Point position) { this.position = position; }
        /// <summary>
        /// relativeTo is ignored and the stored point comes back as it is, whereas Silverlight
        /// gives the position relative to that element; a right click raised by the host always
        /// carries (0,0).
        /// </summary>
        public Point GetPosition(UIElement relativeTo) { return position; }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point position) : base(position) { }
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Messaging
{
    public class ListenFailedException : Exception
    {
        public ListenFailedException(string message) : base(message) { }
    }

    /// <summary>
    /// A receiver name is held machine-wide by listening on a loopback port derived from the name,
    /// so a second process that listens under the same name fails as in Silverlight.
    /// </summary>
    public class LocalMessageReceiver
    {
        /// <summary>The runtime holds each listening receiver for the app's lifetime.</summary>
        static readonly List<TcpListener> Held = new List<TcpListener>();
        readonly string receiverName;

        public LocalMessageReceiver(string receiverName) { this.receiverName = receiverName; }

        public void Listen()
        {
            uint hash = 2166136261;
            foreach (char c in receiverName) hash = (hash ^ c) * 16777619;
            try
            {
                var listener = new TcpListener(IPAddress.Loopback, 40000 + (int)(hash % 20000));
                listener.Server.ExclusiveAddressUse = true;
                listener.Start();
                lock (Held) Held.Add(listener);
            }
            catch (SocketException e)
            {
                throw new ListenFailedException("The receiver name " + receiverName + " is already in use: " + e.Message);
            }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HttpUtility
    {
        public static string UrlEncode(string s) { return WebUtility.UrlEncode(s); }
    }
}

namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        /// <summary>
        /// The stub has no Attach, so AssociatedObject stays null and OnAttached is not called by
        /// it, unlike the Interactivity library, whose Attach stores the object and calls
        /// OnAttached.
        /// </summary>
        protected T AssociatedObject { get; private set; }
        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
    }
}

namespace System.Runtime.InteropServices.Automation
{
    /// <summary>Creates the loaded class whose [ProgId] fits; there is no COM here.</summary>
    public static class AutomationFactory
    {
        /// <summary>
        /// Fixed at true here; in Silverlight it is true only for an out-of-browser app with
        /// elevated trust on Windows.
        /// </summary>
        public static bool IsAvailable { get { return true; } }

        public static dynamic CreateObject(string progID)
        {
            Type type = FindType(progID);
            if (type == null)
            {
                // Helper assemblies beside the app are loaded on first need, as COM would find them registered.
                foreach (string dll in IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                {
                    try { Assembly.LoadFrom(dll); } catch (BadImageFormatException) { }
                }
                type = FindType(progID);
            }
            if (type == null) throw new Exception("Failed to create an object with the ProgID " + progID);
            return Activator.CreateInstance(type);
        }

        static Type FindType(string progID)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types)
                {
                    var attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                    if (attribute != null && attribute.Value == progID) return type;
                }
            }
            return null;
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>The UI thread's queue; the host runs it between its commands.</summary>
    public class Dispatcher
    {
        internal static readonly Dispatcher Main = new Dispatcher();
        readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Silverlight runs the action soon on the UI thread and returns a DispatcherOperation;
        /// here the action only waits in the queue until the host calls RunPending, and nothing is
        /// returned.
        /// </summary>
        public void BeginInvoke(Action a) { lock (queue) queue.Enqueue(a); }

        /// <summary>Runs what is queued now; returns how many actions ran.</summary>
        internal int RunPending()
        {
            int ran = 0;
            while (true)
            {
                Action a;
                lock (queue)
                {
                    if (queue.Count == 0) return ran;
                    a = queue.Dequeue();
                }
                a();
                ran++;
            }
        }
    }

    /// <summary>Posts to the UI thread's queue, so a BackgroundWorker's completion runs there, as in Silverlight.</summary>
    public class DispatcherSynchronizationContext : System.Threading.SynchronizationContext
    {
        public override void Post(System.Threading.SendOrPostCallback d, object state) { Dispatcher.Main.BeginInvoke(() => d(state)); }
    }
}

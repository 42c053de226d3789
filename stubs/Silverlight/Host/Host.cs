// Stand-in for the Silverlight 5 out-of-browser host. It creates wifiProtSL.App, raises Startup and
// runs the dispatcher until the main window is closed. Commands on stdin stand for the user's
// mouse, keyboard and screen:
//   show                 print the tree of RootVisual and of open child windows
//   click NAME           click the button, link, check box or menu item (by its header) NAME
//   rightclick NAME      right-click the element NAME
//   type NAME TEXT       set the text of the text box NAME
//   select NAME INDEX    select item INDEX of the list NAME
//   select NAME START LENGTH  select LENGTH characters from START in the text box NAME
//   check NAME ROW       click the check box in row ROW of the data grid NAME
//   file PATH            answer the open file dialog (anything else cancels it)
//   quit                 close the window
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Silverlight.Host
{
    public static class Program
    {
        /// <summary>A name or row that is not on the screen: the user's slip, not the app's.</summary>
        class UserSlip : Exception
        {
            public UserSlip(string message) : base(message) { }
        }

        public static int Main(string[] args)
        {
            Run(Console.In, Console.Out);
            return 0;
        }

        public static void Run(TextReader input, TextWriter output)
        {
            var commands = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null) commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true }.Start();

            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            OpenFileDialog.Ask = () =>
            {
                output.WriteLine("[OpenFileDialog] choose a file: file PATH");
                output.Flush();
                string answer;
                if (!commands.TryTake(out answer, Timeout.Infinite)) return null;
                return answer.StartsWith("file ") ? answer.Substring(5).Trim() : null;
            };
            Application app = new wifiProtSL.App();
            Guard(app, app.RaiseStartup);
            while (!app.MainWindow.IsClosed)
            {
                Guard(app, () => Dispatcher.Main.RunPending());
                foreach (FrameworkElement element in Tree(app).OfType<FrameworkElement>()) element.RaiseLoaded();
                string command;
                if (commands.IsCompleted) break;
                if (commands.TryTake(out command, 50))
                {
                    // A name that is not on the screen is the user's slip, not the app's.
                    try { Execute(app, command.Trim(), output); }
                    catch (UserSlip e) { output.WriteLine(e.Message); }
                }
            }
            app.MainWindow.Close();
            app.RaiseExit();
        }

        /// <summary>An exception out of the app's code goes to Application.UnhandledException.</summary>
        static void Guard(Application app, Action action)
        {
            try { action(); }
            catch (Exception e) { if (!app.RaiseUnhandledException(e)) throw; }
        }

        static void Execute(Application app, string command, TextWriter output)
        {
            string[] words = command.Split(new[] { ' ' }, 3);
            switch (words[0])
            {
                case "": break;
                case "show":
                    if (app.RootVisual != null) Print(app.RootVisual, 0, output);
                    foreach (ChildWindow window in ChildWindow.OpenWindows.ToList()) Print(window, 0, output);
                    foreach (ContextMenu menu in ContextMenu.OpenMenus.ToList()) Print(menu, 0, output);
                    break;
                case "click":
                    ButtonBase button = Find<ButtonBase>(app, words[1]);
                    Guard(app, button.OnClick);
                    break;
                case "rightclick":
                    UIElement element = Find<FrameworkElement>(app, words[1]);
                    Guard(app, element.RaiseMouseRightButtonUp);
                    break;
                case "type":
                    TextBox box = Find<TextBox>(app, words[1]);
                    Guard(app, () => box.Text = words.Length > 2 ? words[2] : string.Empty);
                    break;
                case "select":
                    string[] numbers = words[2].Split(' ');
                    if (numbers.Length == 2)
                    {
                        TextBox selected = Find<TextBox>(app, words[1]);
                        selected.SelectionStart = int.Parse(numbers[0]);
                        selected.SelectionLength = int.Parse(numbers[1]);
                        break;
                    }
                    ListBox list = Find<ListBox>(app, words[1]);
                    Guard(app, () => list.SelectedIndex = int.Parse(words[2]));
                    break;
                case "check":
                    DataGrid grid = Find<DataGrid>(app, words[1]);
                    object row = grid.ItemsSource == null ? null : grid.ItemsSource.Cast<object>().ElementAtOrDefault(int.Parse(words[2]));
                    if (row == null) throw new UserSlip("no row " + words[2] + " in " + words[1]);
                    ToggleButton checkBox = grid.Columns.Select(c => c.GetCellContent(row)).OfType<ToggleButton>().First();
                    Guard(app, checkBox.OnClick);
                    break;
                case "quit": app.MainWindow.Close(); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
            output.Flush();
        }

        static T Find<T>(Application app, string name) where T : FrameworkElement
        {
            // Only what is on the screen can be clicked or typed into.
            T found = Tree(app, true).OfType<T>().LastOrDefault(e => e.Name == name || (e is MenuItem && Equals((e as MenuItem).Header, name)));
            if (found == null) throw new UserSlip("no " + typeof(T).Name + " named " + name);
            return found;
        }

        static IEnumerable<UIElement> Tree(Application app, bool visibleOnly = false)
        {
            var roots = new List<UIElement>();
            if (app.RootVisual != null) roots.Add(app.RootVisual);
            roots.AddRange(ChildWindow.OpenWindows);
            roots.AddRange(ContextMenu.OpenMenus);
            return roots.SelectMany(r => Descendants(r, visibleOnly));
        }

        static IEnumerable<UIElement> Children(UIElement element)
        {
            if (element is Panel) return ((Panel)element).Children;
            if (element is ContextMenu) return ((ContextMenu)element).Items.OfType<UIElement>();
            if (element is UserControl && ((UserControl)element).Content != null) return new[] { ((UserControl)element).Content };
            if (element is ContentControl && ((ContentControl)element).Content is UIElement) return new[] { (UIElement)((ContentControl)element).Content };
            return new UIElement[0];
        }

        static IEnumerable<UIElement> Descendants(UIElement element, bool visibleOnly)
        {
            if (visibleOnly && element.Visibility == Visibility.Collapsed) return new UIElement[0];
            return new[] { element }.Concat(Children(element).SelectMany(c => Descendants(c, visibleOnly)));
        }

        /// <summary>Type, x:Name, visibility and what the user reads; a collapsed element is shown without its children.</summary>
        static void Print(UIElement element, int depth, TextWriter output)
        {
            output.WriteLine(new string(' ', depth * 2) + Line(element));
            if (element.Visibility == Visibility.Collapsed) return;
            var list = element as ListBox;
            if (list != null && list.ItemsSource != null)
            {
                int i = 0;
                foreach (object item in list.ItemsSource)
                    output.WriteLine("{0}  [{1}] {2}", new string(' ', depth * 2), i++, Display(item, list.DisplayMemberPath));
            }
            // A grid row: its cells, then its item's values.
            var grid = element as DataGrid;
            if (grid != null && grid.ItemsSource != null)
            {
                int i = 0;
                foreach (object item in grid.ItemsSource)
                    output.WriteLine("{0}  [{1}] {2} {3}", new string(' ', depth * 2), i++, string.Join(" ", grid.Columns.Select(c => Line(c.GetCellContent(item)))),
                        string.Join(" ", item.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(item, null))));
            }
            foreach (UIElement child in Children(element)) Print(child, depth + 1, output);
        }

        static string Line(UIElement element)
        {
            var line = new List<string> { element.GetType().Name };
            var fe = element as FrameworkElement;
            if (fe != null && !string.IsNullOrEmpty(fe.Name)) line.Add("#" + fe.Name);
            if (element.Visibility == Visibility.Collapsed) line.Add("[Collapsed]");
            if (element is TextBlock) line.Add("\"" + ((TextBlock)element).Text + "\"");
            if (element is TextBox) line.Add("\"" + ((TextBox)element).Text + "\"");
            if (element is ContentControl && ((ContentControl)element).Content is string) line.Add("\"" + ((ContentControl)element).Content + "\"");
            if (element is MenuItem) line.Add("\"" + ((MenuItem)element).Header + "\"");
            if (element is ToggleButton) line.Add("IsChecked=" + ((ToggleButton)element).IsChecked);
            return string.Join(" ", line);
        }

        static object Display(object item, string path)
        {
            return string.IsNullOrEmpty(path) ? item : item.GetType().GetProperty(path).GetValue(item, null);
        }
    }
}

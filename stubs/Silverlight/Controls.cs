// Stand-in for Silverlight 5's controls (core, SDK and Toolkit): values stored, events raised,
// no layout and no drawing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush BorderBrush { get; set; }
        public Brush Foreground { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel { }
    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        string text = string.Empty;
        public string Text { get { return text; } set { text = value ?? string.Empty; SelectionStart = 0; SelectionLength = 0; } }
        int selectionStart, selectionLength;
        /// <summary>A selection past the end of the text is cut to the text, as Silverlight does.</summary>
        public int SelectionStart { get { return selectionStart; } set { selectionStart = Math.Min(value, text.Length); SelectionLength = selectionLength; } }
        public int SelectionLength { get { return selectionLength; } set { selectionLength = Math.Min(value, text.Length - selectionStart); } }

        public string SelectedText
        {
            get { return text.Substring(SelectionStart, SelectionLength); }
            set
            {
                text = text.Substring(0, SelectionStart) + value + text.Substring(SelectionStart + SelectionLength);
                SelectionLength = 0;
            }
        }
    }

    public class Image : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(ImageSource), typeof(Image), new PropertyMetadata(SourceChanged));
        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;

        /// <summary>"/Assembly;component/Path" that the assembly does not embed fails on the next dispatcher turn.</summary>
        static void SourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var bitmap = e.NewValue as Media.Imaging.BitmapImage;
            if (bitmap == null) return;
            string[] parts = bitmap.UriSource.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == parts[0]);
            if (assembly != null && parts.Length == 2 && assembly.GetManifestResourceInfo(parts[1]) != null) return;
            var image = (Image)d;
            d.Dispatcher.BeginInvoke(() => { if (image.ImageFailed != null) image.ImageFailed(image, new ExceptionRoutedEventArgs()); });
        }
    }

    public class Button : Primitives.ButtonBase { }
    public class HyperlinkButton : Primitives.ButtonBase { }
    public class CheckBox : Primitives.ToggleButton { }

    /// <summary>A pop-up menu; while IsOpen it is on the host's screen.</summary>
    public class ContextMenu : FrameworkElement
    {
        internal static readonly List<ContextMenu> OpenMenus = new List<ContextMenu>();
        public List<object> Items { get; } = new List<object>();

        public bool IsOpen
        {
            get { return OpenMenus.Contains(this); }
            set { if (value) { if (!IsOpen) OpenMenus.Add(this); } else OpenMenus.Remove(this); }
        }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
    }

    public class MenuItem : Primitives.ButtonBase
    {
        public object Header { get; set; }
    }

    /// <summary>A modal window; Show puts it on the host's screen, setting DialogResult closes it.</summary>
    public class ChildWindow : ContentControl
    {
        internal static readonly List<ChildWindow> OpenWindows = new List<ChildWindow>();
        bool? dialogResult;

        public bool? DialogResult
        {
            get { return dialogResult; }
            // Closing here only takes the window off OpenWindows and raises nothing, while
            // Silverlight's ChildWindow also raises Closing and Closed.
            set { dialogResult = value; OpenWindows.Remove(this); }
        }

        public void Show()
        {
            if (!OpenWindows.Contains(this)) OpenWindows.Add(this);
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ListBox : Control
    {
        int selectedIndex = -1;
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value) return;
                selectedIndex = value;
                // The arguments carry no AddedItems or RemovedItems, which Silverlight's
                // SelectionChangedEventArgs lists.
                if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex < 0 || ItemsSource == null ? null : ItemsSource.Cast<object>().ElementAtOrDefault(selectedIndex); }
        }
    }

    public class DataGrid : Control
    {
        public IEnumerable ItemsSource { get; set; }
        public List<DataGridColumn> Columns { get; } = new List<DataGridColumn>();
    }

    public class DataGridColumn : DependencyObject
    {
        public object Header { get; set; }
        public virtual FrameworkElement GetCellContent(object dataItem) { return null; }
    }

    /// <summary>Each row's cell is built once from CellTemplate, with the row's item as DataContext.</summary>
    public class DataGridTemplateColumn : DataGridColumn
    {
        readonly Dictionary<object, FrameworkElement> cells = new Dictionary<object, FrameworkElement>();
        public DataTemplate CellTemplate { get; set; }

        public override FrameworkElement GetCellContent(object dataItem)
        {
            FrameworkElement cell;
            // A cell is built for any item asked for and kept for good, while Silverlight's
            // GetCellContent returns null for a row the DataGrid has not generated.
            if (!cells.TryGetValue(dataItem, out cell))
            {
                cell = (FrameworkElement)CellTemplate.LoadContent();
                cell.DataContext = dataItem;
                cells[dataItem] = cell;
            }
            return cell;
        }
    }

    /// <summary>The file dialog; the host asks the user (`file PATH`), and no answer is a cancel.</summary>
    public class OpenFileDialog
    {
        internal static Func<string> Ask = () => null;
        public IO.FileInfo File { get; private set; }

        public bool? ShowDialog()
        {
            // The dialog opens from any caller here, while Silverlight throws a SecurityException
            // unless a user-initiated event opens it.
            string path = Ask();
            File = path == null ? null : new IO.FileInfo(path);
            return path != null;
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>The user's click, as the host gives it.</summary>
        internal virtual void OnClick()
        {
            if (Click != null) Click(this, new RoutedEventArgs());
        }
    }

    public class ToggleButton : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        internal override void OnClick()
        {
            // IsChecked only flips between true and false, and null becomes true, with no Checked
            // or Unchecked events; Silverlight's ToggleButton raises both and has IsThreeState.
            IsChecked = IsChecked != true;
            base.OnClick();
        }
    }
}

/*
 * Keeps a DataGridColumn's header in step with a bindable Header value: the dependency property's
 * change callback pushes each new value onto the attached column, and OnAttached copies whatever
 * value is already held at attach time, so the header is right whether the value arrives before or
 * after attachment.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;


namespace wifiProtSL
{
    public class ColumnHeaderBehavior : Behavior<DataGridColumn>
    {
        public const string HeaderPropertyName = "Header";

        public static readonly DependencyProperty HeaderProperty =
                DependencyProperty.Register(
                HeaderPropertyName,
                typeof(object),
                typeof(ColumnHeaderBehavior),
                new PropertyMetadata(HandleHeaderChanged));

        public object Header
        {
            get { return this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }

        private static void HandleHeaderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ColumnHeaderBehavior columnHeaderBehavior = obj as ColumnHeaderBehavior;
            // A change made before the behavior is attached is dropped here; OnAttached later
            // applies the stored value instead.
            if (columnHeaderBehavior == null || columnHeaderBehavior.AssociatedObject == null)
            {
                return;
            }

            columnHeaderBehavior.AssociatedObject.Header = args.NewValue;
        }

        protected override void OnAttached()
        {
            if (AssociatedObject == null) return;

            base.AssociatedObject.Header = this.Header;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
        }

    }
}

/*
 * An ImportanceControl turns an importance level string into a coloured bar fill and a localized
 * label. The change callback compares the string with "Low", "Medium" and "High" by ordinal,
 * case-insensitive matching and sets an opaque brush and text for the match. A null or empty value
 * gets the same look as "High". Any other non-empty string matches nothing, so the bar and label
 * keep whatever they showed before.
 */
namespace wifiProtSL
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using wifiProtSL.Resources;
    public partial class ImportanceControl : UserControl
{
    public string ImportanceValue
    {
        get
        {
            return (string)GetValue(ImportanceValueProperty);
        }

        set
        {
            SetValue(ImportanceValueProperty, value);
        }
    }

    /// <summary>
    /// The metadata links every change of this string property to ProcentValueChanged, which
    /// updates the bar and label.
    /// </summary>
    public static readonly DependencyProperty ImportanceValueProperty =
        DependencyProperty.Register(
            "ImportanceValue",
            typeof(string),
            typeof(ImportanceControl),
            new PropertyMetadata(ProcentValueChanged));


    /// <summary>
    /// Reads the new value back through the ImportanceValue property rather than from e.NewValue.
    /// It checks the empty case first and then tests each level name in turn.
    /// </summary>
    private static void ProcentValueChanged(
                                   DependencyObject d,
                                   DependencyPropertyChangedEventArgs e)
    {
        ImportanceControl statusItemControl = d as ImportanceControl;

        if (!String.IsNullOrEmpty(statusItemControl.ImportanceValue))
        {
            // OrdinalIgnoreCase makes "low", "LOW" and "Low" all match. For example, "MEDIUM"
            // fails this test, then passes the next one, which gives the fill 255,238,91,23 and
            // the Medium label.
            if (string.Compare(statusItemControl.ImportanceValue, "Low", StringComparison.OrdinalIgnoreCase) == 0)
            {
                statusItemControl.rectValueLevel.SetValue(Rectangle.FillProperty,
                    new SolidColorBrush(Color.FromArgb(255, 220, 160, 0)));

                statusItemControl.txtLevel.Text = StringLangs.Low;
            }

            // This is a separate if and not an else-if. A value of "Low" is still tested here,
            // fails both this test and "High", and keeps the Low settings.
            if (string.Compare(statusItemControl.ImportanceValue, "Medium", StringComparison.OrdinalIgnoreCase) == 0)
            {
                statusItemControl.rectValueLevel.SetValue(Rectangle.FillProperty,
                  new SolidColorBrush(Color.FromArgb(255, 238, 91, 23)));

                statusItemControl.txtLevel.Text = StringLangs.Medium;
            }
            else if (string.Compare(statusItemControl.ImportanceValue, "High", StringComparison.OrdinalIgnoreCase) == 0)
            {
                statusItemControl.rectValueLevel.SetValue(Rectangle.FillProperty,
                  new SolidColorBrush(Color.FromArgb(255, 194, 37, 45)));

                statusItemControl.txtLevel.Text = StringLangs.High;
            }
        }
        else
        {
            // A null or empty value falls back to the same brush and label as "High".
            statusItemControl.rectValueLevel.SetValue(Rectangle.FillProperty,
                  new SolidColorBrush(Color.FromArgb(255, 194, 37, 45)));

            statusItemControl.txtLevel.Text = StringLangs.High;
        }
    }


    #region userControlOthers
    public ImportanceControl()
    {
        InitializeComponent();
    }
    #endregion
}
}

using wifiProtSL.Resources;

namespace wifiProtSL
{
    /// <summary>
    /// Gives the XAML access to the string resources (App.xaml resource "LocalizedStrings"); a new
    /// StringLangs is set when the language is forced.
    /// </summary>
    public class LocalizedStrings
    {
        private static StringLangs stringLangs = new StringLangs();

        public StringLangs StringLangs
        {
            get { return stringLangs; }
            set { stringLangs = value; }
        }
    }
}

/*
 * Code-behind for a BaseContentPage whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Init.PickCountry
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CountryPickerPage : BaseContentPage
    {
        public CountryPickerPage()
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}

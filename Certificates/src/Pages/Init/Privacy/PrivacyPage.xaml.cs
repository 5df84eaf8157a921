/*
 * Code-behind for the privacy page: its constructor only builds the compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Init.Privacy
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPage : BaseContentPage
    {
        public PrivacyPage()
        {
            InitializeComponent();
        }
    }
}

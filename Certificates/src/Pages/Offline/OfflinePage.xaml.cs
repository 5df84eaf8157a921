/*
 * Full-screen page with its navigation bar hidden and every hardware back press swallowed, so the
 * user cannot leave it by going back.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Offline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfflinePage : ContentPage
    {
        public OfflinePage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
           
        }

        protected override bool OnBackButtonPressed()
        {
            
            return true;
        }

    }
}

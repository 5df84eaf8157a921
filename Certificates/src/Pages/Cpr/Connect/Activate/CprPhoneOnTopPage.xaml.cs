/*
 * Pairs a page with a view model whose next command navigates, through Prism, to the page
 * registered as CprDiscoverPage.
 */
using Prism.Navigation;
using System.Windows.Input;
using AsyncAwaitBestPractices;

namespace Certificates.Pages.Cpr.Connect.Activate
{
    public partial class CprPhoneOnTopPage : BaseContentPage
    {
        public CprPhoneOnTopPage()
        {
            InitializeComponent();
        }
    }

    public class CprPhoneOnTopPageViewModel : BasePageViewModel
    {
        private readonly INavigationService _navigationService;

        public CprPhoneOnTopPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Each read of this property builds a new Command instance.
        /// </summary>
        public ICommand NextClickedCommand =>
            new Xamarin.Forms.Command(GoToNextPage);

        private void GoToNextPage()
        {
            // The navigation task is started without awaiting, so the command returns at once.
            _navigationService.TryNavigateAsync("CprDiscoverPage").SafeFireAndForget();
        }
    }
}

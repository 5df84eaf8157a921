/*
 * Activation page whose view model offers one command that navigates to the "CprPhoneOnTopPage"
 * route through the injected navigation service.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Prism.Navigation;
using Xamarin.Forms;
namespace Certificates.Pages.Cpr.Connect.Activate
{
    public partial class CprActivatePage : BaseContentPage
    {
        public CprActivatePage()
        {
            InitializeComponent();
        }
    }
    public class CprActivatePageViewModel : BasePageViewModel
    {
        readonly INavigationService _navigationService;
        public CprActivatePageViewModel(INavigationService navigationService)
              : base(navigationService)
        {
            _navigationService = navigationService;
        }
        /// <summary>
        /// Each read of this getter builds a new Command instance.
        /// </summary>
        public ICommand NextClickedCommand => new Command(GoToNextPage);
        void GoToNextPage()
        {
            // Started without awaiting, so the command returns at once.
            _navigationService.TryNavigateAsync("CprPhoneOnTopPage").SafeFireAndForget();
        }
    }
}

/*
 * Supplies the privacy page with localized title, statement and agree-button text, and when the
 * user agrees, moves onboarding on to whichever page is configured to follow the privacy page.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Prism.Navigation;
using Shared.AppResources;
using Certificates;
using Xamarin.Forms;

namespace Certificates.Pages.Init.Privacy
{
    public class PrivacyPageViewModel : BasePageViewModel
    {
        private readonly INavigationService _navigationService;


        public PrivacyPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Each read of this property builds a new Command, and the command returns without waiting
        /// for navigation to finish.
        /// </summary>
        public ICommand AgreeCommand => new Command(() =>
        {
            // Get the next onboarding page.
            string nextPage = NavigationServiceExtensions.GetNextOnboardingPage("PrivacyPage");

            // Navigate to the next page.
            _navigationService.TryNavigateAsync(nextPage).SafeFireAndForget();
        });

        /// <summary>
        /// These texts are read from the localization resources on each access.
        /// </summary>
        public string PrivacyTitle => Localization.privacyTitle;
        public string PrivacyStatement => Localization.privacyStatement;

        public string AgreeText => Localization.privacyAgree;
    }
}

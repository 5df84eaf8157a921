/*
 * Supplies the embed URL of the current course's YouTube video and a command that moves onboarding
 * on to the page that follows this one.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Prism.Navigation;

namespace Certificates.Pages.Init.Video
{
    public class YoutubePageViewModel : BasePageViewModel
    {
        private AppService _appService;
        private readonly INavigationService _navigationService;

        public YoutubePageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
        {
            this._appService = appService;
            this._navigationService = navigationService;

            string youtubeVideoId = this._appService.CurrentCourse.YouTubeVideoId;

            // In the designer the URL stays empty. Otherwise the video id is appended to the embed
            // path, so id "abc" gives ".../embed/abc".
            YoutubeUrl = DesignMode.IsDesignModeEnabled ? "" : "https://www.youtube.com/embed/" + youtubeVideoId;
        }
        public ICommand ContinueCommand => new Command(Continue);

        public string YoutubeUrl { get; }

        private void Continue()
        {
            // The next page is looked up in the onboarding order by this page's name, not
            // hard-coded.
            string nextPage = NavigationServiceExtensions.GetNextOnboardingPage(nameof(YoutubePage));
            this._navigationService.TryNavigateAsync(nextPage).SafeFireAndForget();
        }
    }
}

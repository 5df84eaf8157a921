/*
 * Page whose two click handlers use the injected navigation service to return to either the quiz
 * welcome page or the journey page.
 */
using System;
using AsyncAwaitBestPractices;
using Prism.Navigation;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Quiz.TimeOut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizTimeIsOutPage : BlockableContentPage
    {
        private readonly INavigationService _navigationService;

        public QuizTimeIsOutPage(INavigationService navigationService)
        {
            _navigationService = navigationService;
            InitializeComponent();
        }

        private void Retry_Clicked(object sender, EventArgs e)
        {
            // SafeFireAndForget starts navigation without awaiting it, so this synchronous event
            // handler returns immediately.
            _navigationService.GoBackToPageOrRoot("QuizWelcomePage", null).SafeFireAndForget();
        }

        private void Done_Clicked(object sender, EventArgs e)
        {
            _navigationService.GoBackToPageOrRoot("JourneyPage", null).SafeFireAndForget();
        }
    }
}

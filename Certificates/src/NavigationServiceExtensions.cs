/*
 * Extension methods over Prism's INavigationService wrap navigation calls so that a failed result
 * replaces the application's main page with a screen showing the error, and they also step back to
 * a named page and pick the next page in fixed page sequences. GoBackToPageOrRoot reads the
 * current navigation URI, then either goes to root or builds a relative "../" path and passes it
 * to TryNavigateAsync. Every Try* method and the root fallback funnel their result into
 * HandleNavigationResult. The Get*Page methods share GetNextPageInSection over three static
 * ordered lists, and past the end of any list they return "JourneyPage".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Prism;
using Prism.Navigation;

using Certificates.Helpers;

namespace Certificates
{
    /// <summary>
    /// So far this class known functions:
    /// GoBackToPageOrRoot() - given a navigationService, will go back to the page passed or Root if passed page doesn't exist
    /// </summary>
    public static class NavigationServiceExtensions
    {
        /// <summary>
        /// Public string key whose value matches its own name; nothing in this class reads it.
        /// </summary>
        public const string EditScenarioKey = "EditScenarioKey";

        /// <summary>
        /// Given a navigationService, will go back to the page passed or Root if passed page doesn't exist
        /// </summary>
        /// <returns>The back to page or root.</returns>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="targetPage">Target page.</param>
        /// <param name="parameters">Parameters.</param>
        public static async Task GoBackToPageOrRoot(this INavigationService navigationService, string targetPage, INavigationParameters parameters = null)
        {
            var currentPath = navigationService.GetNavigationUriPath();
            var uri = new Uri(currentPath);
            // Segments keep their trailing slash, so it is trimmed to let each segment compare
            // equal to a plain page name such as "CoursePage".
            var segments = uri.Segments.Select(s => s.TrimEnd('/')).ToList();
            if (!segments.Contains(targetPage))
            {
                Log.Debug($"Could not navigate back to page {targetPage} because it is not on stack: {currentPath}");
                // When the target is not on the stack at all, the whole stack is unwound to root
                // instead of failing, and the same parameters are still delivered.
                HandleNavigationResult(await navigationService.GoBackToRootAsync(parameters));
                return;
            }

            var path = "";
            // After reversing, index 0 is the page currently shown, so the loop counts outward
            // from the top of the stack and stops at the most recent occurrence of the target.
            segments.Reverse();
            for (var i = 0; i < segments.Count; i++)
            {
                if (!string.Equals(segments[i], targetPage))
                {
                    // Each page passed over adds one "../". With a stack A/B/C and target A, the
                    // reversed list is C,B,A, and the result is "../../../A".
                    path += "../";
                    continue;
                }
                if (i == 0)
                {
                    // The target is already the current page, so no navigation is issued.
                    return;
                }
                path += "../" + targetPage;
                break;
            }
            await TryNavigateAsync(navigationService, path, parameters);
        }

        public static async Task TryNavigateAsync(this INavigationService navigationService, Uri uri, INavigationParameters parameters = null)
        {
            HandleNavigationResult(await navigationService.NavigateAsync(uri, parameters));
        }

        public static async Task TryNavigateModallyAsync(this INavigationService navigationService, Uri uri, INavigationParameters parameters = null)
        {
            HandleNavigationResult(await navigationService.NavigateAsync(uri, parameters, useModalNavigation: true, animated: true));
        }

        public static async Task TryNavigateAsync(this INavigationService navigationService, string path, INavigationParameters parameters = null)
        {
            HandleNavigationResult(await navigationService.NavigateAsync(path, parameters));
        }

        public static async Task TryNavigateModallyAsync(this INavigationService navigationService, string path, INavigationParameters parameters = null)
        {
            HandleNavigationResult(await navigationService.NavigateAsync(path, parameters, useModalNavigation: true, animated: true));
        }

        public static async Task TryNavigateBackAsync(this INavigationService navigationService, INavigationParameters parameters = null)
        {
            HandleNavigationResult(await navigationService.GoBackAsync(parameters));
        }

        private static void HandleNavigationResult(INavigationResult navigationResult)
        {
            // On failure, the result's own exception is shown when it has one; otherwise a fresh
            // InvalidNavigationException stands in so the error screen always has something to
            // display.
            if (!navigationResult.Success)
            {
                Exception exception = new InvalidNavigationException();
                if (navigationResult.Exception != null)
                {
                    exception = navigationResult.Exception;
                }
                SetMainPageFromException(exception);
            }
        }

        /// <summary>
        /// Builds a page with the exception type name in bold, or fallback text when ex is null,
        /// above the full exception text in a scroll view, and assigns it as MainPage, replacing
        /// whatever page hierarchy was shown.
        /// </summary>
        private static void SetMainPageFromException(Exception ex)
        {
            StackLayout root = new StackLayout() { Padding = 40 };

            root.Children.Add(new Label()
            {
                Text = ex?.GetType()?.Name ?? "Unknown Error encountered",
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center
            });

            root.Children.Add(new ScrollView()
            {
                Content = new Label()
                {
                    Text = $"{ex}",
                    LineBreakMode = LineBreakMode.WordWrap
                }
            });

            ((Application)PrismApplicationBase.Current).MainPage = new ContentPage()
            {
                Content = root
            };
        }


        /// <summary>
        /// True only when Prism marked these parameters as coming from a back navigation.
        /// </summary>
        public static bool IsBackwardsNavigation(this INavigationParameters parameters)
        {
            return parameters.GetNavigationMode() == NavigationMode.Back;
        }

        /// <summary>
        /// List order defines the onboarding progression that GetNextPageInSection walks; a page's
        /// successor is simply the next entry.
        /// </summary>
        readonly static List<string> _onboardingSection = new List<string>{
                "LandingPage",
                "CountryPickerPage",
                "CoursePage",
                "RolePage",
                "PrivacyPage",
                "PersonalInformationPage",
                "YoutubePage",
                "JourneyPage"
            };

        readonly static List<string> _quizSection = new List<string>{
                "QuizWelcomePage",
                "QuestionPage",
                "QuizResultPage"
            };

        readonly static List<string> _cprSection = new List<string>{
                "CprActivatePage",
                "CprPhoneOnTopPage",
                "CprDiscoverPage",
                "CprPhoneNextToPage",
                "CprTrainingPage",
                "CprTestIntroPage",
                "CprTestPage",
                "CprScorePage"
            };

        public static string GetNextOnboardingPage(this string currentPage)
        {
            return GetNextPageInSection(currentPage, _onboardingSection);
        }

        /// <summary>
        /// The navigation service is ignored; this overload exists only so the lookup can be called
        /// on the service.
        /// </summary>
        public static string GetNextOnboardingPage(this INavigationService navigationService, string currentPage)
        {
            return GetNextOnboardingPage(currentPage);
        }

        public static string GetNextQuizPage(string currentPage)
        {
            return GetNextPageInSection(currentPage, _quizSection);
        }

        public static string GetNextCprPage(string currentPage)
        {
            return GetNextPageInSection(currentPage, _cprSection);
        }

        /// <summary>
        /// Null or empty input starts the section at its first page, and a name not in the list
        /// throws. For example, "CoursePage" yields "RolePage", while "QuizResultPage", the last
        /// quiz page, yields "JourneyPage".
        /// </summary>
        private static string GetNextPageInSection(string currentPage, List<string> section)
        {
            if (string.IsNullOrEmpty(currentPage))
            {
                return section[0];
            }

            var currentIndex = section.IndexOf(currentPage);
            if (currentIndex < 0)
            {
                throw new InvalidNavigationException(currentPage + " is not part of the section");
            }

            var nextIndex = currentIndex + 1;
            var lastIndex = section.Count - 1;

            return nextIndex <= lastIndex ? section[nextIndex] : "JourneyPage";
        }
    }
}

/*
 * Prepares the CPR test intro screen. The constructor reads the current role's minimum
 * compressions, ventilations, time limit and pass threshold, along with the session type. It uses
 * these to pick an intro image and format a localized intro text for that session type. The
 * Lets-go command navigates to CprTestPage.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Prism.Navigation;
using SELDETO.AdvertisedData.Scoring.Context;
using Shared.AppResources;
using Shared.DTOs;
using Xamarin.Forms;


namespace Certificates.Pages.Cpr.Test.Intro
{
    public class CprTestIntroPageViewModel : BasePageViewModel
    {
        readonly AppService _appService;
        readonly INavigationService _navigationService;

        public string IntroText { get; }

        public string ImagePath { get;  }

        /// <summary>
        /// The expression body builds a new Command each time the property is read.
        /// </summary>
        public ICommand LetsGoClickedCommand =>
            new Command(StartTest);

        public CprTestIntroPageViewModel(AppService appService,
            INavigationService navigationService) : base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;

            // In design mode only the sample intro text is set, and ImagePath stays null.
            if (DesignMode.IsDesignModeEnabled)
            {
                IntroText = "You need to do 90 compressions and 6 ventilations within 2 minute(s). You need a minimum score of 60% to pass the exam";
                return;
            }

            var role = appService.CurrentRole;
            var sessionType = appService.GetSessionType();
            // Only compressions-only sessions get the compression image. Every other session type,
            // ventilations-only included, gets the ventilations image.
            ImagePath = sessionType == SessionType.CompressionsOnly ? "compression_intro.png" : "cpr_ongoing_ventilations.png";
            var compressions = role.CprMinimalCompressions;
            var ventilations = role.CprMinimalVentilations;
            var minutes = role.CprPracticalDurationMinutes;
            var passTreshold = role.CprPassThresholdScore;
            IntroText = GetIntroText(sessionType, minutes, compressions, ventilations, passTreshold);
        }

        void StartTest()
        {
            _navigationService.TryNavigateAsync(nameof(CprTestPage)).SafeFireAndForget();
        }

        /// <summary>
        /// Each format receives a different argument list: a count, then minutes, then threshold.
        /// Any session type not matched falls to the full CPR format with both counts. For example,
        /// 90 compressions, 6 ventilations, 2 minutes and 60 become the arguments 90, 6, 2, 60.
        /// </summary>
        string GetIntroText(SessionType sessionType, int minutes, int compressions, int ventilations, int passTreshold)
        {
            switch (sessionType)
            {
                case SessionType.CompressionsOnly:
                    return string.Format(Localization.introPageTextFormatCompresionsOnly, compressions, minutes, passTreshold);
                case SessionType.VentilationsOnly:
                    return string.Format(Localization.introPageTextFormatVentilationsOnly, ventilations, minutes, passTreshold);
                default:
                    return string.Format(Localization.introPageTextFormatCpr, compressions, ventilations, minutes, passTreshold);
            }
        }
    }
}

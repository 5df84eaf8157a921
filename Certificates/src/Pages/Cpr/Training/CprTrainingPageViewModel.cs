/*
 * Runs a CPR training screen. Arriving on the page keeps the display awake, selects
 * compressions-only mode, subscribes to the scoring provider's feedback and sensor-inactive
 * events, and starts training on a background task. The three mode commands all go through
 * ChangeLiveFeedback, which resets the feedback to Good, swaps the image, passes the new mode to
 * the provider and refreshes the feedback cell. Incoming hints update the cell and explanation
 * text for the current mode. Leaving the page ends training, detaches both handlers and lets the
 * screen sleep again.
 */
using AsyncAwaitBestPractices;
using Certificates.Helpers;
using Certificates.Provider;
using Certificates.Services;
using Certificates.ViewComponents.LiveFeedback;
using Prism.Navigation;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Certificates.Pages.Cpr.Training
{
    public class CprTrainingPageViewModel : BasePageViewModel
    {
        private readonly AppService _appService;
        private readonly ScoringDataProvider _scoringDataProvider;
        private readonly INavigationService _navigationService;
        private readonly Color _activeColor = Color.LightSeaGreen;
        private readonly Color _notActiveColor = Color.FromHex("2B809D");

        private SessionType _currentSessionType;

        public CprTrainingPageViewModel(AppService appService, ScoringDataProvider scoringDataProvider, INavigationService navigationService) : base(navigationService)
        {
            _appService = appService;
            _scoringDataProvider = scoringDataProvider;
            _navigationService = navigationService;
            FeedbackCellViewModel = new FeedbackCellViewModel();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            StartTraining();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            CleanUp();
        }

        public FeedbackCellViewModel FeedbackCellViewModel { get; }

        /// <summary>
        /// True only when the current role's minimal ventilation count is above zero; a count of
        /// zero makes ventilations irrelevant.
        /// </summary>
        public bool VentilationsAreRelevant => _appService.CurrentRole.CprMinimalVentilations > 0;

        public SessionType CurrentSessionType
        {
            get => _currentSessionType;
            // The selection flags and button colors are computed getters with no notifications of
            // their own, so every one of them is raised here whenever the session type changes.
            set
            {
                _currentSessionType = value;
                RaisePropertyChanged(nameof(CurrentSessionType));
                RaisePropertyChanged(nameof(IsCompressionsOnlySelected));
                RaisePropertyChanged(nameof(IsVentilationsOnlySelected));
                RaisePropertyChanged(nameof(CprSelected));
                RaisePropertyChanged(nameof(CompressionsOnlyButtonColor));
                RaisePropertyChanged(nameof(VentilationsOnlyButtonColor));
                RaisePropertyChanged(nameof(ThirtyTwoButtonColor));
            }
        }

        /// <summary>
        /// Each read of these properties builds a new Command; all three mode commands share one
        /// path through ChangeLiveFeedback.
        /// </summary>
        public ICommand CompressionsOnlyCommand =>
            new Command(() => ChangeLiveFeedback(SessionType.CompressionsOnly));

        public ICommand VentilationsOnlyCommand =>
            new Command(() => ChangeLiveFeedback(SessionType.VentilationsOnly));

        public ICommand ThirtyTwoCommand =>
            new Command(() => ChangeLiveFeedback(SessionType.ThirtyTwo));

        public ICommand DoneTrainingCommand =>
            new Command(ContinueToTest);

        public bool IsCompressionsOnlySelected => CurrentSessionType == SessionType.CompressionsOnly;
        public bool IsVentilationsOnlySelected => CurrentSessionType == SessionType.VentilationsOnly;
        public bool CprSelected => CurrentSessionType == SessionType.ThirtyTwo;

        /// <summary>
        /// Only the button matching the current mode gets the active color. For example, after
        /// ThirtyTwo is chosen, only ThirtyTwoButtonColor returns LightSeaGreen, and the other two
        /// return the hex color.
        /// </summary>
        public Color CompressionsOnlyButtonColor => IsCompressionsOnlySelected ? _activeColor : _notActiveColor;
        public Color VentilationsOnlyButtonColor => IsVentilationsOnlySelected ? _activeColor : _notActiveColor;
        public Color ThirtyTwoButtonColor => CprSelected ? _activeColor : _notActiveColor;

        /// <summary>
        /// The setter raises no notification; SetFeedback raises it explicitly after assigning.
        /// </summary>
        public string FeedbackText { get; set; }
        

        public string SessionTypeImagePath { get; private set; }

        public void StartTraining()
        {    
            DeviceDisplay.KeepScreenOn = true;
            ChangeLiveFeedback(SessionType.CompressionsOnly);
            // Handlers are attached before training starts, so they are already listening once the
            // provider begins reporting.
            SubscribeToSensor();
            // Runs on a thread-pool task without being awaited, so navigation to the page finishes
            // without waiting for the provider to start.
            Task.Run(() => _scoringDataProvider.StartTraining());
        }

        private void ChangeLiveFeedback(SessionType sessionType)
        {
            CurrentSessionType = sessionType;
            // Clears any hint left over from the previous mode by showing Good under the new mode.
            SetFeedback(HintOfImprovement.Good);
            // Only CompressionsOnly gets the compression image; both VentilationsOnly and
            // ThirtyTwo show the ventilations image.
            SessionTypeImagePath = sessionType == SessionType.CompressionsOnly ? "compression_intro.png" : "cpr_ongoing_ventilations.png";
            RaisePropertyChanged(nameof(SessionTypeImagePath));
            Task.Run(() => _scoringDataProvider.SetTrainingFeedbackType(CurrentSessionType));
            FeedbackCellViewModel.Update(HintOfImprovement.Good, CurrentSessionType);
            FeedbackText = string.Empty;
            Log.Debug("Changed Live feedback");
        }

        private void OnNewScoringData(object sender, HintOfImprovement hint)
        {
            Log.Debug("New sample received");
            SetFeedback(hint);
        }

        private void SetFeedback(HintOfImprovement hint)
        {
            FeedbackCellViewModel.Update(hint, CurrentSessionType);
            // Uses the backing field directly, which holds the same value as CurrentSessionType.
            FeedbackText = HintProvider.GetHintExplanation(hint, _currentSessionType);
            RaisePropertyChanged(nameof(FeedbackText));
        }

        /// <summary>
        /// When the sensor goes inactive, the feedback resets to Good so a stale correction does
        /// not stay on screen.
        /// </summary>
        private void OnSensorInactive(object sender, string e)
        {
            Log.Debug("Sensor became inactive");
            SetFeedback(HintOfImprovement.Good);
        }

        private void SubscribeToSensor()
        {
            // Detaching first means a repeat navigation to the page still leaves each handler
            // attached only once; removing a handler that is not attached does nothing.
            _scoringDataProvider.OnTrainingFeedback -= OnNewScoringData;
            _scoringDataProvider.OnSensorInactive -= OnSensorInactive;
            _scoringDataProvider.OnTrainingFeedback += OnNewScoringData;
            _scoringDataProvider.OnSensorInactive += OnSensorInactive;
        }

        private void ContinueToTest()
        {
            // Navigation is fired without being awaited, so the command returns at once.
            _navigationService
                .TryNavigateAsync("CprTestIntroPage")
                .SafeFireAndForget();
        }

        private void CleanUp()
        {
            // Training is ended synchronously here, unlike the background start, and both handlers
            // are then detached so no events reach this view model after it leaves.
            _scoringDataProvider.EndTraining();
            _scoringDataProvider.OnTrainingFeedback -= OnNewScoringData;
            _scoringDataProvider.OnSensorInactive -= OnSensorInactive;
            DeviceDisplay.KeepScreenOn = false;
            Log.Debug("Cleaned up");
        }
    }
}

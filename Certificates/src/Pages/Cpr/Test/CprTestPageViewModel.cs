/*
 * Runs a timed CPR practical test and scores it. Arriving on the page keeps the screen on, records
 * the UTC start, subscribes to the scoring data provider's samples, and starts the provider and a
 * half-second timer on a background task. Each sample raises HintReceived and updates
 * FeedbackText; in debug mode a second handler also copies the raw scores into bindable
 * properties. When the timer finds the configured duration used up, it stores pass/fail results in
 * the app service's current progress and navigates to the score page. Leaving the page calls
 * Abort, which stops the timer, ends the test and sets NotStarted back to true.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using AsyncAwaitBestPractices;
using Certificates.Helpers;
using Certificates.Models;
using Certificates.Provider;
using Certificates.Services;
using Prism.Navigation;
using SELDETO.AdvertisedData.Scoring.CustomMath;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records;
using Shared.AppResources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Timer = System.Timers.Timer;

namespace Certificates.Pages.Cpr.Test
{
	public class CprTestPageViewModel : BasePageViewModel
	{
		public event EventHandler TestStarted;
		public event EventHandler<HintOfImprovement> HintReceived;

		private readonly AppService _appService;
		private readonly INavigationService _navigationService;
		private readonly ScoringDataProvider _scoringDataProvider;
		/// <summary>
		/// Ticks every 500 ms so the countdown refreshes at least once per second; the remaining
		/// time is computed from the clock, not from counting ticks.
		/// </summary>
		private Timer _secondsRemainingTimer = new Timer {Interval = 500};
		private string _feedbackText;
		private string _remainingSessionDuration = "";
		private const int ONE_HOUR_IN_SECONDS = 60 * 60;
		/// <summary>
		/// Set from the role's practical duration in minutes, e.g. 2 minutes gives 120.
		/// </summary>
		public int SessionDurationSeconds;
		private DateTime _sessionStarted;
		private bool _notStarted = true;

		public CprTestPageViewModel(AppService appService, ScoringDataProvider scoringDataProvider, INavigationService navigationService) : base(navigationService)
		{
			// In the designer only a sample label is set and construction stops here, so the
			// services and timer handler are never assigned.
			if (DesignMode.IsDesignModeEnabled)
			{
				ConnectedToManikinNumber = Localization.connectedTo + "23";
				return;
			}

			_appService = appService;
			_scoringDataProvider = scoringDataProvider;
			_navigationService = navigationService;


			CurrentSessionType = appService.GetSessionType();
			ConnectedToManikinNumber = Localization.connectedTo + " " + appService.ClosestManikinDevice.Name;
			
			ImagePath = CurrentSessionType == SELDETO.AdvertisedData.Scoring.Context.SessionType.CompressionsOnly
				? "cpr_ongoing.png"
				: "cpr_ongoing_ventilations.png";

			SessionDurationSeconds = _appService.CurrentRole.CprPracticalDurationMinutes * 60;

			_secondsRemainingTimer.Elapsed += secondsRemainingTimer_Elapsed;

			IsInDebugMode = App.IsInDebugMode;

			// Subscribed once here, separately from OnNewSample, which StartSession subscribes on
			// each call.
			if (IsInDebugMode)
			{
				_scoringDataProvider.OnCompleteSample += ScoringDataProviderOnCompleteSample;
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
			StartSession();
		}

		public override void OnNavigatedFrom(INavigationParameters parameters)
		{
			base.OnNavigatedFrom(parameters);
			Abort();
		}

		public string ImagePath { get; }

		/// <summary>
		/// Runs on every navigation away, including the one the timer starts after a normal end,
		/// when StoreResults has already called EndTest.
		/// </summary>
		internal void Abort()
		{
			DeviceDisplay.KeepScreenOn = false;
			_secondsRemainingTimer.Stop();
			_scoringDataProvider.EndTest();
			NotStarted = true;
		}

		public string RemainingSessionDuration
		{
			get => _remainingSessionDuration;
			set
			{
				_remainingSessionDuration = value;
				RaisePropertyChanged();
			}
		}

		public bool IsInDebugMode { get; }

		public string ConnectedToManikinNumber { get; }

		public SELDETO.AdvertisedData.Scoring.Context.SessionType CurrentSessionType { get; }

		public string CPROnGoing { get; set; }

		/// <summary>
		/// The setter also raises Started so bindings to the inverse value refresh together.
		/// </summary>
		public bool NotStarted
		{
			get => _notStarted;
			set
			{
				_notStarted = value;
				RaisePropertyChanged();
				RaisePropertyChanged(nameof(Started));
			}
		}

		public bool Started => !NotStarted;

		public string FeedbackText
		{
			get => _feedbackText;
			set
			{
				_feedbackText = value;
				RaisePropertyChanged();
			}
		}

		private void StartSession()
		{
			DeviceDisplay.KeepScreenOn = true;
			// Recorded before the timer starts so the first tick measures from this moment.
			_sessionStarted = DateTime.UtcNow;
			
			CPROnGoing = Localization.cprOngoing;
			RaisePropertyChanged(nameof(CPROnGoing));
			TestStarted?.Invoke(this, EventArgs.Empty);
			_scoringDataProvider.OnCompleteSample += OnNewSample;
			// The timer, the provider and NotStarted are started on a thread-pool thread, so this
			// NotStarted change raises PropertyChanged from that thread.
			Task.Run(() =>
			{
				_secondsRemainingTimer.Start();
				_scoringDataProvider.StartTest();
				NotStarted = false;
			});
		}

		private void OnNewSample(object sender, Sample e)
		{
			HintReceived?.Invoke(this, e.Feedback);
			FeedbackText = HintProvider.GetHintExplanation(e.Feedback, CurrentSessionType);
		}

		/// <summary>
		/// Runs on a timer thread. Example: with SessionDurationSeconds 120 and 45.7 s elapsed, the
		/// truncated 45 leaves 75, shown as "01:15"; once the remainder is 0 or less, the timer
		/// stops and the end flow runs.
		/// </summary>
		private void secondsRemainingTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			var secondsElapsed = (int) DateTime.UtcNow.Subtract(_sessionStarted).TotalSeconds;
			var remainingSessionDurationInSeconds = SessionDurationSeconds - secondsElapsed;
			if (remainingSessionDurationInSeconds > 0)
			{
				RemainingSessionDuration = FormatSecondsToMinutesAndSeconds(remainingSessionDurationInSeconds);
			}
			else
			{
				Log.Debug("End of session: stopping timer");
				_secondsRemainingTimer.Stop();
				Log.Debug("Timer stopped");
				
				//This is the normal end flow of a CPR test
				Log.Debug("Disabling KeepScreenOn");
				try
				{
					DeviceDisplay.KeepScreenOn = false;
					Log.Debug("KeepScreenOn disabled");
				} catch (Exception ex)
				{
					Log.Debug("Failed to disable KeepScreenOn");
					Console.WriteLine(ex);
				}
				Log.Debug("KeepScreenOn disabled");
				Log.Debug("Storing results");
				StoreResults();
				Log.Debug("Results stored");
				Log.Debug("Navigating away");
				// Elapsed does not run on the UI thread, so navigation is posted to the main
				// thread; this method returns before it completes.
				Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
				{
				    await _navigationService.TryNavigateAsync("CprScorePage");
				});
				Log.Debug("Should have navigated");
			}
		}
		
		/// <summary>
		/// A pass needs all three checks met with &gt;=, e.g. a score of 80 against a threshold of
		/// 80 passes, but 120 compressions against a minimum of 150 fails overall. HasPassedCpr is
		/// only ever set to true here, never cleared. Progress takes its counts from Interpretation
		/// while the summary uses the result's own counts.
		/// </summary>
		private void StoreResults()
		{
			var result = _scoringDataProvider.EndTest();
			var scoreThreshold = _appService.CurrentRole.CprPassThresholdScore;
			var score = Rounding.RoundToInt(result.CprScore);
			var passScore = score >= scoreThreshold;
			
			var compressionThreshold = _appService.CurrentRole.CprMinimalCompressions;
			var compressions = result.Compressions;
			var passCompressions = compressions >= compressionThreshold;
			
			var ventilationThreshold = _appService.CurrentRole.CprMinimalVentilations;
			var ventilations = result.Ventilations;
			var passVentilations = ventilations >= ventilationThreshold;
			
			var overallPass = passCompressions && passVentilations && passScore;
			
			_appService.CurrentProgress.SetCprScore(score);
			_appService.CurrentProgress.CurrentCprNumberOfCompressions = result.Interpretation.Compressions;
			_appService.CurrentProgress.CurrentCprNumberOfVentilations = result.Interpretation.Ventilations;
			_appService.CurrentProgress.CprHintOrCompliment = result.Interpretation.HintOrCompliment;

			if (overallPass)
			{
				_appService.CurrentProgress.HasPassedCpr = true;
			}

			var testSummary = new PracticalTestSummary
			{
				Score = score,
				ScoreThreshold = scoreThreshold,
				Compressions = compressions,
				CompressionsRequired = compressionThreshold,
				Ventilations = ventilations,
				VentilationsRequired = ventilationThreshold
			};
			
			_appService.OnFinishedPractice(testSummary);
		}
		
		/// <summary>
		/// Example: 3725 seconds gives "01:02:05"; 75 gives "01:15", with the hour part dropped
		/// below one hour.
		/// </summary>
		private static string FormatSecondsToMinutesAndSeconds(int seconds)
		{
			var time = TimeSpan.FromSeconds(seconds);

			if (seconds >= ONE_HOUR_IN_SECONDS)
				return time.ToString(@"hh\:mm\:ss");

			return time.ToString(@"mm\:ss");
		}
		
		public int CompressionScore { get; private set; }
		
		public int VentilationScore { get; private set; }
		
		public int Compressions { get; private set; }

		public int Ventilations { get; private set;  }

		public int FlowFraction { get; private set; }

		public int Inactivity { get; private set; }

		/// <summary>
		/// Debug-only handler that raises a change for each copied value, so every value's binding
		/// refreshes on each sample.
		/// </summary>
		private void ScoringDataProviderOnCompleteSample(object sender, Sample performanceData)
		{
			CompressionScore = Rounding.RoundToInt(performanceData.CompressionScore);
			RaisePropertyChanged(nameof(CompressionScore));
			
			VentilationScore = Rounding.RoundToInt(performanceData.VentilationScore);
			RaisePropertyChanged(nameof(VentilationScore));
			
			Compressions = performanceData.Compressions;
			RaisePropertyChanged(nameof(Compressions));

			Ventilations = performanceData.Ventilations;
			RaisePropertyChanged(nameof(Ventilations));

			FlowFraction = performanceData.Interpretation.FlowFractionScoreReduction;
			RaisePropertyChanged(nameof(FlowFraction));

			Inactivity = performanceData.Interpretation.PercentNoFlowTime;
			RaisePropertyChanged(nameof(Inactivity));
		}
	}
}

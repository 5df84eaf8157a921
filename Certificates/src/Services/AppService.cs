/*
 * Holds the app's session state (current user, course, role and progress), loads it from the
 * persistence stores at start and writes changes back while the user moves through theory test,
 * practical CPR test, payment and certificate. Initialize must run first: it loads the stored
 * data, which decides the start page, then hooks PropertyChanged on the loaded progress and user.
 * Milestones go out through UploadEvent, which queues in EventPersistence any event the server
 * rejects; BatchSendEvents resends that queue on the next load.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using Certificates.Models;
using Certificates.Persistence;
using Shared.DTOs;
using Shared;
using Shared.Enums;
using Shared.Payment;
using Certificates.Helpers;
using Certificates.Services.PlatformSpecific;
using Plugin.BLE.Abstractions.Contracts;
using SELDETO.AdvertisedData.Scoring.Context;

namespace Certificates.Services
{
    public class AppService
    {
        private readonly RestService _restService;
        private readonly IDeviceIO _deviceIo;
        private readonly IPopup _popupService;

        /// <summary>
        /// Set only by Initialize; true when progress, role and course all loaded and link to each
        /// other, which selects JourneyPage over LandingPage.
        /// </summary>
        private bool _successfullyLoadedPersistentDataAtStart = false;
		
        public AppService(RestService restService, IPopup popupService, IDeviceIO deviceIo)
        {
            _restService = restService;
            _popupService = popupService;
            _deviceIo = deviceIo;
            Questions = new List<MultipleChoiceQuestionApp>();
        }

        public void Initialize()
        {
            // Loading must come first: LoadPersistentData replaces CurrentUser and CurrentProgress
            // (never leaving either null), and the handlers attach to whichever instances exist
            // afterwards.
            _successfullyLoadedPersistentDataAtStart = LoadPersistentData();
            ListenForProperyChanges();
		}
		
		public String GetStartPageName()
		{
            if (!_successfullyLoadedPersistentDataAtStart)
                return "LandingPage";

            return "JourneyPage";
		}

        public virtual CourseDTO CurrentCourse { get; private set; }
        public virtual CourseRoleDTO CurrentRole { get; private set; }

        public virtual Progress CurrentProgress { get; private set; }
        public virtual AppUser CurrentUser { get; private set; }

        public List<MultipleChoiceQuestionApp> Questions;
        
        private Shared.Enums.Country _country;

        public Shared.Enums.Country Country
        {
            get { return _country; }
            set
            {
                // Setting the country also switches the thread's culture and UI culture; e.g.
                // Korea gives "ko", any country without its own case gives "en".
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(GetCultureName(value));
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

                _country = value;
            }
        }
        
        private string GetCultureName(Shared.Enums.Country country)
        {
            switch (country)
            {
                case Shared.Enums.Country.Japan:
                    return "ja";
                case Shared.Enums.Country.Korea:
                    return "ko";
                case Shared.Enums.Country.Norway:
                    return "no";
                default:
                    return "en";
            }
        }

        public IDevice ClosestManikinDevice { get; internal set; }

        #region PERSISTENT DATA

        /// <summary>
        /// Leaves the user and the queued events alone, so the user's identity survives a reset.
        /// </summary>
        private void ClearPersistentData()
        {
            CoursePersistence.Reset();
            RolePersistence.Reset();
            ProgressPersistence.Reset();
        }

        /// <summary>
        /// Restores state only when the stored progress points at both the stored role and the
        /// stored course by Id. A missing piece or a mismatch wipes course, role and progress and
        /// returns false; e.g. RoleLink 5 with a stored role of Id 7 counts as no saved state. The
        /// user is loaded and queued events are resent before this check, so both happen even when
        /// the rest is discarded.
        /// </summary>
        private bool LoadPersistentData()
        {
            TryLoadUser();

            var events = EventPersistence.Load();

            if (events.Count > 0)
            {
                BatchSendEvents(events);
            }
			
            var progress = ProgressPersistence.TryLoad();
            if (progress == null)
            {
                ResetAllData();
                return false;
            }

            var role = RolePersistence.TryLoad();
            if (role == null || progress.RoleLink != role.Id)
            {
                ResetAllData();
                return false;
            }

            var course = CoursePersistence.TryLoad();
            if (course == null || progress.CourseLink != course.Id)
            {
                ResetAllData();
                return false;
            }
            CurrentProgress = progress;
            CurrentCourse = course;
            CurrentRole = role;

            Country = CurrentCourse.CourseCountry;

            return true;
        }

        /// <summary>
        /// CurrentProgress becomes an empty object, not null, so the subscriptions and callers
        /// always have an instance.
        /// </summary>
        public void ResetAllData()
        {
            ClearPersistentData();
            CurrentProgress = new Progress();
            CurrentCourse = null;
            CurrentRole = null;
        }

        /// <summary>
        /// An absent stored user is cleared and replaced by a new AppUser, so CurrentUser is never
        /// null afterwards.
        /// </summary>
        private void TryLoadUser()
        {
            CurrentUser = UserPersistence.TryLoad();
            if (CurrentUser == null)
            {
                UserPersistence.Reset();
                CurrentUser = new AppUser();
            }
        }

        /// <summary>
        /// Each change rewrites the whole object to its store on the main thread. The handlers bind
        /// to the instances present now; a progress object created later needs its own
        /// subscription, as AssignRole adds.
        /// </summary>
        private void ListenForProperyChanges()
        {
            CurrentProgress.PropertyChanged += (a,c) =>
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    ProgressPersistence.Store(CurrentProgress);
                });
            };

            CurrentUser.PropertyChanged += (a, c) => 
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    UserPersistence.Store(CurrentUser);
                });
            };
        }
        #endregion

        #region CURRENT COURSE AND ROLE
        /// <summary>
        /// Stores the course, then starts a fresh progress linked only to it, dropping any role
        /// link. CourseSelected is built before the server returns a user id, so it carries any
        /// earlier id or none; when an id does come back it is saved and UserRegistered follows.
        /// </summary>
        public async Task AssignCourse(CourseDTO course)
        {
            CurrentCourse = course;
            CoursePersistence.Store(CurrentCourse);

            UploadEvent(EventType.CourseSelected, CurrentCourse.Id);

            CurrentProgress = new Progress { CourseLink = CurrentCourse.Id };

            var userId = await _restService.GetUserIdAsync(CurrentCourse.Id);
            if (userId != null)
            {
                CurrentUser.Id = (int)userId;
                UserPersistence.Store(CurrentUser);
                UploadEvent(EventType.UserRegistered, null);
            }
        }

        /// <summary>
        /// Needs CurrentCourse set. Role and progress are stored together so that a later
        /// LoadPersistentData finds matching links; the server user record is updated before
        /// RoleSelected is sent.
        /// </summary>
        public async Task AssignRole(CourseRoleDTO role)
        {
            CurrentProgress = new Progress { CourseLink = CurrentCourse.Id };
            CurrentProgress.PropertyChanged += (a, c) => Xamarin.Forms.Device.BeginInvokeOnMainThread(() => ProgressPersistence.Store(CurrentProgress));

            CurrentRole = role;
            CurrentProgress.RoleLink = CurrentRole.Id;

            RolePersistence.Store(CurrentRole);
            ProgressPersistence.Store(CurrentProgress);

            await _restService.UpdateUser(CurrentUser, CurrentCourse, CurrentRole);
            UploadEvent(EventType.RoleSelected, CurrentRole.Id);
        }

        #endregion

        #region QUESTIONS & THEORY

        /// <summary>
        /// Returns the number of questions fetched, or -1 when the role needs no theory, in which
        /// case Questions keeps its earlier contents.
        /// </summary>
        public async Task<int> DownloadNewQuestions()
        {
            if (CurrentRole.TheoryIsRequired)
            {
                // Load all questions from server and update
                Questions = await _restService.GetQuestionsAsync(CurrentCourse.Id, CurrentRole.NumberOfTheoryQuestions);
                return Questions.Count;
            }
            return -1;
        }
      
        public void OnPassedTheory(TheoryTestSummary summary)
        {
            // The pass flag comes from the summary, and the certification check then runs with it.
            CurrentProgress.HasPassedTheory = summary.HasPassed;
            CurrentProgress.SetTheoryScore(summary.Score);

            EnableCertificationIfReady();

            UploadEvent(EventType.TheoryPassed, summary.Score);
        }

        /// <summary>
        /// Only the score is kept; HasPassedTheory is left as it was.
        /// </summary>
        public void OnFailedTheory(TheoryTestSummary summary)
        {
            CurrentProgress.SetTheoryScore(summary.Score);

            UploadEvent(EventType.TheoryFailed, summary.Score);
        }
        #endregion

        #region PRACTICE

        public async void OnFinishedPractice(PracticalTestSummary summary)
        {
            // Each attempt overwrites the CPR pass flag, so a later failure clears an earlier
            // pass.
            CurrentProgress.HasPassedCpr = summary.HasPassed;
            CurrentProgress.SetCprScore(summary.Score);
            EnableCertificationIfReady();

            var type = summary.HasPassed ? EventType.CprPassed : EventType.CprFailed;
            UploadEvent(type, summary.Score);
        }

        #endregion

        #region CERTIFICATIONS
        /// <summary>
        /// Runs only until certification is enabled. Once both tests are passed it enables it and
        /// clears the approval and preview flags, so those later steps must be done again.
        /// </summary>
        private void EnableCertificationIfReady()
        {
            if (CurrentProgress.CanGenerateCertificate)
                return;

            if (CurrentProgress.HasPassedCpr && CurrentProgress.HasPassedTheory)
            {
                CurrentProgress.CanGenerateCertificate = true;

                // Reset state machine, for case of restarted attempt
                CurrentProgress.HasApprovedUserDetails = false;
                CurrentProgress.HasAcceptedPreview = false;
            }
        }
        #endregion

        #region ORDERS AND GENERATION

        /// <summary>
        /// Any earlier payment with both an id and a password is revoked first. On success the new
        /// id and password replace it and the waiting flag is cleared; a null payment returns false
        /// and leaves progress unchanged apart from that revoke.
        /// </summary>
        public async Task<bool> InitiatePayment()
        {
            if (CurrentProgress.PaymentId != 0 && !String.IsNullOrEmpty(CurrentProgress.PaymentPassword))
                await _restService.RevokePaymentBeforeRequestingNewPayment(CurrentProgress.PaymentId, CurrentProgress.PaymentPassword);

            var payment = await _restService.GetPayment(CurrentRole.Id, CurrentProgress.RolePassword);

            if (payment != null)
            {
                CurrentProgress.PaymentId = payment.Id;
                CurrentProgress.PaymentPassword = payment.Password;
                CurrentProgress.IsWaitingForPaymentConfirmation = false;
                return true;
            }

            return false;
        }
        public void OnPaidCertificate(bool cheating = false)
        {
            EnableCertificationIfReady();

            // Both events carry the role's certificate fee; only the event type differs.
            if(cheating)
                UploadEvent(EventType.BypassPayment, CurrentRole.CertificateFee);
            else
                UploadEvent(EventType.CertificatePaid, CurrentRole.CertificateFee);
        }

        /// <summary>
        /// Calendar work runs only when permission is granted; the reminder is placed using the
        /// role's certificate duration in months, and the second alert appears only when AddEvent
        /// returns a non-empty calendar name.
        /// </summary>
        public async void OnCertificateDownloaded()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                _popupService.ShortAlert("Great, this Certificate has been paid for");
            });

            if (await _deviceIo.AwaitCalendarPermissions())
            {
                CalenderService calenderService = new CalenderService();
                string title = "Your " + CurrentCourse.Name + " Certificate expires soon";
                string notes = "Don't forget to sign-up for a new course";
                calenderService.MakeReminder(CurrentRole.CertificateDurationInMonths, title, notes);
                string calendarName = await calenderService.AddEvent();
                if (!String.IsNullOrEmpty(calendarName))
                {
                    _popupService.ShortAlert("Certificate Expiration Reminder added to your " + calendarName + " Calendar");
                }
            }
        }

        /// <summary>
        /// Whitespace-only text is dropped and the user id is attached only when it is non-zero. An
        /// event that PostEvent reports as failed is appended to EventPersistence for
        /// BatchSendEvents.
        /// </summary>
        public async Task UploadEvent(EventType type, double? value = null, string text = "")
        {
            var newEvent = new EventDTO(type);
            if (value != null)
                newEvent.Value = value;
            if(!String.IsNullOrWhiteSpace(text))
                newEvent.Text = text;

            if (CurrentUser != null && CurrentUser.Id != 0)
                newEvent.UserId = CurrentUser.Id;

            var response = await _restService.PostEvent(newEvent);
            if (!response)
                EventPersistence.Add(newEvent);
        }

        /// <summary>
        /// Accepted events are removed from the list, failures stay. Events queued while this ran
        /// were appended behind the first `sending` stored entries. E.g. 3 stored, 1 accepted, 2
        /// queued meanwhile: the store is rewritten with the 2 failures plus the 2 new ones. An
        /// empty result clears the store.
        /// </summary>
        public async void BatchSendEvents(List<EventDTO> events)
        {
            var toRemove = new List<EventDTO>();
            var sending = events.Count;

            foreach(var ev in events)
            {
                var response = await _restService.PostEvent(ev);
                if (response)
                {
                    toRemove.Add(ev);
                }
            }
            for(int i = 0; i < toRemove.Count; i++)
            {
                events.Remove(toRemove[i]);
            }
            // Events that failed while these were sending were added behind them.
            events.AddRange(EventPersistence.Load().Skip(sending));

            if (events.Count == 0)
                EventPersistence.Reset();
            else
                EventPersistence.Save(events);
        }

        /* Events */
        public void OnSleep()
        {
            ProgressPersistence.Store(CurrentProgress);
        }

        /// <summary>
        /// Both minimums above zero give ThirtyTwo, and one alone gives its own type. No role, or
        /// both at zero (logged as an error), gives compressions only.
        /// </summary>
        public SessionType GetSessionType()
        {
            if (CurrentRole == null)
                return SessionType.CompressionsOnly;

            bool containsCompressions = CurrentRole.CprMinimalCompressions > 0;
            bool containsVentilations = CurrentRole.CprMinimalVentilations > 0;

            if (containsCompressions && containsVentilations)
                return SessionType.ThirtyTwo;

            if (containsCompressions)
                return SessionType.CompressionsOnly;

            if (containsVentilations)
                return SessionType.VentilationsOnly;

            Log.Error("Role does not have minimum CPR requirements set(min comp/vent both set to 0). Defaulting to compressions only", null, "manikin_data_provider.get_session_type");
            return SessionType.CompressionsOnly;
        }

        #endregion
    }
}

/*
 * View model for an onboarding page where the user picks a course, either from a list or by
 * scanning a QR code. Active courses are fetched from the REST service each time the page is
 * shown, filtered by the app's country, and exposed with online, offline and selection flags for
 * binding. Connectivity changes from the plugin are re-sent as "IsOnline" messages, and a
 * subscription to "IsOnline" messages from App refreshes those flags and reloads when back online.
 * Proceed stores the selected course in AppService and then navigates on. In design mode four
 * fixed sample courses are shown and nothing is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Certificates.Services.PlatformSpecific;
using Plugin.Connectivity;
using Prism.Navigation;
using Shared.DTOs;
using Shared.Enums;
using Shared.Payment;
using Xamarin.Forms;

namespace Certificates.Pages.Init.PickCourse
{
    public class CoursePageViewModel : BasePageViewModel
    {
        private readonly CrossConnectivityService _crossConnectivityService;
        private readonly INavigationService _navigationService;
        private readonly AppService _appService;
        private readonly RestService _restService;
        private readonly IDeviceIO _deviceIo;
        private CourseDTO _selectedCourse;
        private List<CourseDTO> _courses = new List<CourseDTO>();
        public ICommand StartQrScanCommand { get; private set; }
        public ICommand Proceed { get; private set; }
        /// <summary>
        /// Reads the backing field that only the SelectedCourse setter writes, not the
        /// SelectedCourse getter.
        /// </summary>
        public bool HasCourse => _selectedCourse != null;

        public string Header { get; }

        public bool IsOnline =>
            DesignMode.IsDesignModeEnabled
            || _crossConnectivityService.IsOnline;

        public bool IsOffline
        {
            get { return !IsOnline; }
        }


        /// <summary>
        /// Moving on requires both a connection and a course chosen through the setter.
        /// </summary>
        public bool CanNavigateForward => IsOnline && HasCourse;

        public CoursePageViewModel(
            AppService appService,
            RestService restService,
            IDeviceIO deviceIo,
            CrossConnectivityService crossConnectivityService,
            INavigationService navigationService) : base(navigationService)
        {
            _appService = appService;
            _restService = restService;
            _deviceIo = deviceIo;
            _crossConnectivityService = crossConnectivityService;
            _navigationService = navigationService;
            Header = Shared.AppResources.Localization.coursesHeader;


            SetupCommands();

            if (DesignMode.IsDesignModeEnabled)
            {
                Courses = new List<CourseDTO>()
                {
                    new CourseDTO() {Id = 1, Name = "Telekinetic CPR"},
                    new CourseDTO() {Id = 2, Name = "Homeopathic rescue breaths(AKA Micro breaths)"},
                    new CourseDTO() {Id = 3, Name = "Hypnosis induced cardiac arrests"},
                    new CourseDTO() {Id = 4, Name = "CPR meditation"},
                };
            }
            else
            {
                // Only a completed fetch in LoadCoursesAsync sets this back to false, so the page
                // stays busy while offline.
                IsBusy = true;

                MessagingCenter.Subscribe<App, bool>(this, "IsOnline", (app, isOnline) =>
                {
                    RaisePropertyChanged(nameof(IsOnline));
                    RaisePropertyChanged(nameof(IsOffline));
                    if (isOnline)
                    {
                        // Reloading starts without being awaited, so the message handler returns
                        // at once.
                        LoadCoursesAsync().SafeFireAndForget();
                    }
                });

                // The event is hooked only when the plugin provides a current instance.
                if (_crossConnectivityService.Current != null)
                {
                    _crossConnectivityService.Current.ConnectivityChanged += AppConnectivityChanged;
                }
                
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Courses are fetched again on every navigation to the page, not only once at
            // construction.
            LoadCoursesAsync().SafeFireAndForget();
        }

        private void AppConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            MessagingCenter.Send(this, "IsOnline", e.IsConnected);
        }

        private void SetupCommands()
        {
            StartQrScanCommand = new Command(async () => 
                                             {
                                                 try
                                                 {
                                                     // If camera permission is refused, the command
                                                     // returns quietly without an alert.
                                                     if(!await _deviceIo.AwaitCameraPermissions())
                                                     {
                                                         return;
                                                     }
                                                     CodeScannerService codeScannerService = new CodeScannerService();
                                                     string url = await codeScannerService.ScanQrCodeAsync();
                                                     await ProcessUrl(url);
                                                 }
                                                 catch (Exception)
                                                 {
                                                     // Any exception from the permission check, the
                                                     // scanner, or ProcessUrl, including its REST call,
                                                     // ends up in this single generic alert.
                                                     await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
                                                         "We didn't quite catch that",
                                                         "Make sure that this code is from an offical course and that you provide all permissions",
                                                         "ok");
                                                 }
                                             });
            Proceed = new Command(async () =>
                                        {
                                            // The assignment is awaited before the next page is
                                            // looked up, so it finishes before navigation starts.
                                            await _appService.AssignCourse(_selectedCourse);
                                            string nextPage = _navigationService.GetNextOnboardingPage(nameof(CoursePage));
                                            _navigationService.TryNavigateAsync(nextPage).SafeFireAndForget();
                                        });
            
        }

        public List<CourseDTO> Courses
        {
            get => _courses;
            set
            {
                _courses = value;
                RaisePropertyChanged(nameof(Courses));
            }
        }
        public CourseDTO SelectedCourse
        {
            get
            {
                // The design-time getter returns the fourth sample entry, so it relies on the
                // sample list having at least four items.
                if(DesignMode.IsDesignModeEnabled)
                {
                    return Courses[3];
                }
                // Returns the loaded entry whose Id matches the course AppService holds, not the
                // value last set here; it is null when the list has no such Id.
                return Courses.FirstOrDefault(c => c.Id == _appService.CurrentCourse.Id);
            }
            set
            {
                // Only HasCourse and CanNavigateForward are raised, not SelectedCourse itself.
                _selectedCourse = value;
                RaisePropertyChanged(nameof(HasCourse));
                RaisePropertyChanged(nameof(CanNavigateForward));
            }
        }

        public async Task LoadCoursesAsync()
        {
            if(DesignMode.IsDesignModeEnabled)
            {
                return;
            }

            // While offline this returns before fetching and leaves IsBusy unchanged.
            if(!IsOnline)
            {
                return;
            }
            var courses = await _restService.GetActiveCoursesAsync();
            Courses = FilterCoursesByCountry(courses, _appService.Country).ToList();
            IsBusy = false;
        }

        private IEnumerable<CourseDTO> FilterCoursesByCountry(List<CourseDTO> courses, Country country)
        {
            // A null or empty response becomes an empty list, so Courses is never set to null by
            // this path.
            if(courses == null || !courses.Any())
            {
                return new List<CourseDTO>();
            }

            // With only a default branch, every country gets the full list unchanged.
            switch(country)
            {
                default:
                    return courses;
            }
        }

        private async Task ProcessUrl(string url)
        {
            if(string.IsNullOrEmpty(url))
            {
                return;
            }

            // The whole scanned text must be the literal prefix followed by digits only: "Hidden
            // Course #12" puts "12" in group 2, while any extra text before or after fails the
            // anchors.
            var reg = new Regex("^(Hidden Course #)(\\d+)$");
            var match = reg.Match(url);
            
            // No match leaves the current selection as it is.
            if(match.Captures.Count == 0)
            {
                return;
            }

            // Digits that overflow an int, such as "99999999999", fail to parse and are ignored.
            if(int.TryParse(match.Groups[2].Value, out int courseId))
            {
                var course = await _restService.GetAllCourseAsync(courseId);

                // A null result from the service keeps the previous selection.
                if (course != null)
                {
                    SelectedCourse = course;
                }
            }
        }
    }
}

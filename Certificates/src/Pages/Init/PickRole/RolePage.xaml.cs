/*
 * Page and view model for choosing a course role. On navigation the view model loads the current
 * course's active roles. Picking a role resets the password state; a role with no password runs
 * Proceed at once, which assigns the role and moves to the next onboarding page. For a role with a
 * password, checking starts when the typed text reaches the password's length, and a correct check
 * sets IsAuthenticated. In design mode three sample roles are shown and both flags read true.
 */
using Certificates.Services;
using Shared.DTOs;
using Xamarin.Forms;


namespace Certificates.Pages.Init.PickRole
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using AsyncAwaitBestPractices;
    using Models;
    using Prism.Navigation;
    using Shared;
    using Shared.AppResources;

    public partial class RolePage : BaseContentPage
    {
        public RolePage()
        {
            InitializeComponent();
        }
    }

    public class RolePageViewModel : BasePageViewModel
    {
        private readonly AppService _appService;
        private readonly INavigationService _navigationService;
        private readonly RestService _restService;

        private CourseRoleDTO _selectedRole;
        private List<CourseRoleDTO> roles = new List<CourseRoleDTO>();
        private bool isAuthenticated;

        public ICommand Proceed { get; }

        public string Header { get; }
        public string OkText { get; }

        public List<CourseRoleDTO> Roles
        {
            get => roles;
            set
            {
                roles = value;
                RaisePropertyChanged(nameof(Roles));
            }
        }

        public RolePageViewModel(
            AppService appService,
            RestService restService,
            INavigationService navigationService)
            : base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;
            _restService = restService;

            Header = Localization.rolesHeader;
            OkText = Localization.ok;

            // Awaits the role assignment before navigating, so the next page sees the chosen role;
            // the navigation itself is not awaited.
            Proceed = new Command(async () =>
            {
                await _appService.AssignRole(SelectedRole);
                var next = NavigationServiceExtensions.GetNextOnboardingPage(nameof(RolePage));
                _navigationService.TryNavigateAsync(next).SafeFireAndForget();
            });

            // Sample data for the XAML previewer; LoadRolesAsync returns early there, so these
            // roles are not replaced.
            if (DesignMode.IsDesignModeEnabled)
            {
                Roles = new List<CourseRoleDTO>
                {
                    new CourseRoleDTO()
                    {
                        Id = 1,
                        CertificateLabel = "Shaman"
                    },
                    new CourseRoleDTO()
                    {
                        Id = 2,
                        CertificateLabel = "Weaver of bad dreams"
                    },
                    new CourseRoleDTO()
                    {
                        Id = 3,
                        CertificateLabel = "Excorcist"
                    },
                };
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            LoadRolesAsync().SafeFireAndForget();
        }

        public async Task LoadRolesAsync()
        {
            if (DesignMode.IsDesignModeEnabled) { return; }
            // Assigning through the setter raises Roles, so the bound list refreshes.
            Roles = await _restService.GetActiveRolesAsync(_appService.CurrentCourse.Id);
        }

        private async Task CheckPassword()
        {
            // Only success changes state; after a wrong password isAuthenticated stays false and
            // the text stays as typed, so the user can edit and retry.
            if (await _restService.CheckRolePassword(_selectedRole.Id, EnteredPassword))
            {
                isAuthenticated = true;
                RaisePropertyChanged(nameof(NeedsAuthentication));
                RaisePropertyChanged(nameof(IsAuthenticated));
                return;
            }
        }

        public CourseRoleDTO SelectedRole
        {
            get => _selectedRole;
            set
            {
                // Choosing the same role again does nothing and keeps the password state; a new
                // role clears the typed password, both here and in the stored progress, before its
                // password need is checked.
                if (_selectedRole != value)
                {
                    _selectedRole = value;
                    isAuthenticated = false;
                    _enteredPassword = string.Empty;
                    _appService.CurrentProgress.RolePassword = string.Empty;

                    RaisePropertyChanged(nameof(NeedsAuthentication));
                    RaisePropertyChanged(nameof(IsAuthenticated));

                    // A role without a password skips the password entry and proceeds at once.
                    if (!NeedsAuthentication)
                    {
                        Proceed.Execute(null);
                    }
                }
            }
        }

        public bool NeedsAuthentication
        {
            get
            {
                if (DesignMode.IsDesignModeEnabled) { return true; }

                return _selectedRole != null && _selectedRole.HasPassword;
            }
        }

        private string _enteredPassword = string.Empty;
        public string EnteredPassword
        {
            get => _enteredPassword;
            set
            {
                _enteredPassword = value;
                // The check runs only on an exact length match, e.g. a 4-character password is
                // checked on the fourth keystroke, and again whenever an edit brings the length
                // back to 4.
                if (_selectedRole != null && _selectedRole.PasswordLength == _enteredPassword.Length)
                {
                    CheckPassword().SafeFireAndForget();
                }
                RaisePropertyChanged(nameof(NeedsAuthentication));
                RaisePropertyChanged(nameof(IsAuthenticated));
            }
        }

        public bool IsAuthenticated
        {
            get
            {
                if (DesignMode.IsDesignModeEnabled) { return true; }

                // True once a role is selected and it either needs no password or has passed the
                // password check.
                return _selectedRole != null && (!NeedsAuthentication || isAuthenticated);
            }
        }
    }
}

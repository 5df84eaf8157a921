/*
 * Page and view model for finding the nearest manikin. On navigation the view model starts the
 * discovery service's search and turns the service's found and timed-out events into its own
 * events, treating a failed search as a timeout. While visible, the page grows a check mark and
 * then moves on when a manikin is found, or shows an alert and pops back on timeout.
 */
using System;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Cpr.Connect.Discover
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CprDiscoverPage : BaseContentPage
	{
		private CprDiscoverPageViewModel _vm;

		public CprDiscoverPage()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
        {
			base.OnBindingContextChanged();
			_vm = BindingContext as CprDiscoverPageViewModel;

			if (_vm is null) return;
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Subscribed on each appearance and removed in OnDisappearing, so repeated visits do
			// not add duplicate handlers.
			_vm.FoundManikin += _vm_FoundManikin;
			_vm.SearchTimedOut += _vm_SearchTimedOut;
		}
		

        private void _vm_SearchTimedOut(object sender, EventArgs e)
        {
			// The alert and the navigation touch the UI, so they run on the main thread, and the
			// pop waits until the alert is dismissed.
			Device.BeginInvokeOnMainThread(async () => {
				await DisplayAlert(Shared.AppResources.Localization.cprDiscoverTimeOutTitle, Shared.AppResources.Localization.cprDiscoverTimeOutMessage, 
					Shared.AppResources.Localization.ok);

				await Navigation.PopAsync();
			});
        }

        private void _vm_FoundManikin(object sender, EventArgs e)
        {
			// A ContinueWith continuation can run on a pool thread, so navigation is posted back
			// to the main thread once the one-second animation ends.
			checkMark.ScaleTo(2, 1000).ContinueWith(_ => {
				
				Device.BeginInvokeOnMainThread(() => {
					_vm.GoToNextPage();
				});
			});
        }

        protected override void OnDisappearing()
        {
			base.OnDisappearing();

			_vm.FoundManikin -= _vm_FoundManikin;
			_vm.SearchTimedOut -= _vm_SearchTimedOut;

			_vm.AbortSearch();
		}
    }

    public class CprDiscoverPageViewModel : BasePageViewModel
    {
        readonly AppService _appService;
        readonly ManikinDiscoveryService _discoverer;
        readonly INavigationService _navigationService;
        public event EventHandler FoundManikin;
        public event EventHandler SearchTimedOut;
        public CprDiscoverPageViewModel(AppService appService, ManikinDiscoveryService manikinDiscoveryService, INavigationService navigationService)
                : base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;
            _discoverer = manikinDiscoveryService;
            // The service's events are subscribed once here, for the view model's whole lifetime
            // rather than per visit.
            _discoverer.CloseEnoughManikinFound += _discoverer_CloseEnoughManikinFound;
            _discoverer.SearchTimedOut += _discoverer_SearchTimedOut;
        }
        bool _hasFoundManikin;
        public bool HasFoundManikin
        {
            get => _hasFoundManikin;
            // Also raises IsSearchingForManikin, which is derived from this value; both notify
            // even when the value is unchanged.
            set
            {
                _hasFoundManikin = value;
                RaisePropertyChanged(nameof(HasFoundManikin));
                RaisePropertyChanged(nameof(IsSearchingForManikin));
            }
        }
        public bool IsSearchingForManikin => !HasFoundManikin;
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            FoundManikinText = "";
            HasFoundManikin = false;
            // Not awaited; an exception from the search is raised as SearchTimedOut, so the page
            // shows the same timeout alert and pops back.
            _discoverer.StartLookingForClosestManikin().SafeFireAndForget(onException: _ => SearchTimedOut?.Invoke(this, null));
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            AbortSearch();
        }
        void _discoverer_SearchTimedOut(object sender, System.EventArgs e) => SearchTimedOut?.Invoke(sender, e);
        string _foundManikinText;
        public string FoundManikinText
        {
            get => _foundManikinText;
            set
            {
                _foundManikinText = value;
                RaisePropertyChanged(nameof(FoundManikinText));
            }
        }
        /// <summary>
        /// Stores the device in AppService for later pages, formats the found text with the device
        /// name, then raises FoundManikin so the page animates and navigates.
        /// </summary>
        void _discoverer_CloseEnoughManikinFound(object sender, Plugin.BLE.Abstractions.Contracts.IDevice device)
        {
            HasFoundManikin = true;
            _appService.ClosestManikinDevice = device;
            FoundManikinText = string.Format(Shared.AppResources.Localization.cprManikinDiscoveryPageFound, device.Name);
            FoundManikin?.Invoke(this, null);
        }
        public void AbortSearch()
        {
            HasFoundManikin = false;
            _discoverer.AbortSearch();
        }
        public void GoToNextPage()
        {
            // Navigates by a literal page name, not a PageNames constant, and does not await the
            // result.
            _navigationService.TryNavigateAsync("CprPhoneNextToPage").SafeFireAndForget();
        }
    }
}

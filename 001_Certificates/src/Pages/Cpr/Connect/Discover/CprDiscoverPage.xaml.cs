using System;
using Prism.Navigation;
using Shared.Models;
using Shared.Services;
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

			_vm.FoundManikin += _vm_FoundManikin;
			_vm.SearchTimedOut += _vm_SearchTimedOut;
        }
		

        private void _vm_SearchTimedOut(object sender, EventArgs e)
        {
			Device.BeginInvokeOnMainThread(async () => {
				await DisplayAlert(Shared.AppResources.Localization.cprDiscoverTimeOutTitle, Shared.AppResources.Localization.cprDiscoverTimeOutMessage, 
					Shared.AppResources.Localization.ok);

				await Navigation.PopAsync();
			});
        }

        private void _vm_FoundManikin(object sender, EventArgs e)
        {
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
}

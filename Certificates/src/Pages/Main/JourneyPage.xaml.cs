/*
 * Shows a journey page with no back button that, each time it appears, subscribes to its view
 * model's DisplayAlert event and answers it with a fixed alert that the theory exam must come
 * before CPR training.
 */
using Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JourneyPage : BaseContentPage
    {
        private JourneyPageViewModel _viewModel;

        public JourneyPage()
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel = BindingContext as JourneyPageViewModel;
            // Removing the handler first keeps repeated appearances from attaching it twice, which
            // would show the alert twice.
            _viewModel.DisplayAlert -= ViewModel_DisplayAlert;
            _viewModel.DisplayAlert += ViewModel_DisplayAlert;
        }

        private void ViewModel_DisplayAlert(object sender, DisplayAlertEventArgs e)
        {
            // The event arguments are ignored, so every raise shows the same message.
            DisplayAlert("First Theory, then Practice", "For this course you will need to pass the Theory Exam before you can join the CPR training", "OK");
        }
    }
}

/*
 * Builds a Xamarin.Forms page from its XAML layout and keeps a typed reference to its view model
 * whenever a binding context is assigned.
 */
using Xamarin.Forms;

namespace Certificates.Pages.Init.InputPersonalInfo
{
    public partial class PersonalInformationPage : BaseContentPage
    {
        PersonalInformationPageViewModel _viewmodel;

        public PersonalInformationPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A null context is skipped, and any other context must be a
            // PersonalInformationPageViewModel or the cast throws.
            if (BindingContext != null)
                _viewmodel = (PersonalInformationPageViewModel)BindingContext;
        }
    }
}

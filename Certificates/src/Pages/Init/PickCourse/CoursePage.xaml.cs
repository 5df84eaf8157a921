/*
 * Code-behind for a course-picking page: on appearing it takes its binding context as the view
 * model, and any list selection then runs that view model's Proceed command.
 */
using Newtonsoft.Json.Linq;
using Shared.AppResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Init.PickCourse
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CoursePage : BaseContentPage
    {
        private CoursePageViewModel _pageViewModel;

        public CoursePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Handle_ItemSelected relies on this having run first and on the binding context being
            // a CoursePageViewModel.
            _pageViewModel = BindingContext as CoursePageViewModel;
        }

        private void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The selected item is not passed on; Proceed receives null.
            _pageViewModel.Proceed.Execute(null);
        }
    }
}

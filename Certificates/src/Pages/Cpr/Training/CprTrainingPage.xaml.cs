/*
 * Code-behind for a XAML page that adds no logic beyond loading its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Certificates.Pages;

namespace Certificates.Pages.Cpr.Training
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CprTrainingPage : BaseContentPage
    {
        public CprTrainingPage()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}

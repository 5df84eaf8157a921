/*
 * Code-behind for a Xamarin.Forms page whose XAML markup is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Certification.Payment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentPage : ContentPage
    {
        public PaymentPage()
        {
            // Builds the page's controls from that compiled XAML.
            InitializeComponent();
        }
    }
}

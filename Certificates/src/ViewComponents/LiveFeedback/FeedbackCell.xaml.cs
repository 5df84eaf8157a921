/*
 * Code-behind for a Grid-based feedback cell that loads its XAML layout on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.ViewComponents.LiveFeedback
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackCell : Grid
    {
        public FeedbackCell()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a XAML page, compiled at build time, whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Certificates.Pages.Cpr.Test.Intro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CprTestIntroPage : BaseContentPage
    {
        //CONSTRUCTOR
        public CprTestIntroPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}

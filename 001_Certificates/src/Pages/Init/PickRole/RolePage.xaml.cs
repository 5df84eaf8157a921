using Xamarin.Forms;


namespace Certificates.Pages.Init.PickRole
{
    public partial class RolePage : BaseContentPage
    {
        public RolePage()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the YouTube video page; it only builds the components defined in its XAML.
 */
using Shared.AppResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Init.Video
{
    public partial class YoutubePage : BaseContentPage
	{
        
		public YoutubePage ()
		{
            InitializeComponent();

        }
	}
}

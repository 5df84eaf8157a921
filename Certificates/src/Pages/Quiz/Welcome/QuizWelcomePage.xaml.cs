/*
 * Quiz welcome page whose only code-behind step builds its layout from the page's XAML markup.
 */
using Xamarin.Forms;

namespace Certificates.Pages.Quiz.Welcome
{
	public partial class QuizWelcomePage : BlockableContentPage
	{
		public QuizWelcomePage() => InitializeComponent();
	}
}

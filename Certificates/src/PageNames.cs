/*
 * Each constant is a string equal to its own identifier, e.g. LandingPage is "LandingPage", so the
 * text follows the identifier when a constant is renamed.
 */
namespace Certificates
{
    /// <summary>
    /// Names of the pages registered for navigation.
    /// </summary>
    public static class PageNames
    {
        public const string NavigationPage = nameof(NavigationPage);
        public const string LandingPage = nameof(LandingPage);
        public const string YoutubePage = nameof(YoutubePage);
        public const string QuizWelcomePage = nameof(QuizWelcomePage);
        public const string CprActivatePage = nameof(CprActivatePage);
        public const string CertificatePage = nameof(CertificatePage);
    }
}

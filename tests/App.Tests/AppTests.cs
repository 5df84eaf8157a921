/*
 * Unit tests for the app's logic, run off the phone. They cover page order in the onboarding, quiz
 * and CPR sections and going back to a page, weighted quiz scores, best-score keeping, pass rules
 * and stars, the CPR session type and live feedback hints, the personal-information form, and the
 * certificate PDF and REST client. FakeNavigation records each navigation call in Calls, which the
 * tests compare, and TestAppService holds the course, role and user the view models read and
 * write. Tests that compare localized strings first set the UI culture to English, so the expected
 * resource and the code under test read the same language. The REST test works against the
 * in-process backend and changes its Store directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Certificates;
using Certificates.Models;
using Certificates.Pages.Init.InputPersonalInfo;
using Certificates.Provider;
using Certificates.ViewComponents.LiveFeedback;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using Shared;
using Shared.AppResources;
using Shared.DTOs;
using Xamarin.Forms;
using Xunit;

namespace App.Tests
{
    public class NavigationTests
    {
        /// <summary>
        /// Feeds each page back into next, starting from null, and yields every result, so the
        /// sequence shows where a section begins and what follows each page; with steps 2 it yields
        /// next(null), then next(next(null)).
        /// </summary>
        static IEnumerable<string> Walk(Func<string, string> next, int steps)
        {
            string page = null;
            for (var i = 0; i < steps; i++)
                yield return page = next(page);
        }

        [Fact]
        public void Sections_LeadPageByPageFromTheirStartAndEndAtJourney()
        {
            // From null the onboarding starts at LandingPage; the ninth step shows that
            // JourneyPage leads to itself instead of ending the walk.
            Assert.Equal(new[] { "LandingPage", "CountryPickerPage", "CoursePage", "RolePage", "PrivacyPage", "PersonalInformationPage", "YoutubePage", "JourneyPage", "JourneyPage" },
                Walk(NavigationServiceExtensions.GetNextOnboardingPage, 9));
            // Four steps cover the quiz: after QuizResultPage the next page is JourneyPage.
            Assert.Equal(new[] { "QuizWelcomePage", "QuestionPage", "QuizResultPage", "JourneyPage" },
                Walk(NavigationServiceExtensions.GetNextQuizPage, 4));
            Assert.Equal(new[] { "CprActivatePage", "CprPhoneOnTopPage", "CprDiscoverPage", "CprPhoneNextToPage", "CprTrainingPage", "CprTestIntroPage", "CprTestPage", "CprScorePage", "JourneyPage" },
                Walk(NavigationServiceExtensions.GetNextCprPage, 9));
            // The same lookup also works as an extension on a navigation object, taking the
            // current page as its argument.
            Assert.Equal("PrivacyPage", new FakeNavigation().GetNextOnboardingPage("RolePage"));
            // A page from another section has no onboarding successor, so the lookup throws
            // instead of returning null.
            Assert.Throws<InvalidNavigationException>(() => "QuestionPage".GetNextOnboardingPage());
        }

        [Theory]
        [InlineData("JourneyPage", "../../../../JourneyPage")]
        [InlineData("QuizWelcomePage", "../../../QuizWelcomePage")]
        [InlineData("QuizResultPage", null)]
        [InlineData("CprScorePage", "root")]
        public void GoBackToPageOrRoot_PopsToTheTargetAndOpensItAfreshOrGoesToRoot(string target, string expected)
        {
            // The stack is five pages deep. A target in it gives one "../" for each page from the
            // top down to and including the target, then the target's name, so it is pushed again
            // fresh: JourneyPage sits four below the top and QuizWelcomePage three. The current
            // page gives no call at all, and a page not in the stack sends to the root.
            var navigation = new FakeNavigation { Path = "/NavigationPage/JourneyPage/QuizWelcomePage/QuestionPage/QuizResultPage" };
            // Wait blocks on the task so that Calls is complete before it is checked.
            navigation.GoBackToPageOrRoot(target).Wait();
            Assert.Equal(expected == null ? new string[0] : new[] { expected }, navigation.Calls);
        }
    }

    public class ScoreTests
    {
        /// <summary>
        /// Each question expects "b", which is option index 1; index 0 is the wrong answer "a". The
        /// Id 7 is checked at the end to show it is carried over from the DTO.
        /// </summary>
        static MultipleChoiceQuestionApp Question(int? weight) =>
            new MultipleChoiceQuestionApp(new MultipleChoiceQuestionDTO { Id = 7, Question = "?", CorrectAnswser = "b", Options = new List<string> { "a", "b" }, Weight = weight });

        [Fact]
        public void GetScore_WeighsTheCorrectAnswersAndRoundsToPercent()
        {
            // A null weight counts as 1, so the weights here are 1, 3 and 1, a total of 5.
            var quiz = new List<MultipleChoiceQuestionApp> { Question(1), Question(3), Question(null) };
            Assert.False(quiz[0].CheckAwnser(0));
            Assert.True(quiz[1].CheckAwnser("b"));
            // A timed-out question counts as not answered correctly.
            quiz[2].OnTimeOut();
            // Only the weight-3 question is right: 3 of 5 gives 60.
            Assert.Equal(60, MultipleChoiceQuestionApp.GetScore(quiz));
            // Answering again replaces the earlier wrong answer, so the right answers now weigh 1
            // + 3 of 5, which gives 80.
            Assert.True(quiz[0].CheckAwnser(1));
            Assert.Equal(80, MultipleChoiceQuestionApp.GetScore(quiz));
            // The same question may appear twice and counts each time. Two right of a total weight
            // of 3 is 66.7, which becomes 67, so the score is rounded, not truncated.
            Assert.Equal(67, MultipleChoiceQuestionApp.GetScore(new List<MultipleChoiceQuestionApp> { quiz[0], quiz[2], quiz[0] }));
            Assert.Equal(7, quiz[0].Id);
        }

        [Fact]
        public void Progress_KeepsTheBestScoreBesideTheLatestAndTellsOfBoth()
        {
            var progress = new Progress();
            var changed = new List<string>();
            progress.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // The set methods return true only when the best score rises. A repeated 60 and a
            // lower 40 both leave TheoryScore at 60, while CurrentTheoryScore follows the latest
            // value.
            Assert.True(progress.SetTheoryScore(60));
            Assert.False(progress.SetTheoryScore(60));
            Assert.False(progress.SetTheoryScore(40));
            Assert.Equal((40, 60), (progress.CurrentTheoryScore, progress.TheoryScore));

            Assert.True(progress.SetCprScore(70));
            Assert.False(progress.SetCprScore(10));
            Assert.True(progress.SetCprScore(90));
            Assert.Equal((90, 90), (progress.CurrentCprScore, progress.CprScore));
            // The current score is announced on every call, even when it is unchanged, as with the
            // second 60. The best score is announced only when it rises: at 60 for theory, then at
            // 70 and 90 for CPR.
            Assert.Equal(new[] { "CurrentTheoryScore", "TheoryScore", "CurrentTheoryScore", "CurrentTheoryScore",
                "CurrentCprScore", "CprScore", "CurrentCprScore", "CurrentCprScore", "CprScore" }, changed);
        }

        [Theory]
        [InlineData(75, 75, true)]
        [InlineData(74, 75, false)]
        public void TheoryTest_PassesAtTheThreshold(int score, int threshold, bool passed)
        {
            // Passing needs a score of at least the threshold: equal passes, and one below fails.
            Assert.Equal(passed, new TheoryTestSummary { Score = score, ScoreThreshold = threshold }.HasPassed);
        }

        [Theory]
        [InlineData(90, 6, 75, true)]
        [InlineData(89, 6, 75, false)]
        [InlineData(90, 5, 75, false)]
        [InlineData(90, 6, 74, false)]
        public void PracticalTest_PassesOnlyWithEnoughCompressionsVentilationsAndScore(int compressions, int ventilations, int score, bool passed)
        {
            // Each failing row misses one requirement by one unit while the others are met
            // exactly, so every limit is inclusive and all three must hold.
            var summary = new PracticalTestSummary { Compressions = compressions, CompressionsRequired = 90, Ventilations = ventilations, VentilationsRequired = 6, Score = score, ScoreThreshold = 75 };
            Assert.Equal(passed, summary.HasPassed);
        }

        [Theory]
        [InlineData(100, 3)]
        [InlineData(75, 3)]
        [InlineData(74, 2)]
        [InlineData(38, 2)]
        [InlineData(37, 1)]
        [InlineData(1, 1)]
        [InlineData(0, 0)]
        public void Encouragement_GivesStarsByThresholdAndHalfOfIt(int score, int stars)
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en");
            // With threshold 75, a score gets three stars from 75 and two from half of it rounded
            // up (37.5 gives 38). Any score above 0 gets one star, and 0 gets none.
            Assert.Equal(stars, EncouragementProvider.GetNumberOfStars(score, 75));
            // The encouragement text is the one indexed by the star count.
            Assert.Equal(new[] { Localization.encouragement0, Localization.encouragement1, Localization.encouragement2, Localization.encouragement3 }[stars],
                EncouragementProvider.GetEncouragement(score, 75));
        }
    }

    public class CprTests
    {
        [Theory]
        [InlineData(false, 0, 0, SessionType.CompressionsOnly)]
        [InlineData(true, 30, 2, SessionType.ThirtyTwo)]
        [InlineData(true, 30, 0, SessionType.CompressionsOnly)]
        [InlineData(true, 0, 2, SessionType.VentilationsOnly)]
        [InlineData(true, 0, 0, SessionType.CompressionsOnly)]
        public void GetSessionType_FollowsTheRolesMinimalCompressionsAndVentilations(bool hasRole, int compressions, int ventilations, SessionType expected)
        {
            // No role gives CompressionsOnly. Otherwise a positive minimum selects compressions,
            // ventilations or both (ThirtyTwo), and with both minima at 0 it falls back to
            // CompressionsOnly.
            var app = new TestAppService { Role = hasRole ? new CourseRoleDTO { CprMinimalCompressions = compressions, CprMinimalVentilations = ventilations } : null };
            Assert.Equal(expected, app.GetSessionType());
        }

        // Every hint the scoring library gives has its text and its look in the app.
        static readonly HintOfImprovement[] Flaws = Enum.GetValues(typeof(HintOfImprovement)).Cast<HintOfImprovement>()
            .Except(new[] { HintOfImprovement.Good, HintOfImprovement.UnKnown, HintOfImprovement.VentilationVolumeGood }).ToArray();

        [Fact]
        public void HintProvider_ExplainsEveryFlawAndPraisesGood()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en");
            // Every flaw must get a non-empty explanation.
            foreach (var hint in Flaws)
                Assert.NotEqual("", HintProvider.GetHintExplanation(hint, SessionType.CompressionsOnly));
            Assert.Equal(Localization.GoodJob, HintProvider.GetHintExplanation(HintOfImprovement.Good, SessionType.ThirtyTwo));
            // FlowFraction's text differs by session type.
            Assert.Equal(Localization.MinimizeInterruptionsWhileCompress, HintProvider.GetHintExplanation(HintOfImprovement.FlowFraction, SessionType.ThirtyTwo));
            Assert.Equal(Localization.MinimizeInterruptions, HintProvider.GetHintExplanation(HintOfImprovement.FlowFraction, SessionType.CompressionsOnly));
            // UnKnown gives an empty string rather than throwing.
            Assert.Equal("", HintProvider.GetHintExplanation(HintOfImprovement.UnKnown, SessionType.ThirtyTwo));
        }

        [Fact]
        public void FeedbackCell_ShowsGoodGreenFlawsYellowAndNoDataBlack()
        {
            AndroidPlatform.Install();
            var cell = new FeedbackCellViewModel();
            // Reads the file name of the current image; the cast expects every image the cell
            // shows to be a file image.
            string Image() => ((FileImageSource)cell.Image).File;

            // Three flaws are left out of this loop and are not checked for the active look. Every
            // other flaw must give an active image and a yellow border in a ThirtyTwo session.
            foreach (var hint in Flaws.Except(new[] { HintOfImprovement.CompressionTooDeep, HintOfImprovement.PreVentsTooFewScoreReduction, HintOfImprovement.PreVentsTooManyScoreReduction }))
            {
                cell.Update(hint, SessionType.ThirtyTwo);
                Assert.StartsWith("livecell_active_", Image());
                Assert.Equal(Color.Yellow, cell.BorderColor);
            }
            // Good gives a green border and an image named for the session type, here
            // compressions.
            cell.Update(HintOfImprovement.Good, SessionType.CompressionsOnly);
            Assert.Equal(("livecell_active_good_compressions.png", Color.Green), (Image(), cell.BorderColor));
            // UnKnown shows no data: the inactive image, here the lung for a ventilations session,
            // and a black border.
            cell.Update(HintOfImprovement.UnKnown, SessionType.VentilationsOnly);
            Assert.Equal(("livecell_inactive_lung.png", Color.Black), (Image(), cell.BorderColor));
        }
    }

    public class PersonalInformationTests
    {
        [Fact]
        public void Validation_NeedsANameABirthYearFrom1900ToFiveYearsAgoAndAGender()
        {
            // A fresh form is invalid, and a name and birth year are not enough until a gender is
            // tapped.
            var page = new PersonalInformationPageViewModel(new TestAppService(), new FakeNavigation());
            Assert.False(page.IsValid);
            page.Name = "Kari Nordmann";
            page.BirthYear = "1990";
            Assert.False(page.IsValid);
            page.GenderTappedOther.Execute(null);
            Assert.True(page.IsValid);

            // Five years before now is the youngest valid year and four years before is too young;
            // a year with a non-digit or an empty year is invalid.
            var lastYear = (DateTime.UtcNow.Year - 5).ToString();
            var tooYoung = (DateTime.UtcNow.Year - 4).ToString();
            foreach (var (year, valid) in new[] { ("1899", false), ("1900", true), (lastYear, true), (tooYoung, false), ("19x0", false), ("", false) })
            {
                page.BirthYear = year;
                Assert.Equal(valid, page.IsValid);
            }
            page.BirthYear = "1990";
            // Clearing the name makes an otherwise valid form invalid again.
            page.Name = "";
            Assert.False(page.IsValid);
        }

        [Fact]
        public void Continue_StoresTheNamePartsYearAndGenderThenGoesToTheVideoOrJourney()
        {
            var navigation = new FakeNavigation();
            var app = new TestAppService { Course = new CourseDTO { IntroVideoLink = "https://video.example/intro" } };
            var page = new PersonalInformationPageViewModel(app, navigation) { Name = " Kari Anne Marie Nordmann ", BirthYear = "1990" };
            page.GenderTappedFemale.Execute(null);

            page.ContinueCommand.Execute(null);
            // The ends are trimmed, the first word becomes the first name and the last word the
            // last name, and the words between stay together as the middle name. The year is
            // parsed to an int.
            Assert.Equal(("Kari", "Anne Marie", "Nordmann", 1990, Gender.Female),
                (app.User.FirstName, app.User.MiddleName, app.User.LastName, app.User.BirthYear, app.User.Gender));
            // A course with an intro video link leads to the video page.
            Assert.Equal("YoutubePage", navigation.Calls.Last());

            // An empty link skips the video and goes straight to the journey; the same page model
            // can continue a second time.
            app.Course.IntroVideoLink = "";
            page.ContinueCommand.Execute(null);
            Assert.Equal("JourneyPage", navigation.Calls.Last());
        }
    }

    public class CertificateServiceTests
    {
        [Fact]
        public void PdfMaker_DatesTheCompletionOnThePassDateAndTheRenewalFromIt()
        {
            // English culture gives English month names on the certificate.
            CultureInfo.CurrentCulture = new CultureInfo("en");
            // Passing on 1 March 2030 with a 12-month duration should give renewal on 1 March
            // 2031.
            var request = new CertificateRequest { FirstName = "Ada", LastName = "Lovelace", PassedOn = new DateTime(2030, 3, 1) };
            var bytes = new Certificates.Services.PdfMaker(new NoImages()).CreatePdf(request, new CourseRoleDTO { CertificateDurationInMonths = 12 });
            using var pdf = UglyToad.PdfPig.PdfDocument.Open(bytes);
            // Spaces are removed before comparing, so a date printed as "March 1 2030" matches
            // "March12030".
            var text = pdf.GetPage(1).Text.Replace(" ", "");
            Assert.Contains("March12030", text);
            Assert.Contains("March12031", text);
        }

        [Fact]
        public async System.Threading.Tasks.Task RestService_DownloadsTheBackgroundAndStoresTheHash_OnItsClientThatHasSentBefore()
        {
            // The backend's Store is shared with the test, so it gives the expected file and lets
            // the test change the payment on the server's own objects.
            var store = InProcessBackend.Server.Store;
            var rest = new Certificates.Services.RestService();
            var background = await rest.DownloadImage(1);
            Assert.Equal(store.Files[1].Mime, background.Mime);
            Assert.Equal(store.Files[1].Bytes, background.Bytes);

            var payment = await rest.GetPayment(11);
            // The server leaves payments unpaid and accepts a certificate hash only for a Reserved
            // or Captured payment posted with its password, so the test marks this one captured.
            store.FindPayment(payment.Id).Status = Shared.Payment.PaymentStatus.Captured;
            var hash = new byte[] { 1, 2, 3 };
            Assert.True(await rest.StoreCertificateHash(new ValidCertificateWithPaymentPassword { CourseId = 1, PaymentPassword = payment.Password, Hash = hash, ValidUntil = DateTime.UtcNow.AddYears(1) }, payment.Id));
            // The hash counts as valid because its ValidUntil lies a year ahead.
            Assert.True(await rest.ConfirmCertificateValidity(hash));
        }
    }
}

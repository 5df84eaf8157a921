/*
 * Checks that qualifications are found by id across their lists and that localized resources
 * follow the current UI culture, including how format strings take their arguments.
 */
using System;
using System.Globalization;
using Shared.AppResources;
using Xunit;

namespace Shared.Tests
{
    public class MibenoQualificationTests
    {
        [Fact]
        public void GetQualificationById_FindsEachListAndMissesUnknownIds()
        {
            var child = MibenoQualification.GetQualificationById("Child_scenarioRemoveFBAO");
            Assert.Equal("Remove FBAO", child.Name);
            Assert.Equal(QualificationSection.Child, child.Section);
            // Assert.Same requires the lookup to return the shared ELearning instance itself, not
            // an equal copy.
            Assert.Same(MibenoQualification.ELearning, MibenoQualification.GetQualificationById("eLearningFinished"));
            Assert.Equal(QualificationStatus.FailingSoFar, MibenoQualification.ELearning.DefaultStatus);
            // An id that differs only in case is not found, so the lookup is case-sensitive, and a
            // null id gives null rather than an exception.
            Assert.Null(MibenoQualification.GetQualificationById("elearningfinished"));
            Assert.Null(MibenoQualification.GetQualificationById(null));
        }
    }

    public class LocalizationTests
    {
        [Fact]
        public void Localization_FollowsUiCultureAndFallsBackToEnglish()
        {
            // The resource properties read CurrentUICulture each time they are accessed, so
            // changing it between reads changes the text returned.
            CultureInfo.CurrentUICulture = new CultureInfo("en");
            Assert.Equal("Start", Localization.start);

            CultureInfo.CurrentUICulture = new CultureInfo("ko");
            Assert.Equal("시작", Localization.start);
            // Under the Korean culture this entry is expected to come back in English, which is
            // the fallback for a missing translation.
            Assert.Equal("Don't give up, try again!", Localization.encouragement0);
        }

        [Theory]
        [InlineData("en")]
        [InlineData("ko")]
        public void FormatStrings_TakeTheArgumentsTheirCallersPass(string culture)
        {
            // string.Format throws when a placeholder index is higher than the number of arguments
            // passed. Running each culture's string with its callers' argument count checks that
            // no translation asks for more.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            Assert.Contains("97", string.Format(Localization.quizExplanationTextTwo, 97));
            Assert.Contains("M97", string.Format(Localization.cprManikinDiscoveryPageFound, "M97"));
            // Putting 97 last checks that the final argument, index 3 of four here, actually
            // appears in the text.
            Assert.Contains("97", string.Format(Localization.introPageTextFormatCpr, 1, 2, 5, 97));
            Assert.Contains("97", string.Format(Localization.introPageTextFormatCompresionsOnly, 1, 5, 97));
            Assert.Contains("97", string.Format(Localization.introPageTextFormatVentilationsOnly, 1, 5, 97));
            Assert.Contains("97", string.Format(Localization.cprScoreMissingCompressions, 1, 97));
            Assert.Contains("97", string.Format(Localization.cprScoreMissingVentilations, 1, 97));
        }
    }
}

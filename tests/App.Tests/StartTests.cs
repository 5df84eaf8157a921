/*
 * Launches the app on a TestPhone with no environment given, so its API address is a closed local
 * port. Each test checks which page a launch opens from what was stored in the property file
 * beforehand, and what stays stored after Quit.
 */
using Certificates.Models;
using Newtonsoft.Json;
using Shared.AppResources;
using Shared.DTOs;
using Xunit;

namespace App.Tests
{
    /// <summary>Job 1, the start: the app launched through MainActivity on the stand-in phone, with the backend down.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstLaunch_ShowsLanding_StartOpensTheCountries_AndARelaunchWithoutProgressShowsLandingAgain()
        {
            using var phone = new TestPhone();
            phone.Launch();
            var landing = phone.WaitFor("--- LandingPage");
            Assert.Contains("label: " + Localization.appTitle, landing);
            Assert.Contains("button: " + Localization.start, landing);

            phone.Do("tap " + Localization.start);
            phone.WaitFor("--- CountryPickerPage");
            Assert.Equal(0, phone.Quit());

            // The second launch reuses the same APP_DATA; opening the country picker stored no
            // progress, so Landing shows again.
            phone.Launch();
            phone.WaitFor("--- LandingPage");
        }

        [Fact]
        public void Relaunch_WithProgressCourseAndRoleStored_OpensJourney()
        {
            using var phone = new TestPhone();
            Store(phone, courseLink: 1, roleLink: 11);
            phone.Launch();
            phone.WaitFor("--- JourneyPage");
            Assert.Equal(0, phone.Quit());
            Assert.Equal(1, JsonConvert.DeserializeObject<Progress>(phone.StoredProperties()["ProgressJSON"].GetString()).CourseLink);
        }

        [Fact]
        public void Launch_WithProgressOfAnotherRole_StartsOverAtLanding()
        {
            using var phone = new TestPhone();
            // Role link 12 doesn't match the stored role, whose id is 11.
            Store(phone, courseLink: 1, roleLink: 12);
            phone.Launch();
            phone.WaitFor("--- LandingPage");
            Assert.Equal(0, phone.Quit());
            // After starting over, the stored role and course are gone from the property file.
            Assert.False(phone.StoredProperties().ContainsKey("RoleJSON"));
            Assert.False(phone.StoredProperties().ContainsKey("CourseJSON"));
        }

        private static void Store(TestPhone phone, int courseLink, int roleLink)
        {
            // The stored course and role are fixed; only the links in Progress vary between tests.
            phone.StoreJourney(new CourseDTO { Id = 1, Name = "Basic CPR Norway", IsActive = true }, new CourseRoleDTO { Id = 11, CourseId = 1, IsActive = true },
                new Progress { CourseLink = courseLink, RoleLink = roleLink });
        }
    }
}

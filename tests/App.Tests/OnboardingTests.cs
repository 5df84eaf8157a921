using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Certificates.Models;
using Newtonsoft.Json;
using Shared;
using Shared.AppResources;
using Shared.DTOs;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Jobs 2-8 and 15-16 on the stand-in phone with the backend stand-in in the test: country, course (offline page and
    /// reload), hidden course by QR code, role, privacy, personal information, intro video, journey; events kept while
    /// the backend is down and sent at the next start.
    /// </summary>
    public class OnboardingTests
    {
        [Fact]
        public void Korea_OpenRole_WalksTheOnboardingInKorean_ThroughTheVideoToJourney()
        {
            using var server = new TestServer();
            using var phone = new TestPhone(server.Environment);
            var courses = OpenCourses(phone, "flag_korea", "Basic CPR Korea");
            Assert.Contains("label: " + Text("coursesHeader", "ko"), courses);
            // The list must show every active course and no inactive one.
            foreach (var course in server.Store.Courses)
                Assert.Equal(course.IsActive, courses.Contains("item: " + course.Name));

            phone.Do("pick Basic CPR Korea");
            phone.WaitFor("item: CPR Instructor");
            phone.Do("pick CPR Basic");
            Assert.Contains("label: " + Text("privacyTitle", "ko"), phone.WaitFor("--- PrivacyPage"));
            phone.Do("tap " + Text("privacyAgree", "ko"));

            var next = Text("continueButton", "ko");
            // On the empty form the Continue button is not printed as enabled.
            Assert.False(Enabled(phone.WaitFor("--- PersonalInformationPage"), next));
            phone.Do("type 1 Kim Minsu");
            phone.Do("type 2 1899");
            phone.Do("tap " + Text("genderOther", "ko"));
            // The gender tap makes the page print again. Continue stays off because the birth year
            // 1899 is refused, even though the name and gender are filled in.
            Assert.False(Enabled(phone.WaitFor("tappable: [f192]"), next));
            phone.Do("type 2 1999");
            // Waiting for the entry to show 1999 makes sure the retyped year has been applied
            // before the button is checked.
            Assert.True(Enabled(phone.WaitFor("= 1999"), next));
            phone.Do("tap " + next);

            // The intro video is picked by country, so the Korean course embeds the KOR video.
            Assert.Contains("web: https://www.youtube.com/embed/cprIntroKOR", phone.WaitFor("--- YoutubePage"));
            phone.Do("tap " + next);
            phone.WaitFor("--- JourneyPage");
            // Selecting the role sends RoleSelected with the role id (31). Selecting the course
            // sends CourseSelected with course id 3, and the server then holds a user linked to
            // both.
            WaitForEvent(server, EventType.RoleSelected, 31);
            Assert.Contains(server.Store.Events, e => e.Type == EventType.CourseSelected && e.Value == 3);
            Assert.Contains(server.Store.Users.Values, u => u.CourseId == 3 && u.RoleId == 31);
        }

        [Fact]
        public void QrCode_OnlyTheHiddenCourseCodeSelects_ThenAPasswordRoleGoesOnWithTheRightPassword_AndJourneyWithoutVideo()
        {
            using var server = new TestServer();
            var camera = Path.GetTempFileName();
            using var phone = new TestPhone(new Dictionary<string, string>(server.Environment) { ["CAMERA_IMAGE"] = camera });
            OpenCourses(phone, "flag_norway", "Basic CPR Norway");

            File.Copy(Repo("tests/App.Tests/other-qr.png"), camera, true);
            phone.Do("tap Scan QR code");
            phone.WaitFor("camera: Course #4");
            phone.Do("tap " + Localization.next);
            // A code for course 4 that is not the hidden one's shows on the camera, but it selects
            // nothing, so Next stays disabled.
            phone.WaitFor("\"Next\" is disabled");

            File.Copy(Repo("stubs/ZXing.Net.Mobile/hidden-course-qr.png"), camera, true);
            phone.Do("tap Scan QR code");
            phone.WaitFor("camera: Hidden Course #4");
            string page;
            // The page can print more than once before the hidden course is selected, so the test
            // keeps reading dumps until one shows Next enabled.
            do page = phone.WaitFor("--- CoursePage");
            while (!Enabled(page, Localization.next));
            phone.Do("tap " + Localization.next);
            var roles = phone.WaitFor("item: CPR Instructor Trainer");
            Assert.Contains("item: CPR Test User", roles);

            phone.Do("pick CPR Instructor Trainer");
            phone.WaitFor("entry: Role Password = \n");
            phone.Do("type 1234");
            phone.WaitFor("entry: Role Password = ****");
            phone.Do("tap " + Localization.ok);
            // With the password 1234 the OK button is disabled after the tap. Typing 9999 enables
            // it again.
            phone.WaitFor("\"OK\" is disabled");
            phone.Do("type 9999");
            do page = phone.WaitFor("--- RolePage");
            while (!Enabled(page, Localization.ok));
            phone.Do("tap " + Localization.ok);

            phone.WaitFor("--- PrivacyPage");
            phone.Do("tap " + Text("privacyAgree", "no"));
            phone.WaitFor("--- PersonalInformationPage");
            phone.Do("type 1 Kari Nordmann");
            phone.Do("type 2 1990");
            phone.Do("tap " + Localization.genderFemale);
            phone.WaitFor("tappable: [f192]");
            phone.Do("tap " + Localization.continueButton);
            phone.WaitFor("--- JourneyPage");
            // This role goes from personal information straight to the journey, so no video page
            // is ever printed.
            Assert.DoesNotContain("--- YoutubePage", phone.Output);
            WaitForEvent(server, EventType.RoleSelected, 42);
            Assert.Contains(server.Store.Users.Values, u => u.CourseId == 4 && u.RoleId == 42);
            // The progress of the role picked is stored at each change, not only when the app goes to sleep.
            phone.Do("tap " + Localization.journeyELearning);
            // The progress is stored as a JSON string inside the property store, so its quotes
            // appear escaped in the raw file.
            Assert.True(SpinWait.SpinUntil(() => Stored(phone).Contains("HasClickedELearning\\\":true"), TestPhone.Timeout), Stored(phone));
            File.Delete(camera);
        }

        [Fact]
        public void Course_NetworkOff_ShowsTheOfflinePage_AndTheListReloadsWhenItReturns()
        {
            using var server = new TestServer();
            using var phone = new TestPhone(server.Environment);
            OpenCourses(phone, "flag_japan", "Basic CPR Japan");

            phone.Do("network off");
            phone.WaitFor("--- OfflinePage");
            // Course 2 is made inactive while the phone is offline. It can only leave the list if
            // the list is fetched again when the network returns.
            server.Store.Course(2).IsActive = false;
            phone.Do("network on");
            string page;
            // Dumps printed before the reload still list Japan, so the test reads until one does
            // not.
            do page = phone.WaitFor("--- CoursePage");
            while (page.Contains("item: Basic CPR Japan"));
            Assert.Contains("item: Basic CPR Korea", page);
        }

        [Fact]
        public void Journey_ELearningOpensThePortal_SkillLearningTheVideo_MarksFollow_AndRestartAsksFirst()
        {
            using var server = new TestServer();
            using var phone = OpenJourney(server.Environment, server.Store.Course(1), server.Store.Role(11));
            phone.Do("tap " + Localization.journeyELearning);
            phone.WaitFor("opened https://portal.example/elearning/norway");
            phone.WaitFor(Localization.journeyELearning + " [f00c]");
            // TheoryLearn carries no value, so the event is matched with a null Value.
            WaitForEvent(server, EventType.TheoryLearn, null);

            phone.Do("tap " + Localization.journeySkillLearning);
            Assert.Contains("web: https://www.youtube.com/embed/cprIntroNOR", phone.WaitFor("--- YoutubePage"));
            phone.Do("back");
            Assert.Contains(Localization.journeySkillLearning + " [f00c]", phone.WaitFor("--- JourneyPage"));
            WaitForEvent(server, EventType.SkillLearningOpened, null);

            phone.Do("tap " + Localization.restart);
            phone.WaitFor("alert: " + Localization.areYouSure);
            // Continuing with the course dismisses the alert and keeps the journey.
            phone.Do("answer " + Localization.continueWithThisCourse);
            Assert.DoesNotContain("alert:", phone.WaitFor("--- JourneyPage"));
            // A second journey, reached through the video's Continue, restarts to Landing too.
            phone.Do("tap " + Localization.journeySkillLearning);
            phone.WaitFor("--- YoutubePage");
            phone.Do("tap " + Localization.continueButton);
            phone.WaitFor("--- JourneyPage");
            phone.Do("tap " + Localization.restart);
            phone.WaitFor("alert: " + Localization.areYouSure);
            // Agreeing to lose everything returns the app to Landing. After the quit the stored
            // course is gone.
            phone.Do("answer " + Localization.agreeToloseAll);
            phone.WaitFor("--- LandingPage");
            Assert.Equal(0, phone.Quit());
            Assert.False(phone.StoredProperties().ContainsKey("CourseJSON"));
        }

        [Fact]
        public void EventThatFailsToSend_IsKept_AndSentAtTheNextStart()
        {
            using var server = new TestServer();
            // A null environment gives the phone no backend, so sending the TheoryLearn event
            // fails.
            using var phone = OpenJourney(null, server.Store.Course(1), server.Store.Role(11));
            phone.Do("tap " + Localization.journeyELearning);
            phone.WaitFor("opened ");
            // The kept event shows in the property file as EventsJSON, and the check polls until
            // it appears.
            Assert.True(SpinWait.SpinUntil(() => Stored(phone).Contains("EventsJSON"), TestPhone.Timeout), "event not kept");
            Assert.Equal(0, phone.Quit());
            var kept = JsonConvert.DeserializeObject<List<EventDTO>>(phone.StoredProperties()["EventsJSON"].GetString());
            Assert.Equal(EventType.TheoryLearn, kept.Single().Type);
            Assert.Empty(server.Store.Events);

            // APP_DATA reuses the first phone's storage, so this launch starts from the kept event
            // and the stored journey.
            using var relaunched = new TestPhone(new Dictionary<string, string>(server.Environment) { ["APP_DATA"] = phone.AppData });
            // Sent at each start while kept: the app drops it when the server's answer comes, which a quit can come before.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                // Each round counts the sends so far, launches, waits for one more send and quits.
                // The loop ends once the shared storage no longer holds EventsJSON.
                var sent = server.Store.Events.Count(e => e.Type == EventType.TheoryLearn);
                relaunched.Launch();
                relaunched.WaitFor("--- JourneyPage");
                Assert.True(SpinWait.SpinUntil(() => server.Store.Events.Count(e => e.Type == EventType.TheoryLearn) > sent, TestPhone.Timeout), "kept event not sent");
                Assert.Equal(0, relaunched.Quit());
                return !phone.StoredProperties().ContainsKey("EventsJSON");
            }, TestPhone.Timeout), "sent event still kept");
        }

        // Launches the app, taps Start and the country's flag, and waits for the courses.
        private static string OpenCourses(TestPhone phone, string flag, string course)
        {
            // Each step waits for the page it expects before the next command, so every tap lands
            // on the intended page.
            phone.Launch();
            phone.WaitFor("--- LandingPage");
            phone.Do("tap " + Localization.start);
            phone.WaitFor("--- CountryPickerPage");
            phone.Do("tap " + flag);
            return phone.WaitFor("item: " + course);
        }

        // The journey of a role, stored as the app keeps it after onboarding (see StartTests).
        private static TestPhone OpenJourney(Dictionary<string, string> environment, CourseDTO course, CourseRoleDTO role)
            => new TestPhone(environment).OpenJourney(course, role, new Progress { CourseLink = course.Id, RoleLink = role.Id });

        /// <summary>
        /// Reads the resource in the given culture's text, for example "ko" for the Korean
        /// onboarding.
        /// </summary>
        private static string Text(string name, string culture) => Localization.ResourceManager.GetString(name, new CultureInfo(culture));

        /// <summary>
        /// A button counts as enabled only when a line reads exactly "button: " followed by its
        /// label. Disabled buttons print as other lines, such as "\"Next\" is disabled".
        /// </summary>
        private static bool Enabled(string page, string button) => page.Split('\n').Contains("button: " + button);

        private static string Stored(TestPhone phone)
        {
            // While the app has not written the file yet, the read fails and an empty string is
            // used so that polling goes on.
            try { return File.ReadAllText(Path.Combine(phone.AppData, "PropertyStore.forms")); }
            catch (IOException) { return ""; }
        }

        private static string Repo(string path)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the test output folder to the folder holding Certificates.slnx, the
            // repository root that the given path is relative to.
            while (!File.Exists(Path.Combine(dir.FullName, "Certificates.slnx")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, path);
        }

        private static void WaitForEvent(TestServer server, EventType type, double? value) =>
            Assert.True(SpinWait.SpinUntil(() => server.Store.Events.Any(e => e.Type == type && e.Value == value), TestPhone.Timeout), type + " not received");
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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
    /// Jobs 10 to 12, the manikin: discovery, CPR training, the CPR test and its score, for role 11 (30:2: at least 30
    /// compressions and 2 ventilations in 1 minute, pass 70) of course 1, from the journey page with the theory passed,
    /// with the backend stand-in in the test and the phone's Bluetooth playing a feed written by the test. Each class is
    /// its own phone, so xunit runs them side by side: a CPR test lasts a real minute.
    /// </summary>
    public static class ManikinTests
    {
        public class Discovery
        {
            [Fact]
            public void ClosestDigitNamedManikin_IsFoundOnceTheThresholdIsLowered_AndTheAppGoesOnToPhoneNextTo()
            {
                using var feed = new ManikinFeed().Add("ABC", -30, 60, s => Cpr(s)).Add("456", -66, 60, s => Cpr(s)).Add("123", -62, 60, s => Cpr(s));
                using var server = new TestServer();
                using var phone = OpenJourney(server, feed);
                var clock = Discover(phone);
                phone.WaitFor("label: " + string.Format(Localization.cprManikinDiscoveryPageFound, "123"));
                // -62 clears the threshold of the fourth scan (-65), after scans of 2, 4, 6 and 8 seconds
                Assert.True(clock.Elapsed > TimeSpan.FromSeconds(12), "found after " + clock.Elapsed);
                Assert.Contains("label: " + Localization.connectedTo + " 123", phone.WaitFor("--- CprPhoneNextToPage"));
                // Back on the search page, it searches again and goes on again.
                phone.Do("back");
                phone.WaitFor("label: " + Localization.cprManikinDiscoveryPageDiscovering);
                phone.WaitFor("label: " + string.Format(Localization.cprManikinDiscoveryPageFound, "123"));
                phone.WaitFor("--- CprPhoneNextToPage");
            }
        }

        public class DiscoveryTimeOut
        {
            [Fact]
            public void NoManikinCloseEnough_AlertsAfterTheLastThreshold_AndGoesBack_OnceForEachSearch()
            {
                using var feed = new ManikinFeed().Add("123", -80, 100, s => Cpr(s));
                using var server = new TestServer();
                using var phone = OpenJourney(server, feed);
                var alert = $"alert: {Localization.cprDiscoverTimeOutTitle} | {Localization.cprDiscoverTimeOutMessage} | {Localization.ok}";
                for (var search = 0; search < 2; search++)
                {
                    var clock = search == 0 ? Discover(phone) : Search(phone);
                    phone.WaitFor(alert);
                    // thresholds -50 to -70 in steps of 5, scans of 2 to 10 seconds
                    Assert.True(clock.Elapsed > TimeSpan.FromSeconds(25), "timed out after " + clock.Elapsed);
                    phone.Do("answer " + Localization.ok);
                    Assert.DoesNotContain("alert:", phone.WaitFor("--- CprPhoneOnTopPage"));
                }
            }
        }

        public class Training
        {
            [Fact]
            public void HintAndCellFollowTheFeed_ModeButtonsSwitchTheFeedback_AndNextShowsTheTestIntro()
            {
                using var feed = new ManikinFeed().Add("123", -45, 150, s => Cpr(s, flawUntil: 30));
                using var server = new TestServer();
                using var phone = OpenJourney(server, feed);
                StartTraining(phone);
                Assert.Contains("label: " + Localization.EnsureYouCompressDeepEnough, phone.WaitFor("image: livecell_active_not_deep_enough.png"));
                Assert.Contains("label: " + Localization.GoodJob, phone.WaitFor("image: livecell_active_good_compressions.png"));
                phone.Do("tap Ventilations");
                phone.WaitFor("image: livecell_active_green_lung.png");
                phone.Do("tap 30:2");
                phone.WaitFor("image: livecell_active_good_cpr.png");
                phone.Do("tap " + Localization.next);
                var intro = phone.WaitFor("--- CprTestIntroPage");
                Assert.Contains("label: " + string.Format(Localization.introPageTextFormatCpr, 30, 2, 1, 70), intro);
            }
        }

        public class PassedTest
        {
            [Fact]
            public void GoodSession_AfterTraining_Passes_WithDebugFigures_StoresTheTestAlone_SendsCprPassed_AndDoneMarksTheJourney()
            {
                using var feed = new ManikinFeed().Add("123", -45, 180, s => Cpr(s, flawUntil: 40));
                using var server = new TestServer();
                using var phone = OpenJourney(server, feed);
                Discover(phone);
                phone.WaitFor("--- CprPhoneNextToPage");
                for (var tap = 0; tap < 8; tap++)
                    phone.Do("tap " + Localization.cprPhoneNextToManikinPageText);
                phone.WaitFor("alert: Debug mode | You are now in debug mode | Ok");
                phone.Do("answer Ok");
                phone.Do("tap " + Localization.next);
                // trains until the flaw is over: some 40 compressions that the test must not count
                phone.WaitFor("image: livecell_active_not_deep_enough.png");
                phone.WaitFor("image: livecell_active_good_compressions.png");
                StartTest(phone);
                var live = phone.WaitFor("label: Compressions:");
                Assert.Contains("label: " + Localization.cprOngoing, live);
                Assert.Contains("label: " + Localization.connectedTo + " 123", live);

                var score = phone.WaitFor("--- CprScorePage", TimeSpan.FromMinutes(3));
                Assert.Contains("label: 100%", score);
                Assert.Contains("label: " + Localization.encouragement3, score);
                Assert.Contains("label: " + Localization.GoodJob, score);
                Assert.Equal(100, WaitForEvent(server, EventType.CprPassed).Value);
                phone.Do("tap " + Localization.done);
                Assert.Contains("Practical exam [f00c]", phone.WaitFor("--- JourneyPage"));
                Assert.Equal(0, phone.Quit());
                var progress = JsonConvert.DeserializeObject<Progress>(phone.StoredProperties()["ProgressJSON"].GetString());
                Assert.True(progress.HasPassedCpr);
                Assert.Equal(100, progress.CprScore);
                // a minute of 30:2 at two compressions a second
                Assert.InRange(progress.CurrentCprNumberOfCompressions, 90, 130);
                Assert.InRange(progress.CurrentCprNumberOfVentilations, 6, 9);
            }
        }

        public class MissingCompressionsAndVentilations
        {
            [Fact]
            public void TooFew_ShowsWhatWasMissing_SendsCprFailed_AndRetryGoesBackToPhoneNextTo()
            {
                using var feed = new ManikinFeed().Add("123", -45, 150, s => (s / 4, 0, 0));
                using var server = new TestServer();
                using var phone = OpenJourney(server, feed);
                StartTraining(phone);
                phone.Do("tap " + Localization.next);
                StartTest(phone);
                var score = phone.WaitFor("--- CprScorePage", TimeSpan.FromMinutes(3));
                var missing = Regex.Escape(string.Format(Localization.cprScoreMissingCompressions, 30, "N")).Replace("N", @"(\d+)");
                var compressions = int.Parse(Regex.Match(score, missing).Groups[1].Value);
                Assert.InRange(compressions, 10, 22);
                Assert.Contains(string.Format(Localization.cprScoreMissingVentilations, 2, 0), score);
                Assert.DoesNotContain("%", score);
                var failed = WaitForEvent(server, EventType.CprFailed);
                Assert.DoesNotContain(server.Store.Events, e => e.Type == EventType.CprPassed);
                phone.Do("tap " + Localization.retry);
                phone.WaitFor("--- CprPhoneNextToPage");
                Assert.Equal(0, phone.Quit());
                var progress = JsonConvert.DeserializeObject<Progress>(phone.StoredProperties()["ProgressJSON"].GetString());
                Assert.False(progress.HasPassedCpr);
                Assert.Equal((compressions, 0), (progress.CurrentCprNumberOfCompressions, progress.CurrentCprNumberOfVentilations));
                Assert.Equal(progress.CurrentCprScore, failed.Value);
            }
        }

        // Compressions and ventilations so far, and the depth score reduction (%), at second s of a good 30:2 session at
        // two compressions a second, whose compressions are too shallow before flawUntil.
        private static (int, int, int) Cpr(int s, int flawUntil = 0)
        {
            var n = Math.Max(0, s - 2);
            return (30 * (n / 17) + 2 * Math.Min(n % 17, 15), 2 * (n / 17) + Math.Max(0, n % 17 - 15), s < flawUntil ? 40 : 0);
        }

        // The journey of role 11 with the theory passed, stored as the app keeps it (see StartTests).
        private static TestPhone OpenJourney(TestServer server, ManikinFeed feed)
            => new TestPhone(new Dictionary<string, string>(server.Environment) { ["MANIKIN_FEED"] = feed.Path })
                .OpenJourney(server.Store.Course(1), server.Store.Role(11), new Progress { CourseLink = 1, RoleLink = 11, HasPassedTheory = true });

        // From the journey through the activate and phone-on-top pages to a running search.
        private static Stopwatch Discover(TestPhone phone)
        {
            phone.Do("tap Practical exam");
            phone.WaitFor("--- CprActivatePage");
            phone.Do("tap " + Localization.next);
            phone.WaitFor("--- CprPhoneOnTopPage");
            return Search(phone);
        }

        // From the phone-on-top page to a running search; times it.
        private static Stopwatch Search(TestPhone phone)
        {
            phone.Do("tap " + Localization.next);
            phone.WaitFor("label: " + Localization.cprManikinDiscoveryPageDiscovering);
            return Stopwatch.StartNew();
        }

        private static void StartTraining(TestPhone phone)
        {
            Discover(phone);
            phone.WaitFor("--- CprPhoneNextToPage");
            phone.Do("tap " + Localization.next);
            phone.WaitFor("--- CprTrainingPage");
        }

        private static void StartTest(TestPhone phone)
        {
            phone.Do("tap " + Localization.next);
            phone.WaitFor("--- CprTestIntroPage");
            phone.Do("tap " + Localization.letsGo);
            phone.WaitFor("label: " + Localization.cprOngoing);
        }

        private static EventDTO WaitForEvent(TestServer server, EventType type)
        {
            Assert.True(SpinWait.SpinUntil(() => server.Store.Events.Any(e => e.Type == type), TestPhone.Timeout), type + " not received");
            return server.Store.Events.Single(e => e.Type == type);
        }
    }

    /// <summary>
    /// A manikin feed for the phone's Bluetooth (format in README.md), in a temporary file: per manikin, one sample a
    /// second, each a UDI, a device information (firmware 1.4.2.150, in progress), a scoring (rate 110, depth 55 mm)
    /// and a statistics set of one timestamp, each in a scan record: flags, the 20 manufacturer bytes, the name.
    /// </summary>
    internal sealed class ManikinFeed : IDisposable
    {
        private readonly List<(int At, string Line)> _lines = new List<(int, string)>();
        private int _manikins;

        public string Path { get; } = System.IO.Path.GetTempFileName();

        // session(s): the compressions and ventilations so far and the depth score reduction (%) at second s.
        public ManikinFeed Add(string name, int rssi, int seconds, Func<int, (int, int, int)> session)
        {
            var address = $"C0:FF:EE:00:01:{++_manikins:X2}";
            var record = "{0} {1} {2} 02010615FF{3}" + $"{name.Length + 1:X2}09{Convert.ToHexString(Encoding.ASCII.GetBytes(name))}";
            for (var s = 0; s < seconds; s++)
            {
                var (c, v, depth) = session(s);
                var sets = new[]
                {
                    Set(0x0D, s, 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE, 0x01, 0x23, 0x45),
                    Set(0x0C, s, 1, 4, 2, 150, 0x0E, 80, 0, 0, 0, 0, 0),
                    Set(0x0A, s, c, c >> 8, c, c >> 8, 0, 0, 110, 55, 0, v, v >> 8),
                    Set(0x0B, s, 100, 0, depth, 0, 0, 0, 100, 0, v, v >> 8, 0)
                };
                for (var i = 0; i < sets.Length; i++)
                    _lines.Add((s * 1000 + i * 10, string.Format(record, address, name, rssi, Convert.ToHexString(sets[i]))));
            }
            File.WriteAllLines(Path, _lines.OrderBy(l => l.At).Select(l => l.At + " " + l.Line));
            return this;
        }

        private static byte[] Set(int type, int second, params int[] payload) =>
            new byte[] { 0xCA, 0x01, 0, 0, (byte)type }.Concat(BitConverter.GetBytes(1000 + second * 1000)).Concat(payload.Select(b => (byte)b)).ToArray();

        public void Dispose() => File.Delete(Path);
    }
}

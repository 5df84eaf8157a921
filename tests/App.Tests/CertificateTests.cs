/*
 * End-to-end tests of the certificate and payment steps. Each test starts a TestServer and a
 * TestPhone, stores a learner who passed theory and CPR, and opens the certificate from the
 * journey. It then drives the phone with text commands (tap, type, wait, back, show) and waits for
 * page dumps, intents and calendar lines in its output. The server's Store is read to find the
 * payment the app created and is written to mark that payment captured, since nothing else pays
 * it. Button texts come from the localized resources: Norwegian for course 1 and Japanese for
 * course 2.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Certificates.Models;
using Newtonsoft.Json;
using Shared;
using Shared.AppResources;
using Shared.Payment;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Actions;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Jobs 13 and 14, the certificate and the payment, on the stand-in phone with the backend stand-in: a learner who
    /// passed theory and CPR. Payments answer unpaid; only a test marks one captured, as the billing service would.
    /// </summary>
    public class CertificateTests
    {
        /// <summary>
        /// Looks up a resource string for an explicit culture, independent of the test thread's
        /// culture, so expected texts match the language the phone shows.
        /// </summary>
        static string Text(string name, string culture) => Localization.ResourceManager.GetString(name, new CultureInfo(culture));

        // Course, role, progress and user stored as the app keeps them; the launch opens Journey, whose last step is the certificate.
        static TestPhone PassedLearner(TestServer server, int courseId, string firstName, string lastName)
        {
            var phone = new TestPhone(server.Environment);
            // Picks the course's first role without a password; Store.Load sets HasPassword from
            // the seeded role passwords.
            var role = server.Store.Roles.First(r => r.CourseId == courseId && !r.HasPassword);
            phone.StoreProperty("UserJSON", JsonConvert.SerializeObject(new AppUser { Id = 1, FirstName = firstName, LastName = lastName, BirthYear = 1990, Gender = Gender.Female }));
            phone.OpenJourney(server.Store.Course(courseId), role, new Progress
                { CourseLink = courseId, RoleLink = role.Id, HasPassedTheory = true, HasPassedCpr = true, CanGenerateCertificate = true });
            phone.Do("tap menu_item_ribbon");
            return phone;
        }

        [Fact]
        public void Unpaid_ShowsTheDraft_ChangeNameShowsTheNewName_NextLeadsToTheFee_AndVippsLeavesItUnpaid()
        {
            using var server = new TestServer();
            using var phone = PassedLearner(server, 1, "Kari", "Nordmann");
            // WaitFor returns the dumped page, so the asserts read its labels and buttons. A draft
            // shows DRAFT, the name, change name and next, and no share button.
            var draft = phone.WaitFor("--- CertificatePage");
            Assert.Contains("label: DRAFT", draft);
            Assert.Contains("label: Kari Nordmann", draft);
            Assert.Contains("button: " + Text("changeName", "no"), draft);
            Assert.Contains("button: " + Text("next", "no"), draft);
            Assert.DoesNotContain("button: " + Text("share", "no"), draft);

            phone.Do("tap " + Text("changeName", "no"));
            phone.WaitFor("--- PersonalInformationPage");
            // Types the new full name into the form's first field; the next wait holds until the
            // field shows it.
            phone.Do("type 1 Kari Olsen");
            phone.WaitFor("= Kari Olsen");
            phone.Do("tap " + Text("continueButton", "no"));
            // Continuing passes through the video page before the journey, as the form does for a
            // course with an intro video link.
            phone.WaitFor("--- YoutubePage");
            phone.Do("tap " + Text("continueButton", "no"));
            phone.WaitFor("--- JourneyPage");
            phone.Do("tap menu_item_ribbon");
            Assert.Contains("label: Kari Olsen", phone.WaitFor("--- CertificatePage"));

            phone.Do("tap " + Text("next", "no"));
            // The fee is shown in whole units followed by ",-", and reaching the payment page has
            // created exactly one payment on the server.
            Assert.Contains("label: 300,-", phone.WaitFor("--- PaymentPage"));
            var payment = Assert.Single(server.Store.Payments.Values);
            // Vipps is opened by a VIEW intent for the payment's URL and the Vipps package, and
            // the server's Vipps init route sets the payment to Initiated.
            phone.Do("tap pay_with_vipps_button.png");
            phone.WaitFor($"intent: android.intent.action.VIEW https://portal.example/pay/{payment.Id} package=no.dnb.vipps");
            Assert.Equal(PaymentStatus.Initiated, payment.Status);
            // After waiting and going back, the certificate is still a draft, since the server
            // never reports the payment as paid.
            phone.Do("wait 3");
            phone.Do("back");
            Assert.Contains("label: DRAFT", phone.WaitFor("--- CertificatePage"));
        }

        [Fact]
        public void CardPayment_WaitsForTheServersConfirmation_ThenShareWritesThePdf_SharesIt_AndAddsTheReminder()
        {
            using var server = new TestServer();
            using var phone = PassedLearner(server, 2, "Hanako", "Yamada");
            phone.WaitFor("--- CertificatePage");
            phone.Do("tap " + Text("next", "ja"));
            // The Japanese course's fee is 3000 in whole units; the store keeps JPY amounts
            // without multiplying them by 100.
            Assert.Contains("label: 3000,-", phone.WaitFor("--- PaymentPage"));
            var payment = Assert.Single(server.Store.Payments.Values);
            phone.Do("tap pay_with_stripe_button.png");
            // Card payment opens a payment web page for this payment's id.
            phone.WaitFor($"opened https://payments.example/pay/{payment.Id}");
            // The page asks the server 2 s after opening the card page, and every 5 s after: unpaid, it stays.
            phone.Do("wait 6");
            // After show, the payment page is still up because the payment is unpaid.
            phone.Do("show");
            phone.WaitFor("--- PaymentPage");

            // Marking the payment captured on the server lets the page's next check succeed, and
            // the page moves on to the certificate without a tap.
            payment.Status = PaymentStatus.Captured;
            var paid = phone.WaitFor("--- CertificatePage");
            // A paid certificate has no draft mark, offers home and share, and no longer offers
            // next.
            Assert.DoesNotContain("DRAFT", paid);
            Assert.Contains("button: " + Text("home", "ja"), paid);
            Assert.Contains("button: " + Text("share", "ja"), paid);
            Assert.DoesNotContain("button: " + Text("next", "ja"), paid);

            // Share writes the PDF under the app's external folder and offers it through a chooser
            // intent with a content URI from the app's file provider. It also adds a calendar
            // reminder.
            phone.Do("tap " + Text("share", "ja"));
            var intent = phone.WaitFor("intent: android.intent.action.CHOOSER");
            var file = Assert.Single(Directory.GetFiles(Path.Combine(phone.AppData, "external"), "CPR_certificate_*.pdf"));
            Assert.Contains("content://com.zalrevelmedical.certification.myfileprovider/external/" + Path.GetFileName(file), intent);
            Assert.Contains("application/pdf", intent);
            // The reminder falls when the certificate expires.
            var expiry = System.DateTime.Now.AddMonths(server.Store.Role(21).CertificateDurationInMonths).AddHours(1);
            // The calendar line carries the reminder title, then the date, compared only as
            // year-month-day.
            phone.WaitFor($"calendar: Your Basic CPR Japan Certificate expires soon | {expiry:yyyy-MM-dd} |");
            using (var pdf = PdfDocument.Open(file))
            {
                var page = pdf.GetPage(1);
                Assert.Contains("Hanako", page.Text);
                Assert.Contains("Yamada", page.Text);
                // Dates as "MMMM d yyyy" in the app's culture; a Japanese month name has no glyph in the standard font.
                Assert.Contains(System.DateTime.UtcNow.ToString("d yyyy"), page.Text);
                Assert.Contains(System.DateTime.UtcNow.AddMonths(server.Store.Role(21).CertificateDurationInMonths).ToString("d yyyy"), page.Text);
                Assert.Equal(2, page.GetImages().Count()); // the ribbon and the logo from the drawables
                // The page's single annotation is a link to the page where certificates are
                // checked.
                Assert.Equal("https://certificates.example/Certificates/Check", Assert.IsType<UriAction>(Assert.Single(page.GetAnnotations()).Action).Uri);
            }
            // Home returns to the journey.
            phone.Do("tap " + Text("home", "ja"));
            phone.WaitFor("--- JourneyPage");
        }
    }
}

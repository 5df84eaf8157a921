/*
 * Drives the quiz end to end. Each test starts a TestServer and may change its store before the
 * phone starts. It then opens the journey of course 1 and role 11 on a TestPhone pointed at the
 * server and enters the quiz through StartQuiz. Question finds each shown question in the store,
 * and Answer taps an option chosen from that entry. Results are checked on the printed screens, in
 * the events the app posts into the store, and in ProgressJSON after Quit.
 */
using System;
using System.Collections.Generic;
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
    /// Job 9, the theory quiz of role 11 ("CPR Basic": 5 questions, pass 80) of course 1, from the journey page, with
    /// the backend stand-in in the test. The server sends questions and options in random order: the test looks the
    /// question shown up in the server's store.
    /// </summary>
    public class QuizTests
    {
        [Fact]
        public void AllAnsweredRight_Passes_ShowsTheScore_MarksTheJourney_AndSendsTheEvents()
        {
            using var server = new TestServer();
            using var phone = StartQuiz(server);
            // Select is lazy, and ToList runs it for n = 1 to 5 in order, so each question is
            // answered before the next screen is awaited.
            var asked = Enumerable.Range(1, 5).Select(n => Answer(phone, Question(phone, server, n), right: true)).ToList();

            // WaitFor returns the whole result screen record, so the percentage label can be
            // checked in it; five of five right gives 100%.
            var result = phone.WaitFor(Localization.encouragement3);
            Assert.Contains("label: 100%", result);
            phone.Do("tap " + Localization.done);
            // After Done the Journey screen shows the theory entry with the [f00c] marker; the
            // timeout test expects [f054] after a failed quiz.
            Assert.Contains("Theory exam [f00c]", phone.WaitFor("--- JourneyPage"));

            // WaitForEvent fails if no TheoryPassed arrives within TestPhone.Timeout or if more
            // than one does; its Value carries the score.
            Assert.Equal(100, WaitForEvent(server, EventType.TheoryPassed).Value);
            // Values sorts the ids it returns, so asked is sorted too and the order the events
            // arrive in doesn't matter.
            Assert.Equal(asked.OrderBy(id => id), Values(server, EventType.QuestionCorrect, 5));
            Assert.Equal(0, phone.Quit());
            var progress = JsonConvert.DeserializeObject<Progress>(phone.StoredProperties()["ProgressJSON"].GetString());
            Assert.True(progress.HasPassedTheory);
            Assert.Equal(100, progress.TheoryScore);
        }

        [Fact]
        public void TwoOfFiveRight_Fails_ShowsTheScore_SendsTheEvents_AndRetryReturnsToTheWelcomePage()
        {
            using var server = new TestServer();
            // Equal weights make every question count the same, so two right of five gives the 40%
            // checked below; the store is changed before the phone starts.
            foreach (var question in server.Store.Questions[1])
                question.Weight = 1;
            using var phone = StartQuiz(server);
            var asked = Enumerable.Range(1, 5).Select(n => Answer(phone, Question(phone, server, n), right: n <= 2)).ToList();

            var result = phone.WaitFor(Localization.encouragement1);
            Assert.Contains("label: 40%", result);
            Assert.Equal(40, WaitForEvent(server, EventType.TheoryFailed).Value);
            // The first two ids answered must be the correct events and the last three the wrong
            // ones, each list compared sorted.
            Assert.Equal(asked.Take(2).OrderBy(id => id), Values(server, EventType.QuestionCorrect, 2));
            Assert.Equal(asked.Skip(2).OrderBy(id => id), Values(server, EventType.QuestionWrong, 3));
            Assert.DoesNotContain(server.Store.Events, e => e.Type == EventType.TheoryPassed);

            phone.Do("tap " + Localization.retry);
            Assert.StartsWith("--- QuizWelcomePage", phone.WaitFor("button: " + Localization.letsGo));
            Assert.Equal(0, phone.Quit());
            var progress = JsonConvert.DeserializeObject<Progress>(phone.StoredProperties()["ProgressJSON"].GetString());
            Assert.False(progress.HasPassedTheory);
            Assert.Equal(40, progress.CurrentTheoryScore);
        }

        [Fact]
        public void QuestionsLeftUnanswered_TimeOutOneAfterAnother_AndTheQuizFails()
        {
            using var server = new TestServer();
            foreach (var question in server.Store.Questions[1])
                question.TimeInSeconds = 1;
            using var phone = StartQuiz(server);
            // No option is tapped: the loop only waits for each of the five screens, which follow
            // one another as time runs out.
            var asked = Enumerable.Range(1, 5).Select(n => Question(phone, server, n).Id).ToList();

            Assert.Contains("label: 0%", phone.WaitFor(Localization.encouragement0));
            Assert.Equal(0, WaitForEvent(server, EventType.TheoryFailed).Value);
            Assert.Equal(asked.OrderBy(id => id), Values(server, EventType.QuestionTimeOut, 5));
            phone.Do("tap " + Localization.done);
            Assert.Contains("Theory exam [f054]", phone.WaitFor("--- JourneyPage"));
        }

        [Fact]
        public void Back_AsksWhetherToQuit_ProceedStays_StopReturnsToJourney()
        {
            using var server = new TestServer();
            using var phone = StartQuiz(server);
            var question = Question(phone, server, 1);

            phone.Do("back");
            // The alert line carries title, message and both buttons, separated by bars.
            phone.WaitFor("alert: Quit? | Are you sure you want to stop this exam | Proceed, Stop");
            // Proceed dismisses the alert and leaves question 1 on screen, so it can still be
            // answered.
            phone.Do("answer Proceed");
            Answer(phone, question, right: true);
            Question(phone, server, 2);
            phone.Do("back");
            phone.WaitFor("alert: Quit?");
            phone.Do("answer Stop");
            phone.WaitFor("--- JourneyPage");
            // Only the question answered before Stop is reported, and an abandoned quiz posts
            // neither a pass nor a fail event.
            Assert.Equal(new[] { question.Id }, Values(server, EventType.QuestionCorrect, 1));
            Assert.DoesNotContain(server.Store.Events, e => e.Type == EventType.TheoryFailed || e.Type == EventType.TheoryPassed);
        }

        [Fact]
        public void CourseWithoutQuestions_WelcomeShowsTheNoQuestionsText()
        {
            using var server = new TestServer();
            server.Store.Questions.Remove(1);
            using var phone = OpenJourney(server);
            phone.Do("tap Theory exam");
            var welcome = phone.WaitFor("label: Sorry, the questions are not ready. Please try again later.");
            Assert.DoesNotContain(Localization.letsGo, welcome);
        }

        // The journey of role 11, stored as the app keeps it after onboarding (see StartTests).
        private static TestPhone OpenJourney(TestServer server) =>
            new TestPhone(server.Environment).OpenJourney(server.Store.Course(1), server.Store.Role(11), new Progress { CourseLink = 1, RoleLink = 11 });

        /// <summary>
        /// Checks that the welcome screen shows the explanation text formatted with 80 before
        /// tapping letsGo; the phone is returned with the first question on its way.
        /// </summary>
        private static TestPhone StartQuiz(TestServer server)
        {
            var phone = OpenJourney(server);
            phone.Do("tap Theory exam");
            var welcome = phone.WaitFor("button: " + Localization.letsGo);
            Assert.Contains("label: " + string.Format(Localization.quizExplanationTextTwo, 80), welcome);
            phone.Do("tap " + Localization.letsGo);
            return phone;
        }

        // Waits for question number n with its options shown, and finds it in the server's store.
        private static MultipleChoiceQuestionDTO Question(TestPhone phone, TestServer server, int n)
        {
            // A screen with this header may be printed before its options; each WaitFor moves past
            // the record it returned, so the loop takes later screens until one lists tappable
            // options.
            string page;
            do page = phone.WaitFor($"--- QuestionPage: Question {n} of 5");
            while (!page.Contains("tappable: "));
            Assert.Contains($"label: {n}/5", page);
            // Single needs exactly one stored question whose text is a whole label line; the
            // trailing newline stops a question that is a prefix of another from matching both.
            return server.Store.Questions[1].Single(q => page.Contains("label: " + q.Question + "\n"));
        }

        // Taps the right or a wrong option ("] " keeps "5:1" from matching "15:1"); the tapped option shows checked.
        private static int Answer(TestPhone phone, MultipleChoiceQuestionDTO question, bool right)
        {
            // A wrong answer is the first alternative that differs from CorrectAnswser.
            var option = right ? question.CorrectAnswser
                : new[] { question.Alternative1, question.Alternative2, question.Alternative3, question.Alternative4 }.First(a => a != question.CorrectAnswser);
            phone.Do("tap ] " + option);
            phone.WaitFor("tappable: [f192] " + option);
            return question.Id;
        }

        private static EventDTO WaitForEvent(TestServer server, EventType type)
        {
            // SpinUntil polls until the event shows up or the timeout passes; the assert message
            // names the missing type.
            Assert.True(SpinWait.SpinUntil(() => server.Store.Events.Any(e => e.Type == type), TestPhone.Timeout), type + " not received");
            return server.Store.Events.Single(e => e.Type == type);
        }

        // The values (question ids) of the events of a type, once count of them have come.
        private static IEnumerable<int> Values(TestServer server, EventType type, int count)
        {
            // If fewer events come within the timeout, the shorter list is returned and the
            // caller's Assert.Equal reports the difference.
            SpinWait.SpinUntil(() => server.Store.Events.Count(e => e.Type == type) >= count, TestPhone.Timeout);
            return server.Store.Events.Where(e => e.Type == type).Select(e => (int)e.Value).OrderBy(id => id).ToList();
        }
    }
}

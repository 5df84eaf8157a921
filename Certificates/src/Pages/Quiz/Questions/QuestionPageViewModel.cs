/*
 * Runs a timed multiple-choice quiz over the questions taken from AppService. StartQuiz resets
 * state and shows the first question. Each answer choice or timeout marks the current question,
 * uploads a correct, wrong or timeout event, then pauses and advances with NextQuestion. The
 * shared _nextQuestionIndex points at the next question still to show. When the list is exhausted,
 * Finish scores the questions, reports pass or fail against the role's threshold and opens the
 * result page. A timeout arriving while BackButtonPressed is set is held back until that flag is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Models;
using Certificates.Services;
using Certificates.ViewComponents;
using Prism.Navigation;
using SELDETO.AdvertisedData.Scoring;
using Shared;
using Xamarin.Forms;
using RadioButton = Certificates.ViewComponents.RadioButton;

namespace Certificates.Pages.Quiz.Questions
{
    public class QuestionPageViewModel: BasePageViewModel
    {
        /// <summary>
        /// Raised with each question as it becomes current, before the index is advanced.
        /// </summary>
        public EventHandler<MultipleChoiceQuestionApp> NewQuestion;
        /// <summary>
        /// Raising this handler runs OnTimeOut, because the constructor subscribes it, so callers
        /// only need to invoke it.
        /// </summary>
        public EventHandler TimeOuthandler;
        private AppService _appService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Read from AppService once at construction; Finish scores the answers recorded on these
        /// question objects.
        /// </summary>
        private readonly List<MultipleChoiceQuestionApp> _questions;
        /// <summary>
        /// Index of the next question to show, so while a question is displayed it is one past that
        /// question's position.
        /// </summary>
        int _nextQuestionIndex;
        private bool _isDone = false;
        private bool _backButtonPressed = false;
        private int _score;

        public QuestionPageViewModel(AppService appService, INavigationService navigationService):
            base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;
            _questions = _appService.Questions;
            
            TimeOuthandler += (o, e) => OnTimeOut();
        }
        
        public void StartQuiz()
        {
            _isDone = false;
            NextQuestionIndex = 0;
            NextQuestion();
        }
        
        /// <summary>
        /// The index is advanced after a question is shown, so this reads as a 1-based number:
        /// showing the first of 3 questions gives "Question 1 of 3".
        /// </summary>
        public string QuestionHeader => $"Question {_nextQuestionIndex} of {NumberOfQuestion}";
        
        public int NumberOfQuestion => _questions?.Count ?? 0;

        public int NextQuestionIndex
        {
            get => _nextQuestionIndex;
            set {
                _nextQuestionIndex = value;
                RaisePropertyChanged(nameof(NextQuestionIndex));
                RaisePropertyChanged(nameof(Progress));
                RaisePropertyChanged(nameof(QuestionCount));
                RaisePropertyChanged(nameof(QuestionHeader));
            } 
        }
        
        public bool BackButtonPressed
        {
            get => _backButtonPressed;
            set {
                _backButtonPressed = value;
                RaisePropertyChanged(nameof(BackButtonPressed));}
        }
         

        /// <summary>
        /// Fraction of questions shown so far: showing the second of 4 gives 2/4 = 0.5. With no
        /// questions this is 0/0 in double arithmetic, which gives NaN.
        /// </summary>
        public double Progress => (double) _nextQuestionIndex / NumberOfQuestion;

        public string QuestionCount => $"{_nextQuestionIndex}/{NumberOfQuestion}";

        private MultipleChoiceQuestionApp _currentQuestion;
        public MultipleChoiceQuestionApp CurrentQuestion
        {
            get => _currentQuestion;
            set
            {
                _currentQuestion = value;
                RaisePropertyChanged(nameof(CurrentQuestion));
            }
            
        }

        public ICommand Choose => new Command(OnChoice);
        
        /// <summary>
        /// Choices are ignored once the question can no longer be answered, for example after a
        /// timeout. After grading, the coloured choice stays visible for one second before the quiz
        /// moves on.
        /// </summary>
        async void OnChoice(object parameter)
        {
            var choice = (AnswerParameter) parameter;
            if (!CurrentQuestion.CanBeAnwsered)
                return;

            if(CurrentQuestion.CheckAwnser(choice.Answer))
            {
                OnCorrectAnswer(choice.Frame); 
            }
            else
            {
                OnFalseAnswer(choice.Frame); 
            }
            await Task.Delay(1000);
            NextQuestion();
        }

        private void OnCorrectAnswer(RadioButton frame)
        {
            Choose.CanExecute(false);
            frame.BackgroundColor = Color.Green;
            frame.SetTextColor(Color.White);

            Device.BeginInvokeOnMainThread(() =>
            {
                _appService.UploadEvent(EventType.QuestionCorrect, _currentQuestion.Id);
            });
        }

        private void OnFalseAnswer(RadioButton frame)
        {
            Choose.CanExecute(false);
            frame.BackgroundColor = Color.Red;
            frame.SetTextColor(Color.White);
            
            Device.BeginInvokeOnMainThread(() =>
            {
                _appService.UploadEvent(EventType.QuestionWrong, _currentQuestion.Id);
            });
        }

        /// <summary>
        /// Waits for BackButtonPressed to change to false, then unsubscribes itself and replays the
        /// held-back timeout.
        /// </summary>
        void DelayOnTimeOut(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BackButtonPressed) && !BackButtonPressed)
            {
                PropertyChanged -= DelayOnTimeOut;
                OnTimeOut(true);
            }
        }
        
        async void OnTimeOut(bool delayed=false)
        {
            Choose.CanExecute(false);
            // A timeout that comes after the quiz ended, or after the question was already
            // answered, is dropped.
            if(_isDone || !_currentQuestion.CanBeAnwsered)
                return;
            // While the back button flag is set, the timeout is not processed; DelayOnTimeOut
            // replays it once the flag is cleared.
            if (BackButtonPressed)
            {
                Device.BeginInvokeOnMainThread(() => PropertyChanged += DelayOnTimeOut);
                return;
            }

            if (delayed)
                PropertyChanged -= DelayOnTimeOut;

            // The question is checked with a null answer in place of a user choice.
            CurrentQuestion.CheckAwnser(null);
            Device.BeginInvokeOnMainThread(() =>
            {
                _appService.UploadEvent(EventType.QuestionTimeOut, _currentQuestion.Id);
            });
            // After a timeout the quiz pauses two seconds before the next question, longer than
            // the one-second pause after an answer. On the last question it finishes at once.
            if (HasNextQuestion)
            {
                await Task.Delay(2000);
                NextQuestion();
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// True while the index still lies inside the list; with 3 questions this holds for indices
        /// 0 to 2.
        /// </summary>
        private bool HasNextQuestion => _nextQuestionIndex <= _questions.Count - 1;

        /// <summary>
        /// Shows the question at the index, notifies NewQuestion subscribers, then advances the
        /// index. When no question is left, it finishes the quiz instead.
        /// </summary>
        private void NextQuestion()
        {    
            if (HasNextQuestion)
            {
                CurrentQuestion = _questions[_nextQuestionIndex];
                Choose.CanExecute(true);
                NewQuestion?.Invoke(this, CurrentQuestion);
                NextQuestionIndex += 1;
            }
            else
            {
                Finish();
            }
        }
        
        void Finish()
        {
            _isDone = true;
            // Passing needs a score at least equal to the role's threshold, so a score exactly at
            // the threshold passes.
            _score = MultipleChoiceQuestionApp.GetScore(_questions);
            var args = new TheoryTestSummary()
            {
                Score = _score,
                ScoreThreshold = _appService.CurrentRole.TheoryPassThresholdScore
            };

            var passed = _score >= _appService.CurrentRole.TheoryPassThresholdScore;
            // The pass or fail report is made before navigation to the result page is started,
            // both on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (passed)
                {
                    _appService.OnPassedTheory(args);
                }
                else
                {
                    _appService.OnFailedTheory(args);
                }
                _navigationService.TryNavigateAsync(nameof(Pages.Quiz.Result.QuizResultPage)).SafeFireAndForget();
            });
            // Resets the field directly, so no property change is raised for the header, count or
            // progress.
            _nextQuestionIndex = 0;
        }

        public void GoBackToMainPage()
        { 
            // Navigation back to the journey page is started without awaiting it.
            _navigationService.GoBackToPageOrRoot(nameof(Pages.Main.JourneyPage)).SafeFireAndForget();
        }
    }
}

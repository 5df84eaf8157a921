/*
 * Runs a timed multiple-choice question. When the view model raises NewQuestion, the page rebuilds
 * the answer radio buttons and animates a circular progress ring from empty to full over the
 * question's time limit. A pick cancels the current token source and passes the chosen button and
 * its text to the view model's Choose command. A ring that fills without cancellation raises the
 * view model's timeout handler instead. Both paths unhook the selection handler from the current
 * answer group. Setting the view model as binding context subscribes to questions and then starts
 * the quiz.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Certificates.Models;
using Certificates.ViewComponents;
using ProgressRingControl.Forms.Plugin;
using Xamarin.Forms;
using RadioButton = Certificates.ViewComponents.RadioButton;
using RadioButtonGroup = Certificates.ViewComponents.RadioButtonGroup;

namespace Certificates.Pages.Quiz.Questions
{
	public partial class QuestionPage : BaseContentPage
    {
        /// <summary>
        /// Source of questions and receiver of answers, timeouts and back-press state.
        /// </summary>
        QuestionPageViewModel _pageViewModel;
        RadioButtonGroup _answersComponent;

        /// <summary>
        /// Replaced for each new question; OnSelection and OnDisappearing cancel it to stop that
        /// question's progress run.
        /// </summary>
        CancellationTokenSource _tokenSource;
        CancellationToken _token;

        public QuestionPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            SetupSafeInsets();
    		InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if(BindingContext == null)
            {
                return;
            }

            // A non-null context of another type gives null here. Subscribing before StartQuiz
            // lets the page receive a question raised during that call.
            _pageViewModel = BindingContext as QuestionPageViewModel;
            SubscribeToQuestions();

            _pageViewModel.StartQuiz();
            
        }

        void SubscribeToQuestions()
        {
            // A fresh token source is made before the ring starts, so OnSelection always cancels
            // the current question's run.
            _pageViewModel.NewQuestion += (sender, question) => {
                FormatAnswers(question);

                _tokenSource = new CancellationTokenSource();
                _token = _tokenSource.Token;

                // Wait covers only the outer task from StartNew, which completes once the async
                // lambda first yields, not when the ring is full; any exception it carries is
                // discarded.
                var task = RunProgressBar((uint)question.TimeInSeconds);
                try{
                    task.Wait();
                }catch{
                }
            };
        }



        private void FormatAnswers(MultipleChoiceQuestionApp multipleChoiceQuestion)
        {
            // UI work is posted to the main thread: the old group is removed and a new one is
            // built with one radio button per option, in option order.
            Device.BeginInvokeOnMainThread(()=> {
                AnswersPlaceHolder.Children.Clear();

                _answersComponent = new RadioButtonGroup(8);

                _answersComponent.SelectedOptionChanged += OnSelection;

                int childCount = multipleChoiceQuestion.Options.Count;
                for (int i = 0; i < childCount; i++)
                {
                    _answersComponent.Add(new RadioButton(multipleChoiceQuestion.Options[i], Color.Black, 24, 8));
                }

                AnswersPlaceHolder.Children.Add(_answersComponent);

            });
        }

        /// <summary>
        /// Resets the ring to 0 at once, then fills it linearly; for example, 30 seconds becomes a
        /// 30000 ms animation.
        /// </summary>
        Task RunProgressBar(uint durationInSeconds)
        {
            // This question's token: the field is replaced when the next question comes, which may be before this
            // task resumes after its animation was stopped.
            var token = _token;
            return Task.Factory.StartNew(async () => {

                //Checking cancellation token to see if progress bar was reset.
                token.ThrowIfCancellationRequested();

                await CircleProgress.ProgressTo(0.0, 0, Easing.Linear);

                //Checking cancellation token to see if progress bar was reset.
                token.ThrowIfCancellationRequested();

                await CircleProgress.ProgressTo(1, durationInSeconds * 1000, Easing.Linear);

                //Checking cancellation token to see if progress bar was reset.
                token.ThrowIfCancellationRequested();

                OnTimeOut();

            },token);
        }

        /// <summary>
        /// The sender is the radio button that was picked; it goes to the view model together with
        /// its option text.
        /// </summary>
        void OnSelection(object sender, string option)
        {
            DisableAnswers();

            _tokenSource.Cancel();

            var currentProgress = CircleProgress.Progress;

            var parameter = new AnswerParameter(){
                Frame = (RadioButton)sender,
                Answer = option
            };

            _pageViewModel.Choose.Execute(parameter);

            // A zero-length animation to the value captured at answer time holds the ring where it
            // was; the cancelled token then keeps the run from reaching OnTimeOut.
            CircleProgress.ProgressTo(currentProgress, 0, Easing.Linear);
        }

        /// <summary>
        /// Unhooking is posted to the main thread, so it takes effect after the current UI work.
        /// </summary>
        void DisableAnswers()
        {
            Device.BeginInvokeOnMainThread(()=>{
                _answersComponent.SelectedOptionChanged -= OnSelection;

            });
        }

        /// <summary>
        /// Reached only when the ring fills and the token was not cancelled.
        /// </summary>
        void OnTimeOut()
        {
            DisableAnswers();
            _pageViewModel.TimeOuthandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Consumes the hardware back press and asks the user instead; BackButtonPressed stays true
        /// while the dialog is open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _pageViewModel.BackButtonPressed = true;

            Device.BeginInvokeOnMainThread(async ()=>{
                //Show Option to leave
                var userApproveLeave = await DisplayAlert("Quit?", "Are you sure you want to stop this exam", "Proceed", "Stop");
                // The accept button, "Proceed", keeps the exam running; "Stop" returns to the main
                // page.
                if (userApproveLeave)
                {
                    _pageViewModel.BackButtonPressed = false;
                    return;
                }     

                _pageViewModel.GoBackToMainPage();
            });

            // return true to do nothing on back button
            // return false to leave back button unconsumed
            return true;
        }

        protected override void OnDisappearing()
        {
            // Cancelling stops a running question from reaching OnTimeOut after the page has gone.
            if (_tokenSource != null)
            {
                _tokenSource.Cancel();
                _tokenSource.Dispose();
            }

            base.OnDisappearing();
        }
    }
}

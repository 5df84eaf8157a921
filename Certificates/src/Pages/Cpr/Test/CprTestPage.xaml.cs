/*
 * When its binding context becomes a CprTestPageViewModel, the page subscribes to that model's
 * TestStarted event and then animates the circular progress to full over the session length minus
 * two seconds.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Cpr.Test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CprTestPage : BaseContentPage
    {
        CprTestPageViewModel _vm;
        public CprTestPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            _vm = BindingContext as CprTestPageViewModel;
            if (_vm != null)
            {
                _vm.TestStarted += AnimateTimer;
            }
        }

        private void AnimateTimer(object sender, EventArgs e)
        {
            // Seconds become milliseconds, so a 30-second session gives (30 - 2) * 1000 = 28000
            // ms.
            circularProgress.AnimateProgress(1, (uint)((_vm.SessionDurationSeconds - 2) * 1000));
        }
    }
}

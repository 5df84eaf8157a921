/*
 * Drives an exam result panel made of a circular progress ring for the score and a row of stars.
 * Callers animate each one separately. Size changes keep an inner circle matched to the ring's
 * height.
 */
using Xamarin.Forms;

namespace Certificates.ViewComponents
{
    public partial class ExamResultContentView : ContentView
    {
        public ExamResultContentView ()
        {
            InitializeComponent();
            this.Stars.SetStarSize(32);
            if (DesignMode.IsDesignModeEnabled)
            {
                // Shows two stars instantly, with zero duration, so the designer preview has
                // something visible.
                AnimateStars(2, 0);
            }
        }
        public void AnimateScore(int score, uint animationDuration = 1000)
        {
            // The score is read as a percentage: 75 becomes 0.75 of the ring.
            circularProgress.AnimateProgress(score / 100.0, animationDuration);
        }

        public void AnimateStars(int numberOfStarsToShow, uint animationDurationMs = 1000)
        {
            this.Stars.AnimateResultScore(numberOfStarsToShow, animationDurationMs);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Skips passes where the ring has no positive height yet.
            if(circularProgress.Height > 0)
            {
                var s = circularProgress.Height;
                // Only the position is proportional (0.5 centers it). A height of 120 gives a
                // 120×120 box with radius 60, which is a circle.
                AbsoluteLayout.SetLayoutBounds(InnterPercentageCircle, new Rectangle(0.5, 0.5, s, s));
                AbsoluteLayout.SetLayoutFlags(InnterPercentageCircle, AbsoluteLayoutFlags.PositionProportional);
                InnterPercentageCircle.CornerRadius = (float) (s / 2.0);
            }
        }
    }
}

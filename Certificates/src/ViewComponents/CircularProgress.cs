/*
 * A circular progress indicator stacks five images in one Grid cell: two half-circle images, a
 * second copy of the right half on top, and two cover-up images whose rotation represents the
 * value. Up to 0.5, only the right cover-up turns. Above 0.5, the right cover-up is at 180
 * degrees, the top right copy is shown, and the left cover-up turns through the remainder. Reset
 * returns to zero, SetProgress applies a value at once, and AnimateProgress reaches the same state
 * over time.
 */
using System;
using Xamarin.Forms;

namespace Certificates.ViewComponents
{
    public class CircularProgress : Grid
    {
        private readonly Image _rightCircle;
        private readonly Image _rightCircleTop;
        private readonly Image _leftCircle;
        private readonly Image _rightCoverUp;
        private readonly Image _leftCoverUp;


        public CircularProgress()
        {
            _rightCircle = new Image { Source = "circular_progress_right_circle.png" };
            _rightCircleTop = new Image { Source = "circular_progress_right_circle.png" };
            _leftCircle = new Image { Source = "circular_progress_left_circle.png" };
            _rightCoverUp = new Image { Source = "circular_progress_right_coverup.png" };
            _leftCoverUp = new Image { Source = "circular_progress_left_coverup.png" };

            // Later children draw above earlier ones in the same cell, so _rightCircleTop, added
            // last, sits above the left cover-up.
            Children.Add(_rightCircle);
            Children.Add(_rightCoverUp);
            Children.Add(_leftCircle);
            Children.Add(_leftCoverUp);
            Children.Add(_rightCircleTop);

            Reset();

            // Gives the designer preview a sample state instead of the empty zero state.
            if (DesignMode.IsDesignModeEnabled)
            {
                _rightCircleTop.IsVisible = true;
                _leftCoverUp.Rotation = 160;


            }
        }

        public void Reset()
        {
            _rightCircleTop.IsVisible = false;
            _rightCoverUp.Rotation = 0;
            _leftCoverUp.Rotation = 0;
        }

        public void AnimateProgress(double progress, uint animationDurationMs = 1000)
        {
            if (progress < 0 || progress > 1)
            {
                throw new ArgumentException("Progress needs to be between 0 and 1");
            }

            if (progress > 0.5)
            {
                // right cover until 180
                var firstAnimationDuration = (uint)(animationDurationMs / 2d / progress);

                _rightCoverUp.RotateTo(180, firstAnimationDuration).ContinueWith(task =>
                {
                    // The continuation can run off the UI thread, so the visibility change and
                    // second rotation are marshalled back to the main thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        _rightCircleTop.IsVisible = true;
                        var animateToDegree = GetDegree(progress - 0.5);
                        _leftCoverUp.RotateTo(animateToDegree, animationDurationMs - firstAnimationDuration);
                    });
                });
            }
            else
            {
                // right cover only
                _rightCircleTop.IsVisible = false;
                // Clears any earlier second-half state so only the right cover-up shows the value.
                _leftCoverUp.Rotation = 0;
                _rightCoverUp.RotateTo(GetDegree(progress), animationDurationMs);
            }
        }

        public void SetProgress(double progress)
        {
            if (progress < 0 || progress > 1)
            {
                throw new ArgumentException("Progress needs to be between 0 and 1");
            }

            if (progress > 0.5)
            {
                // right cover until 180
                _rightCoverUp.Rotation = 180;
                _rightCircleTop.IsVisible = true;
                var animateToDegree = GetDegree(progress - 0.5);
                _leftCoverUp.Rotation = animateToDegree;
            }
            else
            {
                // right cover only
                _rightCircleTop.IsVisible = false;
                _leftCoverUp.Rotation = 0;
                _rightCoverUp.Rotation = GetDegree(progress);
            }
        }

        /// <summary>
        /// Maps 0 to 0.5 onto 0 to 180 degrees; for example, 0.25 gives 90 degrees.
        /// </summary>
        private double GetDegree(double progress)
        {
            return (180 * progress) / 0.5f;
        }
    }
}

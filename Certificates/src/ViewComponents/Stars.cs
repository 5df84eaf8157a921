/*
 * Shows a row of three star glyph labels and animates one to three of them to display a score. The
 * constructor gives all three stars either the light or the solid font. In Triangle alignment it
 * also lifts the middle star with a bottom margin of half the font size, so that with
 * bottom-aligned labels the middle star sits higher. When addStarsInitially is false the row
 * starts empty, and AnimateResultScore adds only the stars it is about to animate. The animation
 * runs in a chain: each star switches to the solid font, scales up to 2 and back to 1, and the
 * next star starts after the previous one.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace Certificates.ViewComponents
{
    public class Stars : StackLayout
    {
        private Label _star1;
        private Label _star2;
        private Label _star3;
        private StarAlignment _starAlignment;
        private bool _addStarsInitially;
        /// <summary>
        /// One colour shared by all three stars, in both the light and the solid variant.
        /// </summary>
        private readonly Color StarColor = Color.FromHex("#F7D6A5");

        public Stars(StarAlignment starAlignment, StarType starType = StarType.Regular, bool addStarsInitially = true)
        {
            _starAlignment = starAlignment;
            _addStarsInitially = addStarsInitially;

            _star1 = starType == StarType.Solid ? GetStarLabelSolid() : GetStarLabel();
            _star2 = starType == StarType.Solid ? GetStarLabelSolid() : GetStarLabel();
            // This margin uses the label's font size at construction time. SetStarSize recomputes
            // it whenever the size changes.
            _star2.Margin = _starAlignment == StarAlignment.Triangle
                ? new Thickness(0, 0, 0, _star1.FontSize / 2)
                : new Thickness(0);
            _star3 = starType == StarType.Solid ? GetStarLabelSolid() : GetStarLabel();

            Orientation = StackOrientation.Horizontal;

            if (_addStarsInitially)
            {
                Children.Add(_star1);
                Children.Add(_star2);
                Children.Add(_star3);
            }
        }

        public Stars() : this(StarAlignment.Triangle, StarType.Regular, true)
        {
        }

        /// <summary>
        /// Keeps the middle star's lift at half the star size, for example a size of 40 gives a
        /// bottom margin of 20 in Triangle mode and 0 otherwise.
        /// </summary>
        public void SetStarSize(double starSize)
        {
            _star2.Margin = _starAlignment == StarAlignment.Triangle
                ? new Thickness(0, 0, 0, starSize / 2)
                : new Thickness(0);

            _star1.FontSize = starSize;
            _star2.FontSize = starSize;
            _star3.FontSize = starSize;
        }

        /// <summary>
        /// Starts the animation and returns at once, so callers cannot await its completion. 0 does
        /// nothing, and values below 0 or above 3 throw.
        /// </summary>
        public void AnimateResultScore(int numberOfStarsToShow, uint animationDurationMs = 1000)
        {
            if (numberOfStarsToShow < 0 || numberOfStarsToShow > 3)
            {
                throw new ArgumentOutOfRangeException(nameof(numberOfStarsToShow), "Number of stars cannot be less than 0 and more than 3");
            }

            if(numberOfStarsToShow == 0) { return; }

            AddStarsIfDefaultStarsAreHidden(numberOfStarsToShow);

            // Integer division splits the total evenly across stars, for example 1000 ms for 3
            // stars gives 333 ms each. AnimateStar then halves that again, to 166 ms up and 166 ms
            // down.
            uint singleAnimationDuration = (uint)(animationDurationMs / numberOfStarsToShow);

            var firstStar = AnimateStar(_star1, singleAnimationDuration);

            if (numberOfStarsToShow > 1)
            {
                // ContinueWith with a task-returning lambda yields a task of a task. Unwrap makes
                // secondStar track the second star's own animation task, so the third star waits
                // on it rather than on the continuation merely being scheduled.
                var secondStar = firstStar.ContinueWith(task => AnimateStar(_star2, singleAnimationDuration)).Unwrap();

                if (numberOfStarsToShow > 2)
                {
                    secondStar.ContinueWith(task => AnimateStar(_star3, singleAnimationDuration));
                }
            }
        }

        /// <summary>
        /// Only acts when the constructor left the row empty. It adds the first numberOfStars
        /// labels in order, so the stars it animates are visible.
        /// </summary>
        private void AddStarsIfDefaultStarsAreHidden(int numberOfStars)
        {
            if (!_addStarsInitially)
            {
                switch (numberOfStars)
                {
                    case 1:
                        Children.Add(_star1);
                        break;
                    case 2:
                        Children.Add(_star1);
                        Children.Add(_star2);
                        break;
                    case 3:
                        Children.Add(_star1);
                        Children.Add(_star2);
                        Children.Add(_star3);
                        break;
                }
            }
        }

        /// <summary>
        /// The text and font change is posted to the main thread, while ScaleTo starts right away.
        /// The returned task is chained after the scale-up so that the next star can continue from
        /// it.
        /// </summary>
        private Task AnimateStar(Label star, uint animationDuration)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The glyph is the same one the labels were created with, so the visible change is
                // the switch to the solid font family, which fills in a light star.
                star.Text = FontAwesome.Solid.FaStar.ToString();
                star.FontFamily = GetFontFamily("FontAwesome5Pro-Solid", "Fonts/fa-solid-900.ttf");

            });

            var scaleUpTask = star.ScaleTo(2, animationDuration / 2);

            return scaleUpTask.ContinueWith(task => star.ScaleTo(1, animationDuration / 2));
        }

        /// <summary>
        /// VerticalOptions End bottom-aligns every star in the horizontal row, which is what lets
        /// the middle star's bottom margin raise it above the outer two.
        /// </summary>
        private Label GetStarLabel() 
        {
            return new Label()
            {
                TextColor = StarColor,
                FontFamily = GetFontFamily("FontAwesome5Pro-Light", "Fonts/fa-light-300.ttf"),
                Text = FontAwesome.Solid.FaStar.ToString(),
                VerticalOptions = LayoutOptions.End
            };
        }

        private Label GetStarLabelSolid()
        {
            return new Label()
            {
                TextColor = StarColor,
                FontFamily = GetFontFamily("FontAwesome5Pro-Solid", "Fonts/fa-solid-900.ttf"),
                Text = FontAwesome.Solid.FaStar.ToString(),
                VerticalOptions = LayoutOptions.End
            };
        }

        /// <summary>
        /// Android takes "file path#family name", for example "Fonts/a.ttf#A"; other platforms take
        /// the family name alone.
        /// </summary>
        public string GetFontFamily(string name, string path)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                return path + "#" + name;
            }

            return name;
        }
    }
}

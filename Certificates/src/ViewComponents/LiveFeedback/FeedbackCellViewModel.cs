/*
 * Turns one live CPR feedback hint into an image and a border colour for a bound cell. Update
 * stores the hint, builds an image path from it and the session type, and raises change notices
 * for Image and BorderColor; the colour is computed from the stored hint each time. Paths are
 * built from platform-specific prefixes chosen in the constructor, which throws on any platform
 * other than Android and iOS.
 */
using Certificates.Helpers;
using Prism.Mvvm;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using System;
using Xamarin.Forms;

namespace Certificates.ViewComponents.LiveFeedback
{
    public class FeedbackCellViewModel : BindableBase
    {
        public ImageSource Image { get; set; }

        /// <summary>
        /// Green for Good, yellow for any other known hint, black while the hint is UnKnown.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                if (IsGood)
                    return Color.Green;

                return ShowWarning ? Color.Yellow : Color.Black;
            }
        }

        public bool IsGood => _hint == HintOfImprovement.Good;
        /// <summary>
        /// False both for Good and for UnKnown, so a fresh cell shows no warning.
        /// </summary>
        public bool ShowWarning => !IsGood && _hint != HintOfImprovement.UnKnown;

        /// <summary>
        /// Starts as UnKnown, so the border is black until the first Update.
        /// </summary>
        private HintOfImprovement _hint = HintOfImprovement.UnKnown;

        // platform specific names
        private readonly string _prefixActive;
        private readonly string _prefixInactive;
        private readonly string _defaultImage;

        public FeedbackCellViewModel()
        {
            // Android uses flat names with prefixes, iOS uses folder paths; e.g. a Good hint in a
            // compressions session becomes livecell_active_good_compressions.png on Android and
            // LiveCell/active/good_compressions.png on iOS.
            if (Device.RuntimePlatform == Device.Android)
            {
                _prefixActive = "livecell_active_";
                _prefixInactive = "livecell_inactive_";
                _defaultImage = "livecell_empty.png";
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                _prefixActive = $"LiveCell/active/";
                _prefixInactive = $"LiveCell/inactive/";
                _defaultImage = $"LiveCell/Empty.png";
            }
            else throw new NotImplementedException();
        }

        // we want to update it when user connects with new device, reset hints of improvement
        public void Update(HintOfImprovement hint, SessionType sessionType)
        {
            Log.Debug("Updating FeedbackCellViewModel");
            _hint = hint;
            // Image is a plain property, so the explicit notices below are what refresh the
            // bindings; BorderColor is derived and needs its own notice.
            Image = FeedbackCellTypeToImageSource(hint, sessionType);
            RaisePropertyChanged(nameof(Image));
            RaisePropertyChanged(nameof(BorderColor));
        }

        /// <summary>
        /// Good and UnKnown depend on the session type: compressions, ventilations, or full CPR for
        /// any other type. Every other listed hint maps to a single active image. A null hint, or a
        /// value with no case, falls through to the default empty image.
        /// </summary>
        private ImageSource FeedbackCellTypeToImageSource(HintOfImprovement? hint, SessionType sessionType)
        {
            if (hint.HasValue)
            {
                switch (hint.Value)
                {
                    case HintOfImprovement.Good:
                        switch (sessionType)
                        {
                            case SessionType.CompressionsOnly:
                                return _prefixActive + "good_compressions.png";
                            case SessionType.VentilationsOnly:
                                return _prefixActive + "green_lung.png";
                            default:
                                return $"{_prefixActive}good_cpr.png";
                        }
                    case HintOfImprovement.IncompleteRelease:
                        return $"{_prefixActive}not_releasing.png";
                    case HintOfImprovement.TooHighRate:
                        return $"{_prefixActive}too_fast.png";
                    case HintOfImprovement.TooLowRate:
                        return $"{_prefixActive}too_slow.png";
                    case HintOfImprovement.CompressDeeper:
                        return $"{_prefixActive}not_deep_enough.png";
                    case HintOfImprovement.VentilationVolume:
                        return $"{_prefixActive}yellow_lung.png";
                    case HintOfImprovement.VentilationVolumeGood:
                        return $"{_prefixActive}green_lung.png";
                    case HintOfImprovement.CompressionCycles:
                        return $"{_prefixActive}not_30_versus_2.png";
                    case HintOfImprovement.VentilationCycles:
                        return $"{_prefixActive}not_2_versus_30.png";
                    case HintOfImprovement.FlowFraction:
                        return $"{_prefixActive}flow_fraction.png";
                    case HintOfImprovement.UnKnown:
                        switch (sessionType)
                        {
                            case SessionType.CompressionsOnly:
                                return $"{_prefixInactive}compressions.png";
                            case SessionType.VentilationsOnly:
                                return $"{_prefixInactive}lung.png";
                            default:
                                return $"{_prefixInactive}cpr.png";
                        }
                }
            }

            return _defaultImage;
        }
    }
}

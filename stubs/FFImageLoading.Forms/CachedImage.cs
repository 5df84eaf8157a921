// Stand-in for the Xamarin.FFImageLoading.Forms package (not served by NuGet): CachedImage is a plain
// Xamarin.Forms Image holding the caching and fade settings that the XAML sets; the renderer's Init is a no-op.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public enum CacheType
    {
        All
    }

    public class CachedImage : Image
    {
        public CacheType CacheType { get; set; }
        public int LoadingDelay { get; set; }
        public bool FadeAnimationEnabled { get; set; }
        public bool FadeAnimationForCachedImages { get; set; }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool enableFastRenderer)
        {
        }
    }
}

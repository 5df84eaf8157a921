/*
 * Base page for the app's content pages. The constructor sets the localized title, an empty
 * back-button title and 30-unit padding. Size allocations are tracked so that subscribers to
 * OnOrientationChanged learn when the page width changes. Calling SetupNavigationBarAndBackground
 * seeds the stored size, which decides whether the first allocation counts as a change.
 */
using System;
using System.Runtime.CompilerServices;
using Shared.AppResources;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Application = Xamarin.Forms.Application;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace Certificates.Pages
{
    /// <summary>
    /// Base content page.
    /// Controls the Size going forwards and allows the app to rotate 
    /// </summary>
    public class BaseContentPage : ContentPage
    {
        /// <summary>
        /// Raised with null event args, only after a size allocation whose width differs from the
        /// previously stored width.
        /// </summary>
        public event EventHandler OnOrientationChanged;

        /// <summary>
        /// Last known size. Both start at 0 until SetupNavigationBarAndBackground or
        /// OnSizeAllocated writes them.
        /// </summary>
        double _width;
        double _height;

        public BaseContentPage()
        {
            Title = Localization.appTitle;
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            Padding = new Thickness(30);
        }

        protected void SetupSafeInsets()
        {
            On<iOS>().SetUseSafeArea(true);
        }

        protected void SetupNavigationBarAndBackground()
        {
            _width = Width;
            _height = Height;

            // Direct cast, so Application.Current.MainPage must be a NavigationPage at this point
            // or an InvalidCastException is thrown.
            NavigationPage page = (NavigationPage)Application.Current.MainPage;
            page.BarBackgroundColor = Color.White;

            BackgroundColor = Color.White;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName); 
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // Captured before the fields are overwritten, so the width test below compares against
            // the previous size.
            var oldWidth = _width;

            base.OnSizeAllocated(width, height);

            if (Equals(_width, width) && Equals(_height, height))
                return;

            _width = width;
            _height = height;

            var widthHasChanged = !Equals(width, oldWidth);


            // Xamarin.Forms reports Width as -1 before layout. A size seeded that early makes the
            // first real allocation only update the fields. If nothing was seeded, oldWidth is 0
            // and that first allocation does raise the event.
            if (Equals(oldWidth, -1d))
            {
                return;
            }

            // A change from 375x667 to 375x500 updates the fields silently, while 375x667 to
            // 667x375 raises the event.
            if (!widthHasChanged)
            {
                return;
            }
            OnOrientationChanged?.Invoke(this, null);
        }

    }
}

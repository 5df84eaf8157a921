// Stand-in for Prism: navigation by path ("NavigationPage/X", "/X", "X", "../X"), back and back to root,
// with the OnNavigatedFrom/OnNavigatedTo calls on the view models of the pages left and arrived at.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Unity;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public enum NavigationMode
    {
        New,
        Back
    }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
    }

    public class NavigationParameters : Dictionary<string, object>, INavigationParameters
    {
        public NavigationParameters() { }

        internal NavigationParameters(INavigationParameters parameters, NavigationMode mode)
        {
            foreach (var pair in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                this[pair.Key] = pair.Value;
            Mode = mode;
        }

        internal NavigationMode Mode { get; }
    }

    public static class NavigationParametersExtensions
    {
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters) =>
            (parameters as NavigationParameters)?.Mode ?? NavigationMode.New;
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    internal class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }

    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool useModalNavigation = false, bool animated = true);
        Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool useModalNavigation = false, bool animated = true);
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null);
        Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null);
        /// <summary>The path from the main page to this service's page, e.g. "/NavigationPage/LandingPage/CountryPickerPage".</summary>
        string GetNavigationUriPath();
    }

    /// <summary>
    /// The navigation service of one page (or of the application, whose page is null): relative paths
    /// push onto the NavigationPage that holds the page, or show modally from it when there is none.
    /// </summary>
    internal class PageNavigationService : INavigationService
    {
        private static bool _navigating;
        private readonly UnityContainerExtension _container;

        internal PageNavigationService(UnityContainerExtension container, Page page)
        {
            _container = container;
            Page = page;
        }

        internal Page Page { get; set; }

        public Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool useModalNavigation = false, bool animated = true) =>
            NavigateAsync(uri.OriginalString, parameters, useModalNavigation, animated);

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool useModalNavigation = false, bool animated = true) =>
            Run(parameters, NavigationMode.New, async () =>
            {
                var absolute = name.StartsWith("/");
                var replaceMain = absolute || Application.Current.MainPage == null;
                var segments = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                var navigationPage = absolute ? null : Page?.Parent as NavigationPage;
                var back = segments.TakeWhile(s => s == "..").Count();
                var left = navigationPage?.Navigation.NavigationStack.Reverse().Take(back).ToList() ?? new List<Page>();
                Type wrapper = null;
                foreach (var segment in segments.Skip(back))
                {
                    var type = _container.GetPageType(segment);
                    if (typeof(NavigationPage).IsAssignableFrom(type))
                    {
                        wrapper = type;
                        continue;
                    }
                    var page = CreatePage(type);
                    if (wrapper == null && navigationPage != null && !useModalNavigation)
                    {
                        await navigationPage.PushAsync(page, animated);
                        continue;
                    }
                    navigationPage = null;
                    if (wrapper != null)
                    {
                        page = navigationPage = (NavigationPage)Activator.CreateInstance(wrapper, page);
                        navigationPage.Popped += (sender, e) => { if (!_navigating) PageUtilities.OnNavigated(e.Page, NavigationMode.Back); };
                        wrapper = null;
                    }
                    if (replaceMain)
                        Application.Current.MainPage = page;
                    else
                        await (Page ?? Application.Current.MainPage).Navigation.PushModalAsync(page, animated);
                    replaceMain = false;
                }
                foreach (var page in left)
                {
                    if (page == page.Navigation.NavigationStack.Last())
                        await page.Navigation.PopAsync(animated);
                    else
                        page.Navigation.RemovePage(page);
                }
            });

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null) =>
            Run(parameters, NavigationMode.Back, () =>
                Page.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1
                    ? navigationPage.PopAsync()
                    : Page.Navigation.PopModalAsync());

        public Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null) =>
            Run(parameters, NavigationMode.Back, () => (Page?.Parent as NavigationPage)?.PopToRootAsync() ?? Task.CompletedTask);

        public string GetNavigationUriPath()
        {
            var path = "";
            var main = Application.Current.MainPage;
            foreach (var root in new[] { main }.Concat(main.Navigation.ModalStack))
            {
                var pages = root is NavigationPage ? root.Navigation.NavigationStack : new[] { root };
                if (root is NavigationPage)
                    path += "/" + root.GetType().Name;
                foreach (var page in pages)
                {
                    path += "/" + page.GetType().Name;
                    if (page == Page)
                        return path;
                }
            }
            return path;
        }

        internal static void ObserveModalPops(Application application) =>
            application.ModalPopped += (sender, e) => { if (!_navigating) PageUtilities.OnNavigated(e.Modal, NavigationMode.Back); };

        /// <summary>Creates a page and its view model (XyzPage -> XyzPageViewModel), both given the page's own navigation service.</summary>
        private Page CreatePage(Type type)
        {
            var navigationService = new PageNavigationService(_container, null);
            var page = (Page)_container.Resolve(type, navigationService);
            navigationService.Page = page;
            // Prism's default view model locator turns a .Views. namespace into .ViewModels. This
            // stub only appends ViewModel to the page's full name and looks in the page's
            // assembly. A page with no such type keeps whatever BindingContext it already had.
            var viewModelType = type.Assembly.GetType(type.FullName + "ViewModel");
            if (viewModelType != null)
                page.BindingContext = _container.Resolve(viewModelType, navigationService);
            return page;
        }

        private static async Task<INavigationResult> Run(INavigationParameters parameters, NavigationMode mode, Func<Task> navigate)
        {
            try
            {
                var from = PageUtilities.GetCurrentPage();
                _navigating = true;
                try
                {
                    await navigate();
                }
                finally
                {
                    _navigating = false;
                }
                PageUtilities.OnNavigated(from, mode, parameters);
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return new NavigationResult { Exception = ex };
            }
        }
    }
}

namespace Prism.Common
{
    using Prism.Navigation;

    internal static class PageUtilities
    {
        /// <summary>The page on screen: the top modal page or the main page, inside its NavigationPage.</summary>
        internal static Page GetCurrentPage()
        {
            var page = Application.Current.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            return page;
        }

        /// <summary>Tells the view model of the page left, then that of the page now on screen, when they differ.</summary>
        internal static void OnNavigated(Page from, NavigationMode mode, INavigationParameters parameters = null)
        {
            while (from is NavigationPage navigationPage)
                from = navigationPage.CurrentPage;
            var to = GetCurrentPage();
            if (from == to)
                return;
            // Prism also makes these calls on the page itself when the page implements
            // INavigatedAware. This stub makes them only on each page's BindingContext.
            var navigationParameters = new NavigationParameters(parameters, mode);
            (from?.BindingContext as INavigatedAware)?.OnNavigatedFrom(navigationParameters);
            (to?.BindingContext as INavigatedAware)?.OnNavigatedTo(navigationParameters);
        }
    }
}

/*
 * Base view model for Prism-navigated pages. It keeps the injected navigation service and tracks
 * visibility through navigation callbacks. It also exposes IsBusy and a self-clearing IsBlocked
 * flag, and bindings observe both through BindableBase change notifications.
 */
using System;
using System.Threading.Tasks;
using Prism.Mvvm;
using Prism.Navigation;

namespace Certificates.Pages
{
    public class BasePageViewModel : BindableBase, INavigationAware, INavigatedAware
    {
        public BasePageViewModel(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        protected INavigationService NavigationService { get; }


        #region Navigation
        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            PageIsVisible = true;
            // PageIsVisible is already true when OnBackNavigation runs, so overrides see the page
            // as visible.
            if (parameters.IsBackwardsNavigation())
                OnBackNavigation(parameters);
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            PageIsVisible = false;
        }

        public virtual void OnBackNavigation(INavigationParameters parameters)
        {

        }

        #endregion

        public bool PageIsVisible { get; private set; }
        public string Title { get; set; }

        bool _isBusy;
        public bool IsBusy
        {
            set
            {
                _isBusy = value;
                RaisePropertyChanged();
            }
            get => _isBusy;
        }

        bool _isBlocked;
        public bool IsBlocked
        {
            set
            {
                _isBlocked = value;
                RaisePropertyChanged();
                // Only a true value starts the timer. ResetBlock later assigns false, which raises
                // a change but starts no further timer.
                if (value)
                    ResetBlock();
            }
            get => _isBlocked;
        }

        /// <summary>
        /// Read when ResetBlock begins waiting, so a new value affects only blocks started
        /// afterwards.
        /// </summary>
        public int BlockingDurationMs { get; set; } = 2000;

        /// <summary>
        /// Each true assignment starts its own delay, so a second true within the window is still
        /// cleared when the first delay ends.
        /// </summary>
        async void ResetBlock()
        {
            await Task.Delay(BlockingDurationMs);
            IsBlocked = false;
        }
    }
}

/*
 * Test doubles for the app's services. FakeNavigation appends each navigation request to Calls as
 * a string and always reports success, and it returns a path the test sets. TestAppService answers
 * its current course, role and user from public fields. NoImages returns no image bytes.
 * AndroidPlatform installs a DispatchProxy as the Xamarin.Forms platform services, so Device
 * reports Android and main-thread work runs inline.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Certificates.Models;
using Certificates.Services;
using Prism.Navigation;
using Shared.DTOs;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace App.Tests
{
    /// <summary>Records the navigation asked of it; its page path is set by the test.</summary>
    class FakeNavigation : INavigationService
    {
        /// <summary>
        /// Returned as is by GetNavigationUriPath, so a view model sees this page stack until the
        /// test assigns another one.
        /// </summary>
        public string Path = "/NavigationPage/JourneyPage";
        /// <summary>
        /// Holds page names, a URI's original string, "back" or "root", in the order of the calls.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        Task<INavigationResult> Record(string call)
        {
            Calls.Add(call);
            // Every call completes at once with a successful result that has no exception.
            return Task.FromResult<INavigationResult>(new Result());
        }

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool useModalNavigation = false, bool animated = true) => Record(name);
        public Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool useModalNavigation = false, bool animated = true) => Record(uri.OriginalString);
        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null) => Record("back");
        public Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null) => Record("root");
        public string GetNavigationUriPath() => Path;

        class Result : INavigationResult
        {
            public bool Success => true;
            public Exception Exception => null;
        }
    }

    /// <summary>The app service with the course, role and user a test gives it (the members are virtual).</summary>
    class TestAppService : AppService
    {
        /// <summary>
        /// The base constructor gets a real RestService and null for its other two arguments. The
        /// overrides below make the base answer from the fields instead.
        /// </summary>
        public TestAppService() : base(new RestService(), null, null) { }
        public CourseDTO Course = new CourseDTO();
        public CourseRoleDTO Role;
        public AppUser User = new AppUser();
        public override CourseDTO CurrentCourse => Course;
        public override CourseRoleDTO CurrentRole => Role;
        public override AppUser CurrentUser => User;
    }

    /// <summary>A phone without the ribbon and logo pictures.</summary>
    class NoImages : Certificates.Services.PlatformSpecific.IImageToByteArray
    {
        public byte[] GetZalrevelIcon() => null;
        public byte[] GetRibbonIcon() => null;
    }

    /// <summary>Xamarin.Forms platform services of an Android phone, for view models that ask for the platform.</summary>
    public class AndroidPlatform : DispatchProxy
    {
        /// <summary>
        /// Must run before code reads Device.RuntimePlatform or posts to the main thread, because
        /// those calls go through Device.PlatformServices.
        /// </summary>
        public static void Install() => Device.PlatformServices = Create<IPlatformServices, AndroidPlatform>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // A property getter reaches the proxy as a method named get_ plus the property name.
            if (method.Name == "get_RuntimePlatform")
                return Device.Android;
            if (method.Name == nameof(IPlatformServices.BeginInvokeOnMainThread))
                ((Action)args[0])();
            // Any other member gets its type's default value: for example false for a bool or 0
            // for an int, and null for reference types and void.
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}

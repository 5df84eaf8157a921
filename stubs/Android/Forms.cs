// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android), which can't run here:
// FormsAppCompatActivity and Forms.Init, which hand Xamarin.Forms the phone's services: the main thread, real-time
// timers and ticker, system resources, and Application.Properties kept in a file in the phone's app data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new PhonePlatformServices();
            Device.Info = new PhoneDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            DependencyService.Register<IDeserializer, PropertyStore>();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Phone.Listen();
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(global::Xamarin.Forms.Application application)
        {
            global::Xamarin.Forms.Application.SetCurrentApplication(application);
            application.SendStart();
            Phone.Render();
        }
    }

    internal class PhonePlatformServices : IPlatformServices
    {
        private static readonly HashSet<Timer> Timers = new HashSet<Timer>();

        public bool IsInvokeRequired => !Phone.OnMainThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// The theme is always Light in this stub, whereas Xamarin.Forms on Android reports Dark
        /// when the device's night mode is on.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public void BeginInvokeOnMainThread(Action action) => Phone.Post(action);
        public Ticker CreateTicker() => new PhoneTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        public string GetMD5Hash(string input) => GetHash(input);
        /// <summary>
        /// Any color name gives Color.Default in this stub, whereas Xamarin.Forms on Android looks
        /// the name up among Android's color resources.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
        /// <summary>
        /// This stub throws here, whereas Xamarin.Forms on Android returns a store for the app's
        /// files.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("the stand-in phone keeps files in APP_DATA");
        /// <summary>
        /// The URI is only printed, whereas Xamarin.Forms on Android starts an activity to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Phone.Print("opened " + uri);
        public void QuitApplication() => Phone.Quit();
        /// <summary>
        /// Every view measures as zero in this stub, whereas on Android the view's renderer
        /// measures it.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        // Android's own text sizes, in scaled pixels.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22, NamedSize.Body => 16,
            NamedSize.Caption => 12, NamedSize.Header => 14, NamedSize.Subtitle => 16, NamedSize.Title => 24, _ => 14
        };

        // Each tick runs on the main thread; the timer waits for the callback before the next interval starts.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Phone.Post(() =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    lock (Timers) { Timers.Remove(timer); timer.Dispose(); }
            }));
            lock (Timers) Timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }
    }

    // Animation frames at 60 per second, on the main thread.
    internal class PhoneTicker : Ticker
    {
        private Timer _timer;
        private int _pending;

        protected override void EnableTimer() => _timer = new Timer(_ =>
        {
            if (Interlocked.Exchange(ref _pending, 1) == 0)
                Phone.Post(() => { _pending = 0; SendSignals(-1); });
        }, null, 0, 16);

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    internal class PhoneDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// The screen size and scaling are fixed here, whereas Xamarin.Forms on Android reads them
        /// from the device's display metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    internal class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// This stub returns an empty dictionary, whereas Xamarin.Forms on Android fills in the
        /// device styles, such as the title and body text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Application.Properties, as JSON in the app data folder.
    internal class PropertyStore : IDeserializer
    {
        private static readonly JsonSerializerOptions Relaxed = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static string FilePath => Path.Combine(Phone.DataFolder, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = new Dictionary<string, object>();
            if (File.Exists(FilePath))
                foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                    properties[p.Key] = p.Value.ValueKind switch
                    {
                        JsonValueKind.String => p.Value.GetString(),
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        JsonValueKind.Number => p.Value.TryGetInt32(out var i) ? i : (object)p.Value.GetDouble(),
                        _ => null
                    };
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(Phone.DataFolder);
            File.WriteAllText(FilePath + ".new", JsonSerializer.Serialize(properties.ToDictionary(p => p.Key, p => p.Value), Relaxed));
            File.Move(FilePath + ".new", FilePath, true);
            return Task.CompletedTask;
        }
    }
}

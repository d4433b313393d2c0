// Stand-in of Xamarin.Forms' Android platform services: the services that Xamarin.Forms asks the
// platform for, answered on this machine, with no Android underneath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Newtonsoft.Json;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool initialized;

        /// <summary>File that keeps Application.Properties between starts.</summary>
        public static string PropertiesPath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "PropertyStore.forms");

        /// <summary>
        /// Both arguments are ignored here and a second call does nothing, whereas Xamarin.Forms'
        /// Init uses the activity as its Android context.
        /// </summary>
        public static void Init(FormsAppCompatActivity activity, Bundle bundle)
        {
            if (initialized)
                return;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, Deserializer>();
            initialized = true;
        }

        class AndroidPlatformServices : IPlatformServices
        {
            /// <summary>
            /// Fixed at false here, whereas Xamarin.Forms on Android answers true whenever the
            /// caller is off the main looper thread.
            /// </summary>
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// Always Light here, whereas Xamarin.Forms on Android reads the night mode of the
            /// device's configuration.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            // This host has one thread for the pages, the caller's.
            public void BeginInvokeOnMainThread(Action action) => action();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Title: return 24;
                    case NamedSize.Caption: return 12;
                    default: return 14;
                }
            }

            /// <summary>Text takes 0.6 of its font size a character and 1.2 a line; other views 40 x 40.</summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                var text = (view as Label)?.Text ?? (view as Button)?.Text;
                var fontSize = (view as Label)?.FontSize ?? (view as Button)?.FontSize ?? 14;
                if (text == null)
                    return new SizeRequest(new Size(40, 40));
                return new SizeRequest(new Size(Math.Min(text.Length * fontSize * 0.6, widthConstraint), fontSize * 1.2));
            }

            public void QuitApplication()
            {
            }

            public Color GetNamedColor(string name) => Color.Default;

            public Ticker CreateTicker() => throw new NotSupportedException("no animations on this host");

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("no network on this host");

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => throw new NotSupportedException("no browser on this host");

            /// <summary>
            /// Throws here, whereas Xamarin.Forms on Android calls the callback again after each
            /// interval until it returns false.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        }

        /// <summary>A phone of 360 x 640 at three pixels a unit.</summary>
        class AndroidDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>Keeps Application.Properties as JSON in the file at PropertiesPath.</summary>
        class Deserializer : IDeserializer
        {
            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                IDictionary<string, object> properties = File.Exists(PropertiesPath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(PropertiesPath))
                    : null;
                return Task.FromResult(properties);
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                File.WriteAllText(PropertiesPath, JsonConvert.SerializeObject(properties));
                return Task.CompletedTask;
            }
        }
    }
}

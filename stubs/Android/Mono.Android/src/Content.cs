// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Content
// (contexts, intents, broadcasts, shared preferences) and Android.Content.PM / .Res.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";
		public const string InputMethodService = "input_method";
		public const string WindowService = "window";
		public const string ConnectivityService = "connectivity";
		public const string WifiService = "wifi";

		public virtual Context ApplicationContext => Device.Application;

		public virtual Res.Resources Resources => Res.Resources.Instance;

		public virtual Res.AssetManager Assets => Res.AssetManager.Instance;

		public virtual PM.PackageManager PackageManager => PM.PackageManager.Instance;

		public virtual string PackageName => AppResources.PackageName;

		public string GetString(int resId)
		{
			return Resources.GetString(resId);
		}

		public Res.ColorStateList GetColorStateList(int id)
		{
			return Resources.GetColorStateList(id);
		}

		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			return SharedPreferences.Get(name);
		}

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			Device.RegisterReceiver(receiver, filter);
			// Always null here; Android returns the first sticky broadcast that matches the
			// filter, or null when there is none.
			return null;
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver)
		{
			Device.UnregisterReceiver(receiver);
		}

		public virtual void SendBroadcast(Intent intent)
		{
			Device.SendBroadcast(intent);
		}

		public virtual void StartActivity(Intent intent)
		{
			Device.StartActivity(this, intent);
		}

		public virtual void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}

		// The device grants the app's runtime permissions when it is installed.
		public PM.Permission CheckSelfPermission(string permission)
		{
			// Every name, even one the app never declares, gives Granted here; Android gives
			// Denied for a permission that has not been granted.
			return PM.Permission.Granted;
		}

		// A context whose resources use the given configuration (e.g. another locale).
		public virtual Context CreateConfigurationContext(Res.Configuration overrideConfiguration)
		{
			return new ConfigurationContext(new Res.Resources(new Res.Configuration(overrideConfiguration)));
		}

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case LayoutInflaterService:
					return Android.Views.LayoutInflater.From(this);
				case InputMethodService:
					return new Android.Views.InputMethods.InputMethodManager();
				case ConnectivityService:
					return new Android.Net.ConnectivityManager();
				case WifiService:
					return new Android.Net.Wifi.WifiManager();
				// Any other name gives null, WindowService among them; Android returns the window
				// manager for "window".
				default:
					return null;
			}
		}
	}

	public class ContextWrapper : Context
	{
	}

	internal sealed class ConfigurationContext : ContextWrapper
	{
		private readonly Res.Resources resources;

		public ConfigurationContext(Res.Resources resources)
		{
			this.resources = resources;
		}

		public override Res.Resources Resources => resources;
	}

	public enum FileCreationMode
	{
		Private = 0,
		Append = 32768
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 0x40000000,
		SingleTop = 0x20000000,
		NewTask = 0x10000000,
		ClearTop = 0x04000000,
		ReorderToFront = 0x00020000,
		ClearTask = 0x00008000
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";

		private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

		public Intent()
		{
		}

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(Context packageContext, Type type)
		{
			// packageContext is not used here; Android takes the component's package name from it.
			Component = type;
		}

		public string Action { get; set; }

		public ActivityFlags Flags { get; set; }

		public Android.Net.Uri Data { get; private set; }

		public string Type { get; private set; }

		// The activity class the intent names (explicit intent).
		internal Type Component { get; private set; }

		public Intent SetAction(string action)
		{
			Action = action;
			return this;
		}

		public Intent SetDataAndType(Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, bool value)
		{
			extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, long value)
		{
			extras[name] = value;
			return this;
		}

		public bool HasExtra(string name)
		{
			return extras.ContainsKey(name);
		}

		public string GetStringExtra(string name)
		{
			return extras.TryGetValue(name, out object value) ? value as string : null;
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			return extras.TryGetValue(name, out object value) && value is int i ? i : defaultValue;
		}

		public bool GetBooleanExtra(string name, bool defaultValue)
		{
			return extras.TryGetValue(name, out object value) && value is bool b ? b : defaultValue;
		}

		public long GetLongExtra(string name, long defaultValue)
		{
			return extras.TryGetValue(name, out object value) && value is long l ? l : defaultValue;
		}

		public override string ToString()
		{
			return "Intent { " + (Action != null ? "act=" + Action + " " : string.Empty) + (Component != null ? "cmp=" + Component.Name + " " : string.Empty) + "}";
		}
	}

	public class IntentFilter : Java.Lang.Object
	{
		private readonly List<string> actions = new List<string>();

		public IntentFilter()
		{
		}

		public IntentFilter(string action)
		{
			AddAction(action);
		}

		public void AddAction(string action)
		{
			actions.Add(action);
		}

		internal bool Matches(Intent intent)
		{
			// Only the action is compared here; an Android filter also checks the intent's
			// categories and data.
			return intent.Action != null && actions.Contains(intent.Action);
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class ActivityNotFoundException : Exception
	{
		public ActivityNotFoundException(string message) : base(message)
		{
		}
	}

	public interface IDialogInterface
	{
		void Dismiss();
		void Cancel();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public interface ISharedPreferences
	{
		IDictionary<string, object> All { get; }
		bool Contains(string key);
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		float GetFloat(string key, float defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
		bool Commit();
		void Apply();
	}

	// Shared preferences kept as on Android: <device>/shared_prefs/<name>.xml with a <map> of
	// <string name="..">, <boolean name=".." value=".."/>, <int>, <long> and <float> entries.
	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		private static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();

		private readonly string file;
		private readonly Dictionary<string, object> map = new Dictionary<string, object>();

		private SharedPreferences(string file)
		{
			this.file = file;
			if (File.Exists(file))
			{
				foreach (XElement e in XDocument.Load(file).Root.Elements())
				{
					string key = (string)e.Attribute("name");
					string value = (string)e.Attribute("value");
					switch (e.Name.LocalName)
					{
						case "string":
							map[key] = e.Value;
							break;
						case "boolean":
							map[key] = bool.Parse(value);
							break;
						case "int":
							map[key] = int.Parse(value, CultureInfo.InvariantCulture);
							break;
						case "long":
							map[key] = long.Parse(value, CultureInfo.InvariantCulture);
							break;
						case "float":
							map[key] = float.Parse(value, CultureInfo.InvariantCulture);
							break;
					}
				}
			}
		}

		internal static SharedPreferences Get(string name)
		{
			lock (open)
			{
				string file = Path.Combine(Device.DeviceFolder, "shared_prefs", name + ".xml");
				if (!open.TryGetValue(file, out SharedPreferences prefs))
				{
					open[file] = prefs = new SharedPreferences(file);
				}
				return prefs;
			}
		}

		public IDictionary<string, object> All
		{
			get
			{
				lock (map)
				{
					return new Dictionary<string, object>(map);
				}
			}
		}

		public bool Contains(string key)
		{
			lock (map)
			{
				return map.ContainsKey(key);
			}
		}

		private T Get<T>(string key, T defValue)
		{
			lock (map)
			{
				if (!map.TryGetValue(key, out object value))
				{
					return defValue;
				}
				if (value is T typed)
				{
					return typed;
				}
				throw new InvalidCastException(value.GetType().Name + " cannot be cast to " + typeof(T).Name);
			}
		}

		public string GetString(string key, string defValue) => Get(key, defValue);

		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

		public int GetInt(string key, int defValue) => Get(key, defValue);

		public long GetLong(string key, long defValue) => Get(key, defValue);

		public float GetFloat(string key, float defValue) => Get(key, defValue);

		public ISharedPreferencesEditor Edit()
		{
			return new Editor(this);
		}

		private void Save()
		{
			XElement root = new XElement("map");
			lock (map)
			{
				foreach (var pair in map.OrderBy(p => p.Key, StringComparer.Ordinal))
				{
					switch (pair.Value)
					{
						case string s:
							root.Add(new XElement("string", new XAttribute("name", pair.Key), s));
							break;
						case bool b:
							root.Add(new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", b ? "true" : "false")));
							break;
						case int i:
							root.Add(new XElement("int", new XAttribute("name", pair.Key), new XAttribute("value", i)));
							break;
						case long l:
							root.Add(new XElement("long", new XAttribute("name", pair.Key), new XAttribute("value", l)));
							break;
						case float f:
							root.Add(new XElement("float", new XAttribute("name", pair.Key), new XAttribute("value", f.ToString(CultureInfo.InvariantCulture))));
							break;
					}
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(file, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true }))
			{
				new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(writer);
			}
		}

		private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			private readonly SharedPreferences prefs;
			private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			private bool clear;

			public Editor(SharedPreferences prefs)
			{
				this.prefs = prefs;
			}

			private ISharedPreferencesEditor Put(string key, object value)
			{
				changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

			public ISharedPreferencesEditor Remove(string key) => Put(key, null);

			public ISharedPreferencesEditor Clear()
			{
				clear = true;
				return this;
			}

			public bool Commit()
			{
				lock (prefs.map)
				{
					if (clear)
					{
						prefs.map.Clear();
					}
					foreach (var change in changes)
					{
						if (change.Value == null)
						{
							prefs.map.Remove(change.Key);
						}
						else
						{
							prefs.map[change.Key] = change.Value;
						}
					}
					prefs.Save();
				}
				// Always true here, since a failed write throws out of Save instead; Android's
				// Commit returns false when writing to disk fails.
				return true;
			}

			public void Apply()
			{
				// Writes the file at once on the calling thread; Android's Apply updates memory at
				// once and writes to disk in the background.
				Commit();
			}
		}
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Mcc = 1,
		Mnc = 2,
		Locale = 4,
		Touchscreen = 8,
		Keyboard = 16,
		KeyboardHidden = 32,
		Navigation = 64,
		Orientation = 128,
		ScreenLayout = 256,
		UiMode = 512,
		ScreenSize = 1024,
		SmallestScreenSize = 2048,
		Density = 4096,
		LayoutDirection = 8192,
		FontScale = 1073741824
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		User = 2,
		Behind = 3,
		Sensor = 4,
		Nosensor = 5,
		SensorLandscape = 6,
		SensorPortrait = 7,
		ReverseLandscape = 8,
		ReversePortrait = 9,
		FullSensor = 10,
		Locked = 14
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3
	}

	public enum Permission
	{
		Granted = 0,
		Denied = -1
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
		MetaData = 128
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }

		public string VersionName { get; internal set; }

		public int VersionCode { get; internal set; }
	}

	// The installed app's package, as its Properties/AndroidManifest.xml declares it.
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager();

		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			XElement manifest = AppResources.Manifest;
			if (manifest == null || packageName != AppResources.PackageName)
			{
				throw new NameNotFoundException(packageName);
			}
			string code = (string)manifest.Attribute(AppResources.AndroidNs + "versionCode");
			return new PackageInfo
			{
				PackageName = packageName,
				VersionName = AppResources.Resolve((string)manifest.Attribute(AppResources.AndroidNs + "versionName")),
				VersionCode = code == null ? 0 : int.Parse(code, CultureInfo.InvariantCulture)
			};
		}

		// The intent that starts the package's launcher activity; null for other packages.
		public Intent GetLaunchIntentForPackage(string packageName)
		{
			if (packageName != AppResources.PackageName || Device.Launcher == null)
			{
				return null;
			}
			Intent intent = new Intent(Device.Application, Device.Launcher);
			intent.SetAction(Intent.ActionMain);
			return intent;
		}

		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name)
			{
			}
		}
	}
}

namespace Android.Content.Res
{
	// The app's resources in one configuration: the device's (Instance, whose locale follows
	// Java.Util.Locale.Default) or one made with Context.CreateConfigurationContext.
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources(new Configuration());

		internal Resources(Configuration configuration)
		{
			Configuration = configuration;
		}

		private Java.Util.Locale locale => Configuration.FixedLocale;

		public Configuration Configuration { get; }

		public Android.Util.DisplayMetrics DisplayMetrics
		{
			get
			{
				Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();
				Android.Views.Display.Default.GetMetrics(metrics);
				return metrics;
			}
		}

		public string GetString(int id)
		{
			return AppResources.GetString(id, locale);
		}

		public string[] GetStringArray(int id)
		{
			return AppResources.GetStringArray(Name("Array", id), locale);
		}

		// The id of a named resource (e.g. ("SETTINGS", "string", package)), 0 when there is none.
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			// defPackage is not used here; Android uses it when the name carries no package of its
			// own.
			return AppResources.Identifier(name, defType);
		}

		public int GetInteger(int id)
		{
			return AppResources.GetInteger(Name("Integer", id));
		}

		public ColorStateList GetColorStateList(int id)
		{
			return new ColorStateList(AppResources.GetColor(Name("Color", id)));
		}

		public Android.Graphics.Color GetColor(int id)
		{
			return new Android.Graphics.Color(AppResources.GetColor(Name("Color", id)));
		}

		// Applies a changed locale (Configuration.Locale) to the app's resources.
		public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
		{
			// Only the locale is applied, by making it the default locale, and the metrics are
			// ignored; Android applies the whole configuration and the given metrics.
			if (config?.Locale != null)
			{
				Java.Util.Locale.Default = config.Locale;
			}
		}

		private static string Name(string kind, int id)
		{
			return AppResources.NameOf(kind, id) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
		}

		public class NotFoundException : Exception
		{
			public NotFoundException(string message) : base(message)
			{
			}
		}
	}

	public class Configuration : Java.Lang.Object
	{
		private Java.Util.Locale locale;

		public Configuration()
		{
		}

		public Configuration(Configuration other)
		{
			locale = other.Locale;
		}

		// The locale set on this configuration, null when it follows the device's.
		internal Java.Util.Locale FixedLocale => locale;

		public Java.Util.Locale Locale
		{
			get => locale ?? Java.Util.Locale.Default;
			set => locale = value;
		}

		public void SetLocale(Java.Util.Locale value)
		{
			Locale = value;
		}
	}

	public class ColorStateList : Java.Lang.Object
	{
		public ColorStateList(int color)
		{
			DefaultColor = color;
		}

		public int DefaultColor { get; }

		public override string ToString()
		{
			return "#" + DefaultColor.ToString("X8");
		}
	}

	// The app's Assets/ folder.
	public class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager();

		public Stream Open(string fileName)
		{
			return AppResources.OpenAsset(fileName);
		}

		public string[] List(string path)
		{
			string dir = Path.Combine(AppResources.AssetsFolder, path.Replace('/', Path.DirectorySeparatorChar));
			if (!Directory.Exists(dir))
			{
				return new string[0];
			}
			return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}
	}
}

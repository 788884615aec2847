// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.OS and
// Android.Runtime. Build describes the device from <device>/build.prop (a generic device without
// it); Environment.ExternalStorageDirectory is the device folder given to the device shell.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.Host;

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
		private readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public void PutString(string key, string value)
		{
			map[key] = value;
		}

		public string GetString(string key)
		{
			return map.TryGetValue(key, out object value) ? value as string : null;
		}

		public void PutInt(string key, int value)
		{
			map[key] = value;
		}

		public int GetInt(string key)
		{
			return map.TryGetValue(key, out object value) && value is int i ? i : 0;
		}

		public bool ContainsKey(string key)
		{
			return map.ContainsKey(key);
		}
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		LollipopMr1 = 22,
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		OMr1 = 27,
		P = 28,
		Q = 29,
		R = 30
	}

	public static class Build
	{
		// Without build.prop the device is a Zebra terminal (EMDK scanner) on Android 9.
		public static string Brand => Device.Prop("ro.product.brand", "Zebra");

		public static string Manufacturer => Device.Prop("ro.product.manufacturer", "Zebra Technologies");

		public static string Model => Device.Prop("ro.product.model", "TC52");

		public static string Product => Device.Prop("ro.product.name", "TC52");

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes)int.Parse(Device.Prop("ro.build.version.sdk", "28"), CultureInfo.InvariantCulture);

			public static string Release => Device.Prop("ro.build.version.release", "9");
		}
	}

	public static class SystemClock
	{
		// Only system apps may set the clock; for the app the call fails.
		public static bool SetCurrentTimeMillis(long millis)
		{
			return false;
		}
	}

	public static class Environment
	{
		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Device.DeviceFolder);
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }

		public bool Conditional { get; set; }
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName)
		{
			FullName = fullName;
		}

		public string FullName { get; }

		public bool IsApplication { get; set; }
	}

	// Library Resource classes (IsApplication=false) hold placeholder ids; as in Xamarin, they are
	// updated to the app's ids of the same kind and name once the app is loaded.
	public static class ResourceIdManager
	{
		private static readonly HashSet<Type> updated = new HashSet<Type>();

		public static void UpdateIdValues()
		{
			Type app = AppResources.ResourceClass;
			if (app == null)
			{
				return;
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic)
				{
					continue;
				}
				foreach (ResourceDesignerAttribute designer in assembly.GetCustomAttributes(typeof(ResourceDesignerAttribute), false).Cast<ResourceDesignerAttribute>().Where(d => !d.IsApplication))
				{
					Type library = assembly.GetType(designer.FullName);
					if (library == null || library == app)
					{
						continue;
					}
					lock (updated)
					{
						if (!updated.Add(library))
						{
							continue;
						}
					}
					foreach (Type kind in library.GetNestedTypes())
					{
						Type appKind = app.GetNestedType(kind.Name);
						if (appKind == null)
						{
							continue;
						}
						foreach (FieldInfo field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly && f.FieldType == typeof(int)))
						{
							FieldInfo appField = appKind.GetField(field.Name, BindingFlags.Public | BindingFlags.Static);
							if (appField != null && appField.FieldType == typeof(int))
							{
								field.SetValue(null, appField.GetValue(null));
							}
						}
					}
				}
			}
		}
	}
}

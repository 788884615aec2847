// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the device itself.
// It loads the app assembly, starts the launcher activity, keeps the activity stack, the open
// dialogs, toasts and registered receivers, and carries out the device shell's commands (the
// user's touches, key presses and scans). Device.Start/Execute are the in-process API the tests
// use; stubs/Android/DeviceShell is the console front end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Host
{
	public static class Device
	{
		private static readonly object sync = new object();
		private static readonly List<Activity> stack = new List<Activity>();
		private static readonly List<Dialog> dialogs = new List<Dialog>();
		private static readonly List<string> toasts = new List<string>();
		private static readonly List<string> notes = new List<string>();
		private static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
		private static readonly Dictionary<string, string> buildProps = new Dictionary<string, string>();

		public static string DeviceFolder { get; private set; }

		public static Assembly AppAssembly { get; private set; }

		public static Application Application { get; private set; }

		internal static Type Launcher { get; private set; }

		// How long a command may keep the app busy before the screen is printed anyway.
		public static TimeSpan BusyTimeout { get; set; } = TimeSpan.FromSeconds(120);

		public static bool Running => Application != null;

		public static Activity TopActivity
		{
			get
			{
				lock (sync)
				{
					return stack.LastOrDefault();
				}
			}
		}

		internal static IList<Activity> Activities
		{
			get
			{
				lock (sync)
				{
					return stack.ToList();
				}
			}
		}

		// Loads the app, starts the activity marked MainLauncher and returns the first screen.
		public static string Start(string appAssemblyPath, string deviceFolder)
		{
			if (Running)
			{
				throw new InvalidOperationException("The device runs one app per process.");
			}
			DeviceFolder = Path.GetFullPath(deviceFolder);
			Directory.CreateDirectory(DeviceFolder);
			LoadBuildProps();
			Java.Util.Locale.Reset();

			string appPath = Path.GetFullPath(appAssemblyPath);
			// The app assembly's folder holds the assemblies it references.
			AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
			{
				string candidate = Path.Combine(Path.GetDirectoryName(appPath), new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
			};
			AppAssembly = Assembly.LoadFrom(appPath);
			AppResources.Load(AppAssembly, Path.GetDirectoryName(appPath));

			Type launcher = Launcher = FindLauncher(AppAssembly);
			if (launcher == null)
			{
				throw new InvalidOperationException("No activity with [Activity(MainLauncher = true)] in " + appAssemblyPath);
			}

			MainLoop.Start();
			MainLoop.Run(() =>
			{
				Application = new Application();
				Application.OnCreate();
				Hardware.DeviceStarted();
			});
			Intent intent = new Intent(Application, launcher);
			intent.SetAction(Intent.ActionMain);
			MainLoop.Post(() => Launch(null, intent));
			return WaitAndPrint();
		}

		// Carries out one shell command and returns the screen after it. "quit" returns null.
		public static string Execute(string command)
		{
			if (!Running)
			{
				throw new InvalidOperationException("Device.Start has not been called.");
			}
			string line = (command ?? string.Empty).Trim();
			if (line.Length == 0 || line == "screen")
			{
				return WaitAndPrint();
			}
			string[] parts = line.Split(new[] { ' ' }, 2);
			string verb = parts[0];
			string rest = parts.Length > 1 ? parts[1].Trim() : string.Empty;
			switch (verb)
			{
				case "quit":
					MainLoop.Post(Quit);
					MainLoop.WaitIdle(TimeSpan.FromSeconds(10));
					return null;
				case "scan":
					if (!Hardware.Scan(rest))
					{
						AddNote("scan " + rest + " not taken: no scanner is reading");
					}
					return WaitAndPrint();
				default:
					MainLoop.Post(() =>
					{
						try
						{
							Commands.Run(verb, rest);
						}
						catch (CommandException ex)
						{
							AddNote(ex.Message);
						}
					});
					return WaitAndPrint();
			}
		}

		private static string WaitAndPrint()
		{
			if (!MainLoop.WaitIdle(BusyTimeout))
			{
				AddNote("the app is still busy");
			}
			string screen = null;
			if (MainLoop.UiIdle(TimeSpan.Zero))
			{
				MainLoop.Run(() => screen = ScreenPrinter.Print());
			}
			else
			{
				screen = ScreenPrinter.Print();
			}
			return screen;
		}

		private static Type FindLauncher(Assembly app)
		{
			Type[] types;
			try
			{
				types = app.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				types = ex.Types.Where(t => t != null).ToArray();
			}
			return types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
		}

		#region activity stack

		internal static void StartActivity(Context from, Intent intent)
		{
			if (intent.Component == null)
			{
				// Only the system's viewer takes implicit intents here (e.g. the package installer for
				// an update); it is outside the app and shows up as a note.
				if (intent.Action != Intent.ActionView)
				{
					throw new ActivityNotFoundException("No Activity found to handle " + intent);
				}
				AddNote("system opens " + intent.Data + " (" + intent.Type + ")");
				return;
			}
			if ((intent.Flags & ActivityFlags.NewTask) != 0 && intent.Action == Intent.ActionMain && Activities.Count > 0)
			{
				// The launcher intent of a running task brings that task to the front as it is; the
				// app's task is the only one here and already in front.
				return;
			}
			// On a device the launch goes through the system's activity manager (a round trip and the
			// pause of the current activity) before the new activity is created, so the caller's
			// thread goes on with its work first (the navigator sets the next action after it).
			MainLoop.PostDelayed(() => Launch(from as Activity, intent), 50);
		}

		// Finishes the activity and all below it (Activity.FinishAffinity).
		internal static void FinishAffinity(Activity activity)
		{
			foreach (Activity a in Activities.TakeWhile(a => a != activity).Concat(new[] { activity }))
			{
				a.Finish();
			}
		}

		// A new instance of the activity replaces it, with the same intent (Activity.Recreate).
		internal static void Recreate(Activity activity)
		{
			MainLoop.Post(() =>
			{
				int index;
				lock (sync)
				{
					index = stack.IndexOf(activity);
				}
				if (index < 0)
				{
					return;
				}
				bool top = activity == TopActivity;
				activity.PerformPause();
				activity.PerformStop();
				activity.PerformDestroy();
				Activity fresh = (Activity)Activator.CreateInstance(activity.GetType(), true);
				fresh.Attach(Application, activity.Intent);
				lock (sync)
				{
					stack[index] = fresh;
				}
				fresh.PerformCreate();
				if (top && !fresh.IsFinishing)
				{
					fresh.PerformStart();
					if (!fresh.IsFinishing)
					{
						fresh.PerformResume();
					}
				}
			});
		}

		private static void Launch(Activity from, Intent intent)
		{
			Type type = intent.Component;
			if (type == null)
			{
				throw new ActivityNotFoundException("No activity found to handle " + intent);
			}
			Activity current = TopActivity;
			if ((intent.Flags & (ActivityFlags.ClearTop | ActivityFlags.ReorderToFront)) != 0)
			{
				Activity existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
				if (existing != null)
				{
					if ((intent.Flags & ActivityFlags.ClearTop) != 0)
					{
						// Everything above the existing instance is finished.
						foreach (Activity above in Activities.SkipWhile(a => a != existing).Skip(1).Reverse())
						{
							Remove(above, above == current);
						}
						if ((intent.Flags & ActivityFlags.SingleTop) != 0)
						{
							existing.PerformNewIntent(intent);
							existing.PerformRestart();
							return;
						}
						Remove(existing, false);
					}
					else
					{
						current?.PerformPause();
						lock (sync)
						{
							stack.Remove(existing);
							stack.Add(existing);
						}
						existing.PerformNewIntent(intent);
						existing.PerformRestart();
						current?.PerformStop();
						return;
					}
				}
			}
			if ((intent.Flags & ActivityFlags.SingleTop) != 0 && current != null && current.GetType() == type)
			{
				current.PerformNewIntent(intent);
				return;
			}

			current = TopActivity;
			current?.PerformPause();
			Activity activity = (Activity)Activator.CreateInstance(type, true);
			activity.Attach(Application, intent);
			lock (sync)
			{
				stack.Add(activity);
			}
			activity.PerformCreate();
			if (!activity.IsFinishing)
			{
				activity.PerformStart();
			}
			if (!activity.IsFinishing)
			{
				activity.PerformResume();
			}
			current?.PerformStop();
		}

		internal static void Finish(Activity activity)
		{
			MainLoop.Post(() =>
			{
				bool top = activity == TopActivity;
				Remove(activity, top);
			});
		}

		// Takes an activity off the stack; when it was on top, the one below comes back.
		private static void Remove(Activity activity, bool top)
		{
			lock (sync)
			{
				if (!stack.Contains(activity))
				{
					return;
				}
			}
			if (top)
			{
				activity.PerformPause();
			}
			lock (sync)
			{
				stack.Remove(activity);
			}
			if (top)
			{
				TopActivity?.PerformRestart();
			}
			foreach (Dialog dialog in Dialogs.Where(d => d.Owner == activity))
			{
				dialog.Dismiss();
			}
			activity.PerformStop();
			activity.PerformDestroy();
		}

		// The app's process ends: the top activity pauses, none below it comes back.
		private static void Quit()
		{
			TopActivity?.PerformPause();
			foreach (Activity activity in Activities.AsEnumerable().Reverse())
			{
				Remove(activity, false);
			}
		}

		#endregion

		#region dialogs, toasts, notes

		internal static IList<Dialog> Dialogs
		{
			get
			{
				lock (sync)
				{
					return dialogs.ToList();
				}
			}
		}

		internal static void DialogShown(Dialog dialog)
		{
			lock (sync)
			{
				dialogs.Remove(dialog);
				dialogs.Add(dialog);
			}
		}

		internal static void DialogDismissed(Dialog dialog)
		{
			lock (sync)
			{
				dialogs.Remove(dialog);
			}
		}

		// A dialog that asks the user (not a progress dialog) is open.
		internal static bool WaitsForUser()
		{
			lock (sync)
			{
				return dialogs.Any(d => !(d is ProgressDialog));
			}
		}

		internal static void ShowToast(string text)
		{
			lock (sync)
			{
				toasts.Add(text);
			}
		}

		// Toasts disappear after they were on one printed screen.
		internal static IList<string> TakeToasts()
		{
			lock (sync)
			{
				List<string> shown = toasts.ToList();
				toasts.Clear();
				return shown;
			}
		}

		internal static void AddNote(string note)
		{
			lock (sync)
			{
				notes.Add(note);
			}
		}

		internal static IList<string> TakeNotes()
		{
			lock (sync)
			{
				List<string> shown = notes.ToList();
				notes.Clear();
				return shown;
			}
		}

		// An exception on the UI thread stops an Android app; here it is shown on the next screen.
		internal static void ReportCrash(Exception ex)
		{
			AddNote("crash " + Describe(ex));
			Console.Error.WriteLine("UI thread exception: " + ex);
		}

		internal static void ReportBackgroundError(Exception ex)
		{
			AddNote("background error " + Describe(ex));
			Console.Error.WriteLine("Background exception: " + ex);
		}

		private static string Describe(Exception ex)
		{
			while (ex is AggregateException || ex is TargetInvocationException)
			{
				ex = ex.InnerException;
			}
			return ex.GetType().Name + ": " + ex.Message;
		}

		#endregion

		#region broadcasts

		internal static void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (sync)
			{
				receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
			}
		}

		internal static void UnregisterReceiver(BroadcastReceiver receiver)
		{
			lock (sync)
			{
				if (receivers.RemoveAll(r => r.Key == receiver) == 0)
				{
					throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
				}
			}
		}

		// Registered receivers get the broadcast on the main thread, as on Android.
		internal static void SendBroadcast(Intent intent)
		{
			List<BroadcastReceiver> matching;
			lock (sync)
			{
				matching = receivers.Where(r => r.Value.Matches(intent)).Select(r => r.Key).ToList();
			}
			foreach (BroadcastReceiver receiver in matching)
			{
				MainLoop.Post(() => receiver.OnReceive(Application, intent));
			}
			Hardware.SystemBroadcast(intent);
		}

		#endregion

		#region device properties

		// <device>/build.prop (key=value lines, as on Android) can set ro.product.brand,
		// ro.product.manufacturer, ro.product.model, ro.build.version.sdk, ro.build.version.release
		// persist.sys.locale, wifi.connected and wifi.rssi; the defaults are in Build and Android.Net.
		private static void LoadBuildProps()
		{
			buildProps.Clear();
			string file = Path.Combine(DeviceFolder, "build.prop");
			if (!File.Exists(file))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(file))
			{
				string l = line.Trim();
				int eq = l.IndexOf('=');
				if (l.StartsWith("#", StringComparison.Ordinal) || eq <= 0)
				{
					continue;
				}
				buildProps[l.Substring(0, eq).Trim()] = l.Substring(eq + 1).Trim();
			}
		}

		internal static string Prop(string key, string fallback)
		{
			return buildProps.TryGetValue(key, out string value) ? value : fallback;
		}

		internal static Java.Util.Locale DeviceLocale()
		{
			string tag = Prop("persist.sys.locale", "en-US");
			string[] parts = tag.Split('-', '_');
			return new Java.Util.Locale(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
		}

		#endregion
	}

	internal sealed class CommandException : Exception
	{
		public CommandException(string message) : base(message)
		{
		}
	}
}

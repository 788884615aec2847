// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.App
// (activities and their lifecycle, the application, fragments, dialogs). The activity stack itself
// is kept by Android.Host.Device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	/// <summary>
	/// Only Label is read in this stub, by Activity.Title; in Xamarin.Android the build turns these
	/// properties into the activity entries of the manifest.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }

		public bool MainLauncher { get; set; }

		public string Icon { get; set; }

		public string Theme { get; set; }

		public string Name { get; set; }

		public bool NoHistory { get; set; }

		public bool Exported { get; set; }

		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }

		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }

		public Android.Content.PM.LaunchMode LaunchMode { get; set; }

		public SoftInput WindowSoftInputMode { get; set; }
	}

	// Something a view tree is shown in (an activity's window or a dialog); it keeps the focus.
	internal interface IViewHost
	{
		View FocusedView { get; set; }
	}

	public class Application : ContextWrapper
	{
		private static Application current;

		public Application()
		{
			current = this;
		}

		public static Context Context => current;

		public override Context ApplicationContext => this;

		public virtual void OnCreate()
		{
		}
	}

	public class Activity : ContextThemeWrapper, IViewHost
	{
		private readonly FrameLayout content;
		private readonly List<Action> pendingFragmentOps = new List<Action>();
		private Application application;
		private FragmentManager fragmentManager;
		private string title;
		private bool started;

		public Activity()
		{
			content = new FrameLayout(this);
			content.Id = Android.Resource.Id.Content;
			content.Host = this;
			Window = new Window(this);
		}

		public Intent Intent { get; set; }

		public Application Application => application;

		public override Context ApplicationContext => application;

		public bool IsFinishing { get; private set; }

		public bool IsDestroyed { get; private set; }

		internal bool IsResumed { get; private set; }

		internal FrameLayout ContentFrame => content;

		View IViewHost.FocusedView { get; set; }

		public View CurrentFocus => ((IViewHost)this).FocusedView;

		public Window Window { get; }

		public IWindowManager WindowManager => Window.WindowManager;

		public LayoutInflater LayoutInflater => LayoutInflater.From(this);

		public FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this));

		// The title bar text: the activity's label until the app sets another title.
		public string Title
		{
			get
			{
				if (title == null)
				{
					string label = GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().FirstOrDefault()?.Label;
					title = label != null ? AppResources.Resolve(label) : string.Empty;
				}
				return title;
			}
			set
			{
				title = value ?? string.Empty;
			}
		}

		public void SetTitle(int titleId)
		{
			Title = GetString(titleId);
		}

		internal void Attach(Application application, Intent intent)
		{
			this.application = application;
			Intent = intent;
		}

		public void SetContentView(int layoutResID)
		{
			content.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, content, true);
		}

		public void SetContentView(View view)
		{
			content.RemoveAllViews();
			content.AddView(view);
		}

		public View FindViewById(int id)
		{
			return content.FindViewById(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)content.FindViewById(id);
		}

		// On the UI thread the action runs at once; from any other thread it is queued.
		public void RunOnUiThread(Action action)
		{
			if (MainLoop.IsUiThread)
			{
				action();
			}
			else
			{
				MainLoop.Post(action);
			}
		}

		public virtual void Finish()
		{
			if (IsFinishing)
			{
				return;
			}
			IsFinishing = true;
			Device.Finish(this);
		}

		/// <summary>
		/// Empty in this stub, so nothing changes; on Android it sets the enter and exit animations
		/// of the activity transition just started or finished.
		/// </summary>
		public void OverridePendingTransition(int enterAnim, int exitAnim)
		{
		}

		public void FinishAffinity()
		{
			Device.FinishAffinity(this);
		}

		public void Recreate()
		{
			Device.Recreate(this);
		}

		// The runtime permissions were granted at install; the answer comes on the main thread.
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			Android.Content.PM.Permission[] results = permissions.Select(p => CheckSelfPermission(p)).ToArray();
			MainLoop.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
		{
		}

		public virtual void OnBackPressed()
		{
			Finish();
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		#region lifecycle, driven by the device

		/// <summary>
		/// OnCreate always gets null here, so an activity never sees saved state; Android passes
		/// the saved Bundle when it recreates an activity, for example after Recreate.
		/// </summary>
		internal void PerformCreate()
		{
			OnCreate(null);
		}

		internal void PerformStart()
		{
			RunPendingFragmentOps();
			OnStart();
			started = true;
			foreach (Fragment f in FragmentManager.Fragments)
			{
				f.OnStart();
			}
		}

		internal void PerformRestart()
		{
			if (IsResumed || IsFinishing)
			{
				return;
			}
			if (!started)
			{
				OnRestart();
				PerformStart();
			}
			PerformResume();
		}

		internal void PerformResume()
		{
			OnResume();
			IsResumed = true;
			foreach (Fragment f in FragmentManager.Fragments)
			{
				f.OnResume();
			}
			// The window gives the focus to its first focusable view when it is shown.
			if (CurrentFocus == null)
			{
				content.FocusFirst();
			}
		}

		internal void PerformPause()
		{
			if (!IsResumed)
			{
				return;
			}
			foreach (Fragment f in FragmentManager.Fragments)
			{
				f.OnPause();
			}
			IsResumed = false;
			OnPause();
		}

		/// <summary>
		/// Fragments get no OnStop here, unlike Android, where stopping an activity also stops its
		/// added fragments.
		/// </summary>
		internal void PerformStop()
		{
			if (!started)
			{
				return;
			}
			started = false;
			OnStop();
		}

		/// <summary>
		/// Fragments get no OnDestroy here either, whereas Android destroys an activity's fragments
		/// along with it.
		/// </summary>
		internal void PerformDestroy()
		{
			if (IsDestroyed)
			{
				return;
			}
			IsFinishing = true;
			IsDestroyed = true;
			OnDestroy();
		}

		internal void PerformNewIntent(Intent intent)
		{
			Intent = intent;
			OnNewIntent(intent);
		}

		internal bool Started => started;

		internal void AddPendingFragmentOp(Action op)
		{
			if (started)
			{
				MainLoop.Post(op);
			}
			else
			{
				pendingFragmentOps.Add(op);
			}
		}

		private void RunPendingFragmentOps()
		{
			List<Action> ops = pendingFragmentOps.ToList();
			pendingFragmentOps.Clear();
			foreach (Action op in ops)
			{
				op();
			}
		}

		#endregion
	}

	public class Fragment : Java.Lang.Object
	{
		public Activity Activity { get; internal set; }

		public Context Context => Activity;

		public View View { get; internal set; }

		public bool IsAdded => Activity != null;

		public string Tag { get; internal set; }

		internal int ContainerId { get; set; }

		/// <summary>
		/// Gives the device resources even for a fragment that is not added; Android throws
		/// IllegalStateException when a fragment not attached to an activity asks for its
		/// resources.
		/// </summary>
		public Android.Content.Res.Resources Resources => Android.Content.Res.Resources.Instance;

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroy()
		{
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		private readonly Activity activity;
		private readonly List<Fragment> fragments = new List<Fragment>();

		internal FragmentManager(Activity activity)
		{
			this.activity = activity;
		}

		internal IList<Fragment> Fragments => fragments.ToList();

		public FragmentTransaction BeginTransaction()
		{
			return new FragmentTransaction(this);
		}

		public Fragment FindFragmentById(int id)
		{
			return fragments.LastOrDefault(f => f.ContainerId == id);
		}

		public Fragment FindFragmentByTag(string tag)
		{
			return fragments.LastOrDefault(f => f.Tag == tag);
		}

		internal void Commit(List<Action<FragmentManager>> ops)
		{
			activity.AddPendingFragmentOp(() =>
			{
				foreach (Action<FragmentManager> op in ops)
				{
					op(this);
				}
			});
		}

		internal void Add(int containerId, Fragment fragment, string tag)
		{
			ViewGroup container = activity.FindViewById(containerId) as ViewGroup;
			fragment.Activity = activity;
			fragment.ContainerId = containerId;
			fragment.Tag = tag;
			fragments.Add(fragment);
			fragment.OnCreate(null);
			fragment.View = fragment.OnCreateView(activity.LayoutInflater, container, null);
			if (fragment.View != null && container != null)
			{
				container.AddView(fragment.View);
			}
			if (activity.Started)
			{
				fragment.OnStart();
			}
			if (activity.IsResumed)
			{
				fragment.OnResume();
			}
		}

		internal void Remove(Fragment fragment)
		{
			if (!fragments.Remove(fragment))
			{
				return;
			}
			if (activity.IsResumed)
			{
				fragment.OnPause();
			}
			if (activity.Started)
			{
				fragment.OnStop();
			}
			fragment.OnDestroy();
			(fragment.View?.Parent as ViewGroup)?.RemoveView(fragment.View);
			fragment.View = null;
			fragment.Activity = null;
		}

		internal void Replace(int containerId, Fragment fragment, string tag)
		{
			foreach (Fragment old in fragments.Where(f => f.ContainerId == containerId).ToList())
			{
				Remove(old);
			}
			// Views the app put into the container itself go as well.
			(activity.FindViewById(containerId) as ViewGroup)?.RemoveAllViews();
			Add(containerId, fragment, tag);
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		private readonly FragmentManager manager;
		private readonly List<Action<FragmentManager>> ops = new List<Action<FragmentManager>>();

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment)
		{
			return Replace(containerViewId, fragment, null);
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			ops.Add(m => m.Replace(containerViewId, fragment, tag));
			return this;
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment)
		{
			ops.Add(m => m.Add(containerViewId, fragment, null));
			return this;
		}

		public FragmentTransaction Remove(Fragment fragment)
		{
			ops.Add(m => m.Remove(fragment));
			return this;
		}

		// Committed transactions run on the main thread, once the activity is started.
		public int Commit()
		{
			manager.Commit(ops.ToList());
			// Always 0 in this stub; Android returns a negative number for a transaction that was
			// not added to the back stack.
			return 0;
		}
	}

	public class Dialog : Java.Lang.Object, IDialogInterface, IViewHost
	{
		internal readonly FrameLayout content;
		private bool cancelable = true;

		public Dialog(Context context)
		{
			Context = context;
			Owner = context as Activity ?? Device.TopActivity;
			content = new FrameLayout(context);
			content.Host = this;
			Window = new Window(context);
		}

		public Context Context { get; }

		internal Activity Owner { get; }

		View IViewHost.FocusedView { get; set; }

		public Window Window { get; }

		public bool IsShowing { get; private set; }

		internal string Title { get; set; } = string.Empty;

		internal bool Cancelable => cancelable;

		public event EventHandler ShowEvent;

		public event EventHandler DismissEvent;

		public event EventHandler CancelEvent;

		public void SetTitle(string title)
		{
			Title = title ?? string.Empty;
		}

		public void SetTitle(int titleId)
		{
			Title = Context.GetString(titleId);
		}

		public void SetContentView(int layoutResID)
		{
			content.RemoveAllViews();
			LayoutInflater.From(Context).Inflate(layoutResID, content, true);
		}

		public void SetContentView(View view)
		{
			content.RemoveAllViews();
			content.AddView(view);
		}

		public View FindViewById(int id)
		{
			return content.FindViewById(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)content.FindViewById(id);
		}

		public void SetCancelable(bool flag)
		{
			cancelable = flag;
		}

		/// <summary>
		/// Empty in this stub, so touches outside never cancel; on Android this sets whether a
		/// touch outside the dialog's window cancels it.
		/// </summary>
		public void SetCanceledOnTouchOutside(bool cancel)
		{
		}

		public virtual void Show()
		{
			if (IsShowing)
			{
				return;
			}
			OnCreateContent();
			IsShowing = true;
			Device.DialogShown(this);
			if (((IViewHost)this).FocusedView == null)
			{
				content.FocusFirst();
			}
			ShowEvent?.Invoke(this, EventArgs.Empty);
		}

		internal virtual void OnCreateContent()
		{
		}

		public virtual void Dismiss()
		{
			if (!IsShowing)
			{
				return;
			}
			IsShowing = false;
			Device.DialogDismissed(this);
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		public void Hide()
		{
			IsShowing = false;
			Device.DialogDismissed(this);
		}

		public void Cancel()
		{
			CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}

		internal IEnumerable<View> ContentViews => content.Children;

		internal ViewGroup ContentFrame => content;
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3
	}

	public class AlertDialog : Dialog
	{
		private readonly List<KeyValuePair<int, Button>> buttons = new List<KeyValuePair<int, Button>>();
		private string message = string.Empty;
		private View customView;
		private string[] items;
		private EventHandler<DialogClickEventArgs> itemsHandler;
		private int checkedItem = -2;
		private LinearLayout layout;

		protected AlertDialog(Context context) : base(context)
		{
		}

		internal string Message => message;

		internal IList<Button> Buttons => buttons.OrderBy(b => b.Key == (int)DialogButtonType.Positive ? 2 : b.Key == (int)DialogButtonType.Negative ? 1 : 0).Select(b => b.Value).ToList();

		internal string[] Items => items;

		internal int CheckedItem => checkedItem;

		public void SetMessage(string message)
		{
			this.message = message ?? string.Empty;
		}

		public void SetView(View view)
		{
			customView = view;
		}

		public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
		{
			buttons.RemoveAll(b => b.Key == whichButton);
			Button button = new Button(Context);
			button.Text = text;
			button.Click += (sender, e) =>
			{
				handler?.Invoke(this, new DialogClickEventArgs(whichButton));
				Dismiss();
			};
			buttons.Add(new KeyValuePair<int, Button>(whichButton, button));
		}

		public Button GetButton(int whichButton)
		{
			return buttons.Where(b => b.Key == whichButton).Select(b => b.Value).FirstOrDefault();
		}

		internal void SetItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
		{
			this.items = items;
			this.checkedItem = checkedItem;
			itemsHandler = handler;
		}

		// Tapping a list item: a plain list closes the dialog, a single-choice list marks the item.
		internal void PressItem(int which)
		{
			if (checkedItem == -2)
			{
				itemsHandler?.Invoke(this, new DialogClickEventArgs(which));
				Dismiss();
			}
			else
			{
				checkedItem = which;
				itemsHandler?.Invoke(this, new DialogClickEventArgs(which));
			}
		}

		internal override void OnCreateContent()
		{
			if (layout != null)
			{
				return;
			}
			layout = new LinearLayout(Context);
			if (customView != null)
			{
				layout.AddView(customView);
			}
			foreach (Button button in Buttons)
			{
				layout.AddView(button);
			}
			content.AddView(layout);
		}

		public class Builder : Java.Lang.Object
		{
			private readonly Context context;
			private readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

			public Builder(Context context)
			{
				this.context = context;
			}

			private Builder Step(Action<AlertDialog> step)
			{
				steps.Add(step);
				return this;
			}

			public Builder SetTitle(string title) => Step(d => d.SetTitle(title));

			public Builder SetTitle(int titleId) => Step(d => d.SetTitle(titleId));

			public Builder SetMessage(string message) => Step(d => d.SetMessage(message));

			public Builder SetMessage(int messageId) => Step(d => d.SetMessage(context.GetString(messageId)));

			public Builder SetView(View view) => Step(d => d.SetView(view));

			public Builder SetCancelable(bool cancelable) => Step(d => d.SetCancelable(cancelable));

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Positive, text, handler));

			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Positive, context.GetString(textId), handler));

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Negative, text, handler));

			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Negative, context.GetString(textId), handler));

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Neutral, text, handler));

			public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Neutral, context.GetString(textId), handler));

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetItems(items, -2, handler));

			public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetItems(items, checkedItem, handler));

			public AlertDialog Create()
			{
				AlertDialog dialog = new AlertDialog(context);
				foreach (Action<AlertDialog> step in steps)
				{
					step(dialog);
				}
				return dialog;
			}

			public AlertDialog Show()
			{
				AlertDialog dialog = Create();
				dialog.Show();
				return dialog;
			}
		}
	}

	public enum ProgressDialogStyle
	{
		Spinner = 0,
		Horizontal = 1
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context)
		{
		}

		public bool Indeterminate { get; set; } = true;

		public int Max { get; set; } = 100;

		public int Progress { get; set; }

		/// <summary>
		/// Empty in this stub; on Android it switches between the spinning wheel and the horizontal
		/// progress bar.
		/// </summary>
		public void SetProgressStyle(ProgressDialogStyle style)
		{
		}

		public static ProgressDialog Show(Context context, string title, string message)
		{
			return Show(context, title, message, true, false);
		}

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
		{
			return Show(context, title, message, indeterminate, false);
		}

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
		{
			ProgressDialog dialog = new ProgressDialog(context);
			dialog.SetTitle(title);
			dialog.SetMessage(message);
			dialog.Indeterminate = indeterminate;
			dialog.SetCancelable(cancelable);
			dialog.Show();
			return dialog;
		}
	}
}

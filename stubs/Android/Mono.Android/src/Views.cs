// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Views.
// Views form a plain tree with id, visibility, enabled state, focus and click; LayoutInflater builds
// that tree from the app's Resources/layout/*.axml files, with exactly the views a layout declares.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0,
		StateUnchanged = 1,
		StateHidden = 2,
		StateAlwaysHidden = 3,
		StateVisible = 4,
		StateAlwaysVisible = 5,
		AdjustResize = 16,
		AdjustPan = 32,
		AdjustNothing = 48
	}

	public interface IViewParent
	{
	}

	public class View : Java.Lang.Object
	{
		public const int NoId = -1;

		private ViewStates visibility = ViewStates.Visible;
		private bool enabled = true;

		public View(Context context)
		{
			Context = context;
		}

		public View(Context context, IAttributeSet attrs) : this(context)
		{
		}

		public Context Context { get; }

		public int Id { get; set; } = NoId;

		public IViewParent Parent { get; internal set; }

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public Java.Lang.Object Tag { get; set; }

		public bool Focusable { get; set; }

		public bool Clickable { get; set; }

		// The size Android's layout pass gives the view, worked out from the tree when read (see
		// LayoutWidth/LayoutHeight). A view in no window has not been laid out: 0 x 0.
		public int Width => RootView.Host != null ? LayoutWidth() : 0;

		public int Height => RootView.Host != null ? LayoutHeight() : 0;

		// Where the tree this view belongs to is shown (set on the root of an activity or dialog).
		internal IViewHost Host { get; set; }

		internal int BackgroundResource { get; private set; }

		public virtual ViewStates Visibility
		{
			get => visibility;
			set => visibility = value;
		}

		public virtual bool Enabled
		{
			get => enabled;
			set => enabled = value;
		}

		public event EventHandler Click;

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public event EventHandler<KeyEventArgs> KeyPress;

		public View RootView
		{
			get
			{
				View v = this;
				while (v.Parent is View p)
				{
					v = p;
				}
				return v;
			}
		}

		private IViewHost FindHost()
		{
			return RootView.Host;
		}

		public bool IsFocused => FindHost() is IViewHost host && host.FocusedView == this;

		public virtual bool HasFocus => IsFocused;

		// True when the view and all its parents are visible.
		public bool IsShown
		{
			get
			{
				// A root with no parent ends the walk with true, so a detached tree can count as
				// shown; Android gives false for a view that is not attached to a window.
				for (View v = this; v != null; v = v.Parent as View)
				{
					if (v.Visibility != ViewStates.Visible)
					{
						return false;
					}
				}
				return true;
			}
		}

		public bool RequestFocus()
		{
			IViewHost host = FindHost();
			if (!Focusable || !IsShown || !Enabled || host == null)
			{
				return false;
			}
			View old = host.FocusedView;
			if (old == this)
			{
				return true;
			}
			host.FocusedView = this;
			old?.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
			FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
			return true;
		}

		public void ClearFocus()
		{
			IViewHost host = FindHost();
			if (host != null && host.FocusedView == this)
			{
				host.FocusedView = null;
				FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
			}
		}

		public virtual bool PerformClick()
		{
			if (Click == null)
			{
				return false;
			}
			Click(this, EventArgs.Empty);
			return true;
		}

		internal bool DispatchKey(KeyEventArgs e)
		{
			KeyPress?.Invoke(this, e);
			return e.Handled;
		}

		internal bool HasClickHandler => Click != null;

		public virtual View FindViewById(int id)
		{
			return Id == id ? this : null;
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindViewById(id);
		}

		public void SetBackgroundResource(int resid)
		{
			BackgroundResource = resid;
		}

		/// <summary>
		/// Empty here; on Android this replaces the view's background with the given color.
		/// </summary>
		public void SetBackgroundColor(Android.Graphics.Color color)
		{
		}

		#region layout

		// The window's root takes the screen (the display metrics), an explicit size its pixels,
		// match_parent the parent's width, wrap_content what the content needs up to the parent's
		// width (a plain view takes all it is offered). layout_weight is not shared out, and there
		// are no margins or padding.
		internal int LayoutWidth()
		{
			if (Host != null)
			{
				return Metrics().WidthPixels;
			}
			if (Visibility == ViewStates.Gone || !(Parent is View parent))
			{
				return 0;
			}
			int width = LayoutParameters?.Width ?? ViewGroup.LayoutParams.WrapContent;
			if (width >= 0)
			{
				return width;
			}
			int available = parent.LayoutWidth();
			return width == ViewGroup.LayoutParams.MatchParent ? available : Math.Min(ContentWidth(), available);
		}

		// A height given by the window, the layout or a parent of given height is taken as it is;
		// any other (wrap_content, or match_parent under a parent that wraps or scrolls its content)
		// is the content's height: lines of text or the children.
		internal int LayoutHeight()
		{
			if (Host != null)
			{
				return Metrics().HeightPixels;
			}
			if (Visibility == ViewStates.Gone || !(Parent is View parent))
			{
				return 0;
			}
			if (!HeightGiven)
			{
				return ContentHeight();
			}
			return LayoutParameters.Height >= 0 ? LayoutParameters.Height : parent.LayoutHeight();
		}

		// A ScrollView measures its child without a bound, so the child always wraps its content.
		private bool HeightGiven => Host != null || (Parent is View parent && !(parent is Android.Widget.ScrollView) && LayoutParameters != null
			&& (LayoutParameters.Height >= 0 || (LayoutParameters.Height == ViewGroup.LayoutParams.MatchParent && parent.HeightGiven)));

		internal virtual int ContentWidth()
		{
			return int.MaxValue;
		}

		internal virtual int ContentHeight()
		{
			return 0;
		}

		internal static DisplayMetrics Metrics()
		{
			DisplayMetrics metrics = new DisplayMetrics();
			Display.Default.GetMetrics(metrics);
			return metrics;
		}

		#endregion

		// Views draw only what the app draws itself (OnDraw), each at its place in the layout; there
		// is no text or widget rendering.
		public virtual void Draw(Android.Graphics.Canvas canvas)
		{
			OnDraw(canvas);
		}

		protected virtual void OnDraw(Android.Graphics.Canvas canvas)
		{
		}

		/// <summary>
		/// Always false here; Android's View.onTouchEvent consumes touches on a clickable view and
		/// clicks it when the finger lifts.
		/// </summary>
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			return false;
		}

		public bool Post(Action action)
		{
			MainLoop.Post(action);
			return true;
		}

		/// <summary>
		/// Empty here; on Android it schedules a new draw of the view.
		/// </summary>
		public void Invalidate()
		{
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
			{
				Handled = handled;
				KeyCode = keyCode;
				Event = e;
			}

			public bool Handled { get; set; }

			public Keycode KeyCode { get; }

			public KeyEvent Event { get; }
		}
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		private readonly float x;
		private readonly float y;

		public MotionEvent(MotionEventActions action, float x, float y)
		{
			Action = action;
			this.x = x;
			this.y = y;
		}

		public MotionEventActions Action { get; }

		public float GetX()
		{
			return x;
		}

		public float GetY()
		{
			return y;
		}
	}

	public enum Keycode
	{
		Back = 4,
		Enter = 66
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; }

		public Keycode KeyCode { get; }
	}

	public class ViewGroup : View, IViewParent
	{
		private readonly List<View> children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public int ChildCount => children.Count;

		internal IEnumerable<View> Children => children.ToList();

		public View GetChildAt(int index)
		{
			return index >= 0 && index < children.Count ? children[index] : null;
		}

		public void AddView(View child)
		{
			AddView(child, -1);
		}

		public void AddView(View child, int index)
		{
			if (child.Parent != null)
			{
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			}
			// An index past the end appends here, where Android throws IndexOutOfBoundsException;
			// a negative index appends in both.
			if (index < 0 || index > children.Count)
			{
				children.Add(child);
			}
			else
			{
				children.Insert(index, child);
			}
			child.Parent = this;
			if (child.LayoutParameters == null)
			{
				child.LayoutParameters = GenerateDefaultLayoutParams();
			}
		}

		public void AddView(View child, LayoutParams layoutParams)
		{
			// The params are set before AddView checks the parent, so a child that already has one
			// keeps the new params when the exception is thrown; Android checks the parent first.
			child.LayoutParameters = layoutParams;
			AddView(child, -1);
		}

		public void RemoveView(View child)
		{
			if (children.Remove(child))
			{
				// Focus anywhere in the removed subtree is dropped without a FocusChange event,
				// whereas Android calls the focused view's focus change listener as it loses
				// focus.
				if (child.IsFocused || child.HasFocus)
				{
					IViewHost host = RootView.Host;
					if (host != null)
					{
						host.FocusedView = null;
					}
				}
				child.Parent = null;
			}
		}

		public void RemoveAllViews()
		{
			foreach (View child in children.ToList())
			{
				RemoveView(child);
			}
		}

		public int IndexOfChild(View child)
		{
			return children.IndexOf(child);
		}

		public override bool HasFocus => IsFocused || children.Any(c => c.HasFocus);

		// Each child draws at its place, clipped to its bounds, as ViewGroup.dispatchDraw does.
		public override void Draw(Android.Graphics.Canvas canvas)
		{
			base.Draw(canvas);
			foreach (View child in children)
			{
				if (child.Visibility == ViewStates.Visible)
				{
					int[] place = ChildPlace(child);
					canvas.DrawChild(place[0], place[1], child.Width, child.Height, () => child.Draw(canvas));
				}
			}
		}

		// Where the child sits in this group (left, top): a frame puts every child at its top left.
		internal virtual int[] ChildPlace(View child)
		{
			return new[] { 0, 0 };
		}

		// A frame is as high as its highest child.
		internal override int ContentHeight()
		{
			return children.Select(c => c.LayoutHeight()).DefaultIfEmpty(0).Max();
		}

		public override View FindViewById(int id)
		{
			if (Id == id)
			{
				return this;
			}
			foreach (View child in children)
			{
				View found = child.FindViewById(id);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		// Gives the focus to the first focusable view, in layout order.
		internal bool FocusFirst()
		{
			foreach (View child in children)
			{
				if (child is ViewGroup group ? group.FocusFirst() : child.RequestFocus())
				{
					return true;
				}
			}
			return false;
		}

		internal virtual LayoutParams GenerateDefaultLayoutParams()
		{
			return new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
		}

		internal virtual LayoutParams GenerateLayoutParams(int width, int height, float weight)
		{
			return new MarginLayoutParams(width, height);
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height)
			{
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	public class ContextThemeWrapper : ContextWrapper
	{
		public int ThemeResId { get; private set; }

		/// <summary>
		/// Only keeps the id; no theme attributes are applied here.
		/// </summary>
		public virtual void SetTheme(int resid)
		{
			ThemeResId = resid;
		}
	}

	public interface IWindowManager
	{
		Display DefaultDisplay { get; }
	}

	// The terminal's screen: a generic handheld, 480 x 800 pixels at 240 dpi.
	public class Display : Java.Lang.Object
	{
		internal static readonly Display Default = new Display();

		public void GetMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.WidthPixels = 480;
			outMetrics.HeightPixels = 800;
			outMetrics.DensityDpi = 240;
			outMetrics.Density = 1.5f;
			outMetrics.ScaledDensity = 1.5f;
			outMetrics.Xdpi = 240f;
			outMetrics.Ydpi = 240f;
		}
	}

	public class Window : Java.Lang.Object
	{
		private readonly Context context;

		internal Window(Context context)
		{
			this.context = context;
			WindowManager = new WindowManagerImpl();
		}

		internal IWindowManager WindowManager { get; }

		public SoftInput SoftInputMode { get; private set; }

		public void SetSoftInputMode(SoftInput mode)
		{
			SoftInputMode = mode;
		}

		private sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
		{
			public Display DefaultDisplay => Display.Default;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		private readonly Context context;

		private LayoutInflater(Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From(Context context)
		{
			return new LayoutInflater(context);
		}

		public View Inflate(int resource, ViewGroup root)
		{
			return Inflate(resource, root, root != null);
		}

		// Builds the layout's views. Attached to root, the root is returned; else the layout's top view.
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			View view;
			if (FrameworkLayouts.IsFramework(resource))
			{
				view = FrameworkLayouts.Create(context, resource);
			}
			else
			{
				string name = AppResources.NameOf("Layout", resource) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
				XElement top = LoadLayout(name);
				if (top.Name.LocalName == "merge")
				{
					if (root == null || !attachToRoot)
					{
						// Android throws InflateException with this message; here it is an
						// InvalidOperationException.
						throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
					}
					AddChildren(root, top);
					return root;
				}
				view = Create(top, root);
				if (view is ViewGroup group)
				{
					AddChildren(group, top);
				}
			}
			if (root != null && attachToRoot)
			{
				root.AddView(view);
				return root;
			}
			return view;
		}

		private static XElement LoadLayout(string name)
		{
			string file = AppResources.FindFile("layout", name) ?? throw new Android.Content.Res.Resources.NotFoundException("layout/" + name);
			return XDocument.Load(file).Root;
		}

		private void AddChildren(ViewGroup parent, XElement element)
		{
			foreach (XElement child in element.Elements())
			{
				string tag = child.Name.LocalName;
				// Android makes the enclosing view request focus for this tag; here the tag is
				// skipped.
				if (tag == "requestFocus")
				{
					continue;
				}
				if (tag == "include")
				{
					XElement included = LoadLayout(LayoutName((string)child.Attribute("layout")));
					if (included.Name.LocalName == "merge")
					{
						AddChildren(parent, included);
						continue;
					}
					View includedView = Create(included, parent);
					// The include tag's own layout_width and layout_height are not used here;
					// Android lets them replace those of the included layout's top view when both
					// are given.
					Apply(includedView, child);
					if (includedView is ViewGroup includedGroup)
					{
						AddChildren(includedGroup, included);
					}
					parent.AddView(includedView);
					continue;
				}
				View view = Create(child, parent);
				if (view is ViewGroup group)
				{
					AddChildren(group, child);
				}
				parent.AddView(view);
			}
		}

		private static string LayoutName(string reference)
		{
			int slash = reference.IndexOf('/');
			return slash < 0 ? reference : reference.Substring(slash + 1);
		}

		private View Create(XElement element, ViewGroup parent)
		{
			Type type = ViewType(element.Name.LocalName);
			XmlAttributeSet attrs = new XmlAttributeSet(element);
			View view;
			ConstructorInfo withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
			if (withAttrs != null)
			{
				view = (View)withAttrs.Invoke(new object[] { context, attrs });
			}
			else
			{
				view = (View)Activator.CreateInstance(type, context);
			}
			float weight = 0;
			float.TryParse((string)element.Attribute(AppResources.AndroidNs + "layout_weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out weight);
			// Without a root, layout params still come from the layout attributes, through a
			// throwaway FrameLayout; Android gives the top view of a root-less inflate no layout
			// params.
			ViewGroup lpSource = parent ?? new FrameLayout(context);
			view.LayoutParameters = lpSource.GenerateLayoutParams(
				Dimension((string)element.Attribute(AppResources.AndroidNs + "layout_width")),
				Dimension((string)element.Attribute(AppResources.AndroidNs + "layout_height")),
				weight);
			Apply(view, element);
			return view;
		}

		private static int Dimension(string value)
		{
			if (value == null || value == "wrap_content")
			{
				return ViewGroup.LayoutParams.WrapContent;
			}
			if (value == "match_parent" || value == "fill_parent")
			{
				return ViewGroup.LayoutParams.MatchParent;
			}
			value = AppResources.Resolve(value);
			string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
			float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float f);
			// Only dp, dip and sp are scaled, by the fixed density 1.5 (16dp gives 24), and the
			// fraction is cut off (10.5dp gives 15); pt, in and mm stay raw numbers, where Android
			// converts them and rounds.
			return value.EndsWith("dp", StringComparison.Ordinal) || value.EndsWith("dip", StringComparison.Ordinal) || value.EndsWith("sp", StringComparison.Ordinal) ? (int)(f * 1.5f) : (int)f;
		}

		// The view attributes the stand-in keeps: id, visibility, enabled, focusable, text, hint,
		// orientation, checked, entries and input type.
		private void Apply(View view, XElement element)
		{
			string id = (string)element.Attribute(AppResources.AndroidNs + "id");
			if (id != null)
			{
				int resolved = AppResources.IdFromReference(id);
				if (resolved != 0)
				{
					view.Id = resolved;
				}
			}
			switch ((string)element.Attribute(AppResources.AndroidNs + "visibility"))
			{
				case "invisible":
					view.Visibility = ViewStates.Invisible;
					break;
				case "gone":
					view.Visibility = ViewStates.Gone;
					break;
			}
			string enabled = (string)element.Attribute(AppResources.AndroidNs + "enabled");
			if (enabled != null)
			{
				view.Enabled = AppResources.Resolve(enabled) != "false";
			}
			// focusableInTouchMode, when present, wins over focusable and sets the one Focusable
			// flag; Android keeps the two apart.
			string focusable = (string)element.Attribute(AppResources.AndroidNs + "focusableInTouchMode") ?? (string)element.Attribute(AppResources.AndroidNs + "focusable");
			if (focusable != null)
			{
				view.Focusable = focusable == "true";
			}
			if (view is TextView textView)
			{
				string text = (string)element.Attribute(AppResources.AndroidNs + "text");
				if (text != null)
				{
					textView.SetTextSilently(AppResources.Resolve(text));
				}
				string hint = (string)element.Attribute(AppResources.AndroidNs + "hint");
				if (hint != null)
				{
					textView.Hint = AppResources.Resolve(hint);
				}
				string inputType = (string)element.Attribute(AppResources.AndroidNs + "inputType") ?? string.Empty;
				textView.IsPassword = inputType.Contains("Password") || (string)element.Attribute(AppResources.AndroidNs + "password") == "true";
				string editable = (string)element.Attribute(AppResources.AndroidNs + "editable");
				if (editable == "false" && view is EditText)
				{
					view.Focusable = false;
				}
			}
			if (view is LinearLayout linear && (string)element.Attribute(AppResources.AndroidNs + "orientation") == "vertical")
			{
				linear.Vertical = true;
			}
			if (view is CompoundButton compound && (string)element.Attribute(AppResources.AndroidNs + "checked") == "true")
			{
				compound.SetCheckedSilently(true);
			}
			string entries = (string)element.Attribute(AppResources.AndroidNs + "entries");
			if (entries != null && view is Spinner spinner)
			{
				ArrayAdapter<string> adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleSpinnerItem);
				foreach (string entry in AppResources.GetStringArray(LayoutName(entries)))
				{
					adapter.Add(entry);
				}
				spinner.Adapter = adapter;
			}
		}

		private static readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>();

		// A layout tag names a framework widget (TextView), a support widget
		// (android.support.v7.widget.RecyclerView) or an app view class (namespace.Class, with
		// Xamarin's lower-case namespace); an unknown tag with children becomes a FrameLayout.
		private static Type ViewType(string tag)
		{
			lock (viewTypes)
			{
				if (viewTypes.TryGetValue(tag, out Type known))
				{
					return known;
				}
				Type type = null;
				Assembly stand = typeof(View).Assembly;
				if (tag.IndexOf('.') < 0)
				{
					type = stand.GetType("Android.Widget." + tag) ?? stand.GetType("Android.Views." + tag);
				}
				else
				{
					string simple = tag.Substring(tag.LastIndexOf('.') + 1);
					if (tag.StartsWith("android.support.", StringComparison.Ordinal) || tag.StartsWith("androidx.", StringComparison.Ordinal))
					{
						type = stand.GetType("Android.Support.V7.Widget." + simple);
					}
					if (type == null)
					{
						foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
						{
							type = assembly.GetType(tag, false, true);
							if (type != null)
							{
								break;
							}
						}
					}
				}
				if (type == null || !typeof(View).IsAssignableFrom(type))
				{
					// Android throws InflateException for a class it cannot find or that is not a
					// View; here the tag falls back to FrameLayout, with or without children.
					type = typeof(FrameLayout);
				}
				viewTypes[tag] = type;
				return type;
			}
		}
	}

	internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		private readonly XElement element;

		public XmlAttributeSet(XElement element)
		{
			this.element = element;
		}

		public int AttributeCount => element.Attributes().Count();

		public string GetAttributeValue(string namespaceUri, string name)
		{
			return (string)element.Attribute(XName.Get(name, namespaceUri ?? string.Empty));
		}
	}

	// android.R.layout.* that the app inflates: each is a single TextView (android.R.id.text1).
	internal static class FrameworkLayouts
	{
		public static bool IsFramework(int resource)
		{
			return (resource & unchecked((int)0xFF000000)) == 0x01000000;
		}

		public static View Create(Context context, int resource)
		{
			TextView text = new TextView(context);
			text.Id = Android.Resource.Id.Text1;
			return text;
		}
	}
}

namespace Android.Views.InputMethods
{
	public class InputMethodManager : Java.Lang.Object
	{
		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			return view != null;
		}

		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
		{
			return true;
		}
	}

	public interface IBinder
	{
	}

	[Flags]
	public enum ShowFlags
	{
		Implicit = 1,
		Forced = 2
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2
	}
}

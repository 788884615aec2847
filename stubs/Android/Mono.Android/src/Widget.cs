// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Widget.
// The widgets keep their state (text, checked, selection, adapter rows) and raise the events the
// app listens to; the device shell reads and drives them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
	public class TextView : View
	{
		private string text = string.Empty;
		private ICharSequence formatted;

		public TextView(Context context) : base(context)
		{
		}

		public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public string Hint { get; set; }

		internal bool IsPassword { get; set; }

		internal ColorStateList TextColors { get; private set; }

		// Setting the text always notifies the text listeners, as TextView.setText does.
		public string Text
		{
			get => text;
			set => SetText(value ?? string.Empty, null);
		}

		public ICharSequence TextFormatted
		{
			get => formatted ?? new Java.Lang.String(text);
			set => SetText(value?.ToString() ?? string.Empty, value);
		}

		private void SetText(string value, ICharSequence styled)
		{
			string old = text;
			BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, value.Length));
			text = value;
			formatted = styled;
			TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
			AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(value)));
		}

		internal void SetTextSilently(string value)
		{
			text = value ?? string.Empty;
			formatted = null;
		}

		// Text of the default size (14sp) in lines of a fixed height, with a fixed width per
		// character; a line longer than the view wraps.
		internal static int LineHeight => (int)(19 * View.Metrics().ScaledDensity);

		internal static int CharWidth => (int)(8 * View.Metrics().ScaledDensity);

		internal override int ContentWidth()
		{
			return text.Split('\n').Max(line => line.Length) * CharWidth;
		}

		internal override int ContentHeight()
		{
			int perLine = Math.Max(1, LayoutWidth() / CharWidth);
			return text.Split('\n').Sum(line => Math.Max(1, (line.Length + perLine - 1) / perLine)) * LineHeight;
		}

		public void SetTextColor(ColorStateList colors)
		{
			TextColors = colors;
		}

		public void SetTextColor(Android.Graphics.Color color)
		{
			TextColors = new ColorStateList(color.ToArgb());
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
			Focusable = true;
		}

		public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Focusable = true;
		}

		/// <summary>
		/// Empty body: Android's selectAll selects all of the field's text, but in this stub the
		/// call changes nothing.
		/// </summary>
		public void SelectAll()
		{
		}

		/// <summary>
		/// Empty body: Android moves the cursor to the index, and throws if the index lies outside
		/// the text. This stub neither moves anything nor checks the index.
		/// </summary>
		public void SetSelection(int index)
		{
		}
	}

	// An edit field that offers the adapter's items as completions of the typed text.
	public class AutoCompleteTextView : EditText
	{
		public AutoCompleteTextView(Context context) : base(context)
		{
		}

		public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// The adapter is only stored here. Android filters it and shows a drop-down of completions
		/// as the user types; in this stub, typing neither filters the adapter nor offers
		/// completions.
		/// </summary>
		public IListAdapter Adapter { get; set; }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
			Clickable = true;
		}

		public Button(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Clickable = true;
		}
	}

	public abstract class CompoundButton : Button
	{
		private bool isChecked;

		protected CompoundButton(Context context) : base(context)
		{
		}

		protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		// CheckedChange fires only when the state really changes.
		public bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value)
				{
					return;
				}
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		internal void SetCheckedSilently(bool value)
		{
			isChecked = value;
		}

		public void Toggle()
		{
			Checked = !Checked;
		}

		// A tap toggles the button, then runs the click listener.
		public override bool PerformClick()
		{
			Toggle();
			base.PerformClick();
			// This stub always returns true. Android returns whether a click listener handled the
			// click, so a button with no listener gives false there.
			return true;
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context)
		{
		}

		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context)
		{
		}

		public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		// A tap on a radio button only checks it.
		public override bool PerformClick()
		{
			if (!Checked)
			{
				Checked = true;
			}
			// Android runs the click listener after checking a radio button. This override never
			// calls base.PerformClick, so in this stub a tap on a radio button raises no Click
			// event.
			return true;
		}
	}

	public class ImageView : View
	{
		public ImageView(Context context) : base(context)
		{
		}

		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		internal int ImageResource { get; private set; }

		public void SetImageResource(int resId)
		{
			ImageResource = resId;
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context)
		{
			Clickable = true;
		}

		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Clickable = true;
		}
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context)
		{
		}

		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Android clamps the progress to the range from zero to Max. This stub stores any value as
		/// given, so Progress can be negative or greater than Max.
		/// </summary>
		public int Progress { get; set; }

		public int Max { get; set; } = 100;
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}

		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		// android:orientation; a LinearLayout is horizontal unless the layout says vertical.
		internal bool Vertical { get; set; }

		internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
		{
			return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height, float weight)
		{
			return new LayoutParams(width, height, weight);
		}

		// The children stand one below the other (vertical) or side by side.
		internal override int ContentHeight()
		{
			return Vertical ? Children.Sum(c => c.LayoutHeight()) : base.ContentHeight();
		}

		internal override int[] ChildPlace(View child)
		{
			IEnumerable<View> before = Children.TakeWhile(c => c != child);
			return Vertical ? new[] { 0, before.Sum(c => c.LayoutHeight()) } : new[] { before.Sum(c => c.LayoutWidth()), 0 };
		}

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(int width, int height, float weight) : base(width, height)
			{
				Weight = weight;
			}

			public float Weight { get; set; }
		}
	}

	public class TableLayout : LinearLayout
	{
		public TableLayout(Context context) : base(context)
		{
			Vertical = true;
		}

		public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Vertical = true;
		}
	}

	public class TableRow : LinearLayout
	{
		public TableRow(Context context) : base(context)
		{
		}

		public TableRow(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context)
		{
		}

		public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}

	#region adapters

	public interface IAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter
	{
	}

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		internal event EventHandler Changed;

		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return GetView(position, convertView, parent);
		}

		public virtual void NotifyDataSetChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position)
		{
			return Java.Lang.Object.Wrap(this[position]);
		}
	}

	// Shows each item's text (ToString) in the given layout's TextView (android.R.id.text1 for the
	// framework layouts).
	public abstract class ArrayAdapter : BaseAdapter
	{
		internal ArrayAdapter()
		{
		}

		internal abstract object ItemAt(int position);

		public override Java.Lang.Object GetItem(int position)
		{
			return Java.Lang.Object.Wrap(ItemAt(position));
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		private readonly List<T> items = new List<T>();
		private readonly Context context;
		private readonly int resource;
		private int dropDownResource;

		public ArrayAdapter(Context context, int textViewResourceId)
		{
			this.context = context;
			resource = textViewResourceId;
			dropDownResource = textViewResourceId;
		}

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : this(context, textViewResourceId)
		{
			items.AddRange(objects);
		}

		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId)
		{
			items.AddRange(objects);
		}

		public Context Context => context;

		public override int Count => items.Count;

		public void Add(T item)
		{
			items.Add(item);
			NotifyDataSetChanged();
		}

		public void AddAll(ICollection<T> collection)
		{
			items.AddRange(collection);
			NotifyDataSetChanged();
		}

		public void Insert(T item, int index)
		{
			items.Insert(index, item);
			NotifyDataSetChanged();
		}

		public void Remove(T item)
		{
			items.Remove(item);
			NotifyDataSetChanged();
		}

		public void Clear()
		{
			items.Clear();
			NotifyDataSetChanged();
		}

		public new T GetItem(int position)
		{
			return items[position];
		}

		public int GetPosition(T item)
		{
			return items.IndexOf(item);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public void SetDropDownViewResource(int resource)
		{
			dropDownResource = resource;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return CreateView(resource, position, convertView, parent);
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return CreateView(dropDownResource, position, convertView, parent);
		}

		private View CreateView(int layout, int position, View convertView, ViewGroup parent)
		{
			View view = convertView ?? LayoutInflater.From(context).Inflate(layout, parent, false);
			// Android requires the layout to be a TextView itself when the adapter is built with
			// only a layout id, and throws otherwise. This stub instead falls back to the child
			// with the id text1.
			TextView text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
			text.Text = items[position]?.ToString() ?? string.Empty;
			return view;
		}

		internal override object ItemAt(int position)
		{
			return items[position];
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		public const int InvalidPosition = -1;

		protected AdapterView(Context context) : base(context)
		{
		}

		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public event EventHandler<NothingSelectedEventArgs> NothingSelected;

		internal abstract IAdapter RawAdapter { get; }

		public int Count => RawAdapter?.Count ?? 0;

		internal bool PerformItemClick(int position)
		{
			if (ItemClick == null)
			{
				return false;
			}
			View view = RawAdapter.GetView(position, null, this);
			ItemClick(this, new ItemClickEventArgs(this, view, position, RawAdapter.GetItemId(position)));
			return true;
		}

		internal void RaiseItemSelected(int position)
		{
			if (position == InvalidPosition)
			{
				NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
			}
			else
			{
				ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, RawAdapter.GetItemId(position)));
			}
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }

			public View View { get; }

			public int Position { get; }

			public long Id { get; }
		}

		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }

			public View View { get; }

			public int Position { get; }

			public long Id { get; }
		}

		public class NothingSelectedEventArgs : EventArgs
		{
			public NothingSelectedEventArgs(AdapterView parent)
			{
				Parent = parent;
			}

			public AdapterView Parent { get; }
		}
	}

	public class ListView : AdapterView
	{
		private IListAdapter adapter;

		public ListView(Context context) : base(context)
		{
		}

		public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public IListAdapter Adapter
		{
			get => adapter;
			set => adapter = value;
		}

		internal override IAdapter RawAdapter => adapter;
	}

	// A spinner keeps one selected position. When the selection changes (the app sets it, the user
	// picks an item, or the first item is taken when the adapter gets items), ItemSelected follows
	// on the main thread, as after Android's next layout pass.
	public class Spinner : AdapterView
	{
		private ISpinnerAdapter adapter;
		private int selected = InvalidPosition;
		private int reported = InvalidPosition;
		private bool reportPending;

		public Spinner(Context context) : base(context)
		{
			Focusable = false;
		}

		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ISpinnerAdapter Adapter
		{
			get => adapter;
			set
			{
				if (adapter is BaseAdapter oldBase)
				{
					oldBase.Changed -= AdapterChanged;
				}
				adapter = value;
				if (adapter is BaseAdapter newBase)
				{
					newBase.Changed += AdapterChanged;
				}
				selected = InvalidPosition;
				reported = InvalidPosition;
				AdapterChanged(this, EventArgs.Empty);
			}
		}

		internal override IAdapter RawAdapter => adapter;

		public int SelectedItemPosition => selected;

		public Java.Lang.Object SelectedItem => selected == InvalidPosition ? null : adapter.GetItem(selected);

		public long SelectedItemId => selected == InvalidPosition ? long.MinValue : adapter.GetItemId(selected);

		public void SetSelection(int position)
		{
			if (adapter == null || position < 0 || position >= adapter.Count)
			{
				return;
			}
			selected = position;
			ScheduleReport();
		}

		private void AdapterChanged(object sender, EventArgs e)
		{
			int count = adapter?.Count ?? 0;
			if (count == 0)
			{
				selected = InvalidPosition;
			}
			else if (selected == InvalidPosition || selected >= count)
			{
				selected = 0;
			}
			ScheduleReport();
		}

		private void ScheduleReport()
		{
			if (reportPending)
			{
				return;
			}
			reportPending = true;
			MainLoop.Post(() =>
			{
				reportPending = false;
				if (selected != reported)
				{
					reported = selected;
					RaiseItemSelected(selected);
				}
			});
		}

		internal string ItemText(int position)
		{
			View view = adapter.GetDropDownView(position, null, this);
			return (view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1))?.Text ?? adapter.GetItem(position)?.ToString() ?? string.Empty;
		}
	}

	#endregion

	public interface IFilterable
	{
		Filter Filter { get; }
	}

	// Filters on a background thread and publishes the results on the main thread.
	public abstract class Filter : Java.Lang.Object
	{
		protected abstract FilterResults PerformFiltering(ICharSequence constraint);

		protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

		public void InvokeFilter(ICharSequence constraint)
		{
			// Android cancels filtering requests that have not yet run when a new one comes in, so
			// only the latest is published. In this stub every call filters and publishes on its
			// own, and the results can arrive in any order.
			MainLoop.RunInBackground(() =>
			{
				FilterResults results = PerformFiltering(constraint);
				MainLoop.Post(() => PublishResults(constraint, results));
			});
		}

		public void InvokeFilter(string constraint)
		{
			InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint));
		}

		public class FilterResults : Java.Lang.Object
		{
			public Java.Lang.Object Values { get; set; }

			public int Count { get; set; }
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1
	}

	public class Toast : Java.Lang.Object
	{
		private readonly string text;

		private Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			// The context and the duration are ignored: the shell receives only the text. Android
			// shows the toast for a short or a long time.
			return new Toast(text ?? string.Empty);
		}

		public static Toast MakeText(Context context, int resId, ToastLength duration)
		{
			return new Toast(context.GetString(resId));
		}

		public static Toast MakeText(Context context, ICharSequence text, ToastLength duration)
		{
			return new Toast(text?.ToString() ?? string.Empty);
		}

		public void Show()
		{
			Device.ShowToast(text);
		}
	}
}

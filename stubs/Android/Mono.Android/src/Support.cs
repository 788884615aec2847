// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the support
// library widgets (Android.Support.V7.Widget). A RecyclerView binds one view holder per row of its
// adapter when it lays out (before a screen is printed or a row is tapped), after the adapter
// reported a change.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
	public class RecyclerView : ViewGroup
	{
		private readonly List<ViewHolder> holders = new List<ViewHolder>();
		private Adapter adapter;
		private bool dirty;

		public RecyclerView(Context context) : base(context)
		{
		}

		public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public LayoutManager GetLayoutManager()
		{
			return layoutManager;
		}

		private LayoutManager layoutManager;

		public void SetLayoutManager(LayoutManager layout)
		{
			layoutManager = layout;
			layout.Recycler = this;
			dirty = true;
		}

		// All rows are laid out here, so every row is in view already.
		public void ScrollToPosition(int position)
		{
		}

		public Adapter GetAdapter()
		{
			return adapter;
		}

		public void SetAdapter(Adapter adapter)
		{
			if (this.adapter != null)
			{
				this.adapter.Observer = null;
			}
			this.adapter = adapter;
			if (adapter != null)
			{
				adapter.Observer = this;
			}
			RemoveAllViews();
			holders.Clear();
			dirty = true;
		}

		internal void MarkDirty()
		{
			dirty = true;
		}

		// Creates or reuses a holder for each row and binds it, as a layout pass does. Nothing is
		// shown without a layout manager.
		internal IList<ViewHolder> Layout()
		{
			if (!dirty)
			{
				return holders;
			}
			dirty = false;
			int count = adapter == null || layoutManager == null ? 0 : adapter.ItemCount;
			for (int position = 0; position < count; position++)
			{
				int viewType = adapter.GetItemViewType(position);
				ViewHolder holder = position < holders.Count ? holders[position] : null;
				if (holder == null || holder.ItemViewType != viewType)
				{
					holder = adapter.OnCreateViewHolder(this, viewType);
					holder.ItemViewType = viewType;
					if (position < holders.Count)
					{
						RemoveView(holders[position].ItemView);
						holders[position] = holder;
					}
					else
					{
						holders.Add(holder);
					}
					if (holder.ItemView.Parent == null)
					{
						AddView(holder.ItemView, position);
					}
				}
				holder.LayoutPosition = position;
				adapter.OnBindViewHolder(holder, position);
			}
			while (holders.Count > count)
			{
				RemoveView(holders[holders.Count - 1].ItemView);
				holders.RemoveAt(holders.Count - 1);
			}
			return holders;
		}

		public abstract class Adapter : Java.Lang.Object
		{
			internal RecyclerView Observer { get; set; }

			public abstract int ItemCount { get; }

			public virtual int GetItemViewType(int position)
			{
				return 0;
			}

			public virtual long GetItemId(int position)
			{
				return -1;
			}

			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder(ViewHolder holder, int position);

			public void NotifyDataSetChanged()
			{
				Observer?.MarkDirty();
			}

			public void NotifyItemChanged(int position)
			{
				Observer?.MarkDirty();
			}

			public void NotifyItemInserted(int position)
			{
				Observer?.MarkDirty();
			}

			public void NotifyItemRemoved(int position)
			{
				Observer?.MarkDirty();
			}
		}

		public abstract class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder(View itemView)
			{
				ItemView = itemView ?? throw new ArgumentException("itemView may not be null");
			}

			public View ItemView { get; }

			public int LayoutPosition { get; internal set; } = -1;

			public int AdapterPosition => LayoutPosition;

			public int ItemViewType { get; internal set; }
		}

		public abstract class LayoutManager : Java.Lang.Object
		{
			internal RecyclerView Recycler { get; set; }

			// The row's view after a layout pass; null for a row that does not exist.
			public View FindViewByPosition(int position)
			{
				IList<ViewHolder> rows = Recycler?.Layout();
				return rows != null && position >= 0 && position < rows.Count ? rows[position].ItemView : null;
			}
		}
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public LinearLayoutManager(Context context)
		{
		}
	}

	public class CardView : FrameLayout
	{
		public CardView(Context context) : base(context)
		{
		}

		public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}
}

namespace Android.Support.V4.Content
{
	public static class ContextCompat
	{
		public static Android.Graphics.Color GetColor(Context context, int id)
		{
			return context.Resources.GetColor(id);
		}
	}
}

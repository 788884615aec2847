// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: prints what the
// device shows, one line per thing, for the device shell and the tests:
//
//   activity GlLoginActivity "Babel"
//     editTextUser EditText "" focused
//     checkBoxReloadProducts CheckBox "Reload" [ ] gone
//     spinnerX Spinner "B" (A|B|C)
//     listX RecyclerView 2 rows
//       0: tv_a="1" checkbox=[x]
//     prefConnectionType ListPreference "Connection" = "DEVELOP" (|PROD|DEVELOP) disabled
//   dialog "Save?" title="Question" [No] [Yes]
//     (views of a dialog's own layout, indented like the activity's)
//   progress "Reading online data"
//   toast "Saved"
//   note scan 123 not taken: no scanner is reading
//
// Only views with an id are listed, in layout order. Flags: gone / invisible (the view's own
// state), hidden (a parent is not visible), disabled, focused, password.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Preferences;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	/// <summary>
	/// Builds a text snapshot of the device screen: the top activity's views, then each open
	/// dialog, then the toasts and notes taken from the device. The view walk passes down whether
	/// every ancestor is visible, so a view whose parent is not shown is flagged hidden. Only views
	/// whose id has a resource name get a line, but their children are still walked. RecyclerView
	/// and ListView contents are printed as numbered rows and not walked further, and a Spinner's
	/// children are skipped. A preference list view prints its fragment's preferences in place of
	/// views.
	/// </summary>
	internal static class ScreenPrinter
	{
		public static string Print()
		{
			StringBuilder sb = new StringBuilder();
			Activity activity = Device.TopActivity;
			if (activity == null)
			{
				sb.Append("activity none\n");
			}
			else
			{
				sb.Append("activity ").Append(activity.GetType().Name).Append(' ').Append(Quote(activity.Title)).Append('\n');
				PrintChildren(sb, activity.ContentFrame, "  ", true);
			}
			foreach (Dialog dialog in Device.Dialogs)
			{
				PrintDialog(sb, dialog);
			}
			foreach (string toast in Device.TakeToasts())
			{
				sb.Append("toast ").Append(Quote(toast)).Append('\n');
			}
			foreach (string note in Device.TakeNotes())
			{
				sb.Append("note ").Append(note.Replace("\n", " ")).Append('\n');
			}
			return sb.ToString();
		}

		private static void PrintDialog(StringBuilder sb, Dialog dialog)
		{
			if (dialog is ProgressDialog progress)
			{
				sb.Append("progress ").Append(Quote(progress.Message));
				if (progress.Title.Length > 0)
				{
					sb.Append(" title=").Append(Quote(progress.Title));
				}
				sb.Append('\n');
				return;
			}
			sb.Append("dialog");
			if (dialog is AlertDialog alert)
			{
				sb.Append(' ').Append(Quote(alert.Message));
				if (dialog.Title.Length > 0)
				{
					sb.Append(" title=").Append(Quote(dialog.Title));
				}
				if (alert.Items != null)
				{
					sb.Append(" items=(");
					for (int i = 0; i < alert.Items.Length; i++)
					{
						sb.Append(i > 0 ? "|" : string.Empty).Append(alert.CheckedItem == i ? "*" : string.Empty).Append(alert.Items[i]);
					}
					sb.Append(')');
				}
				foreach (Button button in alert.Buttons)
				{
					sb.Append(" [").Append(button.Text).Append(']');
					if (!button.Enabled)
					{
						sb.Append("(disabled)");
					}
				}
			}
			else if (dialog.Title.Length > 0)
			{
				sb.Append(" title=").Append(Quote(dialog.Title));
			}
			sb.Append('\n');
			PrintChildren(sb, dialog.ContentFrame, "  ", true);
		}

		private static void PrintChildren(StringBuilder sb, ViewGroup group, string indent, bool shown)
		{
			foreach (View child in group.Children)
			{
				PrintView(sb, child, indent, shown);
			}
		}

		private static void PrintView(StringBuilder sb, View view, string indent, bool parentShown)
		{
			bool shown = parentShown && view.Visibility == ViewStates.Visible;
			if (view is PreferenceListView prefs)
			{
				PrintPreferences(sb, prefs.Fragment, indent);
				return;
			}
			string name = IdName(view.Id);
			if (name != null)
			{
				sb.Append(indent).Append(name).Append(' ').Append(TypeName(view));
				AppendState(sb, view);
				AppendFlags(sb, view, parentShown);
				sb.Append('\n');
			}
			if (view is RecyclerView recycler)
			{
				IList<RecyclerView.ViewHolder> rows = recycler.Layout();
				if (name == null)
				{
					sb.Append(indent).Append("RecyclerView ").Append(rows.Count).Append(" rows\n");
				}
				for (int i = 0; i < rows.Count; i++)
				{
					sb.Append(indent).Append("  ").Append(i).Append(':').Append(RowText(rows[i].ItemView)).Append('\n');
				}
				return;
			}
			if (view is ListView list && list.Adapter != null)
			{
				for (int i = 0; i < list.Adapter.Count; i++)
				{
					View row = list.Adapter.GetView(i, null, list);
					sb.Append(indent).Append("  ").Append(i).Append(':').Append(row is TextView t && IdName(t.Id) == null ? " " + Quote(t.Text) : RowText(row)).Append('\n');
				}
				return;
			}
			if (view is ViewGroup group && !(view is Spinner))
			{
				PrintChildren(sb, group, indent, shown);
			}
		}

		private static void AppendState(StringBuilder sb, View view)
		{
			switch (view)
			{
				case CompoundButton compound:
					sb.Append(' ').Append(Quote(compound.Text)).Append(compound.Checked ? " [x]" : " [ ]");
					break;
				case TextView text:
					sb.Append(' ').Append(Quote(text.Text));
					if (text.Text.Length == 0 && !string.IsNullOrEmpty(text.Hint))
					{
						sb.Append(" hint=").Append(Quote(text.Hint));
					}
					break;
				case Spinner spinner:
					int selected = spinner.SelectedItemPosition;
					int count = spinner.Adapter?.Count ?? 0;
					sb.Append(' ').Append(Quote(selected >= 0 ? spinner.ItemText(selected) : string.Empty));
					sb.Append(" (");
					for (int i = 0; i < count; i++)
					{
						sb.Append(i > 0 ? "|" : string.Empty).Append(spinner.ItemText(i));
					}
					sb.Append(')');
					break;
				case RecyclerView recycler:
					sb.Append(' ').Append(recycler.Layout().Count).Append(" rows");
					break;
				case ListView list:
					sb.Append(' ').Append(list.Count).Append(" rows");
					break;
			}
		}

		private static void AppendFlags(StringBuilder sb, View view, bool parentShown)
		{
			if (view.Visibility == ViewStates.Gone)
			{
				sb.Append(" gone");
			}
			else if (view.Visibility == ViewStates.Invisible)
			{
				sb.Append(" invisible");
			}
			else if (!parentShown)
			{
				sb.Append(" hidden");
			}
			if (!view.Enabled)
			{
				sb.Append(" disabled");
			}
			if (view.IsFocused)
			{
				sb.Append(" focused");
			}
			if (view is TextView text && text.IsPassword)
			{
				sb.Append(" password");
			}
		}

		// A row as id="text" pairs of its visible views.
		private static string RowText(View row)
		{
			StringBuilder sb = new StringBuilder();
			AppendRow(sb, row);
			return sb.ToString();
		}

		private static void AppendRow(StringBuilder sb, View view)
		{
			if (view.Visibility != ViewStates.Visible)
			{
				return;
			}
			string name = IdName(view.Id);
			if (name != null)
			{
				if (view is CompoundButton compound)
				{
					sb.Append(' ').Append(name).Append('=').Append(compound.Checked ? "[x]" : "[ ]");
				}
				else if (view is TextView text)
				{
					sb.Append(' ').Append(name).Append('=').Append(Quote(text.Text));
				}
			}
			if (view is ViewGroup group)
			{
				foreach (View child in group.Children)
				{
					AppendRow(sb, child);
				}
			}
		}

		private static void PrintPreferences(StringBuilder sb, PreferenceFragment fragment, string indent)
		{
			if (fragment.PreferenceScreen == null)
			{
				return;
			}
			foreach (Preference preference in fragment.PreferenceScreen.All())
			{
				if (preference is PreferenceGroup)
				{
					sb.Append(indent).Append("category ").Append(Quote(preference.Title)).Append('\n');
					continue;
				}
				sb.Append(indent).Append(preference.Key ?? "-").Append(' ').Append(preference.GetType().Name).Append(' ').Append(Quote(preference.Title));
				if (preference.DisplayValue != null)
				{
					sb.Append(" = ").Append(preference is CheckBoxPreference ? preference.DisplayValue : Quote(preference.DisplayValue));
				}
				if (preference is ListPreference list)
				{
					sb.Append(" (").Append(string.Join("|", list.GetEntries())).Append(')');
				}
				if (!string.IsNullOrEmpty(preference.Summary))
				{
					sb.Append(" summary=").Append(Quote(preference.Summary));
				}
				if (!preference.Enabled)
				{
					sb.Append(" disabled");
				}
				sb.Append('\n');
			}
		}

		internal static string IdName(int id)
		{
			if (id == View.NoId)
			{
				return null;
			}
			string name = AppResources.NameOf("Id", id);
			if (name != null)
			{
				return name;
			}
			return id == Android.Resource.Id.Text1 ? "android:text1" : null;
		}

		private static string TypeName(View view)
		{
			return view.GetType().Name;
		}

		internal static string Quote(string text)
		{
			return "\"" + (text ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", string.Empty).Replace("\n", "\\n") + "\"";
		}
	}
}

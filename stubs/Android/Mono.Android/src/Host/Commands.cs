// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the user's touches
// and keys, as the device shell's commands (run on the main thread):
//   type ID TEXT      focus the field ID and replace its text (or enter TEXT into the preference ID)
//   click ID          tap the view ID (a check box or radio button toggles as on a tap)
//   check ID [on|off] tap the check box ID (or preference ID); with on/off only when it differs
//   select ID TEXT    pick the item TEXT in the spinner ID (or the entry TEXT of a list preference)
//   row ID N [CHILD]  tap row N (from 0) of the list ID, or the view CHILD inside that row (a text
//                     field gets the focus, and a following type of its id goes there)
//   draw ID x,y x,y ... move a finger over the view ID through the points (in the view's pixels,
//                     from its top left): down at the first, moves, up at the last
//   dialog TEXT       press the button (or list item) TEXT of the topmost dialog
//   back              the back key: cancels a cancelable dialog, else goes to the activity
// Views are looked up in the open dialogs (topmost first), then in the activity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Preferences;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	internal static class Commands
	{
		public static void Run(string verb, string args)
		{
			switch (verb)
			{
				case "type":
					Type(args);
					break;
				case "click":
					Click(args);
					break;
				case "check":
					Check(args);
					break;
				case "select":
					Select(args);
					break;
				case "row":
					Row(args);
					break;
				case "draw":
					Draw(args);
					break;
				case "dialog":
					PressDialog(args);
					break;
				case "back":
					Back();
					break;
				default:
					throw new CommandException("unknown command " + verb);
			}
		}

		private static string[] Split(string args, int count)
		{
			string[] parts = args.Split(new[] { ' ' }, count);
			if (parts[0].Length == 0)
			{
				throw new CommandException("missing view id");
			}
			return parts;
		}

		private static void Type(string args)
		{
			string[] parts = Split(args, 2);
			string text = parts.Length > 1 ? parts[1] : string.Empty;
			if (FindPreference(parts[0]) is EditTextPreference edit)
			{
				Usable(edit);
				edit.ChangeByUser(text);
				return;
			}
			// Of fields sharing an id (one in each list row) the one the user tapped, which has the focus, takes the text.
			View focused = Device.Dialogs.Count == 0 ? Device.TopActivity?.CurrentFocus : null;
			TextView view = (focused != null && focused.Id == AppResources.IdOf("Id", parts[0]) ? focused : Find(parts[0])) as TextView ?? throw new CommandException(parts[0] + " is not a text field");
			Usable(view);
			if (!(view is EditText))
			{
				throw new CommandException(parts[0] + " is not editable");
			}
			view.RequestFocus();
			view.Text = text;
		}

		private static void Click(string args)
		{
			View view = Find(Split(args, 2)[0]);
			Usable(view);
			if (!view.PerformClick() && !(view is CompoundButton))
			{
				throw new CommandException(args + " does not react to a tap");
			}
		}

		private static void Check(string args)
		{
			string[] parts = Split(args, 2);
			string wanted = parts.Length > 1 ? parts[1].Trim() : null;
			if (FindPreference(parts[0]) is CheckBoxPreference pref)
			{
				Usable(pref);
				if (wanted == null || pref.Checked != (wanted == "on"))
				{
					pref.ChangeByUser(!pref.Checked);
				}
				return;
			}
			CompoundButton box = Find(parts[0]) as CompoundButton ?? throw new CommandException(parts[0] + " is not a check box");
			Usable(box);
			if (wanted == null || box.Checked != (wanted == "on"))
			{
				box.PerformClick();
			}
		}

		private static void Select(string args)
		{
			string[] parts = Split(args, 2);
			string choice = parts.Length > 1 ? parts[1] : string.Empty;
			if (FindPreference(parts[0]) is ListPreference list)
			{
				Usable(list);
				string value = list.ValueFor(choice) ?? throw new CommandException(parts[0] + " has no entry " + choice);
				list.ChangeByUser(value);
				return;
			}
			Spinner spinner = Find(parts[0]) as Spinner ?? throw new CommandException(parts[0] + " is not a spinner");
			Usable(spinner);
			int count = spinner.Adapter?.Count ?? 0;
			for (int i = 0; i < count; i++)
			{
				if (spinner.ItemText(i) == choice)
				{
					spinner.SetSelection(i);
					return;
				}
			}
			throw new CommandException(parts[0] + " has no item " + choice);
		}

		private static void Row(string args)
		{
			string[] parts = Split(args, 3);
			if (parts.Length < 2 || !int.TryParse(parts[1], out int row))
			{
				throw new CommandException("row needs a list id and a row number");
			}
			View view = Find(parts[0]);
			Usable(view);
			if (view is RecyclerView recycler)
			{
				IList<RecyclerView.ViewHolder> holders = recycler.Layout();
				if (row < 0 || row >= holders.Count)
				{
					throw new CommandException(parts[0] + " has no row " + row);
				}
				View target = holders[row].ItemView;
				if (parts.Length > 2)
				{
					target = FindByName(target, parts[2]) ?? throw new CommandException("row " + row + " of " + parts[0] + " has no view " + parts[2]);
					Usable(target);
				}
				// A tap on a text field focuses it.
				if (!target.PerformClick() && !(target is CompoundButton) && !(target is EditText && target.RequestFocus()))
				{
					throw new CommandException("row " + row + " of " + parts[0] + " does not react to a tap");
				}
			}
			else if (view is ListView list)
			{
				if (row < 0 || row >= list.Count)
				{
					throw new CommandException(parts[0] + " has no row " + row);
				}
				list.PerformItemClick(row);
			}
			else
			{
				throw new CommandException(parts[0] + " is not a list");
			}
		}

		// Each point is one touch event, as the finger reports it; a view that does not take the
		// down gets none of the rest of the gesture.
		private static void Draw(string args)
		{
			string[] parts = args.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 2)
			{
				throw new CommandException("draw needs a view id and points x,y");
			}
			View view = Find(parts[0]);
			Usable(view);
			List<float[]> points = new List<float[]>();
			foreach (string point in parts.Skip(1))
			{
				string[] xy = point.Split(',');
				if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
				{
					throw new CommandException("bad point " + point);
				}
				if (x < 0 || y < 0 || x >= view.Width || y >= view.Height)
				{
					throw new CommandException(point + " is outside " + parts[0] + " (" + view.Width + " x " + view.Height + ")");
				}
				points.Add(new[] { x, y });
			}
			for (int i = 0; i < points.Count; i++)
			{
				MotionEventActions action = i == 0 ? MotionEventActions.Down : i == points.Count - 1 ? MotionEventActions.Up : MotionEventActions.Move;
				if (!view.OnTouchEvent(new MotionEvent(action, points[i][0], points[i][1])) && i == 0)
				{
					throw new CommandException(parts[0] + " does not react to a touch");
				}
			}
		}

		private static void PressDialog(string text)
		{
			foreach (Dialog dialog in Device.Dialogs.Reverse())
			{
				if (dialog is AlertDialog alert)
				{
					Button button = alert.Buttons.FirstOrDefault(b => b.Text == text) ?? alert.Buttons.FirstOrDefault(b => string.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase));
					if (button != null)
					{
						Usable(button);
						button.PerformClick();
						return;
					}
					int item = alert.Items == null ? -1 : Array.IndexOf(alert.Items, text);
					if (item >= 0)
					{
						alert.PressItem(item);
						return;
					}
				}
				foreach (Button button in AllViews(dialog.ContentFrame).OfType<Button>().Where(b => !(b is CompoundButton) && b.Text == text))
				{
					Usable(button);
					button.PerformClick();
					return;
				}
			}
			throw new CommandException("no dialog button " + text);
		}

		private static void Back()
		{
			Dialog top = Device.Dialogs.LastOrDefault();
			if (top != null)
			{
				if (top.Cancelable)
				{
					top.Cancel();
				}
				return;
			}
			Device.TopActivity?.OnBackPressed();
		}

		#region lookup

		private static View Find(string name)
		{
			foreach (Dialog dialog in Device.Dialogs.Reverse())
			{
				View inDialog = FindByName(dialog.ContentFrame, name);
				if (inDialog != null)
				{
					return inDialog;
				}
			}
			Activity activity = Device.TopActivity ?? throw new CommandException("no activity is shown");
			View view = FindByName(activity.ContentFrame, name) ?? throw new CommandException("no view " + name);
			// An open dialog is modal: the activity behind it takes no touches.
			if (Device.Dialogs.Count > 0)
			{
				throw new CommandException(name + " is behind a dialog");
			}
			return view;
		}

		private static View FindByName(View root, string name)
		{
			int id = name == "android:text1" ? Android.Resource.Id.Text1 : AppResources.IdOf("Id", name);
			return id == 0 ? null : root.FindViewById(id);
		}

		private static Preference FindPreference(string key)
		{
			Activity activity = Device.TopActivity;
			if (activity == null)
			{
				return null;
			}
			foreach (PreferenceListView list in AllViews(activity.ContentFrame).OfType<PreferenceListView>())
			{
				Preference preference = list.Fragment.FindPreference(key);
				if (preference != null)
				{
					return preference;
				}
			}
			return null;
		}

		private static IEnumerable<View> AllViews(View root)
		{
			yield return root;
			if (root is ViewGroup group)
			{
				foreach (View child in group.Children)
				{
					foreach (View inner in AllViews(child))
					{
						yield return inner;
					}
				}
			}
		}

		// A user can only touch what is shown and enabled.
		private static void Usable(View view)
		{
			string name = ScreenPrinter.IdName(view.Id) ?? view.GetType().Name;
			if (!view.IsShown)
			{
				throw new CommandException(name + " is not visible");
			}
			if (!view.Enabled)
			{
				throw new CommandException(name + " is disabled");
			}
		}

		private static void Usable(Preference preference)
		{
			if (!preference.Enabled)
			{
				throw new CommandException(preference.Key + " is disabled");
			}
		}

		#endregion
	}
}

// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Preferences.
// A PreferenceFragment reads the app's Resources/xml/<name>.xml; each preference keeps its value in
// the default shared preferences (<device>/shared_prefs/<package>_preferences.xml) and asks its
// change listener before a value the user enters is stored.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.Preferences
{
	/// <summary>
	/// Builds a tree of preferences from the app's XML resource and keeps each value in the default
	/// shared preferences. AddPreferencesFromResource resolves the resource to a file and creates
	/// one object per element, choosing the class by the tag's local name. It reads the android:
	/// attributes and then calls LoadValue on every preference in the tree. LoadValue takes the
	/// stored value when its key exists; otherwise a default value goes through the property
	/// setter, which writes it when the preference is Persistent and has a key. A value the user
	/// enters goes through ChangeByUser, which asks the change listener before SetValue stores it.
	/// </summary>
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			return SharedPreferences.Get(AppResources.PackageName + "_preferences");
		}
	}

	public class Preference : Java.Lang.Object
	{
		public Preference(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public string Key { get; set; }

		public string Title { get; set; }

		public string Summary { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Persistent { get; set; } = true;

		public IOnPreferenceChangeListener OnPreferenceChangeListener { get; set; }

		internal string DefaultValue { get; set; }

		protected ISharedPreferences Prefs => PreferenceManager.GetDefaultSharedPreferences(Context);

		// The value as the screen shows it; null for a plain preference.
		internal virtual string DisplayValue => null;

		internal virtual void LoadValue()
		{
		}

		// The user entered a value: the change listener may refuse it.
		internal bool ChangeByUser(object newValue)
		{
			if (OnPreferenceChangeListener != null && !OnPreferenceChangeListener.OnPreferenceChange(this, Java.Lang.Object.Wrap(newValue)))
			{
				return false;
			}
			SetValue(newValue);
			return true;
		}

		internal virtual void SetValue(object value)
		{
		}

		public interface IOnPreferenceChangeListener
		{
			bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue);
		}
	}

	public class PreferenceGroup : Preference
	{
		private readonly List<Preference> children = new List<Preference>();

		public PreferenceGroup(Context context) : base(context)
		{
		}

		internal IEnumerable<Preference> Children => children;

		internal void Add(Preference preference)
		{
			children.Add(preference);
		}

		// This group's preferences and those of its sub-groups, in order.
		internal IEnumerable<Preference> All()
		{
			foreach (Preference child in children)
			{
				yield return child;
				if (child is PreferenceGroup group)
				{
					foreach (Preference inner in group.All())
					{
						yield return inner;
					}
				}
			}
		}

		public Preference FindPreference(string key)
		{
			return All().FirstOrDefault(p => p.Key == key);
		}
	}

	public class PreferenceScreen : PreferenceGroup
	{
		public PreferenceScreen(Context context) : base(context)
		{
		}
	}

	public class PreferenceCategory : PreferenceGroup
	{
		public PreferenceCategory(Context context) : base(context)
		{
		}
	}

	public class CheckBoxPreference : Preference
	{
		private bool isChecked;

		public CheckBoxPreference(Context context) : base(context)
		{
		}

		public bool Checked
		{
			get => isChecked;
			set
			{
				isChecked = value;
				if (Persistent && Key != null)
				{
					Prefs.Edit().PutBoolean(Key, value).Commit();
				}
			}
		}

		internal override string DisplayValue => isChecked ? "[x]" : "[ ]";

		internal override void LoadValue()
		{
			if (Key != null && Prefs.Contains(Key))
			{
				isChecked = Prefs.GetBoolean(Key, false);
			}
			else if (DefaultValue != null)
			{
				Checked = DefaultValue == "true";
			}
		}

		internal override void SetValue(object value)
		{
			Checked = (bool)value;
		}
	}

	/// <summary>
	/// Here a switch derives from CheckBoxPreference, so "is CheckBoxPreference" checks also match
	/// switches, for example where the screen print shows the value unquoted. On Android,
	/// SwitchPreference and CheckBoxPreference are siblings under TwoStatePreference.
	/// </summary>
	public class SwitchPreference : CheckBoxPreference
	{
		public SwitchPreference(Context context) : base(context)
		{
		}
	}

	public class EditTextPreference : Preference
	{
		private string text;

		public EditTextPreference(Context context) : base(context)
		{
		}

		public string Text
		{
			get => text;
			set
			{
				text = value;
				if (Persistent && Key != null)
				{
					Prefs.Edit().PutString(Key, value).Commit();
				}
			}
		}

		internal override string DisplayValue => text ?? string.Empty;

		internal override void LoadValue()
		{
			if (Key != null && Prefs.Contains(Key))
			{
				text = Prefs.GetString(Key, null);
			}
			else if (DefaultValue != null)
			{
				Text = DefaultValue;
			}
		}

		internal override void SetValue(object value)
		{
			Text = (string)value;
		}
	}

	public class ListPreference : Preference
	{
		private string value;
		private string[] entries = new string[0];
		private string[] entryValues = new string[0];

		public ListPreference(Context context) : base(context)
		{
		}

		public string Value
		{
			get => value;
			set
			{
				this.value = value;
				if (Persistent && Key != null)
				{
					Prefs.Edit().PutString(Key, value).Commit();
				}
			}
		}

		public string Entry
		{
			get
			{
				int index = Array.IndexOf(entryValues, value);
				return index >= 0 && index < entries.Length ? entries[index] : null;
			}
		}

		public void SetEntries(string[] entries)
		{
			this.entries = entries ?? new string[0];
		}

		public void SetEntryValues(string[] entryValues)
		{
			this.entryValues = entryValues ?? new string[0];
		}

		public string[] GetEntries()
		{
			return entries;
		}

		public string[] GetEntryValues()
		{
			return entryValues;
		}

		internal override string DisplayValue => value ?? string.Empty;

		// The choice the user picks: by its shown entry or by its value.
		internal string ValueFor(string choice)
		{
			int index = Array.IndexOf(entries, choice);
			if (index >= 0 && index < entryValues.Length)
			{
				return entryValues[index];
			}
			return Array.IndexOf(entryValues, choice) >= 0 ? choice : null;
		}

		internal override void LoadValue()
		{
			if (Key != null && Prefs.Contains(Key))
			{
				value = Prefs.GetString(Key, null);
			}
			else if (DefaultValue != null)
			{
				Value = DefaultValue;
			}
		}

		internal override void SetValue(object value)
		{
			Value = (string)value;
		}
	}

	public class PreferenceFragment : Fragment
	{
		public PreferenceScreen PreferenceScreen { get; private set; }

		public void AddPreferencesFromResource(int preferencesResId)
		{
			string name = AppResources.NameOf("Xml", preferencesResId) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + preferencesResId.ToString("x"));
			string file = AppResources.FindFile("xml", name) ?? throw new Android.Content.Res.Resources.NotFoundException("xml/" + name);
			XElement root = XDocument.Load(file).Root;
			if (PreferenceScreen == null)
			{
				PreferenceScreen = new PreferenceScreen(Activity);
			}
			AddChildren(PreferenceScreen, root);
			foreach (Preference preference in PreferenceScreen.All())
			{
				preference.LoadValue();
			}
		}

		private void AddChildren(PreferenceGroup group, XElement element)
		{
			foreach (XElement child in element.Elements())
			{
				Preference preference = Create(child.Name.LocalName);
				string Attr(string attr) => AppResources.Resolve((string)child.Attribute(AppResources.AndroidNs + attr));
				preference.Key = (string)child.Attribute(AppResources.AndroidNs + "key");
				preference.Title = Attr("title");
				preference.Summary = Attr("summary");
				preference.DefaultValue = Attr("defaultValue");
				preference.Enabled = Attr("enabled") != "false";
				preference.Persistent = Attr("persistent") != "false";
				if (preference is ListPreference list)
				{
					string entries = (string)child.Attribute(AppResources.AndroidNs + "entries");
					string values = (string)child.Attribute(AppResources.AndroidNs + "entryValues");
					if (entries != null)
					{
						list.SetEntries(AppResources.GetStringArray(entries.Substring(entries.IndexOf('/') + 1)));
					}
					if (values != null)
					{
						list.SetEntryValues(AppResources.GetStringArray(values.Substring(values.IndexOf('/') + 1)));
					}
				}
				group.Add(preference);
				if (preference is PreferenceGroup inner)
				{
					AddChildren(inner, child);
				}
			}
		}

		private Preference Create(string tag)
		{
			switch (tag)
			{
				case "PreferenceScreen":
					return new PreferenceScreen(Activity);
				case "PreferenceCategory":
					return new PreferenceCategory(Activity);
				case "CheckBoxPreference":
					return new CheckBoxPreference(Activity);
				case "SwitchPreference":
					return new SwitchPreference(Activity);
				case "EditTextPreference":
					return new EditTextPreference(Activity);
				case "ListPreference":
					return new ListPreference(Activity);
				// A tag this switch does not know becomes a plain Preference that shows no value
				// in this stub. Android's inflater throws when a tag names no known class.
				default:
					return new Preference(Activity);
			}
		}

		public Preference FindPreference(string key)
		{
			return PreferenceScreen?.FindPreference(key);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return new PreferenceListView(Activity, this);
		}
	}

	// The list a preference fragment shows; the screen print and the shell's commands reach the
	// preferences through it.
	internal sealed class PreferenceListView : View
	{
		public PreferenceListView(Context context, PreferenceFragment fragment) : base(context)
		{
			Fragment = fragment;
		}

		public PreferenceFragment Fragment { get; }
	}
}

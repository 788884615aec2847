// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the app's packaged
// resources. The ids come from the app's Resource class (generated at build time from Resources/),
// the contents from the Resources/, Assets/ and Properties/AndroidManifest.xml files that the build
// copies next to the app assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Android.Host
{
	public static class AppResources
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		// Resource class kind (Id, Layout, String, ...) -> name -> value, and back.
		private static readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
		private static readonly Dictionary<string, Dictionary<int, string>> byValue = new Dictionary<string, Dictionary<int, string>>();
		// values folder qualifier ("" or "de" or "de-rAT") -> kind (string, color, ...) -> name -> element.
		private static readonly Dictionary<string, Dictionary<string, Dictionary<string, XElement>>> values = new Dictionary<string, Dictionary<string, Dictionary<string, XElement>>>();

		public static string AppFolder { get; private set; }

		public static string ResourcesFolder => Path.Combine(AppFolder, "Resources");

		public static string AssetsFolder => Path.Combine(AppFolder, "Assets");

		public static Type ResourceClass { get; private set; }

		public static XElement Manifest { get; private set; }

		public static string PackageName => (string)Manifest?.Attribute("package") ?? string.Empty;

		internal static void Load(Assembly app, string appFolder)
		{
			AppFolder = appFolder;
			byName.Clear();
			byValue.Clear();
			values.Clear();

			ResourceClass = FindResourceClass(app);
			if (ResourceClass != null)
			{
				foreach (Type kind in ResourceClass.GetNestedTypes())
				{
					Dictionary<string, int> names = new Dictionary<string, int>();
					Dictionary<int, string> ids = new Dictionary<int, string>();
					foreach (FieldInfo field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
					{
						if (field.FieldType == typeof(int))
						{
							int id = (int)field.GetValue(null);
							names[field.Name] = id;
							if (!ids.ContainsKey(id))
							{
								ids[id] = field.Name;
							}
						}
					}
					byName[kind.Name] = names;
					byValue[kind.Name] = ids;
				}
			}

			if (Directory.Exists(ResourcesFolder))
			{
				foreach (string dir in Directory.GetDirectories(ResourcesFolder, "values*"))
				{
					string folder = Path.GetFileName(dir);
					string qualifier = folder.Length > 6 ? folder.Substring(7) : string.Empty;
					foreach (string file in Directory.GetFiles(dir, "*.xml"))
					{
						XElement root = XDocument.Load(file).Root;
						foreach (XElement e in root.Elements())
						{
							string kind = e.Name.LocalName;
							if (kind == "item" && e.Attribute("type") != null)
							{
								kind = (string)e.Attribute("type");
							}
							if (kind == "string-array" || kind == "integer-array")
							{
								kind = "array";
							}
							string name = (string)e.Attribute("name");
							if (name == null)
							{
								continue;
							}
							if (!values.TryGetValue(qualifier, out var kinds))
							{
								values[qualifier] = kinds = new Dictionary<string, Dictionary<string, XElement>>();
							}
							if (!kinds.TryGetValue(kind, out var entries))
							{
								kinds[kind] = entries = new Dictionary<string, XElement>();
							}
							entries[name] = e;
						}
					}
				}
			}

			string manifest = Path.Combine(appFolder, "Properties", "AndroidManifest.xml");
			Manifest = File.Exists(manifest) ? XDocument.Load(manifest).Root : null;
		}

		private static Type FindResourceClass(Assembly app)
		{
			foreach (Android.Runtime.ResourceDesignerAttribute designer in app.GetCustomAttributes(typeof(Android.Runtime.ResourceDesignerAttribute), false))
			{
				if (designer.IsApplication)
				{
					Type type = app.GetType(designer.FullName);
					if (type != null)
					{
						return type;
					}
				}
			}
			Type[] types;
			try
			{
				types = app.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				types = ex.Types.Where(t => t != null).ToArray();
			}
			return types.FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
		}

		// The name of a resource id of the given kind ("Layout", "Id", "String", ...), or null.
		public static string NameOf(string kind, int id)
		{
			if (byValue.TryGetValue(kind, out var ids) && ids.TryGetValue(id, out string name))
			{
				return name;
			}
			return null;
		}

		// The id of a named resource of the given kind, or 0 when the app has none.
		public static int IdOf(string kind, string name)
		{
			if (byName.TryGetValue(kind, out var names))
			{
				if (names.TryGetValue(name, out int id))
				{
					return id;
				}
				// Xamarin keeps the file name's case in field names; resource references are lower case.
				foreach (var pair in names)
				{
					if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
					{
						return pair.Value;
					}
				}
			}
			return 0;
		}

		// Resources.GetIdentifier: defType is the resource type as in XML (string, id, layout, ...).
		internal static int Identifier(string name, string defType)
		{
			string kind = defType;
			int slash = name.IndexOf('/');
			if (slash >= 0)
			{
				kind = name.Substring(0, slash).TrimStart('@');
				name = name.Substring(slash + 1);
			}
			int colon = (kind ?? string.Empty).IndexOf(':');
			if (colon >= 0)
			{
				kind = kind.Substring(colon + 1);
			}
			switch (kind)
			{
				case "attr":
					kind = "Attribute";
					break;
				case "dimen":
					kind = "Dimension";
					break;
				case "bool":
					kind = "Boolean";
					break;
				case "anim":
					kind = "Animation";
					break;
				default:
					kind = string.IsNullOrEmpty(kind) ? kind : char.ToUpperInvariant(kind[0]) + kind.Substring(1);
					break;
			}
			if (byName.TryGetValue(kind ?? string.Empty, out var names) && names.TryGetValue(name, out int id))
			{
				return id;
			}
			return 0;
		}

		internal static IEnumerable<KeyValuePair<string, int>> All(string kind)
		{
			return byName.TryGetValue(kind, out var names) ? names : Enumerable.Empty<KeyValuePair<string, int>>();
		}

		// The file Resources/<folder>/<name>.* (e.g. layout/GlLogin.axml), or null.
		public static string FindFile(string folder, string name)
		{
			string dir = Path.Combine(ResourcesFolder, folder);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(dir))
			{
				string fileName = Path.GetFileName(file);
				int dot = fileName.IndexOf('.');
				string baseName = dot < 0 ? fileName : fileName.Substring(0, dot);
				if (string.Equals(baseName, name, StringComparison.OrdinalIgnoreCase))
				{
					return file;
				}
			}
			return null;
		}

		// A value resource (string, color, integer, bool, dimen, array) for the current locale.
		internal static XElement FindValue(string kind, string name, Java.Util.Locale locale = null)
		{
			foreach (string qualifier in LocaleQualifiers(locale ?? Java.Util.Locale.Default))
			{
				if (values.TryGetValue(qualifier, out var kinds) && kinds.TryGetValue(kind, out var entries) && entries.TryGetValue(name, out XElement e))
				{
					return e;
				}
			}
			throw new Android.Content.Res.Resources.NotFoundException("No " + kind + " resource named " + name);
		}

		/// <summary>
		/// Only locale qualifiers are matched here, so a folder such as values-v21 or values-night
		/// is loaded under that qualifier but never selected. Android also chooses resources by API
		/// level, night mode, screen size and other qualifiers.
		/// </summary>
		private static IEnumerable<string> LocaleQualifiers(Java.Util.Locale locale)
		{
			if (locale.Language.Length > 0)
			{
				if (locale.Country.Length > 0)
				{
					yield return locale.Language + "-r" + locale.Country;
				}
				yield return locale.Language;
			}
			yield return string.Empty;
		}

		public static string GetString(int id, Java.Util.Locale locale = null)
		{
			string name = NameOf("String", id) ?? throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
			return GetString(name, locale);
		}

		internal static string GetString(string name, Java.Util.Locale locale = null)
		{
			return Unescape(FindValue("string", name, locale).Value);
		}

		internal static string[] GetStringArray(string name, Java.Util.Locale locale = null)
		{
			return FindValue("array", name, locale).Elements("item").Select(i => Resolve(Unescape(i.Value), locale)).ToArray();
		}

		internal static int GetInteger(string name)
		{
			return int.Parse(Resolve(FindValue("integer", name).Value.Trim()), CultureInfo.InvariantCulture);
		}

		internal static int GetColor(string name)
		{
			return ParseColor(Resolve(FindValue("color", name).Value.Trim()));
		}

		internal static int ParseColor(string text)
		{
			string hex = text.TrimStart('#');
			if (hex.Length == 3 || hex.Length == 4)
			{
				hex = string.Concat(hex.Select(c => new string(c, 2)));
			}
			uint argb = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (hex.Length == 6)
			{
				argb |= 0xFF000000;
			}
			return unchecked((int)argb);
		}

		// Resolves a reference like @string/name, @color/name or @integer/name in an attribute value.
		public static string Resolve(string value, Java.Util.Locale locale = null)
		{
			if (value == null || !value.StartsWith("@", StringComparison.Ordinal) || value.StartsWith("@+", StringComparison.Ordinal))
			{
				return value;
			}
			int slash = value.IndexOf('/');
			if (slash < 0)
			{
				return value;
			}
			string kind = value.Substring(1, slash - 1);
			string name = value.Substring(slash + 1);
			if (kind.StartsWith("android:", StringComparison.Ordinal))
			{
				return FrameworkString(kind.Substring(8), name) ?? value;
			}
			switch (kind)
			{
				case "string":
					return GetString(name, locale);
				case "integer":
				case "bool":
				case "dimen":
				case "color":
					return Resolve(FindValue(kind, name, locale).Value.Trim(), locale);
				default:
					return value;
			}
		}

		private static string FrameworkString(string kind, string name)
		{
			if (kind != "string")
			{
				return null;
			}
			switch (name)
			{
				case "ok":
					return "OK";
				case "cancel":
					return "Cancel";
				case "yes":
					return "Yes";
				case "no":
					return "No";
				default:
					return null;
			}
		}

		// aapt's string rules: surrounding quotes keep the text as is, \n \t \' \" \\ \@ are escapes,
		// and unquoted runs of white space collapse to one blank.
		internal static string Unescape(string raw)
		{
			StringBuilder sb = new StringBuilder();
			bool quoted = false;
			bool space = false;
			for (int i = 0; i < raw.Length; i++)
			{
				char c = raw[i];
				if (c == '"')
				{
					quoted = !quoted;
					continue;
				}
				if (c == '\\' && i + 1 < raw.Length)
				{
					char n = raw[++i];
					sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
					space = false;
					continue;
				}
				if (!quoted && char.IsWhiteSpace(c))
				{
					if (!space)
					{
						sb.Append(' ');
					}
					space = true;
					continue;
				}
				space = false;
				sb.Append(c);
			}
			return quoted ? sb.ToString() : sb.ToString().Trim();
		}

		// The id behind "@+id/name", "@id/name" or "@android:id/name", or 0.
		internal static int IdFromReference(string value)
		{
			if (value == null)
			{
				return 0;
			}
			int slash = value.IndexOf('/');
			if (slash < 0)
			{
				return 0;
			}
			string name = value.Substring(slash + 1);
			if (value.StartsWith("@android:id/", StringComparison.Ordinal))
			{
				FieldInfo field = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => string.Equals(f.Name, name.Replace("_", string.Empty), StringComparison.OrdinalIgnoreCase));
				return field == null ? 0 : (int)field.GetValue(null);
			}
			return IdOf("Id", name);
		}

		/// <summary>
		/// A missing asset throws a plain Java.IO.IOException here, while Android's
		/// AssetManager.Open throws FileNotFoundException, a subclass of it.
		/// </summary>
		public static Stream OpenAsset(string fileName)
		{
			string path = Path.Combine(AssetsFolder, fileName.Replace('/', Path.DirectorySeparatorChar));
			if (!File.Exists(path))
			{
				throw new Java.IO.IOException(fileName);
			}
			return File.OpenRead(path);
		}
	}
}

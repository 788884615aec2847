using System.Globalization;

namespace Vallalor.Babel.Interface
{
	/// <summary>
	/// Hands out the localised texts of the application by their key.
	/// </summary>
	public interface IBabelResourceManager
	{
		/// <summary>
		/// The text of the key in the active language.
		/// </summary>
		string GetString(string key);
		/// <summary>
		/// The text of the key in the given culture (used for printouts in the customer's language).
		/// </summary>
		string GetString(string key, CultureInfo culture);
		/// <summary>
		/// The text of the key in the active language, with its {0}, {1}, ... placeholders filled from args.
		/// </summary>
		string GetString(string key, params object[] args);
	}
}

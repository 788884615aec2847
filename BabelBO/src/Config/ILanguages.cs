/*
 * Maps a language to a CultureInfo and an ISO language to a connector string. It also lists the
 * languages and holds a settable active one.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.Config
{
	public interface ILanguages
	{
        CultureInfo GetCultureInfo(string language);

        string GetSapConnector(string isoLanguage);

		List<string> Langs { get; }

        string ActiveLanguage { get; set; }

        CultureInfo ActualCultureInfo { get; }

        string ActualConnector { get; }
	}
}

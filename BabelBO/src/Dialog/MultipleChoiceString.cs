/*
 * Wraps a string as a multiple-choice item and precomputes two views of it, with carriage returns
 * replaced by ", " or by "\n". Equality and hashing go by the unmodified original text.
 */
using System;

using Vallalor.Babel.BO;

namespace Vallalor.Babel.Dialog
{
	/// <summary>
	/// Summary description for MultipleChoiceString.
	/// </summary>
	public class MultipleChoiceString : IMultipleChoiceItem
	{
		string original				= string.Empty;
		string displayed			= string.Empty;
		string lineSeparated		= string.Empty;

		internal MultipleChoiceString(string original)
		{
			this.original			= original;
			this.displayed			= original.Replace("\r", ", ");
			this.lineSeparated		= original.Replace("\r", "\n");
		}

		public override string ToString()
		{
			return displayed;
		}

		public override bool Equals(object obj)
		{
			if(obj==null || !(obj is MultipleChoiceString))
				return false;

			// Two items built from the same text are equal even if created separately, so lookups
			// and de-duplication treat them as one choice.
			return this.original.Equals((obj as MultipleChoiceString).Original);
		}

		public override int GetHashCode() 
		{
			return original.GetHashCode();
		}

		public string Original
		{
			get{ return original; }
		}

		public string MultipleChoiceText
		{
			get{ return displayed; }
		}

		public string MultipleChoiceTextLineSeparated
		{
			get{ return lineSeparated; }
		}
	}
}

using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
	/// <summary>
	///		<para>Class creation date: 3 November 2009</para>
	///		<para>Implementation of IComparer&lt;IMultipleChoiceItem&gt; for sorting alphabetically ascending.</para>
	/// </summary>
	public class MultipleChoiceItemSortAscending : IComparer<IMultipleChoiceItem>
	{
		/// <summary>
		/// Null items sort before all others. Non-null items compare by MultipleChoiceText using
		/// string.CompareTo, which is culture-sensitive.
		/// </summary>
		public int Compare(IMultipleChoiceItem x, IMultipleChoiceItem y)
		{
			if (x == null)
			{
				if (y == null)
				{
					return 0;	
				}
				else
				{
					return -1;
				}
			}
			else
			{
				if (y == null)
				{
					return 1;
				}
				else
				{
					return x.MultipleChoiceText.CompareTo(y.MultipleChoiceText);
				}
			}
		}
	}
}

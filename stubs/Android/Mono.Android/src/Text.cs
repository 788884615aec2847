// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Text and
// Android.Text.Style (text change events, spannable text).
using System;
using System.Collections.Generic;
using Java.Lang;

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
			Start = start;
			BeforeCount = before;
			AfterCount = after;
		}

		public IEnumerable<char> Text { get; }

		public int Start { get; }

		public int BeforeCount { get; }

		public int AfterCount { get; }
	}

	public interface IEditable : ICharSequence
	{
	}

	internal sealed class Editable : Java.Lang.Object, IEditable
	{
		/// <summary>
		/// Fixed text with no way to change it, unlike Android's Editable, which is edited in
		/// place.
		/// </summary>
		private readonly string text;

		public Editable(string text)
		{
			this.text = text;
		}

		public int Length() => text.Length;

		public char CharAt(int index) => text[index];

		public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

		public override string ToString() => text;
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs(IEditable editable)
		{
			Editable = editable;
		}

		public IEditable Editable { get; }
	}

	[Flags]
	public enum SpanTypes
	{
		InclusiveExclusive = 17,
		InclusiveInclusive = 18,
		ExclusiveExclusive = 33,
		ExclusiveInclusive = 34
	}

	// Text with style spans; its characters are the plain string.
	public class SpannableString : Java.Lang.Object, ICharSequence
	{
		private readonly string text;
		private readonly List<Tuple<Java.Lang.Object, int, int>> spans = new List<Tuple<Java.Lang.Object, int, int>>();

		public SpannableString(string source)
		{
			text = source ?? string.Empty;
		}

		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end > text.Length || start > end)
			{
				throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
			}
			// The flags are dropped here and no member reads the spans back, whereas Android keeps
			// each span's flags and returns spans through getSpans.
			spans.Add(Tuple.Create(what, start, end));
		}

		public int Length() => text.Length;

		public char CharAt(int index) => text[index];

		public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

		public override string ToString() => text;
	}
}

namespace Android.Text.Style
{
	public class UnderlineSpan : Java.Lang.Object
	{
	}
}

// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the Java.* types the
// app uses. There is no Java VM here; a Java.Lang.Object is a plain .NET object that can also carry a
// boxed value (string, bool, int, array), which is how the Java world passes values around.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		// The value a wrapper object stands for (a string, a boxed primitive, an array); null for
		// subclasses that are objects in their own right.
		internal object value;

		public Object()
		{
		}

		internal Object(object value)
		{
			this.value = value;
		}

		public IntPtr Handle => IntPtr.Zero;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public static Object FromArray<T>(T[] array)
		{
			return array == null ? null : new Object(array);
		}

		public T[] ToArray<T>()
		{
			if (value is T[] array)
			{
				return array;
			}
			if (value is System.Collections.IEnumerable items)
			{
				List<T> list = new List<T>();
				foreach (object item in items)
				{
					list.Add((T)item);
				}
				return list.ToArray();
			}
			throw new InvalidCastException("Java object is not an array of " + typeof(T).Name);
		}

		// Wraps any .NET value as a Java object (as the binding does for adapter items and extras).
		internal static Object Wrap(object item)
		{
			if (item == null || item is Object)
			{
				return (Object)item;
			}
			if (item is string s)
			{
				return new String(s);
			}
			if (item is bool b)
			{
				return new Boolean(b);
			}
			if (item is int i)
			{
				return new Integer(i);
			}
			return new Object(item);
		}

		internal object Unwrap()
		{
			return value ?? this;
		}

		public static implicit operator Object(string value)
		{
			return value == null ? null : new String(value);
		}

		public static implicit operator Object(bool value)
		{
			return new Boolean(value);
		}

		public static implicit operator Object(int value)
		{
			return new Integer(value);
		}

		public override bool Equals(object obj)
		{
			if (value == null)
			{
				return base.Equals(obj);
			}
			if (obj is Object other)
			{
				return value.Equals(other.value);
			}
			return value.Equals(obj);
		}

		public override int GetHashCode()
		{
			return value == null ? base.GetHashCode() : value.GetHashCode();
		}

		public override string ToString()
		{
			if (value == null)
			{
				return base.ToString();
			}
			if (value is bool b)
			{
				return b ? "true" : "false";
			}
			return value.ToString();
		}
	}

	public interface ICharSequence : IDisposable, IEnumerable<char>
	{
		int Length();
		char CharAt(int index);
		string ToString();
	}

	public sealed class String : Object, ICharSequence
	{
		public String(string value) : base(value ?? string.Empty)
		{
		}

		public byte[] GetBytes()
		{
			// Java's default charset on Android is UTF-8.
			return System.Text.Encoding.UTF8.GetBytes((string)value);
		}

		public int Length()
		{
			return ((string)value).Length;
		}

		public char CharAt(int index)
		{
			return ((string)value)[index];
		}

		public IEnumerator<char> GetEnumerator()
		{
			return ((string)value).GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public sealed class Boolean : Object
	{
		public Boolean(bool value) : base(value)
		{
		}

		public bool BooleanValue()
		{
			return (bool)value;
		}
	}

	public sealed class Integer : Object
	{
		public Integer(int value) : base(value)
		{
		}

		public int IntValue()
		{
			return (int)value;
		}
	}

	public class Throwable : System.Exception
	{
		public Throwable()
		{
		}

		public Throwable(string message) : base(message)
		{
		}
	}

	public class IllegalArgumentException : Throwable
	{
		public IllegalArgumentException(string message) : base(message)
		{
		}
	}

	public class IllegalStateException : Throwable
	{
		public IllegalStateException(string message) : base(message)
		{
		}
	}

	public interface IRunnable
	{
		void Run();
	}

	public sealed class Runnable : Object, IRunnable
	{
		private readonly Action action;

		public Runnable(Action action)
		{
			this.action = action;
		}

		public void Run()
		{
			action();
		}
	}
}

namespace Java.Util
{
	public sealed class UUID : Java.Lang.Object
	{
		private readonly Guid guid;

		private UUID(Guid guid)
		{
			this.guid = guid;
		}

		public static UUID FromString(string name)
		{
			return new UUID(Guid.Parse(name));
		}

		public override bool Equals(object obj)
		{
			return obj is UUID other && other.guid == guid;
		}

		public override int GetHashCode()
		{
			return guid.GetHashCode();
		}

		public override string ToString()
		{
			return guid.ToString("D");
		}
	}

	public sealed class Locale : Java.Lang.Object
	{
		private static Locale defaultLocale;

		public Locale(string language) : this(language, string.Empty)
		{
		}

		public Locale(string language, string country)
		{
			Language = (language ?? string.Empty).ToLowerInvariant();
			Country = (country ?? string.Empty).ToUpperInvariant();
		}

		public string Language { get; }

		public string Country { get; }

		// The device's locale until the app sets another one.
		public static Locale Default
		{
			get
			{
				if (defaultLocale == null)
				{
					defaultLocale = Android.Host.Device.DeviceLocale();
				}
				return defaultLocale;
			}
			set
			{
				defaultLocale = value;
			}
		}

		public static void SetDefault(Locale locale)
		{
			Default = locale;
		}

		internal static void Reset()
		{
			defaultLocale = null;
		}

		public override bool Equals(object obj)
		{
			return obj is Locale other && other.Language == Language && other.Country == Country;
		}

		public override int GetHashCode()
		{
			return (Language + "_" + Country).GetHashCode();
		}

		public override string ToString()
		{
			return Country.Length == 0 ? Language : Language + "_" + Country;
		}
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path)
		{
			AbsolutePath = System.IO.Path.GetFullPath(path);
		}

		public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child))
		{
		}

		public string AbsolutePath { get; }

		public string Path => AbsolutePath;

		public bool Exists()
		{
			return System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);
		}

		public override string ToString()
		{
			return AbsolutePath;
		}
	}

	public class IOException : Java.Lang.Throwable
	{
		public IOException(string message) : base(message)
		{
		}
	}
}

namespace Java.Interop
{
	// The binding's cast helpers; here every Java object is already its .NET type.
	public static class JavaObjectExtensions
	{
		public static T JavaCast<T>(this Java.Lang.Object instance) where T : class
		{
			return instance as T ?? instance?.Unwrap() as T;
		}
	}
}

namespace Java.Math
{
	// The app imports this namespace but uses none of its types.
	internal static class NamespaceMarker
	{
	}
}

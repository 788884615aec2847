// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Util.
namespace Android.Util
{
	public interface IAttributeSet
	{
		int AttributeCount { get; }
		string GetAttributeValue(string namespaceUri, string name);
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }

		public int DensityDpi { get; set; }

		public float ScaledDensity { get; set; }

		public float Xdpi { get; set; }

		public float Ydpi { get; set; }
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5
	}

	public static class TypedValue
	{
		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit)
			{
				case ComplexUnitType.Dip:
					return value * metrics.Density;
				case ComplexUnitType.Sp:
					return value * metrics.ScaledDensity;
				case ComplexUnitType.Pt:
					return value * metrics.Xdpi / 72f;
				case ComplexUnitType.In:
					return value * metrics.Xdpi;
				case ComplexUnitType.Mm:
					return value * metrics.Xdpi / 25.4f;
				// An undefined unit gives the value unchanged here, where Android returns 0.
				default:
					return value;
			}
		}
	}
}

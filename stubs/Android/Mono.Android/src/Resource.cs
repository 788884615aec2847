// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: the framework's
// resource ids (android.R) that the app uses, with the values of the Android framework.
namespace Android
{
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int Content = 16908290;
			public const int Text1 = 16908308;
		}

		public sealed class Animation
		{
			public const int FadeIn = 17432576;
			public const int FadeOut = 17432577;
			public const int SlideInLeft = 17432578;
			public const int SlideOutRight = 17432579;
		}

		public sealed class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}
	}

	public sealed class Manifest
	{
		public sealed class Permission
		{
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}

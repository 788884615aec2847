// Stand-in for the Android SDK (Mono.Android) so the app runs without a device: Android.Media.
// The device has no speaker: a player knows its raw resource and whether it is playing, nothing
// is heard.
using Android.Content;
using Android.Host;

namespace Android.Media
{
	public class MediaPlayer : Java.Lang.Object
	{
		private MediaPlayer(string resource)
		{
			Resource = resource;
		}

		internal string Resource { get; }

		public bool IsPlaying { get; private set; }

		// Null when the app has no raw resource with that id, as on Android.
		public static MediaPlayer Create(Context context, int resid)
		{
			string name = AppResources.NameOf("Raw", resid);
			return name == null ? null : new MediaPlayer(name);
		}

		public void Start()
		{
			IsPlaying = false;
		}

		public void Stop()
		{
			IsPlaying = false;
		}

		public void Release()
		{
		}
	}
}

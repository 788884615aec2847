using Android.App;

namespace Vallalor.Babel.Droid.Scanner
{
    /// <summary>
    /// A Bluetooth scanner paired as keyboard (preference prefBtScanner): its key strokes are
    /// collected by the Bluetooth part of AAndroidScanner, so there is no device to open.
    /// </summary>
    public class BluetoothScanner : AAndroidScanner
    {
        public BluetoothScanner(Application application) : base(application)
        {
        }

        public override void Init()
        {
        }

        public override void OnClosed()
        {
            Enable(false);
        }
    }
}

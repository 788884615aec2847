using System;
using Android.OS;
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.Droid.Timers
{
    /// <summary>
    /// The clock of the terminal. Only the system may set it: SystemClock takes the time of the SAP
    /// server where Babel runs with the system's rights, elsewhere the clock stays as it is.
    /// </summary>
    class DroidTimer : IBabelTimer
    {
        public DroidTimer()
        {
        }

        public void SetDeviceTime(DateTime dateTime)
        {
            try
            {
                long millis = (long)(dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                SystemClock.SetCurrentTimeMillis(millis);
            }
            catch (Exception ex)
            {
                AppLogger.Debug(this, "Device time not set", ex);
            }
        }
    }
}

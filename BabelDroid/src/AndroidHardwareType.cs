/*
 * Reports Android device capabilities to shared code through IHardwareType. IsAndroid is fixed to
 * true, and most of the other flags throw NotSupportedException. The printer values are read from
 * the default shared preferences on every get, and their setters discard whatever is assigned.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Droid.Activities;
using Vallalor.Babel.Interface;
using Application = Android.App.Application;


namespace Vallalor.Babel.Droid
{
    class AndroidHardwareType : IHardwareType
    {
        /// <summary>
        /// Both accessors throw, so Android callers must neither query nor set this flag.
        /// </summary>
        public bool BatteryStatusAvailable { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        /// <summary>
        /// Always empty on Android, and assignments are ignored.
        /// </summary>
        public string ComPort { get => string.Empty; set { } }
        public bool IsDatalogic => throw new NotSupportedException();
        public bool IsMotorola => throw new NotSupportedException();
        public bool IsPc => throw new NotSupportedException();
        public bool IsPsion => throw new NotSupportedException();
        public bool IsSymbol => throw new NotSupportedException();
        public bool IsUnknown => throw new NotSupportedException();
        public bool IsAndroid => true;
        /// <summary>
        /// Reads as false, but any assignment throws.
        /// </summary>
        public bool LargeScreen { get => false;  set => throw new NotSupportedException(); }
        public string Manufacturer { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Printer
        {
            get
            {
                ISharedPreferences prefs =
                    Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                // A missing preference comes back as String.Empty, which the check below folds
                // into the default.
                var printer = prefs.GetString("prefPrinterType", String.Empty);

                // when preference of printer is not initilaized, then default is RW420
                if (printer.Equals(string.Empty) || printer.Equals("ZEBRA_CAMEO3") || printer.Equals("ZEBRA_RW420"))
                {
                    // An unset value and both Zebra values map to the one name ZEBRA_RW420, so a
                    // stored ZEBRA_CAMEO3 is reported as ZEBRA_RW420.
                    return "ZEBRA_RW420";
                }

                // Any other stored value, whatever it holds, is reported as SERIAL_PRINTER.
                return "SERIAL_PRINTER";
            }
            // The setter does nothing, so the value only changes through the preference store.
            set{}

        }

        /* 
         * The print layout to be used is read from the Android preferences 
         * (entry "prefPrintLayout"). When it is not set, an empty string is returned.
        */
        public string PrintLayout
        {
            get
            {
                ISharedPreferences prefs =
                    Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                return prefs.GetString("prefPrintLayout", String.Empty);
            }
            // Assignments are discarded, so the getter keeps returning the stored preference.
            set{}
        }
        public bool RfIdAvailable { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScreenScaleFactor => 1;

        public AndroidHardwareType(){}
    }
}

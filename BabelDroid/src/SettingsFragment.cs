/*
 * Builds the settings screen from the preferences XML resource. Values changed here land in the
 * default shared preferences that other code reads.
 */
using Android.App;
using Android.OS;
using Android.Preferences;
using Vallalor.Babel.Droid.Dialog;


namespace Vallalor.Babel.Droid
{
    class SettingsFragment : PreferenceFragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create the Preferences from the XML file
            AddPreferencesFromResource(Resource.Xml.preferences);
        }
      
    }
}

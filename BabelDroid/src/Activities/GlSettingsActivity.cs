/*
 * Shows the app settings through one SettingsFragment placed in the activity's content area, and
 * keeps them locked until the right password is entered. OnResume rebuilds the list preferences
 * each time: paired Bluetooth device names for scanner and printer, printer types, print layouts
 * and an info summary from the session. It then clears the password and disables every preference
 * key in AndroidBabelConfig.PrefAll. OnPreferenceChange, registered on the password and
 * connection-type preferences, either unlocks the settings or flips the force-update checkbox and
 * shows a notice. OnDestroy calls the session's LanguageChanged with the current language
 * connector when a session exists.
 */
using Android.App;
using Android.OS;
using Android.Preferences;
using Vallalor.Babel.Droid.Resources;
using System;
using Vallalor.Babel.Droid.Config;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Session;
using Vallalor.Babel.Locales;
using System.Linq;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Keyboard, orientation and screen-size changes are handled in place, so rotating the device
    /// does not recreate the activity and rebuild the fragment.
    /// </summary>
    [Activity(Label = "GlSettingsActivity", ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class GlSettingsActivity : Activity, Preference.IOnPreferenceChangeListener
    {
        /// <summary>
        /// The single fragment that every lookup below goes through by preference key; OnCreate
        /// places it in the content view, and all later steps use this same instance.
        /// </summary>
        private SettingsFragment settingsFragment = new SettingsFragment();
        /// <summary>
        /// The text the password preference must equal to unlock the settings; only
        /// OnPreferenceChange compares against it.
        /// </summary>
        private string masterPassword = "0815";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetTheme(Resource.Style.Theme_AppCompatCustom);

            // Replace puts the fragment into the activity's root content view, so the activity
            // sets no layout of its own.
            FragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, settingsFragment)
                     .Commit();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The title is looked up by resource key through the AndroidResourceManager that login
            // startup passes to BabelContext.
            SetTitle((BabelContext.BabelResourceManager as AndroidResourceManager).GetId("SETTINGS"));

            try
            {
                Android.Views.View v = FindViewById<TextView>(Resource.Id.locale);
            }
            catch { }

            // The listeners are set again on each resume, and only the password and
            // connection-type preferences report changes to this activity.
            SetOnPrefChangeListener();
            // The lists are rebuilt on every resume, so devices paired or printers added while
            // away appear on return; scanner and printer get the same bonded device names.
            AddBlueToothDevices(settingsFragment.FindPreference("prefBtScanner") as ListPreference);
            AddPrinterTypes();
            AddBlueToothDevices(settingsFragment.FindPreference("prefBtPrinter") as ListPreference);
            AddPrintLayouts();
            // The info preference shows its content only as a summary text and gets no list
            // entries.
            AddInfoContent(settingsFragment.FindPreference("prefInfoContent") as ListPreference);

            // The password is cleared and all settings are disabled on every resume, so the screen
            // is locked again after leaving it.
            ResetPasswordPreference(settingsFragment.FindPreference("prefPassword") as EditTextPreference);

            // Locking after the reset means a stored correct password never stays unlocked across
            // a resume.
            EnablePreferences(false);
        }

        /// <summary>
        /// A missing preference, or one that is not an EditTextPreference, arrives as null; the
        /// assignment then throws inside the try and the error is only logged.
        /// </summary>
        private void ResetPasswordPreference(EditTextPreference editTextPreference)
        {
            try
            {
                editTextPreference.Text = string.Empty;
            }
            catch (System.Exception ex)
            {
                AppLogger.Debug(this, "Can not reset Password preference: ", ex, "ResetPasswordPreference", 66);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Without a session there is nothing to refresh, so the language update is skipped.
            if (BabelSession.Instance != null)
            {
                BabelSession.Instance.LanguageChanged(BabelContext.Languages.ActualConnector);
            }
        }

        #region IOnPrefChangeListener implementation
        /// <summary>
        /// Always returns true, so Android stores the new value in every case, including a wrong
        /// password.
        /// </summary>
        public bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue)
        {
            bool returnValue = true;

            if (preference.Key.Equals("prefPassword"))
            {
                // Settings are unlocked only when the entered text equals the master password; any
                // other value, including null, locks them again.
                EnablePreferences(newValue != null && newValue.Equals((Java.Lang.Object)masterPassword));
            }
            else
            {
                // Every other listened preference (only the connection type is registered) toggles
                // the force-update checkbox when the chosen connection type differs from the
                // current one. Switching back again toggles it off.
                if (!BabelContext.BabelConfig.ConnectionType.Equals(BabelContext.BabelConfig.MapSetting2ConnectionType(newValue.ToString())))
                {
                    // The checkbox is looked up and type-checked before use; if it is missing, the
                    // connection change is accepted without any toggle, notice or log entry.
                    Preference pref = settingsFragment.FindPreference("prefForceUpdate");
                    if (pref != null && pref is CheckBoxPreference)
                    {
                        CheckBoxPreference prefForceUpdate = (CheckBoxPreference)pref;

                        prefForceUpdate.Checked = !prefForceUpdate.Checked;

                        // Only a change that leaves the box checked shows the notice; unchecking
                        // it is silent.
                        if (prefForceUpdate.Checked)
                        {
                            DisplayForcedUpdateMessage();
                        }

                        AppLogger.Debug(this, $"User chnages connection to {newValue}.", "OnPreferenceChange", 108);
                    }
                }
            }
            return returnValue;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Keys without a matching preference in the fragment are skipped. Because OnResume locks
        /// first and unlocking skips force update, that checkbox stays disabled after the password
        /// is accepted.
        /// </summary>
        private void EnablePreferences(bool enable)
        {
            try
            {
                IEnumerable<string> prefsAll = AndroidBabelConfig.PrefAll;
                foreach (string prefKey in prefsAll)
                {
                    // Force update is left out when unlocking, so the user cannot tick it
                    // directly; it only changes through a connection-type switch.
                    if (enable && prefKey.Equals("prefForceUpdate")) continue;

                    Preference pref = settingsFragment.FindPreference(prefKey);
                    if (pref != null)
                    {
                        pref.Enabled = enable;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLogger.Debug(this, $"EnablePreferences(enable:{enable}) => Can not enable preferences: ", ex, "EnablePreferences", 140);
            }
        }

        /// <summary>
        /// The dialog texts come from BabelContext's resource manager. The dialog can be dismissed
        /// with back but not by touching outside it.
        /// </summary>
        private void DisplayForcedUpdateMessage()
        {
            Android.App.AlertDialog.Builder dlg = new AlertDialog.Builder(this);
            dlg.SetMessage(BabelContext.BabelResourceManager.GetString("DIALOG_SWITCH_TEST_PRODUCTIVE"));
            dlg.SetPositiveButton(BabelContext.BabelResourceManager.GetString("OK"), ForcedUpdateMessageClosed);
            AlertDialog alert = dlg.Create();
            alert.SetCanceledOnTouchOutside(false);
            alert.SetCancelable(true);
            alert.Show();
        }

        /// <summary>
        /// Empty on purpose: OK only dismisses the dialog, and the checkbox state set before it is
        /// kept.
        /// </summary>
        private void ForcedUpdateMessageClosed(object sender, DialogClickEventArgs args)
        {
        }

        private void SetOnPrefChangeListener()
        {
            Preference pref = settingsFragment.FindPreference("prefPassword");
            if (pref != null)
            {
                pref.OnPreferenceChangeListener = this;
            }

            pref = settingsFragment.FindPreference("prefConnectionType");
            if (pref != null)
            {
                pref.OnPreferenceChangeListener = this;
            }
        }

        /// <summary>
        /// Only bonded devices are listed and no discovery is started; a null adapter, such as on a
        /// device without Bluetooth, leaves the list empty.
        /// </summary>
        private void AddBlueToothDevices(ListPreference preference)
        {
            List<string> devicenames = new List<string>();

            try
            {
                BluetoothAdapter listAdapter = BluetoothAdapter.DefaultAdapter;
                if (listAdapter != null)
                {
                    foreach (BluetoothDevice device in listAdapter.BondedDevices)
                    {
                        devicenames.Add(device.Name);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLogger.Debug(this, "Bluetooth settings unavailable: ", ex, "AddBlueToothDevices", 200);
            }

            // Called even when Bluetooth is unavailable, so the list still gets its leading empty
            // entry.
            AddPreferenceListEntries(preference, devicenames, true);
        }

        private void AddPrinterTypes()
        {
            ListPreference preference = settingsFragment.FindPreference("prefPrinterType") as ListPreference;
            // The entry values are the printer names themselves, so the stored setting is the name
            // the user saw.
            List<string> printerList = PrinterFactory.Instance.AvailablePrinters;

            AddPreferenceListEntries(preference, printerList, true);
        }

        private void AddPrintLayouts()
        {
            ListPreference preference = settingsFragment.FindPreference("prefPrintLayout") as ListPreference;
            List<string> layoutList = PrintLayoutFactory.Instance.AvailableLayouts;

            AddPreferenceListEntries(preference, layoutList, true);
        }

        /// <summary>
        /// Each info item becomes one "Label : Value" line; for example, two items give two lines
        /// joined by CRLF.
        /// </summary>
        private void AddInfoContent(ListPreference preference)
        {
            try
            {
                Vallalor.Babel.BO.InfoContent infoContent = BabelSession.Instance.GetInfoContent();
                // A null infoContent or Infos makes string.Join throw, which the catch below logs
                // instead of setting a summary.
                preference.Summary = string.Join("\r\n", infoContent?.Infos?.Select(i => i.Label + " : " + i.Value));
            }
            catch (Exception ex)
            {
                AppLogger.Debug(this, "Content infos not found", ex, "AddInfoContent", 232);
            }
        }

        /// <summary>
        /// Entry values equal the displayed names. An empty first entry lets the user pick "none",
        /// for example 2 paired devices give 3 entries.
        /// </summary>
        private void AddPreferenceListEntries(ListPreference preference, List<string> entries, bool insertEmptyEntry)
        {
            // A null preference leaves the list untouched, and no empty entry is inserted.
            if (preference != null)
            {
                if (insertEmptyEntry)
                {
                    // This changes the caller's list in place.
                    entries.Insert(0, string.Empty);
                }

                // Entries and entry values are separate arrays with the same content, so the value
                // saved for a choice is its displayed text.
                preference.SetEntries(entries.ToArray());
                preference.SetEntryValues(entries.ToArray());
            }
        }
        #endregion
    }
}

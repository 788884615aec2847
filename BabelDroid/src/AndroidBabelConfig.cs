/*
 * Supplies the Android app's configuration by reading the default shared preferences. The stored
 * connection setting picks one of five server base addresses, and the service, SOAP and update
 * URLs are built from that address. Bluetooth device names are returned exactly as stored. If no
 * connection setting is stored, reading the base address starts a network probe. It tries the
 * production internal address first, then its internal/external counterpart, and writes the result
 * back to the same preference. Preferences are re-read on every access rather than cached, and
 * most other interface members return fixed values.
 */
using Android.App;
using Android.Content;
using Android.Preferences;
using Vallalor.Babel.Droid.Util;
using Vallalor.Babel.Validating;
using System;
using System.Collections.Generic;
using System.Net;

namespace Vallalor.Babel.Droid
{
    class AndroidBabelConfig : Babel.Config.IBabelConfig
    {
        /// <summary>
        /// Base addresses, one per connection setting; MapSetting2Url pairs each coded connection
        /// value below with one of them.
        /// </summary>
        private const string addressBaseProdInt = "http://prod-internal.example";
        private const string addressBaseProdExt = "https://prod.example";
        private const string addressBaseTestInt = "http://test-internal.example";
        private const string addressBaseTestExt = "https://test.example";
        private const string addressBaseDev = "http://dev-internal.example";

        /// <summary>
        /// Path segments appended to the base address; serviceVersion goes after serviceMct, so
        /// UpdateUrl is base + "/mct/" + "version/".
        /// </summary>
        private const string serviceMct = "/mct/";
        private const string serviceSoap = "/authorised_soap/";
        private const string serviceVersion = "version/";
        private const string updateComponent = "ANDR2";

        // preference names
        public const string prefConnectionType = "prefConnectionType";
        public const string prefForceUpdate = "prefForceUpdate";
        public const string prefBtScanner = "prefBtScanner";
        public const string prefBtPrinter = "prefBtPrinter";
        public const string prefPrinterType = "prefPrinterType";
        public const string prefPrintLayout = "prefPrintLayout";
        public const string prefInfoContent = "prefInfoContent";
        public const string prefPassword = "prefPassword";
        // coded connectionTypes
        private const string connectionProdInternal = "CONNECTION_PROD_INTERNAL";
        private const string connectionProdExternal = "CONNECTION_PROD_EXTERNAL";
        private const string connectionTestInternal = "CONNECTION_TEST_INTERNAL";
        private const string connectionTestExternal = "CONNECTION_TEST_EXTERNAL"; 
        private const string connectionDevelop = "CONNECTION_DEVELOP";

        private string version = string.Empty;

        public AndroidBabelConfig(string version)
        {
            this.version = version;
        }

        /// <summary>
        /// Builds a new list on each read with six of the preference names; prefInfoContent and
        /// prefPassword are not in it.
        /// </summary>
        public static IEnumerable<string> PrefAll
        {
            get
            {
                var prefs = new List<string>();
                prefs.Add(prefConnectionType);
                prefs.Add(prefForceUpdate);
                prefs.Add(prefBtScanner);
                prefs.Add(prefBtPrinter);
                prefs.Add(prefPrinterType);
                prefs.Add(prefPrintLayout);
                return prefs;
            }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Each read goes through BaseUrl, so with no stored connection setting it can block on
        /// network probes before returning.
        /// </summary>
        public string AddressBase
        { get
            { return BaseUrl + serviceMct;  }
        }

        public string SoapAdressBase
        { get 
            { return BaseUrl + serviceSoap  ; }
        }

        public string UpdateUrl
        { get { return AddressBase + serviceVersion; } }

        public string UpdateComponent
        { get { return updateComponent; } }

        public string UpdateDirectory
        { get { return AndroidPathUtil.GetUpdateDirectory(); } }

        public string UpdateProcessName
        { get { return string.Empty; } }

        public string UpdateFlag
        { get { return string.Empty; } }

        public string UpToDateFlag
        { get { return string.Empty ; } }

        /// <summary>
        /// Collapses the stored setting to one of three coded values. Internal and external
        /// variants both map to the internal constant, and an empty or unknown setting maps to
        /// Develop.
        /// </summary>
        public string ConnectionType
        { get
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);
                var setting = preferences.GetString(prefConnectionType, string.Empty);
                return MapSetting2ConnectionType(setting);
            }
        }

        /// <summary>
        /// Returns the stored text unchanged, or an empty string when nothing is stored.
        /// </summary>
        public string BluetoothPrinter
        {
            get
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);
                var setting = preferences.GetString(prefBtPrinter, string.Empty);
                return setting;
            }
        }

        public string BluetoothScanner
        {
            get
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);
                var setting = preferences.GetString(prefBtScanner, string.Empty);
                return setting;
            }
        }

        public string LogFile { get { return string.Empty; } }

        public string Mode { get { return string.Empty; } }

        public string LogFileSize { get { return string.Empty; } }

        public string LogFileCount { get { return string.Empty; } }

        public bool WirelessNeeded { get { return false; } }

        public bool IsBabelPc { get { return false; } }

        public bool IsESignAvailable { get { return true; } }

        /// <summary>
        /// Productive, Testing and Develop are the values MapSetting2ConnectionType returns, not
        /// base addresses.
        /// </summary>
        public string Productive { get { return connectionProdInternal ; } }

        public string Testing { get { return connectionTestInternal; } }

        public string Develop { get { return connectionDevelop; } }

        #region Private Members

        /// <summary>
        /// Maps the stored setting straight to an address. Only an empty setting triggers
        /// SetValidConnection's probe; a non-empty but unknown setting yields an empty string with
        /// no probe.
        /// </summary>
        private string BaseUrl
        {
            get
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);
                var setting = preferences.GetString(prefConnectionType, string.Empty);
                string addressBase = MapSetting2Url(setting);
                if(setting.Equals(string.Empty))
                {
                    addressBase = SetValidConnection(setting);
                }
                return addressBase;
            }
        }

        #endregion

        /// <summary>
        /// Hands the path from AndroidPathUtil to Configuration.Init; this class keeps nothing from
        /// that call.
        /// </summary>
        public void InitConfiguration()
        {
            
            Configuration.Init(AndroidPathUtil.GetValidationFilePath());

        }

        /// <summary>
        /// If setting is null, the Equals call throws, and the catch turns that into an empty
        /// string instead of Develop.
        /// </summary>
        public string MapSetting2ConnectionType(string setting)
        {
            string connection;
            try
            {
                if (setting.Equals(connectionProdExternal) || setting.Equals(connectionProdInternal))
                {
                    connection = Productive;
                }
                else if (setting.Equals(connectionTestExternal) || setting.Equals(connectionTestInternal))
                {
                    connection = Testing;
                }
                else
                {
                    connection = Develop;
                }
                
            }
            catch
            {
                connection = string.Empty;
            }
            return connection;
         }

        /// <summary>
        /// Matching is exact and case-sensitive. Any value other than the five coded connection
        /// constants, including an empty string, gives an empty string.
        /// </summary>
        public string MapSetting2Url(string setting)
        {
            if (setting.Equals(connectionProdInternal))
            {
                return addressBaseProdInt;
            }
            else if (setting.Equals(connectionProdExternal))
            {
                return addressBaseProdExt;
            }
            else if (setting.Equals(connectionTestInternal))
            {
                return addressBaseTestInt;
            }
            else if (setting.Equals(connectionTestExternal))
            {
                return addressBaseTestExt;
            }
            else if (setting.Equals(connectionDevelop))
            {
                return addressBaseDev;
            }
            else return string.Empty;
        }

        /// <summary>
        /// Gives the fallback tried when an address does not answer. Prod and test swap internal
        /// and external, Develop stays Develop, and anything else becomes production internal.
        /// </summary>
        public string SwitchInternalExternal(string setting)
        {
            if (setting.Equals(connectionProdInternal))
            {
                return connectionProdExternal;
            }
            else if (setting.Equals(connectionProdExternal))
            {
                return connectionProdInternal;
            }
            else if (setting.Equals(connectionTestInternal))
            {
                return connectionTestExternal;
            }
            else if (setting.Equals(connectionTestExternal))
            {
                return connectionTestInternal;
            }
            else if (setting.Equals(connectionDevelop))
            {
                return connectionDevelop;
            }
            else return connectionProdInternal;
        }

        /// <summary>
        /// Example with an empty argument, which is the only value BaseUrl passes. Production
        /// internal is probed first. If it fails and production external answers,
        /// CONNECTION_PROD_EXTERNAL is stored and its address returned. If neither answers, the
        /// preference is cleared and the internal address is still returned, so the next read
        /// probes again.
        /// </summary>
        private string SetValidConnection(string connectionType)
        {
            var setting = connectionType;

            if(setting.Equals(string.Empty))
            {
                setting = connectionProdInternal;
            }

            var addressBase = MapSetting2Url(setting);

            if (!IsUrlReachable(addressBase))
            {
                var connectionTypeChanged = SwitchInternalExternal(setting);
                var addressBaseChanged = MapSetting2Url(connectionTypeChanged);
                if (IsUrlReachable(addressBaseChanged))
                {
                    UpdatePreference(prefConnectionType, connectionTypeChanged);
                    return addressBaseChanged;
                }
                else
                {
                    UpdatePreference(prefConnectionType, string.Empty);

                }
            }
            else
            {
                // Tests the original argument, not setting, so only a defaulted value is saved; a
                // caller-supplied value that answered is already stored.
                if (connectionType.Equals(string.Empty))
                {
                    UpdatePreference(prefConnectionType, setting);
                }
            }
            return addressBase;
        }

        /// <summary>
        /// Counts a server that answers with an HTTP error status as reachable, because
        /// ProtocolError means a response arrived. Only other WebException statuses, such as a
        /// timeout after 2000 ms or a failed connection, return false.
        /// </summary>
        private bool IsUrlReachable(string url)
        {
            try
            {
                var uri = new Uri(url);
                var webReq = WebRequest.Create(uri);
                // Timeout is in milliseconds, so each probe waits at most two seconds for a
                // response; SetValidConnection can make two probes in a row.
                webReq.Timeout = 2000;
                var webResp = webReq.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the preference value.
        /// </summary>
        /// <param name="preferenceName">Name of the preference.</param>
        /// <param name="newSetting">The new setting for preference.</param>
        public void UpdatePreference(string preferenceName, Object newSetting)
        {
            try
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);           
                var edit = preferences.Edit();

                if (newSetting.GetType().Equals(typeof(bool)))
                {
                    edit.PutBoolean(preferenceName, (bool)newSetting);
                }
                else if (newSetting.GetType().Equals(typeof(string)))
                {
                    edit.PutString(preferenceName, (string)newSetting);
                }
                // Commit writes the change synchronously, so a later read in BaseUrl or
                // ConnectionType already sees the new value.
                edit.Commit();
            }
            catch (Exception e)
            {
                // A failure is only logged, so callers such as SetValidConnection go on without
                // knowing the preference was not saved.
                AppLogger.Debug(this, " [Navigation] : Failed to save preference " + preferenceName + " value " + newSetting.ToString(), e, "UpdatePreference");

            }
        }

    }
}

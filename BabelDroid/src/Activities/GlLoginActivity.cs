/*
 * Android launcher activity that shows the login form and bootstraps the app once per process. On
 * the first creation in a process (tracked by a static flag), it sets up logging, the resource
 * manager, navigator, configuration and barcode scanner, hands them to BabelContext.Init, and
 * opens persistence. Each creation with permission granted then inflates the layout, wires the OK
 * button to the delegate supplied through OkButtonClicked, and initialises a device scanner
 * singleton chosen by brand, manufacturer and SDK level. The IGlLoginView properties map login
 * fields and labels straight onto widgets, and the back key closes the app only after OnCreate has
 * finished.
 */
using System;
using System.IO;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using System.Threading.Tasks;
using Vallalor.Babel.Droid.Resources;
using Vallalor.Babel.Droid.Util;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Utility.Update;
using Vallalor.Babel.Droid.Exceptions;
using Vallalor.Babel.Utility.Logger;
using System.Reflection;
using Vallalor.Babel.Droid.Scanner;
using Android.Content.PM;
using Vallalor.Babel.Droid.Navigation;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Droid.Dialog;
using Vallalor.Babel.Droid.Workflow;
using Vallalor.Babel.Droid.Wireless;
using Vallalor.Babel.Droid.Config;
using Vallalor.Babel.Droid.Hardware;
using Vallalor.Babel.Props;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Droid.Update;
using Vallalor.Babel.Droid.Printing;
using Vallalor.Babel.Droid.Timers;
using BabelDroidHoneywellScanner;
using BabelDroidM3Scanner;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Listing keyboard, orientation and screen size changes keeps Android from recreating the
    /// activity on rotation, so OnCreate and its first-call bootstrap do not run again for those
    /// changes.
    /// </summary>
    [Activity(Label = "Babel", MainLauncher = true, Icon = "@drawable/icon", ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden| ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class GlLoginActivity : AActivity, IGlLoginView
    {
        /// <summary>
        /// Holds the delegate assigned through OkButtonClicked; the OK button click hands it to
        /// PerformButtonClicked.
        /// </summary>
        private ButtonClicked loginStartedEvent;
        /// <summary>
        /// Assigned only in OnFirstCall and passed into BabelContext.Init.
        /// </summary>
        private IScanner scanner = null;
        /// <summary>
        /// Set at the end of OnCreate in every case, including when permission is missing or
        /// startup failed; OnBackPressed ignores the back key until then.
        /// </summary>
        private bool ready2end = false;
        /// <summary>
        /// Static, so it survives activity recreation within the process. It is cleared only after
        /// OnFirstCall, the layout and scanner setup succeed, so an exception before that makes the
        /// next OnCreate run OnFirstCall again.
        /// </summary>
        private static bool firstCall = true;
        private static DateTime? lastStartDatetime = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Only the first OnCreate in the process records the time; later creations leave it
            // unchanged.
            if (!lastStartDatetime.HasValue)
                lastStartDatetime = DateTime.Now;

            // Without permission nothing is set up, so the screen stays empty.
            if (isPermissionGranted)
            {
                showSoftInput = true;

                try
                {
                    if (firstCall)
                    {
                        OnFirstCall();
                    }

                    SetContentView(Resource.Layout.GlLogin);

                    Button okButton = FindViewById<Button>(Resource.Id.buttonOk);
                    okButton.Click += GlLoginActivity_Click;

                    BabelSession.Instance.LanguageChanged(BabelContext.Languages.ActualConnector);

                    try
                    {
                        // Checks run in order: brand, then manufacturer, then SDK level. For
                        // example, an unmatched device on API 23 or higher gets the EMDK 3.0
                        // scanner, and an older one gets 2.3. The empty catch keeps scanner
                        // failures from aborting startup.
                        if (Build.Brand.Equals("M3"))
                        {
                            AndroidM3Scanner.GetInstance(Application).Init();
                        }
                        else if (Build.Manufacturer?.Equals("Honeywell") == true)
                        {
                            AndroidHoneywellScanner.GetInstance(Application).Init();
                        }
                        else if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                        {
                            AndroidEmdk_3_0_Scanner.GetInstance(Application).Init();
                        }
                        else
                        {
                            AndroidEmdk_2_3_Scanner.GetInstance(Application).Init();
                        }
                    }
                    catch
                    {
                    }

                    // The navigator's FirstCall runs once per process, after the layout exists.
                    if (firstCall)
                    {
                        firstCall = false;
                        ((BabelContext.Navigator as AndroidNavigator)).FirstCall();
                    }
                }
                catch (Exception ex)
                {
                    DisplayStartupException(ex);
                }
            }

            ready2end = true;
        }

        protected override void OnDestroy()
        {
            try
            {
                AppLogger.Debug(this, "GlLoginActivity - OnDestroy", "OnDestroy", 144);
                // OnClosed is called on all four scanner singletons, not just the one initialised.
                // The null-conditional calls skip any that return null, and the empty catch
                // ensures base.OnDestroy still runs.
                AndroidEmdk_2_3_Scanner.GetInstance(Application)?.OnClosed();
                AndroidEmdk_3_0_Scanner.GetInstance(Application)?.OnClosed();
                AndroidM3Scanner.GetInstance(Application)?.OnClosed();
                AndroidHoneywellScanner.GetInstance(Application)?.OnClosed();
            }
            catch { }
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            try
            {
                // Before OnCreate completes, the back key does nothing; base.OnBackPressed is
                // never called.
                if (ready2end)
                {
                    // Persistence and the logger are shut down only on the permission-granted path
                    // that could have started them.
                    if (isPermissionGranted)
                    {
                        PersistenceConnection.Instance.ShutDown();
                        AppLogger.Shutdown();
                    }

                    CloseApplication();
                }
            }
            catch (System.Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// The stored delegate is passed to the base helper, which runs the login.
        /// </summary>
        private void GlLoginActivity_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(loginStartedEvent);
        }

        #region private methods
        private void OnFirstCall()
        {
            bool updateInstalled = false;
            int nextCall = 1;

            // Load Assemblies refering to core assembly
            Assembly bo = System.Reflection.Assembly.Load("BabelBO");

            // creates the log file
            string strLogPath = AndroidPathUtil.GetLogFilePath();
            AppLogger.CreateLogger(strLogPath, LogMode.Debug, 1048576L, 3);

            AppLogger.Debug(this, "Babel starts with the android version " + Build.VERSION.Release, "OnFirstCall", 192);

            AndroidResourceManager resourceManager = new AndroidResourceManager(this);

            updateInstalled = resourceManager.CheckUpdateInstalled();
            nextCall++;
            resourceManager.EnsureAssetFilesAvailable();

            AndroidNavigator androidNavigator = new AndroidNavigator(this, AndroidPathUtil.GetNavigationFilePath(), bo);
            // Gives the navigator this activity's callbacks for the hourglass, dialogs and title.
            androidNavigator.SetActivity(this, DisplayHourGlass, DisplayDlg, SetTitle);

            // initialize the singleton instance
            AndroidLanguages languages = new AndroidLanguages();

            // The package's version name is read from the package manager and handed to the
            // configuration.
            AndroidBabelConfig config = new AndroidBabelConfig(ApplicationContext.PackageManager.GetPackageInfo(ApplicationContext.PackageName, 0).VersionName);

            AppLogger.Debug(this, "Babel connects to the " + config.ConnectionType + " server (" + config.AddressBase + ")", "OnFirstCall", 217);
            try
            {
                scanner = GetPDAScannerInstance();
                if (scanner == null)
                {
                    AppLogger.Debug(this, "Can not get PDA Scanner instance. Use Bluetooth or camera.", "OnFirstCall", 224);
                    if (!config.BluetoothScanner.Equals(string.Empty))
                        scanner = new BluetoothScanner(Application);
                    else
                        scanner = CameraScannerSelector.CreateScannerInstance(Application);
                }
            }
            catch
            {
                scanner = new AndroidDummyScanner(Application);
            }

            AppLogger.Debug(this, "Scanner instance: " + scanner.GetType().Name, "OnFirstCall", 242);
            // This makes the navigator, dialogs, configuration, languages and scanner reachable
            // through BabelContext, which OnCreate and PerformActionTasksOnInitialization read.
            BabelContext.Init(
                androidNavigator.Dlg,
                androidNavigator.MultipleChoiceDlg,
                androidNavigator.PalletDlg,
                androidNavigator.PricingDlg,
                null,
                null,
                new AndroidFormToFrontDialog(),
                null,
                resourceManager,
                new AndroidWirelessConnection(this),
                config,
                new AndroidHardwareType(),
                languages,
                new AndroidWorkflowControllerFactory(),
                androidNavigator,
                scanner,
                new BabelAndroidUpdater(this, config, resourceManager),
                new AndroidESignFactory(),
                new AndroidSerialPort(),
                new DroidTimer());
            PersistenceConnection.Instance.Initialise("BabelPersistenceAndroid", "Vallalor.Babel.Droid.Database");

            // After an installed update, the navigator's forced update is switched off.
            if (updateInstalled)
            {
                androidNavigator.ForceUpdate = false;
            }
            // The active language is set last, from the resource manager, once the languages
            // object is registered in BabelContext.
            languages.ActiveLanguage = resourceManager.GetActualLanguage();
        }

        private void DisplayStartupException(System.Exception ex)
        {
            AlertDialog.Builder dlg = new AlertDialog.Builder(this);
            // A null exception shows nothing. The dialog cannot be dismissed by touching outside
            // it but can be cancelled with back; only the OK button finishes the activity.
            if (ex != null)
            {
                dlg.SetMessage("Error starting Babel:" + ex.Message + "\n" + ex.StackTrace);
                dlg.SetPositiveButton("OK", StartupAlertClosed);
                AlertDialog alert = dlg.Create();
                alert.SetCanceledOnTouchOutside(false);
                alert.SetCancelable(true);
                alert.Show();
            }
        }

        private void StartupAlertClosed(object sender, DialogClickEventArgs args)
        {
            Finish();
        }

        protected override void PerformActionTasksOnInitialization()
        {
            // Runs on a background task, so the hourglass is shown and hidden through the base
            // callbacks. Any exception is caught inside the task.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Display hour glass
                    DisplayHourGlass(true, BabelContext.BabelResourceManager.GetString("UPDATER_READING_ONLINE"));
                    (BabelContext.Navigator as AndroidNavigator).PerformActionTasksOnInitialization();
                    DisplayHourGlass(false);
                }
                catch (Exception e)
                {
                    // On failure, the hourglass is not hidden here. Every exception except
                    // ExitForUpdateException first triggers BabelIcon_Click with null arguments,
                    // and the activity finishes in both cases.
                    if (!(e is ExitForUpdateException))
                    {
                        BabelIcon_Click(null, null);
                    }
                    Finish();
                }
            });
        }
        #endregion

        #region IGlLoginView Members
        public string UserLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewUser, value);
            }
        }

        public string PasswdLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewPasswd, value);
            }
        }

        public string PlantLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.textViewPlant, value);
            }
        }

        public string OkButtonText
        {
            set
            {
                // Button derives from TextView, so the same text helper sets its caption.
                SetTextViewValue(Resource.Id.buttonOk, value);
            }
        }

        public string User
        {
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextUser).Text;
            }

            // The value must not be null, since Equals is called on it. A non-empty user name
            // moves focus to the password field; an empty one keeps focus on the user field.
            set
            {
                SetTextViewValue(Resource.Id.editTextUser, value);
                if (!value.Equals(string.Empty))
                    SetFocus(Resource.Id.editTextPasswd);
                else
                    SetFocus(Resource.Id.editTextUser);
            }
        }

        public string Passwd
        {
            // Getters read the widget text on every call; nothing is cached.
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextPasswd).Text;
            }

            set
            {
                SetTextViewValue(Resource.Id.editTextPasswd, value);
            }
        }

        public string Plant
        {
            get
            {
                return FindViewById<EditText>(Resource.Id.editTextPlant).Text;
            }

            set
            {
                SetTextViewValue(Resource.Id.editTextPlant, value);
            }
        }

        public bool PlantVisible
        {
            // Shows or hides both the plant field and its label together.
            set
            {
                SetViewVisibility(Resource.Id.editTextPlant, value);
                SetViewVisibility(Resource.Id.textViewPlant, value);
            }
        }

        #region DataLogic2
        public bool ReloadProductsVisible
        {
            set
            {
                SetViewVisibility(Resource.Id.checkBoxReloadProducts, value);
            }
        }

        public bool ReloadProductsCheckboxChecked
        {
            get
            {
                return FindViewById<CheckBox>(Resource.Id.checkBoxReloadProducts).Checked;
            }
            set
            {
                SetCheckBoxChecked(Resource.Id.checkBoxReloadProducts, value);
            }
        }

        public string ReloadProductsLabelText
        {
            set
            {
                // CheckBox derives from TextView, so this sets the checkbox caption.
                SetTextViewValue(Resource.Id.checkBoxReloadProducts, value);
            }
        }
        #endregion

        public void DisposeStatus()
        {
        }

        public void PerformFirstCall()
        {
        }

        public ButtonClicked OkButtonClicked
        {
            get
            {
                return loginStartedEvent;
            }
            set
            {
                loginStartedEvent = value;
            }
        }
        #endregion
    }
}

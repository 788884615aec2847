using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using BabelDroidHoneywellScanner;
using BabelDroidM3Scanner;
using Vallalor.Babel.Droid.Scanner;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Base of the Babel activities: each activity is the IBabelView of the action the navigator
    /// holds. On every resume the activity registers itself with the navigator and runs the action's
    /// Perform on itself, then the action's tasks on initialization off the UI thread. View setters
    /// may be called from any thread; they change the widgets on the UI thread.
    /// </summary>
    public abstract class AActivity : Activity, IBabelView
    {
        private const int permissionRequestCode = 1;
        /// <summary>
        /// Manufacturers of the terminals whose built-in scanner is driven by the Zebra EMDK.
        /// </summary>
        private static readonly string[] emdkManufacturers = { "Zebra Technologies", "Motorola Solutions", "Symbol Technologies" };

        /// <summary>
        /// Id of the UI thread; dialogs that wait for a button must not block it.
        /// </summary>
        private static int uiThreadId = -1;

        /// <summary>
        /// False until the storage permission is granted; without it nothing may touch the device
        /// folder (log, database, navigation file).
        /// </summary>
        protected bool isPermissionGranted = false;
        /// <summary>
        /// Activities with input fields set this, so the soft keyboard is offered for them.
        /// </summary>
        protected bool showSoftInput = false;

        private ProgressDialog hourGlass = null;
        private bool hourGlassVisible = false;

        public static bool IsUiThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == uiThreadId; }
        }

        #region activity lifecycle
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            uiThreadId = Thread.CurrentThread.ManagedThreadId;

            // Runtime permissions exist from Android 6 (API 23) on; before they are granted at
            // install time.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M || CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted)
            {
                isPermissionGranted = true;
            }
            else
            {
                RequestPermissions(new string[] { Android.Manifest.Permission.WriteExternalStorage }, permissionRequestCode);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // Once granted, the activity is created again so OnCreate runs the initialisation it
            // had to skip.
            if (requestCode == permissionRequestCode && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                Recreate();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The Babel icon of a layout opens the settings.
            Android.Views.View babelIcon = FindViewById(Resource.Id.babelIcon);
            if (babelIcon != null)
            {
                babelIcon.Click -= BabelIcon_Click;
                babelIcon.Click += BabelIcon_Click;
            }

            AndroidNavigator navigator = BabelContext.Navigator as AndroidNavigator;
            // The navigator exists once the login activity has run its first call.
            if (isPermissionGranted && navigator != null)
            {
                navigator.SetActivity(this, DisplayHourGlass, DisplayDlg, SetTitle);

                if (BabelContext.Scanner != null)
                {
                    BabelContext.Scanner.RegisterBarcodeScannedEvent(BarcodeScanned);
                }

                SetTitle(navigator, EventArgs.Empty);
                navigator.PerformAction();
                PerformActionTasksOnInitialization();
            }
        }

        public override void OnBackPressed()
        {
            // Back is the escape key of the Babel screens: the current action decides where to go.
            if (BabelContext.Navigator != null && BabelContext.Navigator.EscapeHandler != null)
            {
                PerformButtonClicked(new ButtonClicked(BabelContext.Navigator.EscapeHandler));
            }
        }

        /// <summary>
        /// Runs the action's tasks on initialization (online reads, unlocks) off the UI thread,
        /// with the hour glass shown meanwhile.
        /// </summary>
        protected virtual void PerformActionTasksOnInitialization()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    DisplayHourGlass(true);
                    (BabelContext.Navigator as AndroidNavigator).PerformActionTasksOnInitialization();
                }
                catch (Exception ex)
                {
                    AppLogger.Error(this, "Tasks on initialization failed", ex);
                }
                DisplayHourGlass(false);
            });
        }
        #endregion

        #region navigation
        /// <summary>
        /// Brings the activity of the next view to the front. An activity that already runs is
        /// reused, as the actions reuse their views; a backward move slides in from the left.
        /// </summary>
        public void Navigate(Type activityType, bool backwards)
        {
            Intent intent = new Intent(this, activityType);
            intent.AddFlags(ActivityFlags.ReorderToFront);
            StartActivity(intent);

            if (backwards)
            {
                OverridePendingTransition(Android.Resource.Animation.SlideInLeft, Android.Resource.Animation.SlideOutRight);
            }
            else
            {
                OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            }
        }

        /// <summary>
        /// The Babel icon opens the settings screen.
        /// </summary>
        public void BabelIcon_Click(object sender, EventArgs e)
        {
            StartActivity(new Intent(this, typeof(GlSettingsActivity)));
        }

        /// <summary>
        /// Finishes every activity of the application.
        /// </summary>
        public void CloseApplication()
        {
            FinishAffinity();
        }

        /// <summary>
        /// Shows the navigator's form title and action text in the title bar.
        /// </summary>
        public void SetTitle(object sender, EventArgs e)
        {
            AndroidNavigator navigator = BabelContext.Navigator as AndroidNavigator;
            if (navigator == null)
            {
                return;
            }

            string formTitle = navigator.FormTitle;
            string actionText = navigator.ActionText;
            string title;
            if (formTitle.Equals(string.Empty))
            {
                title = actionText;
            }
            else if (actionText.Equals(string.Empty))
            {
                title = formTitle;
            }
            else
            {
                title = formTitle + " - " + actionText;
            }

            RunOnUiThread(() => Title = title);
        }
        #endregion

        #region user input
        /// <summary>
        /// Runs the handler of a button off the UI thread, with the hour glass shown meanwhile, so
        /// the handler may call SAP and show dialogs that wait for the user.
        /// </summary>
        protected void PerformButtonClicked(ButtonClicked handler)
        {
            if (handler == null)
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                try
                {
                    DisplayHourGlass(true);
                    handler();
                }
                catch (Exception ex)
                {
                    AppLogger.Error(this, "Button handler failed", ex);
                }
                DisplayHourGlass(false);
            });
        }

        /// <summary>
        /// A barcode from the scanner is handed to the current scan handler like a button click.
        /// </summary>
        private void BarcodeScanned(string barcode, OnScan onScan)
        {
            PerformButtonClicked(() => onScan(barcode));
        }

        /// <summary>
        /// The built-in scanner of the terminal, chosen by brand and manufacturer; null when the
        /// device has none.
        /// </summary>
        protected IScanner GetPDAScannerInstance()
        {
            if (Build.Brand.Equals(AndroidM3Scanner.BuildBrand))
            {
                return AndroidM3Scanner.GetInstance(Application);
            }

            if (Build.Manufacturer?.Equals(AndroidHoneywellScanner.Manufacturer) == true && AndroidHoneywellScanner.IsSupportedModel(Build.Model))
            {
                return AndroidHoneywellScanner.GetInstance(Application);
            }

            if (Array.IndexOf(emdkManufacturers, Build.Manufacturer) >= 0)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    return AndroidEmdk_3_0_Scanner.GetInstance(Application);
                }
                return AndroidEmdk_2_3_Scanner.GetInstance(Application);
            }

            return null;
        }
        #endregion

        #region hour glass and dialogs
        /// <summary>
        /// Shows or hides the hour glass. Returns whether it was shown before, so a caller can put
        /// it back as it was.
        /// </summary>
        public bool DisplayHourGlass(bool enable)
        {
            return DisplayHourGlass(enable, string.Empty);
        }

        public bool DisplayHourGlass(bool enable, string text)
        {
            bool wasVisible;
            lock (this)
            {
                wasVisible = hourGlassVisible;
                hourGlassVisible = enable;
            }

            RunOnUiThread(() =>
            {
                if (enable)
                {
                    if (hourGlass == null)
                    {
                        hourGlass = ProgressDialog.Show(this, string.Empty, text);
                    }
                    else
                    {
                        hourGlass.SetMessage(text);
                    }
                }
                else if (hourGlass != null)
                {
                    hourGlass.Dismiss();
                    hourGlass = null;
                }
            });

            return wasVisible;
        }

        /// <summary>
        /// Called before a dialog of the given type is shown: the soft keyboard is put away, since
        /// the dialog takes the input.
        /// </summary>
        public void DisplayDlg(BabelDialogType type)
        {
            AppLogger.Debug(this, "Display dialog " + type.ToString());
            RunOnUiThread(() => Window.SetSoftInputMode(SoftInput.StateAlwaysHidden));
        }
        #endregion

        #region IBabelView
        public void Show()
        {
            RunOnUiThread(() => Window.SetSoftInputMode(showSoftInput ? SoftInput.StateVisible : SoftInput.StateAlwaysHidden));
        }

        public virtual void SetInputFocus()
        {
        }

        /// <summary>
        /// Input comes by scan only: the soft keyboard is put away.
        /// </summary>
        public void BlockUserInput()
        {
            RunOnUiThread(() => Window.SetSoftInputMode(SoftInput.StateAlwaysHidden));
        }

        public void Refresh()
        {
            RunOnUiThread(() => FindViewById(Android.Resource.Id.Content).Invalidate());
        }
        #endregion

        #region view helpers
        /// <summary>
        /// Off the UI thread the text is set before this returns, since actions read back what
        /// they just set (a scanned barcode put into the field, then read by the OK handler).
        /// </summary>
        protected void SetTextViewValue(int viewId, string text)
        {
            RunOnUiThreadAndWait(() => FindViewById<TextView>(viewId).Text = text);
        }

        private void RunOnUiThreadAndWait(System.Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
        }

        protected void SetViewVisibility(int viewId, bool visible)
        {
            RunOnUiThread(() => FindViewById<Android.Views.View>(viewId).Visibility = visible ? ViewStates.Visible : ViewStates.Gone);
        }

        protected void SetViewItemEnabled(int viewId, bool enabled)
        {
            RunOnUiThread(() => FindViewById<Android.Views.View>(viewId).Enabled = enabled);
        }

        protected void SetFocus(int viewId)
        {
            RunOnUiThread(() => FindViewById<Android.Views.View>(viewId).RequestFocus());
        }

        protected void SetCheckBoxChecked(int viewId, bool isChecked)
        {
            RunOnUiThread(() => FindViewById<CheckBox>(viewId).Checked = isChecked);
        }

        protected void SetScannedbarcode(int viewId, string barcode)
        {
            RunOnUiThreadAndWait(() => FindViewById<TextView>(viewId).Text = barcode);
        }

        protected bool GetVisibility(ViewStates visibility)
        {
            return visibility == ViewStates.Visible;
        }

        /// <summary>
        /// The selected text of a spinner filled by the string helpers below, or an empty string.
        /// </summary>
        protected string GetSpinnerStringSelection(int spinnerId)
        {
            Spinner spinner = FindViewById<Spinner>(spinnerId);
            ArrayAdapter<string> adapter = spinner.Adapter as ArrayAdapter<string>;
            int position = spinner.SelectedItemPosition;
            if (adapter == null || position < 0 || position >= adapter.Count)
            {
                return string.Empty;
            }
            return adapter.GetItem(position) ?? string.Empty;
        }

        protected void SetSpinnerStringSelection(int spinnerId, string value)
        {
            RunOnUiThread(() =>
            {
                Spinner spinner = FindViewById<Spinner>(spinnerId);
                ArrayAdapter<string> adapter = spinner.Adapter as ArrayAdapter<string>;
                int position = adapter == null ? -1 : adapter.GetPosition(value);
                if (position >= 0)
                {
                    spinner.SetSelection(position);
                }
            });
        }

        protected void AddSpinnerStringSelectionItem(int spinnerId, string item)
        {
            RunOnUiThread(() => (FindViewById<Spinner>(spinnerId).Adapter as ArrayAdapter<string>).Add(item));
        }

        /// <summary>
        /// Gives the spinner a new, empty list of strings.
        /// </summary>
        protected void ClearSpinnerStringSelection(int spinnerId)
        {
            RunOnUiThread(() =>
            {
                ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Resource.Layout.SimpleSpinnerItem);
                adapter.SetDropDownViewResource(Resource.Layout.SimpleSpinnerDropDownItem);
                FindViewById<Spinner>(spinnerId).Adapter = adapter;
            });
        }
        #endregion

        #region combo boxes
        /// <summary>
        /// The items of each spinner filled by the combo box helpers (by spinner id); a spinner
        /// shows their texts and gives back the value (ComboBoxItem.Value) of the selected one.
        /// </summary>
        private Dictionary<int, List<ComboBoxItem>> comboBoxItems = new Dictionary<int, List<ComboBoxItem>>();

        /// <summary>
        /// Gives the spinner a new, empty list of items.
        /// </summary>
        protected void ClearComboBox(int spinnerId)
        {
            comboBoxItems[spinnerId] = new List<ComboBoxItem>();
            ClearSpinnerStringSelection(spinnerId);
        }

        protected void AddComboBoxItem(int spinnerId, ComboBoxItem item)
        {
            comboBoxItems[spinnerId].Add(item);
            AddSpinnerStringSelectionItem(spinnerId, item.ToString());
        }

        protected int GetComboBoxItemCount(int spinnerId)
        {
            return comboBoxItems[spinnerId].Count;
        }

        /// <summary>
        /// Selects the item with the given value; an unknown value leaves the selection as it is.
        /// </summary>
        protected void SelectComboBoxValue(int spinnerId, string value)
        {
            int position = comboBoxItems[spinnerId].FindIndex(item => item.Value.Equals(value));
            if (position >= 0)
            {
                RunOnUiThread(() => FindViewById<Spinner>(spinnerId).SetSelection(position));
            }
        }

        /// <summary>
        /// The selected item, or null.
        /// </summary>
        protected ComboBoxItem GetSelectedComboBoxItem(int spinnerId)
        {
            List<ComboBoxItem> items = comboBoxItems[spinnerId];
            int position = FindViewById<Spinner>(spinnerId).SelectedItemPosition;
            return position >= 0 && position < items.Count ? items[position] : null;
        }

        /// <summary>
        /// The value of the selected item, or an empty string.
        /// </summary>
        protected string GetComboBoxValue(int spinnerId)
        {
            ComboBoxItem item = GetSelectedComboBoxItem(spinnerId);
            return item == null ? string.Empty : item.Value;
        }
        #endregion
    }
}

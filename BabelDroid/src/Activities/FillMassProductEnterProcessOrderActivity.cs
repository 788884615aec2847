using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomException;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// FillMassProductEnterProcessOrderActivity class
    /// This class is responsible of FillMassProductEnterProcessOrderActivity behavior , events and smothe UI.
    /// Receives the process order and the filling station.
    /// </summary>
    [Activity(Label = "FillMassProductEnterProcessOrderActivity", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize)]
    class FillMassProductEnterProcessOrderActivity : AActivity , IFillMassProductEnterProcessOrderView
    {
        #region Activity Callbacks

        /// <summary>
        /// Create activity and set Content view and set UI controlls
        /// </summary>
        /// <param name="savedInstanceState">last state before onCrate calls</param>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FillMassProductEnterProcessOrderView);

            // Only the OK button is wired here, and its handler reads OkButtonClickedEvent when it
            // is clicked.
            FindViewById<Button>(Resource.Id.ok_btn).Click += FillEnterProcessOrderOkButton_Click;
        }

        #endregion Activity Callbacks

        #region Events

        /// <summary>
        /// Button delegate events
        /// </summary>
        public ButtonClicked CancelButtonClickedEvent { get; set; }
        public ButtonClicked OkButtonClickedEvent { get; set; }

        private void FillEnterProcessOrderOkButton_Click(object sender, EventArgs e)
        {
            PerformButtonClicked(OkButtonClickedEvent);
        }
        #endregion Events

        #region UI Interaction

        /// <summary>
        /// Set ok button text
        /// </summary>
        public string OkButtonText
        {
            set
            {
                SetTextViewValue(Resource.Id.ok_btn, value);
            }
        }

        /// <summary>
        /// Set and Get barcode scanned for ProcessOrder
        /// </summary>
        public string ProcessOrder
        {
            set
            {
                // The process order is set through the scan path, the same way as the filling
                // station.
                SetScannedbarcode(Resource.Id.processOrder_oeingabe, value);
            }

            get
            {
                // The text is returned unparsed, so SetInputFocus tests it against an empty
                // string.
                return FindViewById<EditText>(Resource.Id.processOrder_oeingabe).Text;
            }
        }

        /// <summary>
        /// Set ProcessOrder Text being displayed
        /// </summary>
        public string ProcessOrderLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.processOrder_scan_label, value);
            }
        }

        /// <summary>
        /// Set and Get barcode scanned for FillingStation
        /// </summary>
        public string FillingStation
        {
            set
            {
                SetScannedbarcode(Resource.Id.fillingStation_oeingabe, value);
            }
            get
            {
                return FindViewById<EditText>(Resource.Id.fillingStation_oeingabe).Text;
            }
        }

        /// <summary>
        /// Set FillingStation Text being displayed
        /// </summary>
        public string FillingStationLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.fillingStation_scan_label, value);
            }
        }

        /// <summary>
        /// is FillingStation input focused
        /// </summary>
        public bool FillingStationFocused {
            get
            {
                // This is true only while the filling station field itself has focus. It is false
                // both when the process order field has focus and when neither field does.
                return FindViewById<EditText>(Resource.Id.fillingStation_oeingabe).IsFocused;
            }
        }

        /// <summary>
        /// Set input focus to input fields
        /// </summary>
        public override void SetInputFocus()
        {
            // If ProcessOrder is empty or FillingStation is filled, focus is set to ProcessOrder
            if (ProcessOrder.Equals(string.Empty) || !FillingStation.Equals(string.Empty))
            {
                // This branch covers an empty process order and also the case where both fields
                // are already filled. In both cases focus goes back to the process order field.
                SetFocus(Resource.Id.processOrder_oeingabe);
            }
            else
            {
                // This is reached only when a process order is present and the filling station is
                // still empty, so the next scan goes to the station field.
                SetFocus(Resource.Id.fillingStation_oeingabe);
            }
        }
        #endregion UI Interaction
    }
}

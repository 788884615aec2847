using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.CustomException;
using Vallalor.Babel.View;
using System;
using System.Linq;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// Activity class for deliveryStartPerformanceData Activity
    /// </summary>
    [Activity(Label = "DeliveryStartPerformanceDataActivity", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class DeliveryStartPerformanceDataActivity : AActivity, IDeliveryStartPerformanceDataView
    {
        #region Attributes

        private ButtonClicked okButtonClickedEvent;

        #endregion Attributes

        #region Activity Callbacks

        /// <summary>
        /// Create activity and set Content view and set UI controlls
        /// </summary>
        /// <param name="savedInstanceState">last state before onCrate calls</param>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // The base call comes first, and SetContentView must run before FindViewById, because
            // the button exists only once the layout has been inflated.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DeliveryStartPerformanceDataView);

            // The click only forwards to OkButtonClickedEvent, so the OK button does nothing
            // useful until that delegate has been assigned.
            FindViewById<Button>(Resource.Id.ok_btn).Click += DeliveryStartPerformanceOkButton_Click;
        }

        #endregion Activity Callbacks

        #region Events

        /// <summary>
        /// Button delegate events
        /// </summary>
        public ButtonClicked OkButtonClickedEvent
        {
            set
            {
                this.okButtonClickedEvent = value;
            }
            get
            {
                return this.okButtonClickedEvent;
            }
        }

        private void DeliveryStartPerformanceOkButton_Click(object sender, EventArgs e)
        {
            // The field is read at click time, so a delegate assigned after OnCreate still takes
            // effect.
            PerformButtonClicked(this.okButtonClickedEvent);
        }
        #endregion Events

        #region UI Interaction

        /// <summary>
        /// Set and Get Date Edit Text being displayed
        /// </summary>
        public string Date
        {
            set
            {
                SetTextViewValue(Resource.Id.date_text_edit, value);
            }
            get
            {
                // This returns what is currently in the field, which may be the driver's own input
                // rather than the last value set.
                return FindViewById<EditText>(Resource.Id.date_text_edit).Text;
            }
        }

        /// <summary>
        /// Set Date lable
        /// </summary>
        public string DateLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.date_label, value);
            }
        }

        /// <summary>
        /// Set and Get Distance Edit Text being displayed
        /// </summary>
        public string Distance
        {
            set
            {
                SetTextViewValue(Resource.Id.distance_text_edit, value);
            }
            get
            {
                // Distance is returned as raw text, so any parsing or range check has to happen in
                // the caller.
                return this.FindViewById<EditText>(Resource.Id.distance_text_edit).Text;
            }
        }

        /// <summary>
        /// Set Distance lable
        /// </summary>
        public string DistanceLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.distance_label, value);
            }
        }

        /// <summary>
        /// Set and Get Distance Unit Text being displayed
        /// </summary>
        public string DistanceUnit
        {
            set
            {
                SetTextViewValue(Resource.Id.distance_unit_text_view, value);
            }
            get
            {
                // The unit comes from a plain text view, so it is always the last value set and
                // never something the driver typed.
                return FindViewById<TextView>(Resource.Id.distance_unit_text_view).Text;
            }
        }

        /// <summary>
        /// Set DistanceUnit lable
        /// </summary>
        public string DistanceUnitLabelText
        {
            set
            {
            }
        }

        /// <summary>
        /// Set Ok button text
        /// </summary>
        public string OkButtonText
        {
            set
            {
                // ok_btn is a Button, which derives from TextView, so the shared text setter also
                // sets its caption.
                SetTextViewValue(Resource.Id.ok_btn, value);
            }
        }

        /// <summary>
        /// Set and Get Time Edit Text being displayed
        /// </summary>
        public string Time
        {
            set
            {
                SetTextViewValue(Resource.Id.time_text_edit, value);
            }
            get
            {
                // Time is returned exactly as typed, with no format check here.
                return FindViewById<EditText>(Resource.Id.time_text_edit).Text;
            }
        }

        /// <summary>
        /// Set Time lable
        /// </summary>
        public string TimeLabelText
        {
            set
            {
                SetTextViewValue(Resource.Id.time_label, value);
            }
        }

        /// <summary>
        /// Add an unit to he Distance Unit Spinner
        /// </summary>
        /// <param name="unit">Distance Unit</param>
        public void AddDistanceUnit(string unit)
        {
        }

        /// <summary>
        /// Clear all Distance Unit from Distance Unit Spinner
        /// </summary>
        public void ClearDistanceUnits()
        {

        }

        /// <summary>
        /// Put input focus on distance field
        /// </summary>
        public override void SetInputFocus()
        {
            // Only the distance field gets focus, even though date and time are also editable.
            SetFocus(Resource.Id.distance_text_edit);
        }
        #endregion UI Interaction
    }
}

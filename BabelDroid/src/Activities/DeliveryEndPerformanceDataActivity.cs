/*
 * Shows the screen where the end data of a delivery are entered: date, time, distance with a unit
 * chosen from a spinner, end plant and rest time. The action fills the labels and the unit list
 * through IDeliveryEndPerformanceDataView and reads the entered values straight from the widgets.
 * It also installs a single OK callback, which the button handler passes to PerformButtonClicked.
 * The unit spinner is emptied in OnCreate and gets its entries only from AddDistanceUnit. Calling
 * ClearDistanceUnits and then AddDistanceUnit therefore rebuilds the list, and DistanceUnit then
 * works against those entries.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Vallalor.Babel.BO;
using Vallalor.Babel.View;
using Vallalor.Babel.View.Basic;

namespace Vallalor.Babel.Droid.Activities
{
    /// <summary>
    /// The screen of IDeliveryEndPerformanceDataView.
    /// </summary>
    [Activity(Label = "DeliveryEndPerformanceDataActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryEndPerformanceDataActivity : AActivity, IDeliveryEndPerformanceDataView
    {
        /// <summary>
        /// Set by the action through OkButtonClickedEvent and read only when OK is pressed, so it
        /// may still be null before then.
        /// </summary>
        private ButtonClicked _okButtonClickedEvent;

        #region --- View overrides ---
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be inflated before FindViewById and the spinner helper look up views
            // in it.
            SetContentView(Resource.Layout.DeliveryEndPerformanceData);
            FindViewById<Button>(Resource.Id.DeliveryEndPerformanceDataOk).Click += DeliveryEndPerformanceDataOkButtonClickedEvent_Click;
            // Empties the distance-unit spinner so that it holds only the units the action later
            // adds with AddDistanceUnit.
            ClearSpinnerStringSelection(Resource.Id.DeliveryEndPerformanceDataDistanceUnit);
        }
        #endregion

        #region --- IDeliveryEndPerformanceDataView impl. ---
        public string Date
        {
            // Date, Time, Distance and EndPlant read the EditText text directly, so they return
            // what the user entered, not a cached copy.
            get { return FindViewById<EditText>(Resource.Id.DeliveryEndPerformanceDataDate).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataDate, value); }
        }

        public string Time
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryEndPerformanceDataTime).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataTime, value); }
        }

        public string Distance
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryEndPerformanceDataDistance).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataDistance, value); }
        }

        public string DistanceUnit
        {
            // Reads and sets the unit through the base spinner helpers, which work on the string
            // entries added by AddDistanceUnit.
            get { return GetSpinnerStringSelection(Resource.Id.DeliveryEndPerformanceDataDistanceUnit); }
            set { SetSpinnerStringSelection(Resource.Id.DeliveryEndPerformanceDataDistanceUnit, value); }
        }

        public string DateLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataDateLabel, value); }
        }

        public string TimeLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataTimeLabel, value); }
        }

        public string DistanceLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataDistanceLabel, value); }
        }

        public string DistanceUnitLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataDistanceUnitLabel, value); }
        }

        public string OkButtonText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataOk, value); }
        }

        public ButtonClicked OkButtonClickedEvent
        {
            get { return _okButtonClickedEvent; }
            set { _okButtonClickedEvent = value; }
        }

        public void AddDistanceUnit(string unit)
        {
            // Appends one entry to the spinner. ClearDistanceUnits works on the same spinner, so
            // clearing and then adding rebuilds the list.
            AddSpinnerStringSelectionItem(Resource.Id.DeliveryEndPerformanceDataDistanceUnit, unit);
        }

        public void ClearDistanceUnits()
        {
            ClearSpinnerStringSelection(Resource.Id.DeliveryEndPerformanceDataDistanceUnit);
        }

        public string EndPlant
        {
            get { return FindViewById<EditText>(Resource.Id.DeliveryEndPerformanceDataEndPlant).Text; }
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataEndPlant, value); }
        }

        public string RestTime
        {
            // Read-only here: the action can read what the user typed for the rest time but cannot
            // prefill it, unlike EndPlant.
            get { return FindViewById<EditText>(Resource.Id.DeliveryEndPerformanceDataRestTime).Text; }
        }

        public string EndPlantlabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataEndPlantlabel, value); }
        }

        public string RestDescriptionLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataRestDescriptionLabel, value); }
        }

        public string RestLabelText
        {
            set { SetTextViewValue(Resource.Id.DeliveryEndPerformanceDataRestLabel, value); }
        }
        #endregion

        #region --- button clicked handlers ---
        private void DeliveryEndPerformanceDataOkButtonClickedEvent_Click(object sender, EventArgs e)
        {
            // Passes the callback as stored at click time, so the action may set or replace it
            // after OnCreate.
            PerformButtonClicked(_okButtonClickedEvent);
        }
        #endregion
    }
}
